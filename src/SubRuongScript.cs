using UnityEngine;

public class SubRuongScript : MonoBehaviour
{
	public GameObject Ruong;
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Opens an extra chest for one gem with no balance check, then closes the prompt.
	/// </summary>
	void OnClick()
	{
		Ruong.GetComponent<RuongScript>().onClick();
		MainCameraScript.Instance.RUBI--;
		barScript.mBar.updateValue();
		RuongRBScript.mRuong.setOut();
	}
}
