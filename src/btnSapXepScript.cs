/*
 * Toggles move mode from a UI button. Every tap closes the SX, TH and animal boards and clears
 * their flags. Outside the IsFirst state it also flips MainCameraScript.isMove, swapping the
 * button sprite and hiding the shop button while moving.
 */
using UnityEngine;

public class btnSapXepScript : MonoBehaviour {

	public Sprite sp1;
	public Sprite sp2;
	public GameObject btnShop;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{	
		BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
		MainCameraScript.isBoardSX=false;
		BoardTHScript.mBoardTH.gameObject.SetActive(false);
		MainCameraScript.isBoardTH=false;
		BoardAnimalScript.mBoard.gameObject.SetActive(false);
		MainCameraScript.isBoardAni=false;

		if(!MainCameraScript.IsFirst)
		{
			MainCameraScript.isMove = !MainCameraScript.isMove;
		
			if (MainCameraScript.isMove) 
			{		
				gameObject.GetComponent<UI2DSprite>().sprite2D=sp2;
				btnShop.SetActive(false);			
			} 
			else 
			{
				gameObject.GetComponent<UI2DSprite>().sprite2D=sp1;
				btnShop.SetActive(true);			
			}
		}
	}
}
