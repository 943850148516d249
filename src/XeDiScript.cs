using UnityEngine;

public class XeDiScript : MonoBehaviour {

	public static XeDiScript mXeDi;
	Animator mAni;
	// Use this for initialization
	void Awake () 
	{
		mXeDi=this;
	}
	void Start () {
		mAni=transform.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setIn()
	{
		// State 1 plays the drive-out; setBg, likely an animation event, resets to 0 and starts
		// the returning truck.
		mAni.SetInteger("mState",1);
	}
	public void setBg()
	{
		mAni.SetInteger("mState",0);
		XeVeScript.mXeVe.setIn();
	}
}
