/*
 * Runs one bread-making machine in a Unity scene. It holds one running job in idRun and up to
 * three queued jobs in idWait; each is an index into the three recipes whose durations sit in
 * timesx. AddItem sends a dropped recipe to Check for the running slot, or to Check1–Check3 for
 * the first free queue slot, and these take ingredients from KhoScript.mKho before filling the
 * slot. Update compares wall-clock seconds with timeBg and calls check when the job is due, which
 * adds a finished item to thuhoach, moves the queue forward and refreshes the production board.
 * Click collects finished items into storage and opens the board for this machine, and GetData and
 * SetData save and restore the whole state as one '#'-separated string.
 */
using UnityEngine;
using System;

public class MaySXBanhMyScript : MonoBehaviour {
public GameObject image, item1, item2, item3, ongkhoi, Sub, Bottom;
private Animator mAni,mAniO;
[HideInInspector]
public bool isFull,isRun;
[HideInInspector]
public double timeBg;
[HideInInspector]
public bool isClick;
public bool isAdd;
/// <summary>
/// Job length in seconds per recipe index. Update and check read timesx[idRun], so idRun must stay
/// in 0..2 whenever it is not negative.
/// </summary>
int[] timesx = new int[3]{300,1800,3600};
/// <summary>
/// Finished, uncollected items per recipe index. check adds one per finished job, and Click sets an
/// entry back to zero once storage has taken it.
/// </summary>
[HideInInspector]
public int[] thuhoach = new int[3];
/// <summary>
/// Star reward per recipe index, added once per collection in Click however many items were
/// collected.
/// </summary>
int[] star = new int[3]{1,2,3};

/// <summary>
/// -1 means nothing is running, and Update only counts time while idRun is 0 or more.
/// </summary>
[HideInInspector]
public int idRun = -1; // dang toi hoac xong
/// <summary>
/// A slot holds a recipe index when filled, -1 when free and -2 when not open. AddItem stops at the
/// first -2, and check only moves filled slots forward, so -2 entries stay where they are.
/// </summary>
[HideInInspector]
public int[] idWait = new int[3]{-1,-2,-2}; // -2 hang le, 1 ng thuong, 2 vip cap 1;
// Use this for initialization
	void Awake () {
		// Awake resets the arrays, so values set in the scene or prefab for thuhoach and idWait
		// never survive. Saved progress has to be applied afterwards through SetData.
		mAni = image.transform.GetComponent<Animator>();
		mAniO = ongkhoi.transform.GetComponent<Animator>();
		item1.SetActive(false);
		item2.SetActive(false);
		item3.SetActive(false);
		thuhoach = new int[3];
		idWait = new int[3]{-1,-2,-2};
	}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Parses the string GetData writes: part 0 is idRun, part 1 the three idWait values joined by
	/// ':', part 2 timeBg, part 3 the thuhoach counts and part 4 the x:y:z position. A null or
	/// empty string leaves the machine untouched. For example, '1#2:-1:-2#1000#0:1:0#3:4:0' runs
	/// recipe 1 from second 1000, queues recipe 2 and shows item2.
	/// </summary>
	public void SetData(string t){
		if (t!=null&&t!=string.Empty){
		isAdd = false;
		// Clearing isAdd, here and on the Bottom object's ChuongScript, marks a restored machine
		// as already placed, so Click responds to it.
		Bottom.GetComponent<ChuongScript>().isAddNew = false;
		string[] str = t.Split('#');
		idRun = int.Parse(str[0]);
		if (idRun>=0){
						mAni = image.transform.GetComponent<Animator>();
						mAniO = ongkhoi.transform.GetComponent<Animator>();
						// On restore only the main image animator is switched on; the ongkhoi
						// animator stays off and isRun is left as it was.
						mAni.SetBool("isRun",true);
						mAniO.SetBool("isRun",false);
		}
		string[] parts = str[1].Split(':');
		idWait[0] = int.Parse(parts[0]);
		idWait[1] = int.Parse(parts[1]);
		idWait[2] = int.Parse(parts[2]);
		timeBg = double.Parse(str[2]);
		parts = str[3].Split(':');
		// The loop runs over the parsed count, so a list shorter than three leaves the later
		// thuhoach entries unchanged.
		for(int i=0;i<parts.Length;i++){
			thuhoach[i] = int.Parse(parts[i]);
		}
		setThuHoach();
		parts = str[4].Split(':');
		transform.position = new Vector3(float.Parse(parts[0]),float.Parse(parts[1]),float.Parse(parts[2]));
		}
	}

