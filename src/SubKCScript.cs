/*
 * Drives one shared pop-up used for two jobs: paying gems to finish an action (setSub) and
 * upgrading store 1 or 2 (setNangCapKho1 or setNangCapKho2, then subKho1 or subKho2). The check
 * methods fill kc, the gem cost, and sitem1 to sitem3, the items to consume. The sub methods spend
 * those cached values, so the matching set call must run first. setIn and setOut drive the
 * Animator's mState and lock or unlock camera clicks.
 */
using UnityEngine;

public class SubKCScript : MonoBehaviour
{


	#region INSTANCE

	public static SubKCScript mSub = null;

	void Awake ()
	{
		mSub = this;
	}

	#endregion

	public GameObject item1,item2,item3;
	public GameObject tbNangCap;
	public GameObject Name;
	public GameObject btnSub,btnNangCap;

	int kc;
	/// <summary>
	/// Item counts the pending upgrade will remove, filled by checkKho1 or checkKho2.
	/// </summary>
	int sitem1,sitem2,sitem3;
	Animator mAni;
	public static int SL;
	// Use this for initialization
	void Start()
	{
		mAni= GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Camera clicks stay locked while the pop-up is shown, until setOut unlocks them.
	/// </summary>
	public void setIn()
	{
		MainCameraScript.isClick=false;
		mAni.SetInteger("mState",1);
	}

	/// <summary>
	/// Payment mode shows only item1 and the pay button; type 0 shows obj's own sprite, any other
	/// type looks it up by the DatScript ID; obj, sl and type go to SubRubiScript, which charges on
	/// click.
	/// </summary>
	public void setSub(GameObject obj,int sl,int type)
	{
		btnNangCap.SetActive(false);
		btnSub.SetActive(true);
		item2.SetActive(false);
		item3.SetActive(false);
		tbNangCap.SetActive(false);
		if(type==0)
		{
			item1.GetComponent<ItemKhoScript>().setValue(obj.GetComponent<SpriteRenderer>().sprite,"1");
		}else
		{
			item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThuHoachs[obj.GetComponent<DatScript>().getID()].GetComponent<SpriteRenderer>().sprite,"1");
		}
		SL=sl;
		Name.GetComponent<UILabel>().text="Warning";
		btnSub.GetComponent<SubRubiScript>().setValue(obj,sl,type);
		btnSub.GetComponent<UILabel>().text=string.Empty+sl;
	}

