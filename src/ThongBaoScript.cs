using UnityEngine;

/// <summary>
/// Notice banner that shows a text while the "isRun" animator flag is on.
/// </summary>
public class ThongBaoScript : MonoBehaviour {

	public static ThongBaoScript mThongBao;
	private Animator mAni;
	private bool isRun;
	
	void Awake() {
		mThongBao = this;
	}
	
	// Use this for initialization
	void Start () {
		mAni = GetComponent<Animator>();
	}
	
	/// <summary>
	/// Sets the label text and starts the banner animation; endRun turns it off, probably from an
	/// animation event.
	/// </summary>
	public void setRun(string t) {
		mAni.SetBool("isRun", true);
		GetComponent<UILabel>().text = t;
		isRun = true;
	}
	
	public void endRun() {
		isRun = false;
		mAni.SetBool("isRun", false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
