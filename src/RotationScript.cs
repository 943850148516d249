using UnityEngine;

public class RotationScript : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Forwards the press to the decoration board's rotate action.
	/// </summary>
	void OnMouseDown()
	{
		BoardTrangTriScript.mBoard.ClickRotation();
	}
}