	/// <summary>
	/// Builds the same five-part string that SetData reads. Each Substring call drops the trailing
	/// ':' left after a list, so idWait {2,-1,-2} is written as '2:-1:-2'.
	/// </summary>
	public string GetData(){
		string t = string.Empty;
		t+=idRun+"#";
		for(int i=0;i<idWait.Length;i++){
			t+=idWait[i]+":";
		}
		t = t.Substring(0,t.Length-1)+"#"+timeBg+"#";
		for(int i=0;i<thuhoach.Length;i++){
			t+=thuhoach[i]+":";
		}
		t = t.Substring(0,t.Length-1);
		t+="#" + transform.position.x + ":" +transform.position.y + ":" + transform.position.z;
		return t;
	}

	// Update is called once per frame
	void Update () {
		if (idRun>=0){
			// Elapsed time is the seconds since MainCameraScript.Jan1st1970 minus timeBg. For
			// example, recipe 1 started at 1000 is due once now reaches 2800. Only one job
			// finishes per frame, so several overdue jobs after a long absence finish over the
			// next frames.
			if (((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds-timeBg)>=timesx[idRun]){
				check();
			}
		}

	}


	// set click
	public bool getClick(){
		return isClick;
	}

	/// <summary>
	/// Lets other code clear isClick, which gates AddItem.
	/// </summary>
	public void setClick(bool c){
		isClick = c;
	}

	/// <summary>
	/// Moves all five renderers to the "Default" sorting layer; setBegin moves them back to
	/// "background".
	/// </summary>
	public void setDefault(){
		image.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
	}

	public void setBegin(){
		image.transform.GetComponent<Renderer>().sortingLayerName = "background";
		ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
	}
	
	/// <summary>
	/// Finishes the running job: it counts one item, then either promotes the head of the queue or
	/// stops the machine. timeBg must be advanced before idRun is replaced, because the new value
	/// is built from the finished recipe's duration.
	/// </summary>
	public void check(){
		thuhoach[idRun]++;
		setThuHoach();
		// Example: timeBg 1000, recipe 0 (300 s) and now 2000 give a new timeBg of 1300, so a
		// queued recipe 1 becomes due at 3100.
		if (idWait[0]>=0){
			// The next batch's clock starts when this one was due (or now, when it is finished early),
			// so time spent away counts for every queued batch.
			timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			// Queue shift example: [1,2,-2] becomes idRun 1 with idWait [2,-1,-2]. The slot freed
			// at the tail becomes -1.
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
			// With an empty queue the machine stops and both animators go idle. The next recipe
			// then goes through Check, which restarts the clock.
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun",false);
			mAniO.SetBool("isRun",false);
		}
		// The production board is refreshed only while it is showing this machine.
		if (BoardSXScript.mBoardSXScript.type == 2 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BREAD);
		}
	}

