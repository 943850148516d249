/*
 * Runs one sugar machine with one running batch (idRun) and three queue slots (idWait). Each batch
 * finishes a fixed number of seconds after timeBg, measured in seconds since
 * MainCameraScript.Jan1st1970 in UTC. Update polls the clock and calls check, which counts the
 * finished batch in thuhoach and moves the queue forward. A tap reaches Click, which moves
 * finished products into storage and opens the shared production board for this machine. It also
 * sets isClick, which AddItem needs before it will pay raw crop through Check, Check1, Check2 or
 * Check3. SetData and GetData read and write the whole state as one '#'-separated string.
 */
using UnityEngine;

public class MaySXDuong : MonoBehaviour {

	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject Sub;
	public GameObject Bottom;

	Animator mAni;

   /// <summary>
   /// Index of the product now being made, or -1 when the machine is idle.
   /// </summary>
   [HideInInspector] public int idRun=-1;
   [HideInInspector] public bool isFull;

   /// <summary>
   /// Set once the Check methods start the running animation; check clears it when the queue
   /// empties, and the isFull &amp;&amp; isRun guard stops the animation being started twice.
   /// </summary>
   [HideInInspector] public bool isRun;
   /// <summary>
   /// While true the machine is newly placed and not yet paid for, so Click ignores taps; setAdd
   /// and a non-empty SetData clear it.
   /// </summary>
   public bool isAdd;
   /// <summary>
   /// Finished units of each product, indexed by product id, that wait on the machine until Click
   /// moves them to storage.
   /// </summary>
   [HideInInspector] public int[] thuhoach;
   /// <summary>
   /// Start of the running batch, in seconds since MainCameraScript.Jan1st1970 in UTC.
   /// </summary>
   [HideInInspector] public double timeBg;

    /// <summary>
    /// Batch lengths in seconds, indexed by product id, because Update compares them with
    /// TotalSeconds.
    /// </summary>
    int[] timesx = new int[3] { 2400, 1800, 4800 };
    /// <summary>
    /// Stars paid for each unit of that product when Click collects it.
    /// </summary>
    int[] star = new int[3] { 3, 3, 3 };

   /// <summary>
   /// Each slot holds a product id 0..2, -1 for an open empty slot or -2 for a locked slot. SetData
   /// starts it as {-1,-2,-2}, so only one slot is open at first, and updateWait opens others.
   /// </summary>
   [HideInInspector] public int[] idWait;

   [HideInInspector]
   public bool isClick;

    public bool getClick() { return isClick; }
    public void setClick(bool c) { isClick = c; }

	// Use this for initialization
	void Awake () {
		// All icons start hidden; SetData later shows the ones that have stored counts.
		mAni = transform.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
	}

    /// <summary>
    /// Restores "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z"; for example "1#0:-1:-2#5000#0:2:0#3:4:0"
    /// means product 1 has been running since second 5000, product 0 is queued, and two units of
    /// product 1 are done.
    /// </summary>
    public void SetData(string t) {
		// idWait and thuhoach are created only here, even for null or empty text, so SetData must
		// run before AddItem, check, Click or GetData.
		idWait = new int[3]{-1,-2,-2};
		thuhoach = new int[3];
		if (t != null && t != string.Empty) {
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
            string[] sArr = t.Split('#');
            // In this method a running batch sets only the animation flag; isRun itself keeps its
            // default.
            idRun = int.Parse(sArr[0]);
            if (idRun >= 0)
            {
                mAni = transform.GetComponent<Animator>();
                mAni.SetBool("isRun", true);
            }

            string[] tmpArr = sArr[1].Split(':');
            idWait[0] = int.Parse(tmpArr[0]);
            idWait[1] = int.Parse(tmpArr[1]);
            idWait[2] = int.Parse(tmpArr[2]);

            timeBg = double.Parse(sArr[2]);

            tmpArr = sArr[3].Split(':');
			// The loop follows the saved field, so it expects at most three counts to match
			// thuhoach.
			for (int i = 0; i < tmpArr.Length; i++) {
				thuhoach[i] = int.Parse(tmpArr[i]);
			}
			setThuHoach();

            tmpArr = sArr[4].Split(':');
            this.transform.position = new Vector3(float.Parse(tmpArr[0]), float.Parse(tmpArr[1]), float.Parse(tmpArr[2]));
        }

    }

