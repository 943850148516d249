/*
 * Handles the back key and a click the same way. While isQuit is false, it loads SceneCallBack.
 * While isQuit is true, the first press sets isShowVser and calls CallWindowsPhone.CallShowVSer if
 * a handler is attached, and a later press quits. Both flags are static, so every instance shares
 * them and they outlast scene loads.
 */
using UnityEngine;

public class QuitButtonScript : MonoBehaviour
{
	public string SceneCallBack;

	public static bool isQuit;

	public static bool isShowVser;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!QuitButtonScript.isQuit)
			{
				Application.LoadLevel(this.SceneCallBack);
			}
			else if (QuitButtonScript.isShowVser)
			{
				Application.Quit();
			}
			else
			{
				QuitButtonScript.isShowVser = true;
				// With no handler attached, only the flag is set, and the next press quits.
				if (CallWindowsPhone.CallShowVSer != null)
				{
					CallWindowsPhone.CallShowVSer();
				}
			}
		}
	}

	private void OnMouseDown()
	{
		if (!QuitButtonScript.isQuit)
		{
			Application.LoadLevel(this.SceneCallBack);
		}
		else if (QuitButtonScript.isShowVser)
		{
			Application.Quit();
		}
		else
		{
			QuitButtonScript.isShowVser = true;
			if (CallWindowsPhone.CallShowVSer != null)
			{
				CallWindowsPhone.CallShowVSer();
			}
		}
	}
}
