/*
 * Drives the shared production board. Each public fill method destroys the three displayed slot
 * objects and instantiates new ones from ThuHoachScript.ListThuHoach prefab arrays at the old
 * slots' positions, labelling each with the matching stock count from KhoScript.mKho. PlantCrop,
 * PlantCrop1 and PlantCrop2 show crop pages with the machine panel hidden, while the SX methods
 * show one product family with boardMay shown; pos records the page for the left button. SXQueue
 * fills the four machine queue slots and stores the machine type in tp, which setInvisible later
 * uses to choose the component on objMayMoc that receives setClick.
 */
using UnityEngine;

public class BoardSXScript : MonoBehaviour {
	public GameObject itemSx1;
	public GameObject itemSx2;
	public GameObject itemSx3;
	public GameObject muiten;
	public GameObject btnSelect;
	public GameObject itemMay1;
	public GameObject itemMay2;
	public GameObject itemMay3;
	public GameObject itemMay4;
	public GameObject boardMay;
	/// <summary>
	/// Set in Awake and again by setValue; the left button and other scripts reach the board
	/// through it.
	/// </summary>
	public static BoardSXScript mBoardSXScript;

	/// <summary>
	/// Page of the current list: 0 to 2 for crops, 0 or 1 for feed; the left button reads it to
	/// pick the previous page.
	/// </summary>
	public int pos = 0;
	public enum TYPE { THUC_AN = 1, MAY_DUONG = 4 } // board types: 0 plot, 1 feed, 2 bread, 3 dairy, 4 sugar, 5 cake, 6 popcorn, 7 loom
	/// <summary>
	/// Board kind that the left button compares with 0 and with TYPE; -1 until set, and this class
	/// never assigns it.
	/// </summary>
	public int type = -1;
	public int oldType = -1;
	/// <summary>
	/// Machine whose script receives setClick; when null, setInvisible does nothing.
	/// </summary>
	public GameObject objMayMoc;

	/// <summary>
	/// Machine type from the last SXQueue call, compared against MainCameraScript.ETYPE values in
	/// setInvisible.
	/// </summary>
	private int tp = 0;

