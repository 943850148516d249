/*
 * Static entry points for ad rewards, ads and sharing that any script can call without an
 * instance. The delegate fields are public hooks that other code may assign; of these, only
 * CallShare is invoked here. On Android, the banner, full-screen and share methods each rebuild
 * JNI handles to the current Unity activity and call a static method on a Java class. They drop
 * any exception, and on other platforms they skip the Java call entirely.
 */
using UnityEngine;

public class CallWindowsPhone : MonoBehaviour {
   
	public delegate void CallWindowsPhoneFunction(bool check, int pos = 0);
	public delegate void CallWindowsPhoneFunction2();
	public static CallWindowsPhoneFunction ShowAds;
	public static CallWindowsPhoneFunction2 CallShowFull,CallShowVSer;
	public static CallWindowsPhoneFunction2 CallShare;
	public static AndroidJavaClass ac;
	public static AndroidJavaObject jo;
	public static AndroidJavaClass jc;
	// Use this for initialization
	void Start () 
	{
	
	}
	/// <summary>
	/// Pays 5 RUBI only while NUMCLICK is below 5 and counts the payment. Starting from NUMCLICK 0,
	/// five calls pay 25 RUBI and a sixth pays nothing.
	/// </summary>
	public static void AdsClick()
	{
		if(MainCameraScript.Instance.NUMCLICK < 5)
		{
			MainCameraScript.Instance.RUBI +=5;
			barScript.mBar.updateValue();
			MainCameraScript.Instance.NUMCLICK ++;
		}
	}
	
	/// <summary>
	/// This overload ignores its argument and pays 5 RUBI with no NUMCLICK limit.
	/// </summary>
	public static void AdsClick(string t)
	{
		MainCameraScript.Instance.RUBI +=5;
		barScript.mBar.updateValue();
	}
    public static void ShowBannerAndroid(bool isShow, string name = "")
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");
                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");
                jc.CallStatic("setName", name);
                jc.CallStatic("setAds", isShow);
            }
            catch (System.Exception)
            {

            }
        }
    }
	public static void ShowFull()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");
                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");
                jc.CallStatic("startShowFull", jo);
            }
            catch (System.Exception)
            {

            }            
        }
	}
	public static void ShareGame()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = ac.GetStatic<AndroidJavaObject>("currentActivity");
                jc = new AndroidJavaClass("com.garvedex.dev.game.farming.GamePlay");
                jc.CallStatic("startShareGame", jo, "com.garvedex.dev.game.farming");
            }
            catch (System.Exception)
            {

            }            
        }
		// Runs on every platform whenever a handler is assigned, including after the Android call
		// failed.
		if(CallShare != null)
		{
			CallShare();	
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
