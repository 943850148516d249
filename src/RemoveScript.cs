using UnityEngine;

public class RemoveScript : MonoBehaviour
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
	/// Forwards the press to the decoration board's remove action.
	/// </summary>
	void OnMouseDown()
	{
		BoardTrangTriScript.mBoard.ClickRemove();
	}
}
