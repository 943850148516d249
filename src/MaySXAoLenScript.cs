/*
 * Runs a production machine that works one order at a time, with up to three orders waiting behind
 * it, and keeps a count of finished goods for each recipe until the player taps the machine to
 * collect them. AddItem pays for an order and then either starts it or puts it in the first open
 * wait slot. Update watches the clock and calls check when the running order's time is up; check
 * counts the product and moves the next waiting order forward. The whole state round-trips as one
 * string through GetData and SetData. After each queue change, SXQueue keeps the production board
 * opened by Click in step.
 */
using UnityEngine;

public class MaySXAoLenScript : MonoBehaviour {
	public GameObject image,item1,item2,item3,Sub,Bottom;
	private Animator mAni;
	/// <summary>
	/// isAdd stays true until setAdd or a non-empty SetData clears it, and Click does nothing while
	/// it is true. isClick gates AddItem and is set by Click.
	/// </summary>
	[HideInInspector]public bool isFull = false,isRun = false,isAdd = true,isClick;
	/// <summary>
	/// Order duration in seconds, indexed by recipe id 0 to 2.
	/// </summary>
	private int[] timesx = {7200,3600,1800};
	/// <summary>
	/// Finished but uncollected items, indexed by recipe id.
	/// </summary>
	public int[] thuhoach = new int[3];
	/// <summary>
	/// Stars granted per collected item, indexed by recipe id.
	/// </summary>
	private int[] star = {4,3,3};
	/// <summary>
	/// Seconds since MainCameraScript.Jan1st1970 at which the running order started.
	/// </summary>
	[HideInInspector]public double timeBg;
	/// <summary>
	/// Recipe id of the running order, or -1 when idle.
	/// </summary>
	[HideInInspector]public int idRun = -1;
	/// <summary>
	/// Each slot holds a recipe id, -1 for an open slot, or -2 for a locked slot. The default opens
	/// only the first slot.
	/// </summary>
	[HideInInspector]public int[] idWait = {-1,-2,-2};

	public bool getClick(){
		return isClick;
	}
	public void setClick(bool c){
		isClick = c;
	}
	// Use this for initialization
	void Awake () {
		// Item icons start hidden; setThuHoach shows them once counts exist.
		mAni = image.transform.GetComponent<Animator> (); 
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
	}

	/// <summary>
	/// Expects the GetData format "run#w0:w1:w2#start#c0:c1:c2#x:y:z". Counts and queue are reset
	/// first, so a null or empty string leaves a blank idle machine. For example,
	/// "1#0:-1:-2#1000#2:0:1#1:2:0" runs recipe 1 started at 1000, queues recipe 0, and holds two
	/// of recipe 0 and one of recipe 2.
	/// </summary>
	public void SetData(string t){
		thuhoach = new int[3];
		idWait = new int[] {-1,-2,-2};
		if (t != null && t != string.Empty) {
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string[] strs = t.Split('#');
			idRun = int.Parse(strs[0]);
			// Only a running order turns the animation on; check turns it off again when the queue
			// empties.
			if(idRun >= 0) {
				mAni = image.transform.GetComponent<Animator>();
				mAni.SetBool("isRun",true);
			}
			string[] strsd = strs[1].Split(':');
			idWait[0] = int.Parse(strsd[0]);
			idWait[1] = int.Parse(strsd[1]);
			idWait[2] = int.Parse(strsd[2]);
			timeBg = double.Parse(strs[2]);
			strsd = strs[3].Split(':');
			for(int i = 0 ; i < strsd.Length ; i ++){
				thuhoach[i] = int.Parse(strsd[i]);
			}
			setThuHoach();
			strsd = strs[4].Split(':');
			transform.position = new Vector3(float.Parse(strsd[0]),float.Parse(strsd[1]),float.Parse(strsd[2]));
		}
	}

