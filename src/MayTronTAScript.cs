using UnityEngine;

public class MaySXThucAnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the production board in feed mode, offset from this mill's position the same way as
	/// the sugar machine.
	/// </summary>
	void OnMouseDown () {
		BoardSXScript.mBoardSXScript.SXThucAn ();
		BoardSXScript.mBoardSXScript.type = (int)BoardSXScript.TYPE.THUC_AN;
        BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
		BoardSXScript.mBoardSXScript.transform.localPosition = this.transform.localPosition + new Vector3 (5f, -1.5f, 0);
	}
}
