/*
 * Relays animation events for a cutting tool. The run setters set isRun on the child Animator, and
 * the end methods report to the tree script above or hide the parent.
 */
using UnityEngine;

public class ChatCayToScript : MonoBehaviour
{
	private Animator aniCua;

	private void Start()
	{
		this.aniCua = this.transform.GetComponentInChildren<Animator>();
	}

	private void Update()
	{
	}

	public void setCuaRun()
	{
		this.aniCua.SetBool("isRun", true);
	}

	public void endCua()
	{
		// Needs a CayToScript two levels up, while endRiu needs a CayNhoScript on the direct
		// parent.
		this.transform.parent.parent.GetComponent<CayToScript>().endCua();
	}

	public void setRiuRun()
	{
		this.aniCua.SetBool("isRun", true);
	}

	public void endRiu()
	{
		this.transform.parent.GetComponent<CayNhoScript>().endRiu();
	}

	public void endThan()
	{
		this.transform.parent.gameObject.SetActive(false);
	}
}
