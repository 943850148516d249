using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved looms are stored as MaySXAoLenScript.GetData records joined by '@'; each record
/// holds the machine's position.
/// </summary>
public class ListMayAoLenScript : MonoBehaviour {

	public GameObject prefMay;
	public static ListMayAoLenScript mList;
	public static List<GameObject> ListMay=new List<GameObject>();

	void Awake()
	{
		mList=this;
		// The list is static, so a scene loaded again would still hold the old scene's objects.
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData();
	}
	private void SetData()
	{
		string str=PlayerPrefs.GetString("ListMayAoLen");

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					// SetData places the copy, marks it as already placed and restores its queue;
					// setAdd is not called, as it pays for a new one.
					GameObject k=(GameObject)Instantiate(prefMay,prefMay.transform.position,Quaternion.identity);
					k.GetComponent<MaySXAoLenScript>().SetData(entry);
					ListMay.Add(k);
				}
			}
		}
	}
	public void SaveData()
	{
		string save=string.Empty;

		foreach(GameObject obj in ListMay)
		{
			save+=obj.GetComponent<MaySXAoLenScript>().GetData()+"@";
		}

		// With an empty list nothing is written; machines are never removed, so no old record
		// comes back.
		if(save != string.Empty && save != null)
			PlayerPrefs.SetString("ListMayAoLen",save.Substring(0,save.Length-1));
	}
}
