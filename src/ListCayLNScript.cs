using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved fruit trees are stored as CayLauNamScript.GetData records ("ID#x:y:z#num#TimePlant#harv")
/// joined by '@'.
/// </summary>
public class ListCayLNScript : MonoBehaviour {

	// The tree prefabs by CayLauNamScript.ID.
	public GameObject[] prefMay;
	public static ListCayLNScript mList;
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
		string str=PlayerPrefs.GetString("ListCayLN");

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					string[] s=entry.Split('#');
					string[] p=s[1].Split(':');
					// setData marks the tree as already placed and restores its harvests and
					// timer; setAdd is not called, as it pays for a new tree.
					GameObject k=(GameObject)Instantiate(prefMay[int.Parse(s[0])],new Vector3(float.Parse(p[0]),float.Parse(p[1]),float.Parse(p[2])),Quaternion.identity);
					k.GetComponent<CayLauNamScript>().setData(entry);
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
			// A dead tree that was cut down is only hidden (VatPhamScript.subItem), so it is
			// left out.
			if(obj.activeInHierarchy)
				save+=obj.GetComponent<CayLauNamScript>().GetData()+"@";
		}

		// Written even when empty, as TrangTriScript does: otherwise cutting down the last tree
		// would leave the old record, and the tree would come back on the next start.
		if(save != string.Empty)
			save=save.Substring(0,save.Length-1);
		PlayerPrefs.SetString("ListCayLN",save);
	}
}