	public void setNangCapKho1()
	{
		checkKho1();
		Name.GetComponent<UILabel>().text="Granary";
		btnNangCap.SetActive(true);
		// Type 2 makes the button's click close the pop-up and call subKho1.
		btnNangCap.GetComponent<NangCapScript>().setType(2);
		btnSub.SetActive(false);
		item2.SetActive(true);
		item3.SetActive(true);
		tbNangCap.SetActive(true);
		item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[3].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[3]+"/"+MainCameraScript.Instance.NUMK1);
		item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[5].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[5]+"/"+MainCameraScript.Instance.NUMK1);
		item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[7].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[7]+"/"+MainCameraScript.Instance.NUMK1);
		// Capacity shown is (NUMK1 + 1) * 50, e.g. NUMK1 = 4 reads 250; the gem part is added only
		// when items are short.
		tbNangCap.GetComponent<UILabel>().text="Enlarge capacity to "+(MainCameraScript.Instance.NUMK1+1)*50;
		if(kc>0)
		{
			tbNangCap.GetComponent<UILabel>().text="Enlarge capacity to "+(MainCameraScript.Instance.NUMK1+1)*50+" with "+kc+" Gems";
		}
	}

	public void subKho1()
	{
		print("KC="+kc);
		// Only the gem balance is checked here, since checkKho1 already capped each item count to
		// what is held.
		if(MainCameraScript.Instance.RUBI>=kc)
		{
			MainCameraScript.Instance.NUMK1++;
			KhoScript.mKho.VatPhams[3]-=sitem1;
			KhoScript.mKho.VatPhams[5]-=sitem2;
			KhoScript.mKho.VatPhams[7]-=sitem3;
			// SLK2 drops by the same total of items removed.
			MainCameraScript.Instance.SLK2-=sitem1+sitem2+sitem3;
			MainCameraScript.Instance.RUBI-=kc;
			// The reward uses the raised level: NUMK1 going from 4 to 5 grants 10 * 4 = 40 stars.
			AnimationThuHoachScript.mAniTH.setStar(transform.position,10*(MainCameraScript.Instance.NUMK1-1));
			MainCameraScript.Instance.STAR+=10*(MainCameraScript.Instance.NUMK1-1);
			barScript.mBar.updateValue();
			ThongBaoSuccessScript.mThongBao.setRun("Upgrade successful!");
		}else
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
		}
	}

	public void subKho2()
	{
		if(MainCameraScript.Instance.RUBI>=kc)
		{
			KhoScript.mKho.VatPhams[8]-=sitem1;
			KhoScript.mKho.VatPhams[9]-=sitem2;
			KhoScript.mKho.VatPhams[10]-=sitem3;
			MainCameraScript.Instance.SLK2-=sitem1+sitem2+sitem3;
			MainCameraScript.Instance.RUBI-=kc;
			// Here the level rises after the deductions; the star reward still uses the new level.
			MainCameraScript.Instance.NUMK2++;
			AnimationThuHoachScript.mAniTH.setStar(transform.position,10*(MainCameraScript.Instance.NUMK2-1));
			MainCameraScript.Instance.STAR+=10*(MainCameraScript.Instance.NUMK2-1);
			barScript.mBar.updateValue();
			ThongBaoSuccessScript.mThongBao.setRun("Upgrade successful!");
		}else
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
		}
	}

	/// <summary>
	/// Items 3, 5 and 7 each need NUMK1 units; a shortfall costs 8 gems per missing unit and only
	/// what is held is consumed. E.g. NUMK1 = 4 with 1, 4 and 6 held gives kc = 24 and sitem1 to
	/// sitem3 = 1, 4, 4.
	/// </summary>
	public void checkKho1()
	{
		kc=0;
		sitem1=MainCameraScript.Instance.NUMK1;
		sitem2=MainCameraScript.Instance.NUMK1;
		sitem3=MainCameraScript.Instance.NUMK1;
		if(KhoScript.mKho.VatPhams[3]<MainCameraScript.Instance.NUMK1)
		{
			kc+=(MainCameraScript.Instance.NUMK1-KhoScript.mKho.VatPhams[3])*8;
			sitem1=KhoScript.mKho.VatPhams[3];
		}
		if(KhoScript.mKho.VatPhams[5]<MainCameraScript.Instance.NUMK1)
		{
			kc+=(MainCameraScript.Instance.NUMK1-KhoScript.mKho.VatPhams[5])*8;
			sitem2=KhoScript.mKho.VatPhams[5];
		}
		if(KhoScript.mKho.VatPhams[7]<MainCameraScript.Instance.NUMK1)
		{
			kc+=(MainCameraScript.Instance.NUMK1-KhoScript.mKho.VatPhams[7])*8;
			sitem3=KhoScript.mKho.VatPhams[7];
		}

	}

	/// <summary>
	/// Same rule with items 8, 9 and 10 against level NUMK2.
	/// </summary>
	public void checkKho2()
	{
		kc=0;
		sitem1=MainCameraScript.Instance.NUMK2;
		sitem2=MainCameraScript.Instance.NUMK2;
		sitem3=MainCameraScript.Instance.NUMK2;
		if(KhoScript.mKho.VatPhams[8]<MainCameraScript.Instance.NUMK2)
		{
			kc+=(MainCameraScript.Instance.NUMK2-KhoScript.mKho.VatPhams[8])*8;
			sitem1=KhoScript.mKho.VatPhams[8];
		}
		if(KhoScript.mKho.VatPhams[9]<MainCameraScript.Instance.NUMK2)
		{
			kc+=(MainCameraScript.Instance.NUMK2-KhoScript.mKho.VatPhams[9])*8;
			sitem2=KhoScript.mKho.VatPhams[9];
		}
		if(KhoScript.mKho.VatPhams[10]<MainCameraScript.Instance.NUMK2)
		{
			kc+=(MainCameraScript.Instance.NUMK2-KhoScript.mKho.VatPhams[10])*8;
			sitem3=KhoScript.mKho.VatPhams[10];
		}
		
	}

	public void setNangCapKho2()
	{
		checkKho2();
		Name.GetComponent<UILabel>().text="Storage";
		// Type 3 sends the button's click to subKho2.
		btnNangCap.GetComponent<NangCapScript>().setType(3);
		btnNangCap.SetActive(true);
		btnSub.SetActive(false);
		item2.SetActive(true);
		item3.SetActive(true);
		tbNangCap.SetActive(true);
		item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[8].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[8]+"/"+MainCameraScript.Instance.NUMK2);
		item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[9].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[9]+"/"+MainCameraScript.Instance.NUMK2);
		item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhams[10].GetComponent<SpriteRenderer>().sprite,KhoScript.mKho.VatPhams[10]+"/"+MainCameraScript.Instance.NUMK2);
		tbNangCap.GetComponent<UILabel>().text="Enlarge capacity to "+(MainCameraScript.Instance.NUMK2+1)*50;
		if(kc>0)
		{
			tbNangCap.GetComponent<UILabel>().text="Enlarge capacity to "+(MainCameraScript.Instance.NUMK2+1)*50+" with "+kc+" Gems";
		}
	}
	public void setOut()
	{
		mAni.SetInteger("mState",2);
		MainCameraScript.isClick=true;
		MainCameraScript.isAddNew=false;
	}
}
