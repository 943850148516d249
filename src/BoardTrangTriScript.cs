/*
 * Keeps the decoration object last passed to SetObj and forwards rotate and remove clicks to its
 * ItemTrangTriScript.
 */
using UnityEngine;

public class BoardTrangTriScript : MonoBehaviour
{
	private GameObject trangTri;

	public static BoardTrangTriScript mBoard;

	private void Awake()
	{
		BoardTrangTriScript.mBoard = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetObj(GameObject obj)
	{
		this.trangTri = obj;
	}

	/// <summary>
	/// SetObj must be called first, because trangTri starts unset.
	/// </summary>
	public void ClickRotation()
	{
		this.trangTri.GetComponent<ItemTrangTriScript>().setRotation();
	}

	public void ClickRemove()
	{
		this.trangTri.GetComponent<ItemTrangTriScript>().setRemove();
	}
}
