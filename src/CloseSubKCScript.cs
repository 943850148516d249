/*
 * On click, calls setOut on the shared SubKCScript instance.
 */
using UnityEngine;

public class CloseSubKCScript : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		SubKCScript.mSub.setOut();
	}
}
