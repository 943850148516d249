/*
 * On click, steps the production board back one page: crop boards go from page 2 to 1, otherwise
 * to 0, and the feed board reloads its first page.
 */
using UnityEngine;

public class BtnLeftScript : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}

	void OnMouseDown(){
		MainCameraScript.isBoardSX = false;
		if (BoardSXScript.mBoardSXScript.type == 0) {
			if (BoardSXScript.mBoardSXScript.pos == 2) {
				BoardSXScript.mBoardSXScript.pos = 1;
				BoardSXScript.mBoardSXScript.PlantCrop1 ();
			} else {
				BoardSXScript.mBoardSXScript.pos = 0;
				BoardSXScript.mBoardSXScript.PlantCrop ();
			}
		}

		if (BoardSXScript.mBoardSXScript.type == (int)BoardSXScript.TYPE.THUC_AN) {
			BoardSXScript.mBoardSXScript.SXThucAn ();
		}
	}
}
