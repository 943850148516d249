using UnityEngine;

public class BtnOpenShopScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
		
	/// <summary>
	/// After the first run the shop always opens; during it, only when the shop tutorial step is
	/// active, moving the guide arrow to position 4.
	/// </summary>
	private void OnClick()
	{
		if (!MainCameraScript.IsFirst) {
			MainCameraScript.isClick = false;
			ShopScript.mShop.SetOnBoardIn ();
		} else if (MainCameraScript.HDShop) {
			ArrowScript.mArrow.setPos (4);
			MainCameraScript.isClick = false;
			ShopScript.mShop.SetOnBoardIn ();
		}
	}
}
