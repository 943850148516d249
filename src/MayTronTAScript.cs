using UnityEngine;
using System;

/// <summary>
/// Feed mill: one running batch (idRun) plus three wait slots (idWait). Slot value is a feed id
/// 0..5, -1 for an open empty slot, -2 for a locked slot. Finished batches wait on the mill
/// (thuhoach) until a tap moves them into storage.
/// </summary>
public class MayTronTAScript : MonoBehaviour {
	public GameObject[] items; // finished-feed icons, one per feed id
	public GameObject Sub, Bottom;
	private Animator mAni;
	[HideInInspector]
	public bool isRun;
	[HideInInspector]
	public double timeBg;
	[HideInInspector]
	public bool isClick;
	public bool isAdd = true;
	int[] timesx = new int[6]{300,600,1200,1800,2400,3000};
	[HideInInspector]
	public int[] thuhoach = new int[6];
	int[] star = new int[6]{1,1,2,2,3,3};
	// Crop id and amount pairs each feed costs, as SubScript.SubTA shows them.
	int[][] cost = new int[][]{new int[]{0,2,1,1}, new int[]{0,2,1,1}, new int[]{4,2,1,1}, new int[]{5,2,4,1}, new int[]{2,3,4,1}, new int[]{0,2,4,2,5,1}};

	[HideInInspector]
	public int idRun = -1;
	[HideInInspector]
	public int[] idWait = new int[3]{-1,-2,-2};

