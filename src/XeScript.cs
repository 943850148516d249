using UnityEngine;

public class XeScript : MonoBehaviour {

	public static XeScript mXe;
	void Awake()
	{
		mXe=this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens the order board only on a click that is not in arrange mode and outside the first-run
	/// guide.
	/// </summary>
	void OnMouseDown()
	{
		if(MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
		{
			BoardOrderScript.mBoard.setBoardIn();
		}
	}
}
