/*
 * Records the object's local scale at Start in normalState.
 */
using UnityEngine;

public class buyScript : MonoBehaviour {
	private Vector3  normalState;
	// Use this for initialization
	void Start () {
		
		normalState = transform.localScale;
	}
	
	void OnMouseDown() {
		
	}
	
	void OnMouseUp() {
	}
	
}