    /// <summary>
    /// Writes the same layout that SetData reads, so any change to the field order must be made in
    /// both methods.
    /// </summary>
    public string GetData()
    {
        string strRet = string.Empty;
		strRet += idRun + "#";
		for (int i = 0; i < idWait.Length; i++) {
			strRet += idWait [i] + ":";
		}
		// Substring removes the trailing ':' after the last slot before timeBg is added.
		strRet = strRet.Substring (0, strRet.Length - 1) + "#"+this.timeBg+"#";

		for (int i = 0; i < thuhoach.Length; i++) {
			strRet += thuhoach [i] + ":";
		}
		strRet = strRet.Substring (0, strRet.Length - 1);

		strRet += "#"+this.transform.position.x+":" + this.transform.position.y + ":" + this.transform.position.z;

        return strRet;
    }

    // Update is called once per frame
    void Update () {
		if (idRun >= 0) {
			// With timeBg 1000 and idRun 0, check fires once the clock reaches 3400. It runs at
			// most once per frame, so a long gap completes the queued batches on successive
			// frames.
			if( (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun] ) {
				check ();
			}
		}
	}

	public void setDefault () {
		item1.transform.renderer.sortingLayerName = "Default";
		item2.transform.renderer.sortingLayerName = "Default";
		item3.transform.renderer.sortingLayerName = "Default";
	}

	public void setBegin() {
		item1.transform.renderer.sortingLayerName = "background";
		item2.transform.renderer.sortingLayerName = "background";
		item3.transform.renderer.sortingLayerName = "background";
	}

