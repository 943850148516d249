/*
 * Makes an inventory icon draggable and acts on what it touches, branching on strTag. OnMouseDown
 * lifts the icon, OnMouseDrag makes it follow the pointer, and OnMouseUp puts it back and, for
 * processing items, feeds the machine stored in strCol and colObj. OnTriggerStay2D writes those
 * two fields while the icon overlaps a machine with the matching tag, and OnTriggerExit2D resets
 * them, so a drop feeds a machine only if the icon still overlaps it. Planting, soil and animal
 * actions and feeding run inside OnTriggerStay2D while canPlant is true, and subItem grants stars
 * and uses up the target.
 */
using UnityEngine;

public class VatPhamScript : MonoBehaviour {

	public GameObject SoLuong;
	public GameObject BarSL;
	public GameObject Sub;
	
	private GameObject VatCan;	// object vat pham tren board
	/// <summary>
	/// Saved on press and restored on release. Its tag also decides whether thucan goes to machines
	/// or to animals.
	/// </summary>
	private Transform parent = null; 	// object cha cua vat pham
	public string strTag;
	/// <summary>
	/// Holds the tag of the machine now overlapped, or the reset value kovacham; OnMouseUp switches
	/// on it.
	/// </summary>
	public string strCol = "kovacham";
	public int id;
	/// <summary>
	/// True only between press and release. It gates dragging and the planting and feeding
	/// branches.
	/// </summary>
	public bool canPlant;
	private Vector3 oldPos, newPos, stPos;
	private Collider2D colObj;
	
	private int order;
	
	
	
	
	
