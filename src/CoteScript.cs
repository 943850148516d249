using UnityEngine;

/// <summary>
/// Holds sprites for a cote.
/// </summary>
public class CoteScript : MonoBehaviour
{
	public Sprite[]Sprites;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
