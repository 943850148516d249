/*
 * Clicking this object clears MainCameraScript.isBoardSX and drives the shared
 * BoardSXScript.mBoardSXScript: with type 0 it sets pos to 1 if pos was 0 (calling PlantCrop1),
 * otherwise to 2 (calling PlantCrop2); with type THUC_AN it calls SXThucAn1.
 */
using UnityEngine;


public class BtnRightScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    
    void OnMouseDown()
    {        
        MainCameraScript.isBoardSX = false;
        if (BoardSXScript.mBoardSXScript.type == 0)
        {
            if (BoardSXScript.mBoardSXScript.pos == 0)
            {
                BoardSXScript.mBoardSXScript.pos = 1;
                BoardSXScript.mBoardSXScript.PlantCrop1();
            }
            else
            {
                BoardSXScript.mBoardSXScript.pos = 2;
                BoardSXScript.mBoardSXScript.PlantCrop2();
            }
            
        }
        if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.THUC_AN)
        {
            BoardSXScript.mBoardSXScript.SXThucAn1();
        }        
    }
}
