/*
 * Moves this object to one of the preset ListPos markers by index, or to a given world position.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
	public static ArrowScript mArrow;

	public GameObject[] ListPos;

	private void Awake()
	{
		ArrowScript.mArrow = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// t must be a valid index into ListPos.
	/// </summary>
	public void setPos(int t)
	{
		base.transform.position = this.ListPos[t].transform.position;
	}

	public void SetPos(Vector3 t)
	{
		base.transform.position = t;
	}
}
