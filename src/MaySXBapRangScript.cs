/*
 * Runs a production machine that turns stored resources into two kinds of output. It runs one job
 * at a time, with up to three queued jobs behind it. Clicking the object calls Click, which moves
 * finished output into storage and opens the shared BoardSXScript panel. AddItem then picks the
 * first free spot and calls Check for the running job or Check1 to Check3 for a queue slot, and
 * each of these pays the recipe cost up front. Update compares the clock with timeBg and calls
 * check when the running job is due; check counts the output and shifts the queue forward, and
 * GetData and SetData write and read this state as one '#'-separated string.
 */
using System;
using UnityEngine;

public class MaySXBapRangScript : MonoBehaviour
{
	public GameObject image;
	public GameObject item1;
	public GameObject item2;
	public GameObject Sub;
	public GameObject Bottom;

	private Animator mAni;
	bool isFull = false;
	[HideInInspector]
	public bool isRun = false;
	public bool isAdd = false;
	[HideInInspector]
	public double timeBg = 0;
	bool isClick = false;
	/// <summary>
	/// Job length in seconds for each recipe id, compared with elapsed seconds in Update: id 0
	/// takes 1800 s and id 1 takes 3600 s.
	/// </summary>
	int[] timesx = new int[]{ 1800, 3600 };
	[HideInInspector]
	public int[] thuhoach = new int[2];
	/// <summary>
	/// Stars granted once per recipe id each time its count is collected in Click, however many
	/// items the batch holds.
	/// </summary>
	int[] 	star = new int[]{1,2};

	/// <summary>
	/// Recipe id of the running job, or -1 when idle; Update only times the job while this is zero
	/// or more.
	/// </summary>
	public int idRun = -1;
	[HideInInspector]
	public	int[] idWait = new int[]{ -1, -2, -2 };

	public bool getClick()
	{
		return isClick;
	}
	
	public void setClick(bool c)
	{
		isClick = c;
	}

	// Use this for initialization
	void Awake () 
	{
		mAni = image.transform.GetComponent<Animator> ();
		// Items start hidden until SetData or check sets counts, and the animator follows the
		// inspector value of isRun.
		item1.SetActive (false);
		item2.SetActive (false);
		mAni.SetBool ("isRun", isRun);
	}

	public void SetData(string t)
	{
		// Counts and queue are reset before parsing, so a null or empty string leaves zero counts
		// and a fresh queue but keeps idRun, timeBg and position unchanged.
		thuhoach = new int[2];
		idWait = new int[]{ -1, -2, -2};
		if(t!=null && t!=string.Empty)
		{
			isAdd=false;
			Bottom.GetComponent<ChuongScript>().isAddNew=false;
			// Fields follow GetData: idRun#w0:w1:w2#timeBg#t0:t1#x:y:z. For example,
			// "0#1:-1:-2#1000#2:0#1.5:2:0" gives job 0 running since 1000, job 1 queued, slot 1
			// open, slot 2 closed and two items of id 0 waiting.
			string[] s = t.Split('#');
			idRun = int.Parse(s[0]);
			if(idRun>=0)
			{
				mAni = image.transform.GetComponent<Animator> ();
				mAni.SetBool("isRun", true);
			}
			string[] b = s[1].Split(':');
			idWait[0]=int.Parse(b[0]);
			idWait[1]=int.Parse(b[1]);
			idWait[2]=int.Parse(b[2]);
			timeBg = double.Parse(s[2]);
			b  = s[3].Split(':');
			// s[3] may hold at most two values, matching thuhoach's length; fewer values leave the
			// rest at zero.
			for(int i=0; i<b.Length;i++)
			{
				thuhoach[i] = int.Parse(b[i]);
			}
			setThuHoach();
			b = s[4].Split(':');
			transform.position = new Vector3(float.Parse(b[0]), float.Parse(b[1]), float.Parse(b[2]));
		}
	}

