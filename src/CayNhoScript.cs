/*
 * A small tree that, when clicked outside move mode and first-run state, attaches a fresh inactive
 * copy of the Riu prefab as a child and opens BoardTHScript with PhaCayNho. setRiuRun later shows
 * that copy and starts its "isRun" animation. endRiu sets "isChat" on Than and clears
 * MainCameraScript.isAddNew. setRiuRun needs a prior click so that Cua1 and aniCua are set.
 */
using UnityEngine;
public class CayNhoScript : MonoBehaviour 
{	
	public GameObject Riu;
	public GameObject Than;  // Cây
	public GameObject Cua1;  // cua động
	private Animator aniCua, aniThan;
	// Use this for initialization
	void Start () 
	{
		float z = transform.position.y/7.7f;
		// Adds y/7.7 to the existing z, so y -3.85 shifts z by -0.5.
		transform.position += new Vector3(0,0, z);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void setRiuRun()
	{
		Cua1.SetActive(true);
		aniCua.SetBool("isRun", true);
	}
	public void endRiu()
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
			if(Cua1 == null)
			{
				GameObject temp = Instantiate(Riu, transform.position + new Vector3(0,-0.65f,0), Quaternion.identity) as GameObject;
				temp.transform.parent = transform;
				// The copy's child draws at the trunk's sorting order so they layer together.
				temp.transform.GetChild(0).renderer.sortingOrder = Than.renderer.sortingOrder;
				Cua1 = temp;
				Cua1.transform.parent= transform;
				aniCua  = Cua1.GetComponentInChildren<Animator>();
				Cua1.SetActive(false);
			}
			else 
			{
				// Each click destroys the previous copy and builds a new inactive one, so the
				// animation always restarts from a fresh instance.
				Destroy(Cua1);
				GameObject temp = Instantiate(Riu, transform.position + new Vector3(0,-0.65f,0), Quaternion.identity) as GameObject;
				temp.transform.parent = transform;
				
				temp.transform.GetChild(0).renderer.sortingOrder = Than.renderer.sortingOrder;
				Cua1 = temp;
				Cua1.transform.parent= transform;
				aniCua  = Cua1.GetComponentInChildren<Animator>();
				Cua1.SetActive(false);
			}
			BoardTHScript.mBoardTH.gameObject.SetActive(true);
			BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-0.7f,0,0);
			BoardTHScript.mBoardTH.PhaCayNho(this.gameObject);
		}
	}
}
