/*
 * Switches the harvest board between three slots: THCay shows only the second, THCon only the
 * first, and each Pha method shows only the third, replacing it with a new item from one VatPhams
 * prefab labelled with its stock count. The new item is moved to z = -3, drawn at sorting order 5,
 * parented to the board and handed the target object through setVatCan. mBoardTH exposes the
 * single instance.
 */
using UnityEngine;

public class BoardTHScript : MonoBehaviour {
	public GameObject itemSx1;
	public GameObject itemSx2;
	public GameObject itemSx3;
	public static BoardTHScript mBoardTH;

	// Use this for initialization
	void Awake () {
		mBoardTH = this;
	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// obj is not used; only slot visibility changes.
	/// </summary>
	public void THCay(GameObject obj){
		itemSx1.SetActive (false);
		itemSx3.SetActive (false);
		itemSx2.SetActive (true);
	}
	public void THCon(){
		itemSx1.SetActive (true);
		itemSx3.SetActive (false);
		itemSx2.SetActive (false);
	}
	/// <summary>
	/// Destroy is deferred to frame end, so itemSx3's position is still valid for placing the
	/// replacement, after which the field points at the new object. PhaDaNho, PhaCayTo, PhaCayNho
	/// and PhaHoNuoc repeat this with VatPhams indexes 4, 6, 2 and 0.
	/// </summary>
	public void PhaDaTo(GameObject obj){
		itemSx3.SetActive (false);
		Destroy (itemSx3);
		itemSx1.SetActive (false);
		itemSx3.SetActive (true);
		itemSx2.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.VatPhams[1], itemSx3.transform.position, Quaternion.identity) as GameObject;

		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.VatPhams[1].ToString();
		// z = -3 brings the item in front of the board.
		t.transform.position = new Vector3 (t.transform.position.x, t.transform.position.y, -3f);
		// Passes the board's target object to the new item.
		t.GetComponent<VatPhamScript> ().setVatCan (obj);
		itemSx3 = t;
		t.transform.parent = transform;
		itemSx3.renderer.sortingOrder = 5;
	}
	public void PhaDaNho(GameObject obj){
		itemSx3.SetActive (false);
		Destroy (itemSx3);
		itemSx1.SetActive (false);
		itemSx3.SetActive (true);
		itemSx2.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.VatPhams[4], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.VatPhams[4].ToString();
		t.transform.position = new Vector3 (t.transform.position.x, t.transform.position.y, -3f);
		t.GetComponent<VatPhamScript> ().setVatCan (obj);
		itemSx3 = t;
		t.transform.parent = transform;
		itemSx3.renderer.sortingOrder = 5;
	}
	public void PhaCayTo(GameObject obj){
		itemSx3.SetActive (false);
		Destroy (itemSx3);
		itemSx1.SetActive (false);
		itemSx3.SetActive (true);
		itemSx2.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.VatPhams[6], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.VatPhams[6].ToString();
		t.transform.position = new Vector3 (t.transform.position.x, t.transform.position.y, -3f);
		t.GetComponent<VatPhamScript> ().setVatCan (obj);
		itemSx3 = t;
		t.transform.parent = transform;
		itemSx3.renderer.sortingOrder = 5;
	}
	public void PhaCayNho(GameObject obj){
		itemSx3.SetActive (false);
		Destroy (itemSx3);
		itemSx1.SetActive (false);
		itemSx3.SetActive (true);
		itemSx2.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.VatPhams[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.VatPhams[2].ToString();
		t.transform.position = new Vector3 (t.transform.position.x, t.transform.position.y, -3f);
		t.GetComponent<VatPhamScript> ().setVatCan (obj);
		itemSx3 = t;
		t.transform.parent = transform;
		itemSx3.renderer.sortingOrder = 5;
	}
	public void PhaHoNuoc(GameObject obj){
		itemSx3.SetActive (false);
		Destroy (itemSx3);
		itemSx1.SetActive (false);
		itemSx3.SetActive (true);
		itemSx2.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.VatPhams[0], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.VatPhams[0].ToString();
		t.transform.position = new Vector3 (t.transform.position.x, t.transform.position.y, -3f);
		t.GetComponent<VatPhamScript> ().setVatCan (obj);
		itemSx3 = t;
		t.transform.parent = transform;
		itemSx3.renderer.sortingOrder = 5;
	}
}
