/*
 * Places a reward chest at a random spot with a random reward; a tap grants it, counts toward the
 * day's chest total, shows the opened sprite and removes the chest half a second later.
 */
using UnityEngine;
using System;

public class RuongScript : MonoBehaviour
{
	public Sprite sprite;
	public GameObject[] pos;
	public int num;

	int type,id,sl;
	// Use this for initialization
	void Start()
	{
		// Range(0, 3) yields 0, 1 or 2, so two times in three the chest takes one of pos[0..10];
		// otherwise it is parked at (20, -12, 0).
		int kq=UnityEngine.Random.Range(0,3);
		if(kq!=0)
		{
			transform.position=pos[UnityEngine.Random.Range(0,11)].transform.position;
		}else
		{
			transform.position=new Vector3(20f,-12f,0);
		}
		  // Type 0 gives 10 to 149 coins, 1 gives 10 to 59 stars, 3 gives 3 gems, and 2 or 4 give
		  // one random item.
		  type=UnityEngine.Random.Range(0,5);
		if(type==0)
		{
			sl=UnityEngine.Random.Range(10,150);
		}else if(type==1)
		{
			sl=UnityEngine.Random.Range(10,60);
		}else if(type==3)
		{
			sl=3;
		}else
		{
			id=UnityEngine.Random.Range(0,11);
			sl=1;
		}
		// When the saved day string differs from today's, the chest and click counters restart at
		// 0; otherwise they are reloaded.
		if(PlayerPrefs.GetString("DAY")!=DateTime.Now.ToShortDateString())
		{
			PlayerPrefs.SetString("DAY",DateTime.Now.ToShortDateString());
			MainCameraScript.Instance.NUMRUONG=0;
			PlayerPrefs.SetInt("NumRuong",num);
			MainCameraScript.Instance.NUMCLICK=0;
			PlayerPrefs.SetInt("NumClick",0);
		}else
		{
			MainCameraScript.Instance.NUMRUONG=PlayerPrefs.GetInt("NumRuong");
			MainCameraScript.Instance.NUMCLICK=PlayerPrefs.GetInt("NumClick");

		}
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{

		}
	}

	public void onClick()
	{
		if(type==0)
		{
			AnimationThuHoachScript.mAniTH.setCoin(transform.position,sl);
			MainCameraScript.Instance.COIN+=sl;
		}else if(type==1)
		{
			AnimationThuHoachScript.mAniTH.setStar(transform.position,sl);
			MainCameraScript.Instance.STAR+=sl;
		}else if(type==3)
		{
			AnimationThuHoachScript.mAniTH.setRubi(transform.position,sl);
			MainCameraScript.Instance.RUBI+=sl;
		}else
		{
			AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.VatPhams[id].GetComponent<SpriteRenderer>().sprite,sl,1);
			KhoScript.mKho.VatPhams[id]+=sl;
			MainCameraScript.Instance.SLK2+=sl;
		}


		barScript.mBar.updateValue();
		GetComponent<SpriteRenderer>().sprite=sprite;
		MainCameraScript.Instance.NUMRUONG++;
		Destroy(gameObject,0.5f);
	}

	void OnMouseDown()
	{
		if(MainCameraScript.isClick&&!MainCameraScript.isMove&&!MainCameraScript.IsFirst)
		{
			// Below three opened chests the tap is granted; after that the RuongRBScript panel
			// opens, where SubRuongScript opens it for one gem.
			if(MainCameraScript.Instance.NUMRUONG<3)
			{
				onClick();
				transform.position=new Vector3(20f,-12f,0);
			}else
			{
				RuongRBScript.mRuong.setIn();
			}
		}
	}
}