	void Awake () {
		mAni = transform.GetComponent<Animator>();
		thuhoach = new int[6];
		idWait = new int[3]{-1,-2,-2};
		setThuHoach();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (idRun>=0 && (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds-timeBg>=timesx[idRun]){
			check();
		}
	}

	/// <summary>
	/// Restores state written by GetData: "idRun#w0:w1:w2#timeBg#h0:..:h5#x:y:z". Null or empty
	/// text leaves a new mill's defaults.
	/// </summary>
	public void SetData(string t){
		if (t!=null&&t!=string.Empty){
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string[] str = t.Split('#');
			idRun = int.Parse(str[0]);
			if (idRun>=0){
				isRun = true;
				mAni.SetBool("isRun",true);
			}
			string[] temp = str[1].Split(':');
			for(int i=0;i<idWait.Length;i++){
				idWait[i] = int.Parse(temp[i]);
			}
			timeBg = double.Parse(str[2]);
			temp = str[3].Split(':');
			for(int i=0;i<thuhoach.Length;i++){
				thuhoach[i] = int.Parse(temp[i]);
			}
			setThuHoach();
			temp = str[4].Split(':');
			transform.position = new Vector3(float.Parse(temp[0]),float.Parse(temp[1]),float.Parse(temp[2]));
		}
	}

	public string GetData(){
		string t = idRun+"#"+string.Join(":",Array.ConvertAll(idWait,x=>x.ToString()))+"#"+timeBg+"#";
		t+=string.Join(":",Array.ConvertAll(thuhoach,x=>x.ToString()));
		t+="#" + transform.position.x + ":" +transform.position.y + ":" + transform.position.z;
		return t;
	}

	public void setClick(bool c){
		isClick = c;
	}

	/// <summary>
	/// Called once a batch's time is up (or FastFinishScript pays for it): counts the batch for its
	/// feed and moves the queue forward. A -2 slot never moves, so locked slots stay locked.
	/// </summary>
	public void check(){
		thuhoach[idRun]++;
		setThuHoach();
		if (idWait[0]>=0){
			timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait[0];
			if (idWait[1]>=0){
				idWait[0] = idWait[1];
				if (idWait[2]>=0){
					idWait[1] = idWait[2];
					idWait[2] = -1;
				}
				else{
					idWait[1] = -1;
				}
			}
			else{
				idWait[0] = -1;
			}
		}
		else{
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun",false);
		}
		if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.THUC_AN && BoardSXScript.mBoardSXScript.objMayMoc == gameObject){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.FEED);
		}
	}

	public void updateWait(int pos){
		idWait[pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.THUC_AN){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.FEED);
		}
	}

	void setThuHoach(){
		for(int i=0;i<items.Length;i++){
			items[i].SetActive(thuhoach[i] > 0);
		}
	}

	/// <summary>
	/// A feed dropped on the mill starts at once when it is idle, otherwise takes the first open wait
	/// slot; a locked slot before any open one means the queue is full. Only after Click.
	/// </summary>
	public void AddItem(int id){
		if (isClick){
			if (idRun == -1){
				if (Check(id)){
					idRun = id;
					timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
					isRun = true;
					mAni.SetBool("isRun",true);
				}
			}
			else{
				int pos = 0;
				while (pos<idWait.Length && idWait[pos]>=0) pos++;
				if (pos==idWait.Length || idWait[pos]==-2){
					ThongBaoScript.mThongBao.setRun("The queue is full.");
				}
				else if (Check(id)){
					idWait[pos] = id;
				}
			}
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.FEED);
			// Guide: once the first feed is being made, the arrow leaves the mill for the pen.
			if (MainCameraScript.IsFirst && MainCameraScript.HDShop && idRun>=0){
				MainCameraScript.HDShop = false;
				MainCameraScript.HDAni = true;
				ArrowScript.mArrow.gameObject.SetActive(true);
				ArrowScript.mArrow.setPos(6);
			}
		}
	}

	/// <summary>
	/// Takes the feed's crops from the granary, showing them on a Sub effect (shown before the
	/// stock changes, as SubTA checks stock for feed 0); with too few nothing is taken.
	/// </summary>
	bool Check(int id){
		int[] c = cost[id];
		for(int i=0;i<c.Length;i+=2){
			if (KhoScript.mKho.ThuHoachs[c[i]] < c[i+1]){
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
				return false;
			}
		}
		GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
		t.GetComponent<SubScript>().SubTA(id);
		for(int i=0;i<c.Length;i+=2){
			KhoScript.mKho.ThuHoachs[c[i]] -= c[i+1];
			MainCameraScript.Instance.SLK1 -= c[i+1];
		}
		return true;
	}

	/// <summary>
	/// Completes placing a newly bought mill: charges its price and registers it in the mill list.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[(int)MainCameraScript.ETYPE.FEED];
		barScript.mBar.updateValue();
		ListMayTronTA.ListMay.Add(gameObject);
	}

	/// <summary>
	/// Moves each finished feed that fits into storage, with its stars.
	/// Opens the production board in feed mode, offset from this mill's position the same way as
	/// the sugar machine.
	/// </summary>
	public void Click () {
		if (isAdd) return;
		for(int i=0;i<thuhoach.Length;i++){
			if (thuhoach[i]>0){
				if (thuhoach[i]+MainCameraScript.Instance.SLK2<=MainCameraScript.Instance.NUMK2*50){
					AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.ThucAns[i].GetComponent<SpriteRenderer>().sprite,thuhoach[i],1);
					KhoScript.mKho.ThucAns[i]+=thuhoach[i];
					MainCameraScript.Instance.SLK2+=thuhoach[i];
					KhoScript.mKho.CheckK2();
					AnimationThuHoachScript.mAniTH.setStar(transform.position,star[i]);
					MainCameraScript.Instance.STAR+=star[i];
					barScript.mBar.updateValue();
					thuhoach[i] = 0;
					setThuHoach();
				}
				else{
					ThongBaoScript.mThongBao.setRun("Storage is full!");
				}
			}
		}
		MainCameraScript.isBoardSX = false;
		BoardSXScript.mBoardSXScript.SXThucAn ();
		BoardSXScript.mBoardSXScript.type = (int)BoardSXScript.TYPE.THUC_AN;
        BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
		BoardSXScript.mBoardSXScript.transform.localPosition = this.transform.localPosition + new Vector3 (5f, -1.5f, 0);
		BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
		BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.FEED);
		FastFinishScript.mFinish.setObj(gameObject,(int)MainCameraScript.ETYPE.FEED);
		isClick = true;
	}

	/// <summary>
	/// A press that is part of a camera drag is not a tap.
	/// </summary>
	void OnMouseDown () {
		if (!MainCameraScript.isMove){
			Click();
		}
	}
}
