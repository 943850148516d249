/*
 * Runs one animal's cycle from TimeBg, a feeding time in Unix seconds. Update marks the animal
 * harvestable once Time seconds have passed, ThAnimal moves one product into storage and makes the
 * animal hungry, and setHungry(false) stores a new feeding time. The ThongBao marker and the
 * animator's isHungry flag follow these states.
 */
using UnityEngine;

public class AnimalScript : MonoBehaviour 
{
	public int ID;
	public int Time;
	[HideInInspector]
	public double TimeBg;
	public GameObject ThongBao;
	public bool isHarvs;
	public bool isHungry;
	Animator mAni;
	// Use this for initialization
	void Start () 
	{
		mAni=transform.GetComponent<Animator>();
		// Time is set to 5 seconds in Start, replacing any Inspector value.
		Time=5;
	}

	// Update is called once per frame
	void Update () 
	{
		if(!isHarvs && !isHungry)
		{
			// Fed at 1000 with the clock at 1004 gives 4, still below a Time of 5.
			double t=(System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds-TimeBg;
			if(t>=Time)
			{
				isHarvs=true;
				setTH(true);
			}
		}
		else
		{
			setTH(isHarvs);
		}
	}
	public bool getHungry()
	{
		return isHungry;
	}
	public void setTH(bool isH)
	{
		isHarvs=isH;
		if(isHarvs)
		{
			setThongBaoTh();
			isHungry=false;
		}
		else
		{
			isHungry=true;
			setThongBaoDoi();
		}
	}
	/// <summary>
	/// A positive saved time clears hungry, while 0 leaves the flags as they are. mAni is fetched
	/// here because this can run before Start caches it.
	/// </summary>
	public void setTimeBg(double t)
	{
		TimeBg=t;
		if(TimeBg>0)
		{
			isHungry=false;
			if(mAni==null)
			{
				mAni=transform.GetComponent<Animator>();
			}
			mAni.SetBool("isHungry",false);
		}
	}

	public void ThAnimal()
	{
		if(isHarvs)
		{
			// Capacity is NUMK2*50: with NUMK2 at 2, harvesting works while SLK2 is at most 99.
			if((1+MainCameraScript.Instance.SLK2)<=MainCameraScript.Instance.NUMK2*50)
			{
				setHungry(true);
				AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.SPGiaSucs[ID].GetComponent<SpriteRenderer>().sprite,1,2);
				KhoScript.mKho.SPGiaSucs[ID]++;
				MainCameraScript.Instance.SLK2++;
				KhoScript.mKho.CheckK2();
				AnimationThuHoachScript.mAniTH.setStar(this.transform.position,1);
				MainCameraScript.Instance.STAR++;
				barScript.mBar.updateValue();
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("Storage is full!");
			}
		}
	}
	public void setHungry(bool isH)
	{
		isHarvs=false;
		isHungry=isH;
		if(!isHungry)
		{
			ThongBao.SetActive(false);
			TimeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
			mAni.SetBool("isHungry",false);
		}
		else
		{
			// A hungry animal keeps no feeding time, so it is saved and loaded as hungry.
			TimeBg = 0;
			setThongBaoDoi();
			mAni.SetBool("isHungry",true);
		}
	}
	private void setThongBaoTh()
	{
		ThongBao.SetActive(true);
		ThongBao.GetComponent<AnimalTBScript>().setSanPham();
		mAni.SetBool("isHungry",true);
	}
	private void setThongBaoDoi()
	{
		ThongBao.SetActive(true);
		ThongBao.GetComponent<AnimalTBScript>().setThucAn();
	}
	void OnMouseDown()
	{
		if(TimeBg!=0)
		{
			FarmAudios.Instance.PlaySoundEffect(ID);
		}
		if(isHarvs || isHungry)
		{
			BoardAnimalScript.mBoard.transform.position=transform.position-new Vector3(0.7f,-0.3f,-4.5f);			
			BoardAnimalScript.mBoard.setTh(ID);
		}
	}
}
