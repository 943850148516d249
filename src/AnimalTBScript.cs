/*
 * Switches an animal's marker between its ThucAn and SanPham children; the marker starts hidden in
 * Awake, and only setSanPham also shows the marker itself.
 */
using UnityEngine;

public class AnimalTBScript : MonoBehaviour {

	public GameObject ThucAn;
	public GameObject SanPham;

	void Awake()
	{
		gameObject.SetActive(false);
	}
	public void setThucAn()
	{
		ThucAn.SetActive(true);
		SanPham.SetActive(false);
	}
	public void setSanPham()
	{
		gameObject.SetActive(true);
		ThucAn.SetActive(false);
		SanPham.SetActive(true);
	}
	public void setInVisible()
	{
		gameObject.SetActive(false);
	}
}
