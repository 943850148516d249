using UnityEngine;
using System;

/// <summary>
/// Script on the main camera: the player's counters, the game-wide flags, the level tables and the
/// save of the whole farm. The counters are read in Awake, so other scripts can use them from their
/// Start on.
/// </summary>
public class MainCameraScript : MonoBehaviour
{
	public static MainCameraScript Instance;

	// Machine types, in the order of PriceMayMoc and FastFinishScript's switch.
	public enum ETYPE { FEED, BREAD, BUTTER, SUGAR, CAKE, POPCORN, WOOL }

	// Every timer in the game counts seconds since this moment.
	public static DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	// Stars needed to leave each level, indexed by LEVEL; past level 45 barScript adds 5000 per level
	// (entry 46 is that target too: the bar reads it right after the level-up from 45).
	public static int[] LEVELSTAR = new int[]{0, 10, 40, 90, 160, 250, 360, 490, 640, 810,
		1000, 1210, 1440, 1690, 1960, 2250, 2560, 2890, 3240, 3610,
		4000, 4410, 4840, 5290, 5760, 6250, 6760, 7290, 7840, 8410,
		9000, 9610, 10240, 10890, 11560, 12250, 12960, 13690, 14440, 15210,
		16000, 16810, 17640, 18490, 19360, 20250, 25250};

	// Reward for leaving level n, at index n-1: "coin#star#gem#type,index,count:...", where type 0 is
	// a crop, 3 a feed and 10 a tool or material.
	public static string[] LEVELDATA = new string[]{
		"50#0#1#0,0,3", "100#0#1#10,5,1", "150#0#1#0,1,3", "200#0#1#10,7,1", "250#0#2#0,1,3:3,1,2",
		"300#0#2#10,8,1", "350#0#2#0,2,3", "400#0#2#10,9,1", "450#0#2#0,3,3", "500#0#3#10,10,1:3,2,2",
		"550#0#3#0,3,3", "600#0#3#10,3,1", "650#0#3#0,4,3", "700#0#3#10,5,1", "750#0#4#0,5,3:3,3,2",
		"800#0#4#10,7,1", "850#0#4#0,5,3", "900#0#4#10,8,1", "950#0#4#0,6,3", "1000#0#5#10,9,1:3,4,2",
		"1050#0#5#0,7,3", "1100#0#5#10,10,1", "1150#0#5#0,7,3", "1200#0#5#10,3,1", "1250#0#6#0,8,3:3,5,2",
		"1300#0#6#10,5,1", "1350#0#6#0,8,3", "1400#0#6#10,7,1", "1450#0#6#0,8,3", "1500#0#7#10,8,1:3,0,2",
		"1550#0#7#0,8,3", "1600#0#7#10,9,1", "1650#0#7#0,8,3", "1700#0#7#10,10,1", "1750#0#8#0,8,3:3,1,2",
		"1800#0#8#10,3,1", "1850#0#8#0,8,3", "1900#0#8#10,5,1", "1950#0#8#0,8,3", "2000#0#9#10,7,1:3,2,2",
		"2050#0#9#0,8,3", "2100#0#9#10,8,1", "2150#0#9#0,8,3", "2200#0#9#10,9,1", "2250#0#10#0,8,3:3,3,2"};

	public static bool isClick;		// world taps allowed
	public static bool isMove;		// arrange mode
	public static bool IsFirst;		// the guide is running
	public static bool isAddNew;
	public static bool MoveItem;
	public static bool isShop;
	public static bool isBoardSX;
	public static bool isBoardTH;
	public static bool isBoardAni;
	public static bool isBoardTT;
	public static bool HDSoil;		// guide step: harvest and replant
	public static bool HDShop;		// guide step: buy and place the feed mill
	public static bool HDAni;		// guide step: collect from and feed the animal

	public int COIN;
	public int RUBI;
	public int STAR;
	public int LEVEL;
	public int SLK1;	// goods in the granary
	public int SLK2;	// goods in the storage
	public int NUMK1;	// granary level, 50 places each
	public int NUMK2;	// storage level, 50 places each
	public int NUMRUONG;	// chests opened today
	public int NUMCLICK;	// ad clicks paid today

