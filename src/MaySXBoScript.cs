/*
 * Runs one production machine: it takes recipe requests, charges their ingredients from storage,
 * runs one job at a time on a wall-clock timer with up to three queued jobs behind it, and holds
 * finished products until the player collects them. SetData must run first, because it allocates
 * the queue and product arrays that Update, check, AddItem and GetData all index, and GetData
 * writes the same '#'-separated text that SetData reads back. Click opens the shared production
 * board for this machine and sets isClick; board choices then arrive through AddItem, and Update
 * calls check whenever the running job is due.
 */
using UnityEngine;

public class MaySXBoScript : MonoBehaviour {

	public GameObject image,item1,item2,item3;
	public GameObject Sub;
	/// <summary>
	/// Used here only by SetData, which clears its ChuongScript.isAddNew when saved data is
	/// restored.
	/// </summary>
	public GameObject Bottom;//tim chuong gia suc de kiem tra
	
	private Animator mAni;
	[HideInInspector] public bool isFull;
	[HideInInspector] public bool isRun;//kiem tra may co chay hay k
	/// <summary>
	/// While true, Click does nothing; setAdd or SetData with saved data clears it.
	/// </summary>
	public bool isAdd;//kiem tra dat may moi hay can di chuyen
	
	/// <summary>
	/// Finished-product counts for recipe ids 0 to 2, shown by item1 to item3 while above zero and
	/// moved to storage by Click.
	/// </summary>
	[HideInInspector] public int[] thuhoach;
	/// <summary>
	/// Run time in seconds per recipe id, compared against elapsed TotalSeconds, so recipe 0 takes
	/// 1200 s (20 minutes).
	/// </summary>
	int[]  timesx = new int[]{1200, 1800, 3600};//thoi gian len men
	/// <summary>
	/// Stars per recipe type, given once per successful collection of that type whatever the unit
	/// count.
	/// </summary>
	int[] star = new int[]{1,2,3};
	/// <summary>
	/// Start of the running job, in seconds since MainCameraScript.Jan1st1970.
	/// </summary>
	[HideInInspector] public double timeBg;
	/// <summary>
	/// Three waiting slots: a recipe id 0 to 2 is queued, -1 is open, -2 is locked.
	/// </summary>
	[HideInInspector] public int[] idWait;
	/// <summary>
	/// Running recipe id, or -1 when idle.
	/// </summary>
	[HideInInspector] public int idRun  = -1;
	/// <summary>
	/// Set by Click; AddItem ignores requests until it is true.
	/// </summary>
	[HideInInspector] public bool isClick;
	public bool getClick(){
		return isClick;
	}
	
	public void setClick(bool c){
		isClick = c;
	}
	
	// Use this for initialization
	void Awake () {
		mAni = image.transform.GetComponent<Animator>();
		// Product icons stay hidden until setThuHoach finds a count above zero.
		item1.SetActive(false);
		item2.SetActive(false);
		item3.SetActive(false);
	}
	
	public void SetData(string t)
	{
		// These defaults stay for a null or empty string: slot 0 open, slots 1 and 2 locked, no
		// products.
		idWait = new int[]{-1,-2,-2};
		thuhoach = new int[3];
		if(t != null && t != string.Empty)
		{
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			// Expected format, e.g. "1#0:-1:-2#1000#0:2:0#1:2:0": running id, three slots, start
			// time, three product counts, position.
			string[] d = t.Split('#');
			idRun = int.Parse(d[0]);
			// The animation restarts only if a job was running when the data was saved.
			if(idRun >= 0)
			{
				mAni = image.transform.GetComponent<Animator>();
				mAni.SetBool("isRun",true);
			}
			string[] temp = d[1].Split(':');
			idWait[0] = int.Parse(temp[0]);
			idWait[1] = int.Parse(temp[1]);
			idWait[2] = int.Parse(temp[2]);
			timeBg = double.Parse(d[2]);
			
			temp = d[3].Split(':');
			// Fewer than three counts leave the rest at zero; more than three overflow the array.
			for(int i = 0; i < temp.Length;i++)
			{
				thuhoach[i] = int.Parse(temp[i]);
			}
			setThuHoach();
			temp = d[4].Split(':');
			transform.position = new Vector3(float.Parse(temp[0]),float.Parse(temp[1]), float.Parse(temp[2]));
		}
	}
	
