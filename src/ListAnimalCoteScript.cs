using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Saved pens are stored as "ID#x:y:z#times" records joined by '@', where times is
/// AnimalCoteScript.GetData (the animals' times joined by ':'). A new game starts with pen 0 and
/// one animal whose product is ready.
/// </summary>
public class ListAnimalCoteScript : MonoBehaviour {

	// The pen prefabs by AnimalCoteScript.ID, each with its animals as item1..item5.
	public GameObject[] prefMay;
	public static ListAnimalCoteScript mList;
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
		string str=PlayerPrefs.GetString("ListAnimalCote");

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					string[] s=entry.Split('#');
					string[] p=s[1].Split(':');
					// SetData marks the pen as already placed and brings its animals back; setAdd
					// is not called, as it pays for a new pen.
					GameObject k=(GameObject)Instantiate(prefMay[int.Parse(s[0])],new Vector3(float.Parse(p[0]),float.Parse(p[1]),float.Parse(p[2])),Quaternion.identity);
					k.GetComponent<AnimalCoteScript>().SetData(s[2]);
					ListMay.Add(k);
				}
			}
		}
		else
		{
			// New game: the guide's animal step collects from this animal, then feeds it. Its
			// time is backdated three hours, so its product is ready.
			GameObject k=(GameObject)Instantiate(prefMay[0],new Vector3(5,2.5f,0),Quaternion.identity);
			k.GetComponent<AnimalCoteScript>().SetData(""+((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds-3*3600));
			ListMay.Add(k);
		}
	}
	public void SaveData()
	{
		string save=string.Empty;

		foreach(GameObject obj in ListMay)
		{
			AnimalCoteScript cote=obj.GetComponent<AnimalCoteScript>();
			save+=cote.ID+"#"+obj.transform.position.x+":"+obj.transform.position.y+":"+obj.transform.position.z+"#"+cote.GetData()+"@";
		}

		// With an empty list nothing is written; pens are never removed.
		if(save != string.Empty && save != null)
			PlayerPrefs.SetString("ListAnimalCote",save.Substring(0,save.Length-1));
	}
}
