using UnityEngine;

/// <summary>
/// A decoration on the map. ID indexes ImageItemShopScript.ObjectsItemTrangTri and PriceTrangTri.
/// A tap on a placed one opens the decoration board (flip, remove).
/// </summary>
public class ItemTrangTriScript : MonoBehaviour {

	public int ID;
	public bool isAdd = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Completes placing a newly bought decoration: charges its price and adds it to the saved list.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceTrangTri[ID];
		barScript.mBar.updateValue();
		TrangTriScript.ListMay.Add(gameObject);
	}

	/// <summary>
	/// A decoration loaded by TrangTriScript is already placed.
	/// </summary>
	public void setData(){
		isAdd = false;
		GetComponentInChildren<ChuongScript>().isAddNew = false;
	}

	/// <summary>
	/// Mirrors the decoration; TrangTriScript saves the x scale.
	/// </summary>
	public void setRotation(){
		transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	public void setRemove(){
		TrangTriScript.ListMay.Remove(gameObject);
		BoardTrangTriScript.mBoard.gameObject.SetActive(false);
		MainCameraScript.isBoardTT = false;
		Destroy(gameObject);
	}

	/// <summary>
	/// Opens the board beside a placed decoration; isBoardTT stays off so the tap that opened it
	/// does not close it (CloseShopScript).
	/// </summary>
	void OnMouseDown(){
		if (!isAdd && !MainCameraScript.isMove && MainCameraScript.isClick){
			BoardTrangTriScript.mBoard.SetObj(gameObject);
			MainCameraScript.isBoardTT = false;
			BoardTrangTriScript.mBoard.gameObject.SetActive(true);
			BoardTrangTriScript.mBoard.transform.position = transform.position-new Vector3(0.7f,-0.3f,4.5f);
		}
	}
}
