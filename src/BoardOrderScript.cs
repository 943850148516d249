/*
 * Drives a board of nine order slots, o1 to o9, in three rows of three, each holding a
 * DonHangScript. setBoardIn plays the opening animation, blocks camera clicks and shows rows by
 * level: row one always, row two when LEVEL is above 10, row three above 25. setBoardOut plays the
 * closing state and allows clicks again. SaveData and setChuyen forward to the slots, with ID
 * choosing the slot that setChuyen acts on.
 */
using UnityEngine;

public class BoardOrderScript : MonoBehaviour
{
	public GameObject o1;

	public GameObject o2;

	public GameObject o3;

	public GameObject o4;

	public GameObject o5;

	public GameObject o6;

	public GameObject o7;

	public GameObject o8;

	public GameObject o9;

	public static BoardOrderScript mBoard;

	[HideInInspector]
	public int ID;

	[HideInInspector]
	public int Coin;

	private Animator mAni;

	private void Awake()
	{
		BoardOrderScript.mBoard = this;
	}

	private void Start()
	{
		// setBoardIn and setBoardOut use mAni, so they need Start to have run first.
		this.mAni = this.transform.GetComponent<Animator>();
	}

	private void Update()
	{
	}

	public void SaveData()
	{
		// Saving stops at the first row whose leading slot is inactive. After setBoardIn at LEVEL
		// 15, o7 is hidden, so only o1 to o6 save.
		if (!this.o1.activeInHierarchy)
		{
			return;
		}
		this.o1.GetComponent<DonHangScript>().SaveData();
		this.o2.GetComponent<DonHangScript>().SaveData();
		this.o3.GetComponent<DonHangScript>().SaveData();
		if (!this.o4.activeInHierarchy)
		{
			return;
		}
		this.o4.GetComponent<DonHangScript>().SaveData();
		this.o5.GetComponent<DonHangScript>().SaveData();
		this.o6.GetComponent<DonHangScript>().SaveData();
		if (!this.o7.activeInHierarchy)
		{
			return;
		}
		this.o7.GetComponent<DonHangScript>().SaveData();
		this.o8.GetComponent<DonHangScript>().SaveData();
		this.o9.GetComponent<DonHangScript>().SaveData();
	}

	public void setChuyen()
	{
		// ID 0 to 8 maps to o1 to o9; any other value does nothing.
		switch (this.ID)
		{
		case 0:
			this.o1.GetComponent<DonHangScript>().setChuyen();
			break;
		case 1:
			this.o2.GetComponent<DonHangScript>().setChuyen();
			break;
		case 2:
			this.o3.GetComponent<DonHangScript>().setChuyen();
			break;
		case 3:
			this.o4.GetComponent<DonHangScript>().setChuyen();
			break;
		case 4:
			this.o5.GetComponent<DonHangScript>().setChuyen();
			break;
		case 5:
			this.o6.GetComponent<DonHangScript>().setChuyen();
			break;
		case 6:
			this.o7.GetComponent<DonHangScript>().setChuyen();
			break;
		case 7:
			this.o8.GetComponent<DonHangScript>().setChuyen();
			break;
		case 8:
			this.o9.GetComponent<DonHangScript>().setChuyen();
			break;
		}
	}

	/// <summary>
	/// Hides rows two and three; setBoardIn calls this so the level checks alone decide which rows
	/// come back.
	/// </summary>
	private void setActive()
	{
		this.o4.SetActive(false);
		this.o5.SetActive(false);
		this.o6.SetActive(false);
		this.o7.SetActive(false);
		this.o8.SetActive(false);
		this.o9.SetActive(false);
	}

	public void setBoardIn()
	{
		// Clicks stay blocked until setBoardOut sets isClick back to true.
		this.mAni.SetInteger("mState", 1);
		MainCameraScript.isClick = false;
		this.o1.SetActive(true);
		this.o2.SetActive(true);
		this.o3.SetActive(true);
		this.o1.GetComponent<DonHangScript>().setDisplay();
		this.o2.GetComponent<DonHangScript>().setDisplay();
		this.o3.GetComponent<DonHangScript>().setDisplay();
		this.setActive();
		if (MainCameraScript.Instance.LEVEL > 10)
		{
			this.o4.SetActive(true);
			this.o5.SetActive(true);
			this.o6.SetActive(true);
			this.o4.GetComponent<DonHangScript>().setDisplay();
			this.o5.GetComponent<DonHangScript>().setDisplay();
			this.o6.GetComponent<DonHangScript>().setDisplay();
		}
		if (MainCameraScript.Instance.LEVEL > 25)
		{
			this.o7.SetActive(true);
			this.o8.SetActive(true);
			this.o9.SetActive(true);
			this.o7.GetComponent<DonHangScript>().setDisplay();
			this.o8.GetComponent<DonHangScript>().setDisplay();
			this.o9.GetComponent<DonHangScript>().setDisplay();
		}
		// Only o1 gets setList, and only after every visible slot has refreshed its display.
		this.o1.GetComponent<DonHangScript>().setList();
	}

	public void setBoardOut()
	{
		this.mAni.SetInteger("mState", 2);
		MainCameraScript.isClick = true;
	}
}
