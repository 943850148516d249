using UnityEngine;

/// <summary>
/// On start it jumps to a fixed point and tweens to (200,200,0) over two seconds.
/// </summary>
public class THScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position=new Vector3(-0.5f,-0.5f,0);
		TweenPosition.Begin(gameObject,2f,new Vector3(200,200,0));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
