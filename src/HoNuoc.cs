using UnityEngine;

public class HoNuoc : MonoBehaviour
{
	private void Start()
	{
		// Same depth rule as the rocks: z grows by y / 7.7.
		float z = this.transform.position.y / 7.7f;
		base.transform.position += new Vector3(0f, 0f, z);
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
		{
			// Unlike the small rock (DaNhoScript), this also clears isBoardTH before opening the board.
			MainCameraScript.isBoardTH = false;
			BoardTHScript.mBoardTH.gameObject.SetActive(true);
			BoardTHScript.mBoardTH.transform.localPosition = this.transform.localPosition + new Vector3(-0.7f, -0.2f, 0f);
			BoardTHScript.mBoardTH.PhaHoNuoc(base.gameObject);
		}
	}
}
