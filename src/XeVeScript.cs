/*
 * Keeps the coin and star payout of the returning truck and pays it out when the truck has arrived
 * and is tapped. setCoin stores the amounts and hides btnChuyen, and setVe marks arrival with
 * animator state 2. setBg returns to state 0 and shows the XeScript truck and btnChuyen again. A
 * saved "coin#star" string restores an arrived truck in Start.
 */
using UnityEngine;

public class XeVeScript : MonoBehaviour {

	public static XeVeScript mXeVe;
	Animator mAni;
	int Coin;
	int Star;
	bool isVe;
	public GameObject btnChuyen;
	// Use this for initialization
	void Awake()
	{
		mXeVe=this;
	}
	void Start () {
		mAni=transform.GetComponent<Animator>();
		isVe=false;
		SetData();
	}
	private void SetData()
	{
		string str=PlayerPrefs.GetString ("XeVe");
		
		if(str != null && str != string.Empty)
		{
			string[] s=str.Split('#');
				Coin=int.Parse(s[0]);
				Star=int.Parse(s[1]);
				isVe=true;
			mAni.SetInteger("mState",2);
			XeScript.mXe.gameObject.SetActive(false);
		}

	}
	public void SaveData()
	{
		string save = string.Empty;
		
		// With Coin at 0 an empty string is saved, which SetData reads as no pending payout.
		if(Coin!=0)
			save += Coin + "#" + Star;

		PlayerPrefs.SetString("XeVe",save);
	}
	public void setIn()
	{
		isVe=false;
		mAni.SetInteger("mState",1);
	}
	public void setBg()
	{
		mAni.SetInteger("mState",0);
		XeScript.mXe.gameObject.SetActive(true);
		btnChuyen.SetActive(true);
	}

	public void setCoin(int c,int s)
	{
		btnChuyen.SetActive(false);
		Coin=c;
		Star=s;
	}

	public void setVe()
	{
		isVe=true;
		mAni.SetInteger("mState",2);
	}

	/// <summary>
	/// Pays out only once the truck has arrived, and then clears the amounts; a tap before arrival
	/// keeps them for the arrival.
	/// </summary>
	void OnMouseDown()
	{
		if(isVe)
		{
			AnimationThuHoachScript.mAniTH.setStar(transform.position,Star);
			MainCameraScript.Instance.STAR+=Star;
			AnimationThuHoachScript.mAniTH.setCoin(transform.position,Coin);
			MainCameraScript.Instance.COIN+=Coin;

			barScript.mBar.updateValue();
			setBg();
			Star=0;
			Coin=0;
		}
	}
}
