using UnityEngine;

public class RuongRBScript : MonoBehaviour
{
	public static RuongRBScript mRuong;
	Animator mAni;



	#region INSTANCE
	
	void Awake ()
	{
		mRuong = this;
	}

	#endregion


	// Use this for initialization
	void Start()
	{
		mAni=GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
	
	}

	/// <summary>
	/// Shows the chest-limit panel and blocks world clicks until setOut is called.
	/// </summary>
	public void setIn()
	{
		MainCameraScript.isClick=false;
		mAni.SetInteger("mState",1);
	}


	/// <summary>
	/// Hides the panel and re-enables world clicks.
	/// </summary>
	public void setOut()
	{
		mAni.SetInteger("mState",2);
		MainCameraScript.isClick=true;
	}

}
