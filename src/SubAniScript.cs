using UnityEngine;

public class SubAniScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Removes the parent once this object has dropped 0.4 below it.
		if(transform.position.y<=(-0.4f+transform.parent.position.y))
		{
			Destroy(transform.parent.gameObject);
		}
	}

	public void EndSub()
	{
		Destroy(gameObject);
	}
}
