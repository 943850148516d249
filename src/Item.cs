using UnityEngine;

/// <summary>
/// Fields set in the inspector or by other scripts; this class has no behaviour.
/// </summary>
public class Item : MonoBehaviour {
	public int Type;
	public int Index;
	public bool IsMatched;
	public GameObject ItemChild;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
