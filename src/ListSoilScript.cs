using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved plots are stored as DatScript.GetData records ("x:y:z#flag#crop:plantTime") joined by
/// '@'. A new game starts with a row of six plots, each with a ripe crop 0.
/// </summary>
public class ListSoilScript : MonoBehaviour {

	public GameObject prefMay;
	public static ListSoilScript mList;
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
		string str=PlayerPrefs.GetString("ListSoil");

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					// SetData places the plot, replants its crop and marks it as already placed;
					// setAdd is not called, as it pays for a new plot.
					GameObject k=(GameObject)Instantiate(prefMay,prefMay.transform.position,Quaternion.identity);
					k.GetComponent<DatScript>().isAdd=false;
					k.GetComponent<DatScript>().SetData(entry);
					ListMay.Add(k);
				}
			}
		}
		else
		{
			// New game: the first plot (x -5) is the one the guide's first step harvests. Plots
			// are 2 apart; SetData with empty text plants a ripe crop 0 but leaves the plot
			// marked as new, so that is cleared here.
			for(int i=0;i<6;i++)
			{
				GameObject k=(GameObject)Instantiate(prefMay,new Vector3(-5+2*i,-3,0),Quaternion.identity);
				k.GetComponent<ChuongScript>().isAddNew=false;
				k.GetComponent<DatScript>().isAdd=false;
				k.GetComponent<DatScript>().SetData(string.Empty);
				ListMay.Add(k);
			}
		}
	}
	public void SaveData()
	{
		string save=string.Empty;

		foreach(GameObject obj in ListMay)
		{
			save+=obj.GetComponent<DatScript>().GetData()+"@";
		}

		// With an empty list nothing is written; plots are never removed.
		if(save != string.Empty && save != null)
			PlayerPrefs.SetString("ListSoil",save.Substring(0,save.Length-1));
	}
}