	public string GetData()
	{
		string s = string.Empty;
		s+= idRun+"#";
		for(int i = 0; i < idWait.Length; i++){
			s+=idWait[i]+":";
		}
		// Substring drops the trailing colon, so "0:-1:-2:" becomes "0:-1:-2".
		s= s.Substring(0, s.Length-1)+"#"+timeBg+"#";
		for(int i = 0; i < thuhoach.Length; i++){
			s+=thuhoach[i]+":";
		}
		
		s = s.Substring(0, s.Length-1);
		s+="#"+transform.position.x+":"+transform.position.y+":"+transform.position.z;
		return s;
	}

	void Update () {
		if(idRun >= 0){
			// Finishes one job at most per frame, once timesx[idRun] seconds have passed since
			// timeBg. After a long time away, queued jobs complete one frame at a time, and each
			// new job's clock starts when the previous one should have ended.
			if((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun]){//kiem tra neu du thoi gian thi
				check();
			}
		}
	}
	
	/// <summary>
	/// Puts all four renderers on the "Default" sorting layer; setBegin moves them back to
	/// "background".
	/// </summary>
	public void setDefault()
	{
		image.transform.renderer.sortingLayerName = "Default";
		item1.transform.renderer.sortingLayerName = "Default";
		item2.transform.renderer.sortingLayerName = "Default";
		item3.transform.renderer.sortingLayerName = "Default";
	}
	
	public void setBegin()
	{
		image.transform.renderer.sortingLayerName = "background";
		item1.transform.renderer.sortingLayerName = "background";
		item2.transform.renderer.sortingLayerName = "background";
		item3.transform.renderer.sortingLayerName = "background";
	}
	
	public void check()
	{
		// The finished job is counted before idRun is replaced below.
		thuhoach[idRun]++;
		setThuHoach();
		if(idWait[0] >= 0)
		{
			// Runs the head of the queue and moves the others forward. A slot freed by the shift becomes
			// -1 (open); a locked (-2) slot never moves, so it stays locked.
			// The next job's timer starts when the previous job was due, or now when it is finished
			// early.
			timeBg = System.Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait[0];//dang o slot 0 thi 0 sang chay
			// Example: {1,2,-2} runs 1 and becomes {2,-1,-2}; {1,-1,-2} becomes {-1,-1,-2}.
			if(idWait[1] >= 0)//chuyen cac hang doi len cac slot de slot 2 trong
			{
				idWait[0] = idWait[1];
				if(idWait[2] >= 0)
				{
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
			// Queue empty: the machine goes idle and Update stops checking.
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun",false);
		}
		// Refreshes the board only while it is showing this machine (type 3).
		if(BoardSXScript.mBoardSXScript.type == 3 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BUTTER);
	}
	
	public void updateWait(int pos)//cap nhat slot chay
	{
		// Marks the slot open, e.g. turning a locked -2 into -1 so AddItem can fill it. Unlike
		// check, the refresh here does not test objMayMoc.
		idWait[pos] = -1;
		if(BoardSXScript.mBoardSXScript.type == 3)
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BUTTER);
	}
	
	void setThuHoach()//dat lai san pham da che bien
	{
		// Each icon is shown exactly when its product count is above zero.
		if(thuhoach[0] > 0)
		{
			item1.SetActive(true);
		}
		else{
			item1.SetActive(false);
		}
		if(thuhoach[1] > 0)
		{
			item2.SetActive(true);
		}
		else{
			item2.SetActive(false);
		}
		if(thuhoach[2] > 0)
		{
			item3.SetActive(true);
		}
		else{
			item3.SetActive(false);
		}
	}
	
	public void AddItem(int id)
	{
		// Requests before Click has opened the board are dropped.
		if(isClick)
		{
		// An idle machine starts the recipe at once; a busy one queues it.
		if(idRun == -1)
		{//chua chay
			Check(id);
		}
		else 
		{//dang chay
			// Slots are tried in order: the first locked slot reports a full queue, the first open
			// one is filled.
			if(idWait[0] == -2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[0] == -1) 
			{
				Check1(id);
			}
			else if(idWait[1] == -2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[1] == -1)
			{
				Check2(id);
			}
			else if(idWait[2] == -2){
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[2] == -1)
			{
				// When all three slots hold jobs, no branch matches and nothing is shown.
				Check3(id);
			}
		}
			
		// The board is refreshed even when the request was refused.
		BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BUTTER);
		}
	}
	
