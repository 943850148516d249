using UnityEngine;

/// <summary>
/// The level-up banner, shown the way ThongBaoSuccessScript shows its banner: the label takes the
/// text while the "isRun" animator flag is on, and endRun (an animation event) turns it off.
/// </summary>
public class LevelUpScript : MonoBehaviour {

	public static LevelUpScript mThongBao;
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