	// Use this for initialization
	void Start () {
		// Rest position that OnMouseUp snaps the icon back to.
		stPos = transform.localPosition;
		canPlant = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public void setVatCan(GameObject obj) {
		VatCan = obj;
		
	}
	
	void OnTriggerExit2D(Collider2D col) {
		// Clears strCol only when the icon leaves this item's own machine type; leaving any other
		// collider keeps it.
		if(strTag == "duong" && col.transform.tag == "maylamduong") {
			strCol = "kovacham";
		} else if(strTag == "bo" && col.transform.tag == "maylambo") {
			strCol = "kovacham";
		} else if(strTag == "maydet" && col.transform.tag == "maydet") {
			strCol = "kovacham";
		} else if(strTag == "thucan" && col.transform.tag == "maytronTA") {
			strCol = "kovacham";
		} else if(strTag == "banhmi" && col.transform.tag == "lobanhmi") {
			strCol = "kovacham";
		} else if(strTag == "banhngot" && col.transform.tag == "lonuongbanh") {
			strCol = "kovacham";
		} else if(strTag == "baprang" && col.transform.tag == "xebaprang") {
			strCol = "kovacham";
		}
	}
	
	void OnTriggerStay2D(Collider2D col) {
		// Runs every physics step while overlapping, so AddCay is tried on each soil tile the held
		// icon passes over. The label then shows the stock left for that id.
		if(strTag == "thuhoach" && col.transform.tag == "soil" && canPlant) {
			col.transform.GetComponent<DatScript>().AddCay(id);
			gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[id].ToString();
		} else if(strTag == "duong" && col.transform.tag == "maylamduong") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "bo" && col.transform.tag == "maylambo") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "maydet" && col.transform.tag == "maydet") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "thucan" && col.transform.tag == "maytronTA" && parent != null && parent.gameObject.tag != "boardAnimal"){
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "banhmi" && col.transform.tag == "lobanhmi") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "banhngot" && col.transform.tag == "lonuongbanh") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "baprang" && col.transform.tag == "xebaprang") {
			strCol = col.transform.tag;
			colObj = col;
		} else if(strTag == "gio" && col.transform.tag == "soil" && canPlant) {
			// Calls ThCay on every soil tile the dragged icon touches.
			col.transform.GetComponent<DatScript>().ThCay();
		}else if(strTag == "bantay" && col.transform.tag == "animal") {
			col.transform.GetComponent<AnimalScript>().ThAnimal();
		}
		else if(canPlant && strTag == "thucan" && col.transform.tag == "animal" && parent != null && parent.gameObject.tag == "boardAnimal" && col.GetComponent<AnimalScript>().ID == id && col.GetComponent<AnimalScript>().isHungry) {
			// subItem reads colObj, so it must be set before that call.
			colObj = col;
			// If there is stock, one unit is used and SLK2 goes down by one. If not, SubKCScript
			// opens with the RubiAnimal value; for example, id 0 gives RubiAnimal[0] = 2.
			if(KhoScript.mKho.ThucAns[id] > 0) {
				subItem();
				GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript>().SubThucAn(id, 1);
				KhoScript.mKho.ThucAns[id] --;
				MainCameraScript.Instance.SLK2--;
				gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[id].ToString();
			} else {
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(gameObject, ThuHoachScript.ListThuHoach.RubiAnimal[id], 0);
			}
			
			// The first feed while IsFirst is set and the arrow is hidden clears IsFirst and saves
			// First = 1. Otherwise, while IsFirst is still set, the arrow is hidden.
			if(MainCameraScript.IsFirst && !ArrowScript.mArrow.gameObject.activeInHierarchy) {
				MainCameraScript.IsFirst = false;
				PlayerPrefs.SetInt("First", 1);
				MainCameraScript.Instance.SaveData();
			}
			if(MainCameraScript.IsFirst) {
				ArrowScript.mArrow.gameObject.SetActive(false);
			}
		}
	}
	
	public void subItem() {
		// For feed, marks the animal in colObj as not hungry; every other item acts on VatCan.
		if(strTag == "thucan") {
			colObj.transform.GetComponent<AnimalScript>().setHungry(false);
		} else {
			// For targets tagged vatcan, id 6 calls setCuaRun and gives 8 stars, and id 2 calls
			// setRiuRun and gives 4; neither hides VatCan. Other ids give 8 stars for id 1 and 4
			// otherwise, then hide VatCan.
			if(VatCan.tag == "vatcan") {
				if(id == 6) {
					VatCan.GetComponent<CayToScript>().setCuaRun();
					AnimationThuHoachScript.mAniTH.setStar(transform.position, 8);
					// Each award adds to STAR and then refreshes the bar.
					MainCameraScript.Instance.STAR += 8;
					barScript.mBar.updateValue();
				} else if(id == 2) {
					VatCan.GetComponent<CayNhoScript>().setRiuRun();
					AnimationThuHoachScript.mAniTH.setStar(transform.position, 4);
					MainCameraScript.Instance.STAR += 4;
					barScript.mBar.updateValue();
				} else {
					if(id == 1) {
						AnimationThuHoachScript.mAniTH.setStar(transform.position, 8);
						MainCameraScript.Instance.STAR += 8;
						barScript.mBar.updateValue();
					} else {
						AnimationThuHoachScript.mAniTH.setStar(transform.position, 4);
						MainCameraScript.Instance.STAR += 4;
						barScript.mBar.updateValue();
					}
					MainCameraScript.isAddNew = false;
					VatCan.SetActive(false);
				}
			} else {
				
				// Untagged targets get the same star amounts, and VatCan is hidden on every path
				// here.
				if(id == 6) {
					AnimationThuHoachScript.mAniTH.setStar(transform.position, 8);
					MainCameraScript.Instance.STAR += 8;
					barScript.mBar.updateValue();
				} else if(id == 2) {
					AnimationThuHoachScript.mAniTH.setStar(transform.position, 4);
					MainCameraScript.Instance.STAR += 4;
					barScript.mBar.updateValue();
				} else {
					if(id == 1) {
						AnimationThuHoachScript.mAniTH.setStar(transform.position, 8);
						MainCameraScript.Instance.STAR += 8;
						barScript.mBar.updateValue();
					} else {
						AnimationThuHoachScript.mAniTH.setStar(transform.position, 4);
						MainCameraScript.Instance.STAR += 4;
						barScript.mBar.updateValue();
					}
					MainCameraScript.isAddNew = false;
					VatCan.SetActive(false);
				}
				
				MainCameraScript.isAddNew = false;
				VatCan.SetActive(false);
			}
		}
		
	}
	
	void OnMouseDown() {
		// canPlant is set first so trigger callbacks can act during the drag.
		canPlant = true;
		MainCameraScript.isAddNew = true;
		transform.localScale = new Vector3(1.3f, 1.3f, 1f);
		// Pointer start point in world space; OnMouseDrag moves the icon by the change from it.
		oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		order = transform.GetComponent<SpriteRenderer>().sortingOrder;
		// Saves the sorting order and draws the icon on top; OnMouseUp puts the saved value back.
		transform.GetComponent<SpriteRenderer>().sortingOrder = 100;
		parent = transform.parent;
		BoardTHScript.mBoardTH.gameObject.SetActive(false);
		if(strTag == "thuhoach") {
				transform.parent = null;
		}else if(strTag == "gio") {
			transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			transform.parent = null;
		}else if(strTag == "bantay") {
			transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			transform.parent = null;
		} else 
		if(strTag == "vatpham") {
			// vatpham items act on press, not on drop. With stock, one unit is spent at VatCan's
			// position and subItem runs. Without stock, SubKCScript opens with 3 and 0.
			if(KhoScript.mKho.VatPhams[id] > 0) {
				GameObject g = Instantiate(Sub, VatCan.transform.position, Quaternion.identity) as GameObject;
				g.GetComponent<SubScript>().SubVatPham(id, 1);
				KhoScript.mKho.VatPhams[id] --;
				MainCameraScript.Instance.SLK2--;
				subItem();
			} else {
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(gameObject, 3, 0);
			}
		}else {
			transform.parent = null;
		}
	}
	
	void OnMouseDrag() {
		if(canPlant) {
			newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Once the icon is detached, its local and world positions are the same, so the
			// pointer's world change moves it one to one.
			transform.localPosition += newPos - oldPos;
			oldPos = newPos;
		}
		
	}
	
	void OnMouseUp() {
		canPlant = false;
		// Puts the icon back under its saved parent at its rest position, wherever it was dropped.
		transform.parent = parent;
		transform.localPosition = stPos;
		transform.GetComponent<SpriteRenderer>().sortingOrder = order;

		if(strTag == "thuhoach") {
			// While IsFirst is set, adds 2 to ThuHoachs[1] and SLK1 and moves the arrow to
			// position 3.
			if(MainCameraScript.IsFirst) {
				ArrowScript.mArrow.setPos(3);
				MainCameraScript.HDSoil = false;
				MainCameraScript.HDShop = true;
				KhoScript.mKho.ThuHoachs[1] += 2;
				MainCameraScript.Instance.SLK1 += 2;
			}
			MainCameraScript.isAddNew = false;
			transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(strTag == "vatpham") {
			MainCameraScript.isAddNew = false;
			transform.localScale = new Vector3(1f, 1f, 1f);
		}else if(strTag == "gio") {
			if(MainCameraScript.IsFirst) {
				ArrowScript.mArrow.setPos(1);
			}
			MainCameraScript.isAddNew = false;
			transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		}else if(strTag == "bantay") {
			if(MainCameraScript.IsFirst) {
				ArrowScript.mArrow.setPos(8);
			}
			MainCameraScript.isAddNew = false;
			transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			transform.localPosition = stPos;
		}else {
			
			MainCameraScript.isAddNew = false;
			transform.localScale = new Vector3(1f, 1f, 1f);
			// Sends id to the machine overlapped at release. For kovacham or any other value,
			// nothing happens.
			switch(strCol) {
			case "maytronTA":
				colObj.transform.GetComponent<MayTronTAScript>().AddItem(id);
				break;
			case "lobanhmi":
				colObj.transform.GetComponent<MaySXBanhMyScript>().AddItem(id);
				break;
			case "maylamduong":
				colObj.transform.GetComponent<MaySXDuong>().AddItem(id);
				break;
			case "maylambo":
				colObj.transform.GetComponent<MaySXBoScript>().AddItem(id);
				break;
			case "lonuongbanh":
				colObj.transform.GetComponent<MaySXBanhNgotScript>().AddItem(id);
				break;
			case "xebaprang":
				colObj.transform.GetComponent<MaySXBapRangScript>().AddItem(id);
				break;
			case "maydet":
				colObj.transform.GetComponent<MaySXAoLenScript>().AddItem(id);
				break;
			default:
				break;
			}
		}
	}
}