	/// <summary>
	/// Fills slot 2 with recipe id if storage holds enough; Check2 and Check1 do the same for slots
	/// 1 and 0.
	/// </summary>
	public void Check3(int id)//kiem tra so luong cua tung san pham. neu du so luong thi add. nguoc lai thi ko dc add
	{
		switch(id)
		{
		case 0:
			// Cost is id + 1 units of SPGiaSucs[1]: 1, 2 or 3.
			if(KhoScript.mKho.SPGiaSucs[1] >= 1)
			{
				idWait[2] = id;
				
				// Spawns the Sub object at the machine with the same amount that is deducted
				// below.
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				KhoScript.mKho.SPGiaSucs[1] -= 1;
				// SLK2 drops by the same amount, keeping it in step with the stock change.
				MainCameraScript.Instance.SLK2 -= 1;
				
				// Starts the animation only if it is not already running and isFull is false.
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1] >= 2)
			{
				idWait[2] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				KhoScript.mKho.SPGiaSucs[1] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1] >= 3)
			{
				idWait[2] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				KhoScript.mKho.SPGiaSucs[1] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}
	
	/// <summary>
	/// Same as Check3, but fills slot 1.
	/// </summary>
	public void Check2(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1] >= 1)
			{
				idWait[1] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				KhoScript.mKho.SPGiaSucs[1] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1] >= 2)
			{
				idWait[1] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				KhoScript.mKho.SPGiaSucs[1] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1] >= 3)
			{
				idWait[1] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				KhoScript.mKho.SPGiaSucs[1] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}
	
	/// <summary>
	/// Same as Check3, but fills slot 0.
	/// </summary>
	public void Check1(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1] >= 1)
			{
				idWait[0] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				KhoScript.mKho.SPGiaSucs[1] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1] >= 2)
			{
				idWait[0] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				KhoScript.mKho.SPGiaSucs[1] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1] >= 3)
			{
				idWait[0] = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				KhoScript.mKho.SPGiaSucs[1] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}
	
	/// <summary>
	/// Starts the recipe directly as the running job; unlike the slot versions it also sets the
	/// start time.
	/// </summary>
	public void Check(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.SPGiaSucs[1] >= 1)
			{
				idRun = id;
				
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,1,0);
				KhoScript.mKho.SPGiaSucs[1] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				// The timer begins now, so Update completes this job timesx[id] seconds later.
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[1] >= 2)
			{
				idRun = id;
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,2,0);
				KhoScript.mKho.SPGiaSucs[1] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if(KhoScript.mKho.SPGiaSucs[1] >= 3)
			{
				idRun = id;
				GameObject obj = Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript>().SubSPGiaSuc(1,3,0);
				KhoScript.mKho.SPGiaSucs[1] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun",true);
					isRun = true;
				}
			}
			else{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}
	
	/// <summary>
	/// Finishes placing a new machine: charges its BUTTER price, refreshes the bar and registers it
	/// in ListMayBo.ListMay.
	/// </summary>
	public void setAdd()
	{
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[(int)MainCameraScript.ETYPE.BUTTER];
		barScript.mBar.updateValue();
		ListMayBo.ListMay.Add(gameObject);
	}
	
	/// <summary>
	/// Collects finished products first, then opens the board bound to this machine.
	/// </summary>
	public void Click()
	{
		if(!isAdd)
		{
			for(int i = 0; i < thuhoach.Length; i++)
			{
				if(thuhoach[i] > 0)
				{
					// Each type is checked alone against capacity NUMK2*50. Example: NUMK2 2, SLK2
					// 95, counts {3,6,0}: type 0 fits (98 <= 100), then type 1 fails (104 > 100)
					// and its 6 stay on the machine.
					if(thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2*50)
					{
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.Bos[i].GetComponent<SpriteRenderer>().sprite,thuhoach[i],1);
						KhoScript.mKho.Bos[i] += thuhoach[i];
						MainCameraScript.Instance.SLK2 += thuhoach[i];
						KhoScript.mKho.CheckK2();
						
						AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i]);
						MainCameraScript.Instance.STAR += star[i];
						barScript.mBar.updateValue();
						
						// Only a collected type is reset; a type that did not fit keeps its count.
						thuhoach[i] = 0;
						setThuHoach();
					}
					else{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}
			
			// Type 3 marks the board as showing this machine, which check relies on before
			// refreshing it.
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 3;
			
			BoardSXScript.mBoardSXScript.SXBo();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun,idWait,(int)MainCameraScript.ETYPE.BUTTER);
			FastFinishScript.mFinish.setObj(gameObject,(int)MainCameraScript.ETYPE.BUTTER);
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			// The board is placed at a fixed offset of (5, -1.5) from the machine.
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f,-1.5f,0f);
			isClick = true;
		}
	}
	
	void OnMouseDown()
	{
		// Clicks are ignored while MainCameraScript.isMove is set.
		if(!MainCameraScript.isMove)
		{
			Click();
		}
	}
}