	// Use this for initialization
	void Awake () {
		mBoardSXScript = this;
		gameObject.SetActive (true);
	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	public void setValue(){
		mBoardSXScript = this;
	}

	/// <summary>
	/// Each case fetches a different component type, so tp must match the machine on objMayMoc;
	/// call SXQueue first. A tp outside the listed cases falls to default and changes nothing.
	/// </summary>
	public void setInvisible(bool isV){
		if (objMayMoc != null) {
			switch(tp){
				case (int)MainCameraScript.ETYPE.FEED:
				objMayMoc.GetComponent<MayTronTAScript>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.BREAD:
				objMayMoc.GetComponent<MaySXBanhMyScript>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.BUTTER:
				objMayMoc.GetComponent<MaySXBoScript>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.SUGAR:
				objMayMoc.GetComponent<MaySXDuong>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.CAKE:
				objMayMoc.GetComponent<MaySXBanhNgotScript>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.POPCORN:
				objMayMoc.GetComponent<MaySXBapRangScript>().setClick(isV);
					break;
				case (int)MainCameraScript.ETYPE.WOOL:
				objMayMoc.GetComponent<MaySXAoLenScript>().setClick(isV);
					break;
				default:
				break;
			}
		}
	}

	/// <summary>
	/// Shows the arrow and destroys all three slots; because Destroy is deferred to frame end,
	/// callers still read the old positions to place replacements.
	/// </summary>
	void setVisible(){
		muiten.GetComponent<Renderer> ().enabled = true;
		Destroy (itemSx1);
		Destroy (itemSx2);
		Destroy (itemSx3);
	}

	/// <summary>
	/// Keeps itemSx2 alive for the two-item popcorn layout, whose caller deactivates it instead.
	/// </summary>
	void setVisible2(){
		muiten.GetComponent<Renderer> ().enabled = true;
		Destroy (itemSx1);
		Destroy (itemSx3);
	}

	/// <summary>
	/// Called after the slot fields are reassigned, so the new objects, not the destroyed ones,
	/// draw at sorting order 5.
	/// </summary>
	void setOrder(){
		itemSx1.renderer.sortingOrder = 5;
		itemSx2.renderer.sortingOrder = 5;
		itemSx3.renderer.sortingOrder = 5;
	}

	/// <summary>
	/// Crop page n shows harvest items 3n to 3n + 2: this page uses 0 to 2, PlantCrop1 uses 3 to 5
	/// and PlantCrop2 uses 6 to 8. The machine panel is hidden and the select button shown.
	/// </summary>
	public void PlantCrop(){
		boardMay.SetActive (false);
		setVisible ();
		btnSelect.SetActive (true);
		pos = 0;
		// Each new item takes the old slot's position, replaces it in the field, and is parented
		// to the board so it moves and is destroyed with it.
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		// The label under the prefab shows how many of this item are in stock.
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[0].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[1].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[2].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	public void PlantCrop1(){
		boardMay.SetActive (false);
		setVisible ();
		btnSelect.SetActive (true);
		// Page 1, so the left button returns to page 0 from here.
		pos = 1;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[3], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[3].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[4], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[4].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[5], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[5].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	public void PlantCrop2(){
		boardMay.SetActive (false);
		setVisible ();
		btnSelect.SetActive (true);
		// Page 2, the last crop page; the left button steps back to page 1.
		pos = 2;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[6], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[6].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[7], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[7].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThuHoachs[8], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[8].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// Popcorn has two products: BapRangs 0 and 1 fill slots 1 and 3, slot 2 is only deactivated,
	/// and both the arrow and the select button are hidden.
	/// </summary>
	public void SXBapRang(){
		boardMay.SetActive (true);
		pos = 0;
		setVisible2 ();
		itemSx2.SetActive (false);
		muiten.GetComponent<Renderer> ().enabled = false;
		btnSelect.SetActive (false);
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.BapRangs[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.BapRangs[0].ToString();
		itemSx1 = t;
		// Set here and again by setOrder below.
		itemSx1.renderer.sortingOrder = 5;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.BapRangs[1], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.BapRangs[1].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// This and the fills that follow share one layout: machine panel shown, select button hidden,
	/// pos reset to 0, and slots 1 to 3 filled from index 0 to 2 of one product family.
	/// </summary>
	public void SXAoLen(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (false);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.AoLens[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.AoLens[0].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.AoLens[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.AoLens[1].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.AoLens[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.AoLens[2].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// Same layout with the Bos prefabs and counts.
	/// </summary>
	public void SXBo(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (false);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.Bos[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Bos[0].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.Bos[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Bos[1].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.Bos[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Bos[2].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// Same layout with the BanhMis prefabs.
	/// </summary>
	public void SXBanhMi(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (false);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.BanhMis[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.BanhMis[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.BanhMis[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// Same layout with the BanhNgots prefabs and counts.
	/// </summary>
	public void SXBanhNgot(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (false);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.BanhNgots[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.BanhNgots[0].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.BanhNgots[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.BanhNgots[1].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.BanhNgots[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.BanhNgots[2].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// Same layout with the Duongs prefabs and counts.
	/// </summary>
	public void SXDuong(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (false);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.Duongs [0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Duongs [0].ToString ();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.Duongs [1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Duongs [1].ToString ();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.Duongs [2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.Duongs [2].ToString ();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	/// <summary>
	/// itemMay1 shows id, the item in progress; itemMay2 to itemMay4 show wait[0] to wait[2], so
	/// wait needs at least three entries. A value of -2 marks a slot not yet open, and only the
	/// first such slot is passed objMayMoc through setNotOpen. Example: wait = {4, -2, -2} marks
	/// itemMay3 only.
	/// </summary>
	public void SXQueue(int id, int[] wait, int type){
		// Saved so that a later setInvisible reaches the right machine component.
		tp = type;
		itemMay1.GetComponent<ItemMayScript> ().setId (id, type);
		itemMay3.GetComponent<ItemMay1Script> ().setId (wait[1], type);
		itemMay4.GetComponent<ItemMay1Script> ().setId (wait[2], type);
		itemMay2.GetComponent<ItemMay1Script> ().setId (wait[0], type);
		// The else-if chain stops at the first -2, so later -2 slots keep only their setId state.
		if (wait [0] == -2) {
			itemMay2.GetComponent<ItemMay1Script> ().setNotOpen (objMayMoc, type);
		} else if (wait [1] == -2) {
			itemMay3.GetComponent<ItemMay1Script> ().setNotOpen (objMayMoc, type);
		} else if (wait [2] == -2) {
			itemMay4.GetComponent<ItemMay1Script> ().setNotOpen (objMayMoc, type);
		}
	}

	/// <summary>
	/// Feed page 0 with ThucAns 0 to 2; unlike the other SX fills it shows the select button, and
	/// SXThucAn1 shows page 1 with ThucAns 3 to 5.
	/// </summary>
	public void SXThucAn(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (true);
		pos = 0;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[0], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[0].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[1], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[1].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[2], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[2].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}

	public void SXThucAn1(){
		boardMay.SetActive (true);
		setVisible ();
		btnSelect.SetActive (true);
		pos = 1;
		GameObject t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[3], itemSx1.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[3].ToString();
		itemSx1 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[4], itemSx2.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[4].ToString();
		itemSx2 = t;
		t.transform.parent = transform;
		t = Instantiate (ThuHoachScript.ListThuHoach.ThucAns[5], itemSx3.transform.position, Quaternion.identity) as GameObject;
		t.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[5].ToString();
		itemSx3 = t;
		t.transform.parent = transform;
		setOrder ();
	}
}
