/*
 * On click, closes the order board and then ships the order that its ID selects.
 */
using UnityEngine;

public class ChuyenHangScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		BoardOrderScript.mBoard.setBoardOut();
		BoardOrderScript.mBoard.setChuyen();
	}
}
