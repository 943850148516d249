/*
 * Opens the order board when clicked, but only while clicks are allowed, the camera isn't moving
 * and IsFirst is off.
 */
using UnityEngine;

public class BangTinScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
		{
			BoardOrderScript.mBoard.setBoardIn();
		}
	}
}