	/// <summary>
	/// Frees one queue slot and does not itself give ingredients back. The board is refreshed
	/// whenever it is in type 2, without checking which machine it shows.
	/// </summary>
	public void updateWait(int pos){
		idWait[pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 2){
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BREAD);
		}
	}

	/// <summary>
	/// Shows item1, item2 and item3 exactly when the matching thuhoach count is above zero.
	/// </summary>
	void setThuHoach(){
		if (thuhoach[0] > 0){
				item1.SetActive(true);
		}
		else{
				item1.SetActive(false);
		}
		if (thuhoach[1] > 0){
				item2.SetActive(true);
		}
		else{
				item2.SetActive(false);
		}
		if (thuhoach[2] > 0){
				item3.SetActive(true);
		}
		else{
				item3.SetActive(false);
		}
	}

	/// <summary>
	/// Works only after Click has set isClick. The slots are tested in order, so a recipe goes to
	/// the running slot first, then to the first free queue slot. Reaching a -2 slot before a free
	/// one shows the full-queue message. If every slot holds a recipe, no branch matches and
	/// nothing is added. The board is refreshed either way.
	/// </summary>
	public void AddItem(int id){
		if (isClick){
			if (idRun == -1){ // dang khong hoat dong
				Check(id);
			}
			else if (idWait[0] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if (idWait[0] == -1){
				Check1(id);
			}
			else if (idWait[1] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if (idWait[1] == -1){
				Check2(id);
			}
			else if (idWait[2] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if (idWait[2] == -1){
				Check3(id);
			}
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BREAD);
		}
	}


	/// <summary>
	/// Does the same recipe checks as Check but writes idWait[2] and leaves timeBg alone, because a
	/// queued job's clock is started by check.
	/// </summary>
	public void Check3(int id){
		switch(id){ // keo vao hang so 4
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 3){ // 3 lua mi 
				idWait[2] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(0,3,0);
				KhoScript.mKho.ThuHoachs[0] -=3;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[1] >= 1){ // 2 lua tam + bo
				idWait[2] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(1,1,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[1] -=1;
				MainCameraScript.Instance.SLK2 -=1;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[0] >= 2&& KhoScript.mKho.Duongs[1] >= 2){ // 2 lua tam + 1 bo + duong
				idWait[2] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubSPDuong(1,2);
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(0,2,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[0] -=2;
				MainCameraScript.Instance.SLK2-=4;
				KhoScript.mKho.Duongs[1] -=2;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}

	}
	/// <summary>
	/// Same as Check3, but fills idWait[1].
	/// </summary>
	public void Check2(int id){
		switch(id){ // keo vao hang so 3
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 3){ // 3 lua mi 
				idWait[1] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(0,3,0);
				KhoScript.mKho.ThuHoachs[0] -=3;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[1] >= 1){ // 2 lua tam + bo
				idWait[1] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(1,1,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[1] -=1;
				MainCameraScript.Instance.SLK2 -=1;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[0] >= 2&& KhoScript.mKho.Duongs[1] >= 2){ // 2 lua tam + 1 bo + duong
				idWait[1] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubSPDuong(1,2);
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(0,2,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[0] -=2;
				KhoScript.mKho.Duongs[1] -=2;
				MainCameraScript.Instance.SLK2-=4;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
		
	}
	/// <summary>
	/// Same as Check3, but fills idWait[0].
	/// </summary>
	public void Check1(int id){ // keo vao hang so 2
		switch(id){
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 3){ // 3 lua mi 
			idWait[0] = id;
			GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
			t.GetComponent<SubScript>().SubThuHoach(0,3,0);
			KhoScript.mKho.ThuHoachs[0] -=3;
				MainCameraScript.Instance.SLK1-=3;
			if (!isFull&&!isRun){
				mAni.SetBool("isRun",true);
				mAniO.SetBool("isRun",true);
				isRun = true;
			}
		}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[1] >= 1){ // 2 lua tam + bo
				idWait[0] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(1,1,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[1] -=1;
				MainCameraScript.Instance.SLK2 -=1;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
			case 2:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[0] >= 2&& KhoScript.mKho.Duongs[1] >= 2){ // 2 lua tam + 1 bo + duong
				idWait[0] = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubSPDuong(1,2);
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(0,2,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				KhoScript.mKho.SPGiaSucs[0] -=2;
				KhoScript.mKho.Duongs[1] -=2;
				MainCameraScript.Instance.SLK2-=4;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Starts a recipe at once in the running slot. For each recipe it checks the ingredients,
	/// spawns a Sub object at the machine to show what was taken, removes the amounts from
	/// KhoScript.mKho and from the SLK1/SLK2 totals, and sets timeBg to now. If anything is short,
	/// only the message is shown and no state changes.
	/// </summary>
	public void Check(int id){ // keo vao hang so 1
		switch(id){
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 3){ // 3 lua mi 
				idRun = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(0,3,0);
				KhoScript.mKho.ThuHoachs[0] -=3;
				// SLK1 falls by the same amount that was taken from ThuHoachs.
				MainCameraScript.Instance.SLK1-=3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				// isRun makes the animators switch on only on the first start, and isFull keeps
				// them off.
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[1] >= 1){ // 2 lua tam + bo
				idRun = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(1,1,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1 -=2;
				KhoScript.mKho.SPGiaSucs[1] -=1;
				MainCameraScript.Instance.SLK2 -=1;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[1] >= 2&& KhoScript.mKho.SPGiaSucs[0] >= 2&& KhoScript.mKho.Duongs[1] >= 2){ // 2 lua tam + 1 bo + duong
				idRun = id;
				GameObject t = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				t.GetComponent<SubScript>().SubSPDuong(1,2);
				t.GetComponent<SubScript>().SubThuHoach(1,2,0);
				t.GetComponent<SubScript>().SubSPGiaSuc(0,2,1);
				KhoScript.mKho.ThuHoachs[1] -=2;
				MainCameraScript.Instance.SLK1-=2;
				// SLK2 falls by 4, which equals the 2 taken from SPGiaSucs[0] plus the 2 taken
				// from Duongs[1].
				MainCameraScript.Instance.SLK2-=4;
				KhoScript.mKho.SPGiaSucs[0] -=2;
				KhoScript.mKho.Duongs[1] -=2;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull&&!isRun){
					mAni.SetBool("isRun",true);
					mAniO.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Completes placement of a new machine. It takes the BREAD machine price from COIN, refreshes
	/// the bar and adds this object to ListBanhMyScript.ListMay. Clearing isAdd lets Click work on
	/// the machine.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[(int)MainCameraScript.ETYPE.BREAD];
		barScript.mBar.updateValue();
		ListBanhMyScript.ListMay.Add(gameObject);

	}

	/// <summary>
	/// Does nothing while isAdd is set. A recipe's items are collected only if all of them fit: the
	/// count plus SLK2 must not exceed NUMK2*50. For example, NUMK2 2 gives 100, so with SLK2 at 95
	/// five items fit but six do not, and items that do not fit stay on the machine.
	/// </summary>
	public void Click(){
		if (!isAdd){
			for(int i=0;i<thuhoach.Length;i++){
				if (thuhoach[i]>0){
						if (thuhoach[i]+MainCameraScript.Instance.SLK2<=MainCameraScript.Instance.NUMK2*50){
								AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.BanhMis[i].GetComponent<SpriteRenderer>().sprite,thuhoach[i],1);
								KhoScript.mKho.BanhMis[i]+=thuhoach[i];
								MainCameraScript.Instance.SLK2+=thuhoach[i];
								KhoScript.mKho.CheckK2();
								AnimationThuHoachScript.mAniTH.setStar(this.transform.position,star[i]);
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
			// Opens the board in type 2, which check and updateWait test before refreshing it.
			// Setting objMayMoc lets check tell that the board is showing this machine.
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 2; // set mo hang le
			BoardSXScript.mBoardSXScript.SXBanhMi();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BREAD);
			FastFinishScript.mFinish.setObj(this.gameObject,(int)MainCameraScript.ETYPE.BREAD);
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			// Places the board 5 units right of and 1.5 units below the machine's local position.
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5,-1.5f,0);
			// isClick lets AddItem accept recipes dropped onto this machine.
			isClick = true;
		}
	}
	
	void OnMouseUp(){
		// The release is ignored while MainCameraScript.isMove is set.
		if (!MainCameraScript.isMove){
			Click();
		}
	}
}
