/*
 * Runs one production machine: a running job plus a three-slot wait queue of recipes 0 to 2, each
 * taking a fixed number of seconds. AddItem routes a chosen recipe to Check (start now) or to
 * Check1 to Check3 (a queue slot), and each of these takes the ingredients from KhoScript.mKho up
 * front. Update compares wall-clock seconds since MainCameraScript.Jan1st1970 against timeBg and
 * calls check, which credits thuhoach and advances the queue. Click moves finished counts into
 * storage and opens the shared BoardSXScript board on this machine, setting isClick, which AddItem
 * requires. GetData and SetData save and restore the whole state as a '#'-separated string.
 */
using UnityEngine;

public class MaySXBanhNgotScript : MonoBehaviour {

	/// <summary>
	/// Each is shown only while the matching thuhoach count is above zero; Awake hides them until
	/// setThuHoach runs.
	/// </summary>
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;

	/// <summary>
	/// Prefab instantiated at the machine each time ingredients are taken, and told through
	/// SubScript which amounts were removed.
	/// </summary>
	public GameObject Sub;

	/// <summary>
	/// Its ChuongScript.isAddNew is cleared when a saved state is loaded.
	/// </summary>
	public GameObject Bottom;

	Animator mAni;

	/// <summary>
	/// isFull is only read here, as one of the conditions for starting the run animation.
	/// </summary>
	[HideInInspector]
	public bool isFull;
	[HideInInspector]
	public bool isRun;

	/// <summary>
	/// While true, Click does nothing; setAdd clears it.
	/// </summary>
	public bool isAdd;

	/// <summary>
	/// Finished but uncollected items per recipe index; check raises one entry by one, Click
	/// empties it.
	/// </summary>
	[HideInInspector]
	public int[] thuhoach;
	/// <summary>
	/// Start time of the running job in seconds since MainCameraScript.Jan1st1970; Update finishes
	/// the job once now minus timeBg reaches timesx[idRun].
	/// </summary>
	[HideInInspector]
	public double timeBg;
	/// <summary>
	/// Queue slots in order: a recipe index 0 to 2, -1 for an open slot, -2 for a locked one.
	/// SetData starts it as {-1, -2, -2}, so only the first slot is open.
	/// </summary>
	[HideInInspector]
	public int[] idWait;
	/// <summary>
	/// Set by Click; AddItem ignores requests until it is true.
	/// </summary>
	[HideInInspector]
	public bool isClick;

	/// <summary>
	/// Seconds each recipe takes, indexed by recipe: 7200 for recipe 0, 3600 for recipe 1, 10800
	/// for recipe 2.
	/// </summary>
	int[] timesx = new int[] { 7200, 3600, 10800 };
	/// <summary>
	/// Stars granted per collection of a recipe, whatever the item count.
	/// </summary>
	int[] star = new int[] { 1, 2, 3 };

	/// <summary>
	/// Recipe currently running, or -1 when idle; indexes timesx and thuhoach.
	/// </summary>
	[HideInInspector]
	public int idRun = -1;

	public bool getClick() {
		return isClick;
	}

	public void setClick(bool c) {
		isClick = c;
	}

	void Awake () {
		mAni = transform.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
	}

	/// <summary>
	/// Restores state from the GetData format. The arrays are reset first, so a null or empty
	/// string gives no finished items and only the first slot open, with idRun and timeBg left as
	/// they were. Example: "1#2:-1:-2#1500#0:3:0#4:2:0" runs recipe 1 since second 1500, queues
	/// recipe 2, keeps the third slot locked, holds 3 finished of recipe 1 and places the machine
	/// at (4, 2, 0).
	/// </summary>
	public void SetData(string t) {
		thuhoach = new int[3];
		idWait = new int[]{ -1, -2, -2 };
		if (t != null && t != string.Empty) {
			isAdd = false;
			Bottom.GetComponent<ChuongScript> ().isAddNew = false;
			string[] fields = t.Split (new char[]{ '#' });
			idRun = int.Parse (fields [0]);
			// Only the animator is started here; isRun keeps its value.
			if (idRun >= 0) {
				mAni = transform.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
			}
			string[] parts = fields [1].Split (new char[]{ ':' });
			idWait [0] = int.Parse (parts [0]);
			idWait [1] = int.Parse (parts [1]);
			idWait [2] = int.Parse (parts [2]);
			timeBg = double.Parse (fields [2]);
			parts = fields[3].Split(new char[]{ ':' });
			for (int i = 0; i < parts.Length; i++) {
				thuhoach [i] = int.Parse (parts [i]);
			}
			// Refreshes item visibility from the loaded counts.
			setThuHoach ();
			parts = fields [4].Split (new char[]{ ':' });
			transform.position = new Vector3 (float.Parse (parts [0]), float.Parse (parts [1]), float.Parse (parts [2]));
		}
	}

