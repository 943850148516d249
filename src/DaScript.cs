/*
 * Sets depth from height on Start, and on a click, when the MainCameraScript flags allow, shows
 * BoardTHScript.mBoardTH beside this object and passes it this object.
 */
using UnityEngine;

public class DaScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Example: y = 15.4 gives z = 2, which is added to the current z.
		float z = transform.position.y / 7.7f;
		transform.position += new UnityEngine.Vector3 (0, 0, z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(MainCameraScript.isClick){
			if(!MainCameraScript.isMove){
				if(!MainCameraScript.IsFirst){
					MainCameraScript.isBoardTH = false;
					BoardTHScript.mBoardTH.gameObject.SetActive(true);
					BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition+new UnityEngine.Vector3(-0.7f,-0.2f,0);
					BoardTHScript.mBoardTH.PhaDaTo(this.gameObject);
				}
			}
		}
	}
}
