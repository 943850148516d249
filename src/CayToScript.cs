/*
 * A large tree whose click, outside move mode and first-run state, opens BoardTHScript with
 * PhaCayTo. On the first click it also creates an inactive child copy of the Cua prefab. setCuaRun
 * shows that copy and starts "isRun", so it needs that first click to have happened. endCua sets
 * "isChat" on Than and clears MainCameraScript.isAddNew.
 */
using UnityEngine;


public class CayToScript : MonoBehaviour 
{	
	public GameObject Cua;
	public GameObject Than;  // Cây
	public GameObject Cua1;  // cua động
	private Animator aniCua,aniThan;
	// Use this for initialization
	void Start () 
	{
		float z = transform.position.y/7.7f;
		transform.position += new Vector3(0,0, z);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void setCuaRun()
	{
		Cua1.SetActive(true);
		aniCua.SetBool("isRun", true);
	}
	public void endCua()
	{
		aniThan = Than.GetComponent<Animator>();
		aniThan.SetBool("isChat", true);
		MainCameraScript.isAddNew = false;
	}
	void OnMouseDown()
	{
		if(MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
		{
			MainCameraScript.isBoardTH = false;
			// The copy is built only once, and later clicks reuse the existing Cua1 and its
			// animator.
			if(Cua1 == null)
			{
				GameObject temp = Instantiate(Cua, transform.position + new Vector3(0,-0.09f,0), Quaternion.identity) as GameObject;
				temp.transform.parent = transform;
				temp.transform.GetChild(0).renderer.sortingOrder = Than.renderer.sortingOrder;
				Cua1 = temp;
				Cua1.transform.parent= transform;
				aniCua  = Cua1.GetComponentInChildren<Animator>();
				Cua1.SetActive(false);
			}
			BoardTHScript.mBoardTH.gameObject.SetActive(true);
			BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-1f,0,0);
			BoardTHScript.mBoardTH.PhaCayTo(this.gameObject);
		}
	}
	
}