	/// <summary>
	/// Writes idRun, the three idWait slots joined by ':', timeBg, the thuhoach counts joined by
	/// ':', and the position as x:y:z, separated by '#'. Each Substring drops the trailing ':' its
	/// loop leaves. SetData must have run first, since it creates idWait and thuhoach.
	/// </summary>
	public string GetData() {
		string t = string.Empty;
		t += idRun+"#";
		for (int i = 0; i < idWait.Length; i++) {
			t += idWait [i] + ":";
		}
		t = t.Substring (0, t.Length - 1);
		t += "#" + timeBg + "#";
		for (int i = 0; i < thuhoach.Length; i++) {
			t += thuhoach [i] + ":";
		}
		t = t.Substring(0,t.Length - 1);
		t += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
		return t;
	}

	// Update is called once per frame
	void Update () {
		// An idle machine (idRun -1) does no timing. check finishes at most one job per call, so a
		// long absence is caught up one job per frame: with recipe 1 running and queued again, and
		// timeBg 7200 seconds ago, one frame finishes the first job and moves timeBg to 3600
		// seconds ago, and the next frame finishes the second.
		if (idRun >= 0) {
			if ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx [idRun]) {
				check ();
			}
		}
	}

	/// <summary>
	/// Puts the three item sprites on the Default sorting layer; setBegin moves them back to the
	/// background layer.
	/// </summary>
	public void setDefault() {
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
	/// Finishes the running job. It adds one finished item for that recipe, then moves the queue
	/// forward by one slot. Locked slots (-2) stay locked because only slots holding a recipe move
	/// down. The next job's timer starts when the previous one ended, or now when it ends early.
	/// </summary>
	public void check() {
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// Example: recipe 0 started at T and checked at T+9000 gives min(T+7200, T+9000) =
			// T+7200, so the 1800 extra seconds count toward the next job.
			timeBg = System.Math.Min (timeBg + timesx [idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait [0];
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
			// The queue is empty, so the machine goes idle and Update stops timing.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// The board is refreshed only while it shows this machine (type 5).
		if (BoardSXScript.mBoardSXScript.type == 5 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.CAKE);
		}
	}

	/// <summary>
	/// Sets slot pos to -1, so AddItem treats it as open; a locked -2 slot becomes usable this way.
	/// The board refresh here tests only the board type, not which machine the board shows.
	/// </summary>
	public void updateWait(int pos) {
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 5) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.CAKE);
		}
	}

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
	/// Places recipe id in the first free position: the running job if idle, otherwise the first
	/// queue slot holding -1. A -2 slot met before any -1 slot ends the search with the queue-full
	/// message, and when all three slots hold recipes nothing is added and no message appears. The
	/// board is refreshed in every case.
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
						ThongBaoScript.mThongBao.setRun ("The queue is full.");
					} else if (idWait [1] == -1) {
						Check2 (id);
					} else {
						if (idWait [2] == -2) {
							ThongBaoScript.mThongBao.setRun ("The queue is full.");
						} else if (idWait [2] == -1) {
							Check3 (id);
						}
					}
				}
			}
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.CAKE);
		}
	}

	/// <summary>
	/// Check1, Check2 and Check3 repeat Check's recipe tests and costs but write into idWait[0],
	/// [1] or [2] instead of idRun, and leave timeBg alone because check sets it when the job moves
	/// up. Ingredients are taken at queue time, not at start.
	/// </summary>
	public void Check3(int id) {
		if (id == 0) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [7] >= 1 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (7, 1, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [7] -= 1;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 1) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (5, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 2) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.SPGiaSucs [2] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [2] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (2, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.SPGiaSucs [2] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		}
	}

	public void Check2(int id) {
		if (id == 0) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [7] >= 1 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [1] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (7, 1, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [7] -= 1;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 1) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [1] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (5, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 2) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.SPGiaSucs [2] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [1] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (2, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.SPGiaSucs [2] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		}
	}

	public void Check1(int id) {
		if (id == 0) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [7] >= 1 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [0] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (7, 1, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [7] -= 1;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 1) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [0] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (5, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2 -= 1;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 2) {
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.SPGiaSucs [2] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idWait [0] = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (2, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.SPGiaSucs [2] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		}
	}

	/// <summary>
	/// Starts recipe id at once when affordable: takes the ingredients, spawns a Sub to show the
	/// removal, stamps timeBg with now and starts the animation. An id outside 0 to 2 does nothing;
	/// an unaffordable one only shows a message.
	/// </summary>
	public void Check(int id) {
		if (id == 0) {
			// Recipe 0 costs ThuHoachs[0] ×2, ThuHoachs[7] ×1 and SPGiaSucs[0] ×1. SLK1 drops by
			// the ThuHoachs total (2+1 = 3) and SLK2 by the SPGiaSucs total (1), keeping those
			// running totals in step with the stock.
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [7] >= 1 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idRun = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (7, 1, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [7] -= 1;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 1;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				// The animator bool is set only on the change to running; isRun then stays true
				// until check empties the queue.
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 1) {
			// Recipe 1: ThuHoachs[0] ×2 and ThuHoachs[5] ×3 give SLK1 -5; SPGiaSucs[0] ×1 gives
			// SLK2 -1.
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idRun = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubThuHoach (5, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.ThuHoachs [5] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2 -= 1;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		} else if (id == 2) {
			// Recipe 2: only ThuHoachs[0] ×2 counts toward SLK1 (-2); SPGiaSucs[2] ×3 plus
			// SPGiaSucs[0] ×1 give SLK2 -4.
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.SPGiaSucs [2] >= 3 && KhoScript.mKho.SPGiaSucs [0] >= 1) {
				idRun = id;
				GameObject obj = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				obj.GetComponent<SubScript> ().SubThuHoach (0, 2, 0);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (2, 3, 1);
				obj.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);
				KhoScript.mKho.ThuHoachs [0] -= 2;
				KhoScript.mKho.SPGiaSucs [2] -= 3;
				KhoScript.mKho.SPGiaSucs [0] -= 1;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
		}
	}

	/// <summary>
	/// Commits a newly placed machine: clears isAdd so Click works, charges COIN the PriceMayMoc
	/// entry for ETYPE.CAKE, refreshes the bar and adds the machine to ListBanhNgotScript.ListMay.
	/// </summary>
	public void setAdd() {
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [(int)MainCameraScript.ETYPE.CAKE];
		barScript.mBar.updateValue ();
		ListBanhNgotScript.ListMay.Add (gameObject);
	}

	/// <summary>
	/// Collects first and then opens the board, so the board shows the queue after any counts were
	/// cleared.
	/// </summary>
	public void Click() {
		if (!isAdd) {
			for (int i = 0; i < thuhoach.Length; i++) {
				
				if (thuhoach [i] > 0) {
					// SLK2 plus the count must stay within NUMK2 × 50. With NUMK2 2, SLK2 95 and 6
					// finished items, 101 exceeds 100, so the message shows and the items stay.
					// Each recipe is tested on its own, so one can be collected while another
					// waits.
					if (thuhoach [i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {
						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.BanhNgots [i].GetComponent<SpriteRenderer> ().sprite, thuhoach [i], 1);
						KhoScript.mKho.BanhNgots [i] += thuhoach [i];
						MainCameraScript.Instance.SLK2 += thuhoach [i];
						KhoScript.mKho.CheckK2 ();
						// star[i] is granted once per collection, so collecting 4 of recipe 2 adds
						// 3 stars.
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star [i]);
						MainCameraScript.Instance.STAR += star [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					} else {
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			// Type 5 and objMayMoc are what check compares to decide whether the open board
			// belongs to this machine.
			BoardSXScript.mBoardSXScript.type = 5;
			BoardSXScript.mBoardSXScript.SXBanhNgot ();
			BoardSXScript.mBoardSXScript.objMayMoc = gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, (int)MainCameraScript.ETYPE.CAKE);
			FastFinishScript.mFinish.setObj (gameObject, (int)MainCameraScript.ETYPE.CAKE);
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			// Places the board offset by (5, -1.5) from the machine's local position.
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3 (5, -1.5f, 0);
			isClick = true;
		}
	}

	void OnMouseDown() {
		// Clicks are ignored while MainCameraScript.isMove is set.
		if (!MainCameraScript.isMove) {
			Click ();
		}
	}
}
