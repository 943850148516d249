using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved decorations are stored as "id#x:y:z#scaleX" records joined by '@'.
/// </summary>
public class TrangTriScript : MonoBehaviour {

	public GameObject prefMay;
	public static TrangTriScript mList;
	public static List<GameObject> ListMay=new List<GameObject>();

	void Awake()
	{
		mList=this;
	}
	// Use this for initialization
	void Start () {
		SetData();
	}
	private void SetData()
	{
		string str=PlayerPrefs.GetString("ListTrangTri");

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					string[] s=entry.Split('#');
					string[] p=s[1].Split(':');
					// s[0] indexes the shop decoration prefabs, so saved IDs must stay valid for
					// that array.
					GameObject k=(GameObject)Instantiate(ImageItemShopScript.mItem.ObjectsItemTrangTri[int.Parse(s[0])],new Vector3(float.Parse(p[0]),float.Parse(p[1]),float.Parse(p[2])),Quaternion.identity);
					k.GetComponent<ItemTrangTriScript>().setData();
					// Only the x scale is restored, which keeps a horizontal flip; y and z are
					// reset to 1.
					k.transform.localScale=new Vector3(float.Parse(s[2]),1,1);
					k.transform.position=new Vector3(float.Parse(p[0]),float.Parse(p[1]),float.Parse(p[2]));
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
			save+=obj.GetComponent<ItemTrangTriScript>().ID+"#"+obj.transform.position.x+":"+obj.transform.position.y+":"+obj.transform.position.z+"#"+obj.transform.localScale.x+"@";
		}

		// The trailing '@' is trimmed; an empty list is written too, so a removed last decoration
		// does not come back.
		PlayerPrefs.SetString("ListTrangTri",save.TrimEnd('@'));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