	/// <summary>
	/// Builds the string that SetData reads back, with '#' between sections and ':' inside them.
	/// </summary>
	public string GetData(){
		string s = string.Empty;
		s += idRun + "#";
		for(int i = 0 ; i < idWait.Length ; i ++){
			s += idWait[i] + ":";
		}
		// Substring drops the trailing ':' left by the loop.
		s = s.Substring(0,s.Length-1) +"#"+ timeBg +"#";
		for(int i = 0 ; i < thuhoach.Length ; i ++){
			s += thuhoach[i] + ":";
		}
		s = s.Substring(0,s.Length-1) + "#" + transform.position.x + ":" + transform.position.y+ ":" + transform.position.z; 
		return s;
	}

	void Update () {
		if (idRun >= 0) {
			// Because check moves timeBg forward by only one duration, several orders finished
			// while the game was closed complete one per frame. For example, recipe 2 started at
			// 1000 with the clock now at 5000 finishes at once, and the next order's timer begins
			// at 2800.
			if((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun]){
				check();
			}
		}
	}

	public void setDefault(){
		image.transform.renderer.sortingLayerName = "Default";
		item1.transform.renderer.sortingLayerName = "Default";
		item2.transform.renderer.sortingLayerName = "Default";
		item3.transform.renderer.sortingLayerName = "Default";
	}
	public void setBegin() {
		image.transform.renderer.sortingLayerName = "background";
		item1.transform.renderer.sortingLayerName = "background";
		item2.transform.renderer.sortingLayerName = "background";
		item3.transform.renderer.sortingLayerName = "background";
	}
	public void check(){
		// Credit one finished item of the running recipe before the queue moves.
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// The next order's timer starts at the old finish time (or now, when finished early), so
			// time spent offline is carried over to the next order.
			timeBg = System.Math.Min (timeBg + timesx [idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait [0];
			// Orders move up one slot. A -2 marker is never overwritten, so locked slots stay
			// locked and the vacated slot becomes -1.
			if (idWait [1] >= 0) {
				idWait [0] = idWait [1];
				if (idWait [2] >= 0) {
					idWait [1] = idWait [2];
					idWait [2] = -1;
				} else {
					idWait [1] = -1;
				}
			} else {
				idWait [0] = -1;
			}
		} else {
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun",false);
		}
		// Refresh the board only when it is open for this machine.
		if(BoardSXScript.mBoardSXScript.type == 7 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.WOOL);
		}
	}
	/// <summary>
	/// Empties a wait slot and refreshes the board if it shows this machine type. It does not
	/// refund cost or shift later slots.
	/// </summary>
	public void updateWait(int pos){
		idWait [pos] = -1;
		if(BoardSXScript.mBoardSXScript.type == 7) {
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.WOOL);
		}
	}
	/// <summary>
	/// An icon shows for each recipe with at least one finished item.
	/// </summary>
	void setThuHoach() {
		if (thuhoach [0] > 0) {
			item1.SetActive(true);
		} else {
			item1.SetActive(false);
		}
		if (thuhoach [1] > 0) {
			item2.SetActive(true);
		} else {
			item2.SetActive(false);
		}
		if (thuhoach [2] > 0) {
			item3.SetActive(true);
		} else {
			item3.SetActive(false);
		}
	}

	/// <summary>
	/// Works only after Click has opened the board. When idle the order starts right away;
	/// otherwise slots are scanned in order. An occupied slot (id &gt;= 0) passes to the next, a -1
	/// slot is filled, and reaching a -2 slot reports a full queue. With all three slots occupied
	/// nothing happens.
	/// </summary>
	public void AddItem(int id){
		if (isClick) {
			if(idRun == -1 ) {
				Check(id);
			} else{
				if(idWait[0] == -2){
					ThongBaoScript.mThongBao.setRun("The queue is full.");
				} else if (idWait[0] == -1){
					Check1(id);
				} else if (idWait[1] == -2) {
					ThongBaoScript.mThongBao.setRun("The queue is full.");
				} else if(idWait[1] == -1) {
					Check2(id);
				} else if(idWait[2] == -2) {
					ThongBaoScript.mThongBao.setRun("The queue is full.");
				} else if(idWait[2] == -1) {
					Check3(id);
				} 
			}
			// The board is refreshed even when nothing was added.
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.WOOL);
		}
	}

	/// <summary>
	/// Check3, Check2 and Check1 fill wait slots 2, 1 and 0. Recipe 0 costs 3 of
	/// KhoScript.mKho.SPGiaSucs[4], recipe 1 costs 2 and recipe 2 costs 1. The same amount is taken
	/// from SLK2, and the Sub effect is spawned at the machine. The timer is not touched; check
	/// sets it when the order moves to the front.
	/// </summary>
	public void Check3(int id){
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[4] >= 3) {
				idWait[2] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,3,0);
				KhoScript.mKho.SPGiaSucs[4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[4] >= 2) {
				idWait[2] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,2,0);
				KhoScript.mKho.SPGiaSucs[4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[4] >= 1) {
				idWait[2] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,1,0);
				KhoScript.mKho.SPGiaSucs[4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	public void Check2(int id){
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[4] >= 3) {
				idWait[1] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,3,0);
				KhoScript.mKho.SPGiaSucs[4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[4] >= 2) {
				idWait[1] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,2,0);
				KhoScript.mKho.SPGiaSucs[4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[4] >= 1) {
				idWait[1] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,1,0);
				KhoScript.mKho.SPGiaSucs[4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	public void Check1(int id) {
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[4] >= 3) {
				idWait[0] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,3,0);
				KhoScript.mKho.SPGiaSucs[4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[4] >= 2) {
				idWait[0] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,2,0);
				KhoScript.mKho.SPGiaSucs[4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[4] >= 1) {
				idWait[0] = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,1,0);
				KhoScript.mKho.SPGiaSucs[4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Starts an order on an idle machine with the same costs as the wait slots, but also stamps
	/// timeBg with the current time so Update can measure it.
	/// </summary>
	public void Check(int id){
		switch (id) {
		case 0:
			if(KhoScript.mKho.SPGiaSucs[4] >= 3) {
				idRun = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,3,0);
				KhoScript.mKho.SPGiaSucs[4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[4] >= 2) {
				idRun = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,2,0);
				KhoScript.mKho.SPGiaSucs[4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[4] >= 1) {
				idRun = id;
				GameObject temp = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				temp.GetComponent<SubScript>().SubSPGiaSuc(4,1,0);
				KhoScript.mKho.SPGiaSucs[4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun){
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Called when the machine is bought. It charges the WOOL machine price and registers the
	/// machine in ListMayAoLenScript.ListMay.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [(int)MainCameraScript.ETYPE.WOOL];
		barScript.mBar.updateValue ();
		ListMayAoLenScript.ListMay.Add (gameObject);
	}

	/// <summary>
	/// First collects each recipe whose count fits in storage, then opens the board for this
	/// machine. Capacity is NUMK2 * 50: with NUMK2 = 2 and SLK2 = 95, six items would make 101, so
	/// they stay on the machine. Recipes are checked one by one, so some can be collected while
	/// others wait.
	/// </summary>
	public void Click() {
		if (!isAdd) {
			for(int i = 0 ; i < thuhoach.Length ; i ++){
				if(thuhoach[i] > 0) {
					if(thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50){
						AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.AoLens[i].GetComponent<SpriteRenderer>().sprite,thuhoach[i],1);
						KhoScript.mKho.AoLens[i] += thuhoach[i];
						MainCameraScript.Instance.SLK2 += thuhoach[i];
						KhoScript.mKho.CheckK2();
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star[i]);
						MainCameraScript.Instance.STAR += star[i];
						barScript.mBar.updateValue ();
					thuhoach[i] = 0;
					setThuHoach();
					} else {
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}
			// Board type 7 and objMayMoc tell check which machine the open board belongs to.
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 7;
			BoardSXScript.mBoardSXScript.SXAoLen();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.WOOL);
			FastFinishScript.mFinish.setObj(gameObject,(int)MainCameraScript.ETYPE.WOOL);
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5, -1.5f, 0);
			isClick = true;
		}
	}

	/// <summary>
	/// Ignore taps while the camera is being dragged.
	/// </summary>
	void OnMouseDown() {
		if (!MainCameraScript.isMove) {
			Click();
		}
	}
}
