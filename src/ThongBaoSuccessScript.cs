using UnityEngine;

/// <summary>
/// Static mThongBao points at the last awakened instance; the Animator is read in Start, so setRun
/// must not be called before then.
/// </summary>
public class ThongBaoSuccessScript : MonoBehaviour {

	public static ThongBaoSuccessScript mThongBao;
	Animator mAni;

	void Awake () 
	{
		mThongBao=this;
	}
	// Use this for initialization
	void Start () {

		mAni=GetComponent<Animator>();
	}

	public void setRun(string t)
	{
		mAni.SetBool("isRun",true);
		GetComponent<UILabel>().text=t;
	}

	public void endRun()
	{
		mAni.SetBool("isRun",false);
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
