/*
 * Shows the feed item chosen by id in the animal board's single food slot, labelled with its stock
 * count; mBoard gives other scripts the one instance.
 */
using UnityEngine;

public class BoardAnimalScript : MonoBehaviour {

	public GameObject BanTay;
	public GameObject ThucAn;
	public static BoardAnimalScript mBoard;

	// Use this for initialization
	void Awake () {
		mBoard = this;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroy applies at frame end, so the old item's position can still place the new one.
	/// </summary>
	public void setTh(int id){
		Destroy(ThucAn);
		MainCameraScript.isBoardAni = false;
		gameObject.SetActive (true);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns [id], ThucAn.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh> ().text = KhoScript.mKho.ThucAns [id].ToString ();
		t.transform.parent = transform;
		ThucAn = t;
	}
}