	void Awake()
	{
		Instance = this;
		// The flags are static, so they are reset for a scene loaded again.
		isClick = true;
		isMove = false;
		isAddNew = false;
		MoveItem = false;
		isShop = false;
		isBoardSX = false;
		isBoardTH = false;
		isBoardAni = false;
		isBoardTT = false;
		IsFirst = PlayerPrefs.GetInt("First") != 1;
		HDSoil = IsFirst;
		HDShop = false;
		HDAni = false;
		SetData();
	}

	// Use this for initialization
	void Start()
	{
		// The guide starts with the arrow on the first plot's ripe crop (ArrowScript.ListPos[0]).
		ArrowScript.mArrow.gameObject.SetActive(IsFirst);
		if(IsFirst)
		{
			ArrowScript.mArrow.setPos(0);
		}
	}

	/// <summary>
	/// A game that was never saved has no LEVEL and starts at level 1, with coins for the feed mill
	/// the guide buys (1000), a few gems, and one Wheat in the granary: with the guide's harvest (2)
	/// less its replant (1), the two Wheat its first feed takes.
	/// </summary>
	private void SetData()
	{
		LEVEL = PlayerPrefs.GetInt("LEVEL");
		if(LEVEL == 0)
		{
			LEVEL = 1;
			COIN = 2000;
			RUBI = 20;
			STAR = 0;
			SLK1 = 1;
			PlayerPrefs.SetString("ThuHoachs", "1");	// KhoScript loads it in its Start
			SLK2 = 0;
			NUMK1 = 1;
			NUMK2 = 1;
			NUMRUONG = 0;
			NUMCLICK = 0;
		}
		else
		{
			COIN = PlayerPrefs.GetInt("COIN");
			RUBI = PlayerPrefs.GetInt("RUBI");
			STAR = PlayerPrefs.GetInt("STAR");
			SLK1 = PlayerPrefs.GetInt("SLK1");
			SLK2 = PlayerPrefs.GetInt("SLK2");
			NUMK1 = PlayerPrefs.GetInt("NUMK1");
			NUMK2 = PlayerPrefs.GetInt("NUMK2");
			// RuongScript reads and resets the daily counters under these keys.
			NUMRUONG = PlayerPrefs.GetInt("NumRuong");
			NUMCLICK = PlayerPrefs.GetInt("NumClick");
		}
	}

	/// <summary>
	/// Saves the counters and has every part of the farm that keeps state save it too.
	/// </summary>
	public void SaveData()
	{
		PlayerPrefs.SetInt("LEVEL", LEVEL);
		PlayerPrefs.SetInt("COIN", COIN);
		PlayerPrefs.SetInt("RUBI", RUBI);
		PlayerPrefs.SetInt("STAR", STAR);
		PlayerPrefs.SetInt("SLK1", SLK1);
		PlayerPrefs.SetInt("SLK2", SLK2);
		PlayerPrefs.SetInt("NUMK1", NUMK1);
		PlayerPrefs.SetInt("NUMK2", NUMK2);
		PlayerPrefs.SetInt("NumRuong", NUMRUONG);
		PlayerPrefs.SetInt("NumClick", NUMCLICK);

		KhoScript.mKho.SaveData();
		ListSoilScript.mList.SaveData();
		ListAnimalCoteScript.mList.SaveData();
		ListMayTronTA.mList.SaveData();
		ListBanhMyScript.mList.SaveData();
		ListMayBo.mList.SaveData();
		ListMayDuong.mList.SaveData();
		ListBanhNgotScript.mList.SaveData();
		ListMayBapRang.mList.SaveData();
		ListMayAoLenScript.mList.SaveData();
		ListCayLNScript.mList.SaveData();
		TrangTriScript.mList.SaveData();
		BoardOrderScript.mBoard.SaveData();
		OpenKho1Script.mKho.SaveData();
		OpenKho2Script.mKho.SaveData();
		XeVeScript.mXeVe.SaveData();
		FarmAudios.Instance.SaveInfor();
		PlayerPrefs.Save();
	}

	// Update is called once per frame
	void Update()
	{
		// The back key leaves the game (QuitButtonScript), so the farm is saved first.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			SaveData();
		}
	}

	void OnApplicationQuit()
	{
		SaveData();
	}
}