	/// <summary>
	/// Example: idRun 2 with idWait {0,1,-2} becomes idRun 0 with idWait {1,-1,-2} and thuhoach[2]
	/// one higher. A -2 slot is never copied forward, so locked slots stay locked.
	/// </summary>
	public void check() {
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait[0] >= 0) {
			// The next batch's clock starts at the previous batch's end time (or now, when finished
			// early), so offline time beyond one batch is credited to the next.
			timeBg = System.Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait[0];
			if (idWait[1] >= 0) {
				idWait[0] = idWait[1];
				if (idWait [2] >= 0) {
					idWait [1] = idWait [2];
					idWait [2] = -1;
				} else {
					idWait [1] = -1;
				}
			} else {
				// The batch that has just started was the last in the queue, so the first slot is
				// left open.
				idWait [0] = -1;
			}
		} else {
			idRun = -1;
			this.isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// Refresh the production board only if it is currently showing this sugar machine.
		if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.MAY_DUONG && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.SUGAR);
		}
	}

	/// <summary>
	/// Opens slot pos by setting it to -1. The board refresh checks only the board's mode, not
	/// which machine it shows.
	/// </summary>
	public void updateWait(int pos) {
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.MAY_DUONG) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.SUGAR);
		}
	}

	/// <summary>
	/// Needs thuhoach to have at least three entries, one for each icon.
	/// </summary>
	void setThuHoach() {
		if (thuhoach [0] > 0) {
			item1.SetActive (true);
		} else {
			item1.SetActive (false);
		}
		if (thuhoach [1] > 0) {
			item2.SetActive (true);
		} else {
			item2.SetActive (false);
		}
		if (thuhoach [2] > 0) {
			item3.SetActive (true);
		} else {
			item3.SetActive (false);
		}
	}

	/// <summary>
	/// An idle machine starts the product at once; otherwise the product goes into the first open
	/// slot. A locked slot met before any open slot means the queue is full.
	/// </summary>
	public void AddItem(int id) {
		if (isClick) {
			if (idRun == -1) {
				Check (id);
			} else {
				if (idWait [0] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else if (idWait [0] == -1) {
					Check1 (id);
				} else {
					if (idWait [1] == -2) {
						ThongBaoScript.mThongBao.setRun("The queue is full.");
					} else if (idWait [1] == -1) {
						Check2 (id);
					} else {
						if (idWait [2] == -2) {
							ThongBaoScript.mThongBao.setRun("The queue is full.");
						} else if (idWait [2] == -1) {
							Check3 (id);
						}
					}
				}
			}
			// The board is redrawn even when the add failed, so it always matches the current
			// queue.
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.SUGAR);
		}
	}

	/// <summary>
	/// Check3, Check2, Check1 and Check share one pattern and differ only in which slot they fill:
	/// products 0 and 1 cost 3 raw crop, product 2 costs 4, taken from stock slot 3 and from SLK1
	/// together so the granary total stays in step with the stock.
	/// </summary>
	public void Check3(int id) {
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				// Queued products do not restart the animation; it starts only when it is not
				// already running.
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [3] >= 4) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 4, 0);
					KhoScript.mKho.ThuHoachs [3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	public void Check2(int id) {
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [1] = id;
	            GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [1] = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [3] >= 4) {
				idWait [1] = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 4, 0);
					KhoScript.mKho.ThuHoachs [3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	public void Check1(int id) {
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [0] = id;
	            GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idWait [0] = id;
	            GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [3] >= 4) {
				idWait [0] = id;
                GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
                obj.GetComponent<SubScript> ().SubThuHoach (3, 4, 0);
					KhoScript.mKho.ThuHoachs [3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	public void Check(int id) {
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				// Only Check sets timeBg, because only it begins the running batch; queued batches
				// get their start time from check.
				idRun = id;
	            GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				// The clock starts after payment, so a product that cannot be paid for leaves
				// timeBg unchanged.
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [3] >= 3) {
				idRun = id;
				GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (3, 3, 0);
					KhoScript.mKho.ThuHoachs [3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs [3] >= 4) {
				idRun = id;
                GameObject obj = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
                obj.GetComponent<SubScript> ().SubThuHoach (3, 4, 0);
					KhoScript.mKho.ThuHoachs [3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Completes a purchase. It takes the sugar machine's price from COIN and registers the machine
	/// in ListMayDuong.ListMay; no balance check is made here.
	/// </summary>
	public void setAdd() {
		isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[(int)MainCameraScript.ETYPE.SUGAR];
        barScript.mBar.updateValue ();
		ListMayDuong.ListMay.Add(this.gameObject);
	}

	public void Click() {
		if (!isAdd) {
			// The loop stops at thuhoach.Length, so each product is collected or refused
			// separately.
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					// Each product is moved only if its whole count fits in the storage
					// capacity (NUMK2 * 50); otherwise it stays on the machine and other products
					// are still tried.
					if (thuhoach [i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {
						AnimationThuHoachScript.mAniTH.setTH (this.transform.position, ThuHoachScript.ListThuHoach.Duongs [i].GetComponent<SpriteRenderer> ().sprite, thuhoach [i], 1);
						KhoScript.mKho.Duongs [i] += thuhoach [i];
						MainCameraScript.Instance.SLK2 += thuhoach [i];
						// CheckK2 runs after SLK2 grows, so storage state is checked on the new
						// total.
						KhoScript.mKho.CheckK2 ();
						AnimationThuHoachScript.mAniTH.setStar (this.transform.position, star [i]);
						MainCameraScript.Instance.STAR += star [i];
                        barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					} else {
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
            // The board is opened after collection whether or not anything was collected.
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = (int)BoardSXScript.TYPE.MAY_DUONG;
			BoardSXScript.mBoardSXScript.SXDuong ();
			// objMayMoc ties the board to this machine, which is how check decides whether to
			// refresh it.
			BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.SUGAR);

			// Fast finish is pointed at this machine so that paying to finish applies here.
			FastFinishScript.mFinish.setObj (this.gameObject, (int)MainCameraScript.ETYPE.SUGAR);
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			// The board is drawn 5 units right and 1.5 units below the machine.
			BoardSXScript.mBoardSXScript.transform.localPosition = this.transform.localPosition + new Vector3 (5f, -1.5f, 0);
            // Only now can the board's AddItem calls queue products on this machine.
            isClick = true;
		}
	}

	void OnMouseDown() {
		// A press that is part of a camera drag does not count as a tap.
		if (!MainCameraScript.isMove) {  
			Click();
		}
	}
}
