/*
 * On click, calls setOut on the shared RuongRBScript instance.
 */
using UnityEngine;

public class CloseRuongScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		RuongRBScript.mRuong.setOut();
	}
}
