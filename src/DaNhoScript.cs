/*
 * Sets its depth from its height in Start and, on an allowed click, opens the BoardTHScript board
 * beside itself for this object.
 */
using UnityEngine;

public class DaNhoScript : MonoBehaviour
{
	private void Start()
	{
		// Depth follows height: y 7.7 adds 1 to z, and y 0 adds nothing.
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
			BoardTHScript.mBoardTH.gameObject.SetActive(true);
			// The board goes to a fixed offset from this object's local position.
			BoardTHScript.mBoardTH.transform.localPosition = this.transform.localPosition + new Vector3(-0.7f, -0.2f, 0f);
			BoardTHScript.mBoardTH.PhaDaNho(base.gameObject);
		}
	}
}
