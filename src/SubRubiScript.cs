/*
 * Pay button of the gem pop-up: setValue stores the target object, cost and type, and a click
 * closes the pop-up, then charges and finishes the target if the player holds enough gems.
 */
using UnityEngine;

public class SubRubiScript : MonoBehaviour
{
	GameObject mObj;
	int soluong,type;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void setValue(GameObject obj,int sl,int t)
	{
		mObj=obj;
		soluong=sl;
		type=t;
	}

	void OnClick()
	{
		SubKCScript.mSub.setOut();
	  if( MainCameraScript.Instance.RUBI>=soluong)
		{
			if(type==0)
			{
				mObj.GetComponent<VatPhamScript>().subItem();
			}else
			{
				mObj.GetComponent<DatScript>().subItem();
				
			}
			MainCameraScript.Instance.RUBI-=soluong;
			barScript.mBar.updateValue();
		}else
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
		}
	}
}