	public string GetData()
	{
		string s = string.Empty;
		s += idRun + "#";
		
		for(int i=0;i<idWait.Length; i++)
			s+= idWait[i] + ":";
		// Drops the trailing ':' left by the loop, which relies on idWait never being empty.
		s = s.Substring(0, s.Length-1) + "#";
		s += timeBg + "#";
		for(int i=0;i<thuhoach.Length;i++)
			s += thuhoach [i] + ":";
		// Same trim for thuhoach, which always has two entries.
		s = s.Substring(0, s.Length - 1);
		s += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
		return s;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The elapsed time is measured against the saved start time, so progress continues while
		// the game is closed. After a long absence, one job finishes per frame, and the next job's
		// timer starts when the previous one was due.
		if(idRun>=0)
		{
			double now =(System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
			// Example: with timeBg 1000 and idRun 0, the job is due once now reaches 2800.
			if(now - timeBg>=timesx[idRun])
			{
				check ();
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}

	public void setDefault()
	{
		image.transform.renderer.sortingLayerName = "Default";
		item1.transform.renderer.sortingLayerName = "Default";
		item2.transform.renderer.sortingLayerName = "Default";
	}
	
	public void setBegin()
	{
		image.transform.renderer.sortingLayerName = "background";
		item1.transform.renderer.sortingLayerName = "background";
		item2.transform.renderer.sortingLayerName = "background";
	}

	public void check()
	{
		// Credits one output to the finished recipe before idRun is replaced.
		thuhoach [idRun] += 1;
		setThuHoach ();
		if(idWait[0]>=0)
		{
			// The next job's timer starts when the previous job was due, or now when it is finished
			// early.
			timeBg = Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			// The queue shifts one place: {1,0,-1} makes idRun 1 and idWait {0,-1,-1}, while
			// {1,-1,-2} gives {-1,-1,-2}. A slot becomes -1 only when the slot after it held a
			// job, so -2 slots stay closed.
			idRun = idWait[0];
			if(idWait[1]>=0)
			{
				idWait[0]=idWait[1];
				if(idWait[2]>=0)
				{
					idWait[1]=idWait[2];
					idWait[2]=-1;
				}
				else
				{
					idWait[1]=-1;
				}
			}
			else
			{
				idWait[0]=-1;
			}
		}
		else
		{
			// With nothing queued the machine stops, and the animation flag and isRun go false
			// together.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}

		// The panel is refreshed only while it is open for type 6 and for this very object,
		// because BoardSXScript is shared by all machines.
		if(BoardSXScript.mBoardSXScript.type==6 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
		{
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, (int)MainCameraScript.ETYPE.POPCORN);
		}
	}

	/// <summary>
	/// Opens queue slot pos by setting it to -1 so AddItem can fill it, and refreshes the panel
	/// whenever it shows type 6.
	/// </summary>
	public void updateWait(int pos)
	{
		idWait [pos] = -1;
		if(BoardSXScript.mBoardSXScript.type==6)
		{
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, (int)MainCameraScript.ETYPE.POPCORN);
		}
	}

	/// <summary>
	/// Check3, Check2 and Check1 match Check, except that they store the recipe in idWait slot 2, 1
	/// or 0 and leave timeBg alone. Timing starts only when check moves the job into idRun.
	/// </summary>
	public void Check3(int id)
	{
		switch(id)
		{
		case 0:
			// Recipe 0 costs two of ThuHoachs[1] and is paid when queued; on a shortage only the
			// message is shown and nothing else changes.
			if(KhoScript.mKho.ThuHoachs[1]>=2)
			{
				idWait[2]=id;
				// A Sub copy is spawned at the machine and handed the amounts taken.
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(1,2,0);
				KhoScript.mKho.ThuHoachs[1]-=2;
				MainCameraScript.Instance.SLK1-=2;
				if(!isFull && !isRun)
				{
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			// Recipe 1 costs three of ThuHoachs[2] and two of Bos[1]; SLK1 and SLK2 drop by the
			// same amounts as the stock.
			if(KhoScript.mKho.ThuHoachs[2]>=3 && KhoScript.mKho.Bos[1]>=2)
			{
				idWait[2]=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(2,3,0);
				sub.GetComponent<SubScript>().SubSPBo(1,2);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0,1,2);
				KhoScript.mKho.ThuHoachs[2]-=3;
				KhoScript.mKho.Bos[1]-=2;
				MainCameraScript.Instance.SLK1-=3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	public void Check2(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.ThuHoachs[1]>=2)
			{
				idWait[1]=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(1,2,0);
				KhoScript.mKho.ThuHoachs[1]-=2;
				MainCameraScript.Instance.SLK1-=2;
				if(!isFull && !isRun)
				{
			
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[2]>=3 && KhoScript.mKho.Bos[1]>=2)
			{
				idWait[1]=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(2,3,0);
				sub.GetComponent<SubScript>().SubSPBo(1,2);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0,1,2);
				KhoScript.mKho.ThuHoachs[2]-=3;
				KhoScript.mKho.Bos[1]-=2;
				MainCameraScript.Instance.SLK1-=3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull && !isRun)
				{
				
					mAni.SetBool("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	public void Check1(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.ThuHoachs[1]>=2)
			{
				idWait[0]=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(1,2,0);
				KhoScript.mKho.ThuHoachs[1]-=2;
				MainCameraScript.Instance.SLK1-=2;
				if(!isFull && !isRun)
				{
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[2]>=3 && KhoScript.mKho.Bos[1]>=2)
			{
				idWait[0]=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(2,3,0);
				sub.GetComponent<SubScript>().SubSPBo(1,2);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0,1,2);
				KhoScript.mKho.ThuHoachs[2]-=3;
				KhoScript.mKho.Bos[1]-=2;
				MainCameraScript.Instance.SLK1-=3;
				MainCameraScript.Instance.SLK2-=2;
				if(!isFull && !isRun)
				{
					
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	public void Check(int id)
	{
		switch(id)
		{
		case 0:
			if(KhoScript.mKho.ThuHoachs[1]>=2)
			{
				idRun=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(1,2,0);
				KhoScript.mKho.ThuHoachs[1]-=2;
				MainCameraScript.Instance.SLK1-=2;
				// Only Check sets timeBg, so Update measures the new job from this moment.
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun)
				{		
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if(KhoScript.mKho.ThuHoachs[2]>=3 && KhoScript.mKho.Bos[1]>=2)
			{
				idRun=id;
				GameObject sub=Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(2,3,0);
				sub.GetComponent<SubScript>().SubSPBo(1,2);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0,1,2);
				KhoScript.mKho.ThuHoachs[2]-=3;
				KhoScript.mKho.Bos[1]-=2;
				MainCameraScript.Instance.SLK1-=3;
				MainCameraScript.Instance.SLK2-=2;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if(!isFull && !isRun)
				{
					
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	void setThuHoach()
	{
		if (thuhoach [0] > 0)
			item1.SetActive (true);
		else
			item1.SetActive (false);
		if (thuhoach [1] > 0)
			item2.SetActive (true);
		else
			item2.SetActive (false);
	}

	public void AddItem(int id)
	{
		// Does nothing until Click has opened the panel for this machine. The first -1 found in
		// the order idRun, idWait[0..2] receives the job, and a -2 met first ends the search with
		// the full message; for example, idRun 1 with idWait {0,-1,-2} sends id to Check2.
		if (isClick) {
			if(idRun==-1)
			{
				Check(id);
			}
			else if(idWait[0]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[0]==-1)
			{
				Check1(id);
			}
			else if(idWait[1]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[1]==-1)
			{
				Check2(id);
			}
			else if(idWait[2]==-2)
			{
				ThongBaoScript.mThongBao.setRun("The queue is full.");
			}
			else if(idWait[2]==-1)
			{
				Check3(id);
			}
			// The panel refresh runs even when the job was refused.
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait,(int)MainCameraScript.ETYPE.POPCORN);
		}
	}

	public void setAdd()
	{
		// Pays the machine price from COIN and registers this object in ListMayBapRang.ListMay;
		// clearing isAdd lets Click work.
		isAdd = false;
		MainCameraScript.Instance.COIN-=ThuHoachScript.ListThuHoach.PriceMayMoc[(int)MainCameraScript.ETYPE.POPCORN];
		barScript.mBar.updateValue ();
		ListMayBapRang.ListMay.Add (this.gameObject);
	}

	public void Click()
	{
		if(!isAdd)
		{
			// Each recipe id is collected separately, and a batch that would push SLK2 past
			// NUMK2*50 stays where it is. Example: NUMK2 2, SLK2 98 and three items gives 101,
			// which is over 100, so "Storage is full!" shows and the count is kept.
			for (int i=0; i<thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					if(thuhoach[i]+ MainCameraScript.Instance.SLK2<= MainCameraScript.Instance.NUMK2*50)
					{
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.BapRangs[i].GetComponent<SpriteRenderer>().sprite, thuhoach[i], 1);
						KhoScript.mKho.BapRangs[i] += thuhoach [i];
						MainCameraScript.Instance.SLK2+=thuhoach[i];
						KhoScript.mKho.CheckK2();
						AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i]);
						MainCameraScript.Instance.STAR+=star[i];
						barScript.mBar.updateValue();
						thuhoach [i] = 0;
						setThuHoach ();
					}
					else
					{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}
			// The shared panel is then opened for type 6, pointed at this object and placed 5
			// units right and 1.5 down from it. isClick is set last, which enables AddItem.
			MainCameraScript.isBoardSX = false; 
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.type = 6;
			BoardSXScript.mBoardSXScript.SXBapRang ();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.POPCORN);
			FastFinishScript.mFinish.setObj(gameObject, (int)MainCameraScript.ETYPE.POPCORN);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f,-1.5f,0);
			isClick = true;
		}
	}

	void OnMouseDown()
	{
		// Clicks are ignored while MainCameraScript.isMove is set.
		if(!MainCameraScript.isMove)
		{
			Click ();
		}
	}
}
