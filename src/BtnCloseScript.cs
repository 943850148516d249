using UnityEngine;

/// <summary>
/// Close button: hides the shop board when clicked.
/// </summary>
public class BtnCloseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		ShopScript.mShop.SetOnBoardOut ();
	}
}
