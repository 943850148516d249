/*
 * Routes a storage-upgrade button click by its type: 0 and 1 open the upgrade panel for store 1 or
 * 2 and close the store panel, while 2 and 3 close the upgrade panel and run that store's upgrade.
 */
using UnityEngine;

public class NangCapScript : MonoBehaviour
{
	[HideInInspector]
	public int type;
	GameObject kho;

	// Use this for initialization
	void Start()
	{

	}

	public void setType(int t)
	{
		type=t;
	}

	public void setType(int t,GameObject obj)
	{
		type=t;
		kho=obj;
	}
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// SubKCScript gives its own upgrade button type 2 or 3.
	/// </summary>
	void OnClick()
	{
		if (type==0){
			SubKCScript.mSub.setIn();
			SubKCScript.mSub.setNangCapKho1();
			KhoScript.mKho.setKhoOut();
		}else if (type==1){
			SubKCScript.mSub.setIn();
			SubKCScript.mSub.setNangCapKho2();
			KhoScript.mKho.setKhoOut();
		}else if (type==2){
			SubKCScript.mSub.setOut();
			SubKCScript.mSub.subKho1();
		}else if (type==3){
			SubKCScript.mSub.setOut();
			SubKCScript.mSub.subKho2();
		}
	}
}
