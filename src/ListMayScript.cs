using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The placed objects of one kind (TList), the workshops and the plots: saved under Key as their
/// script's GetData records joined by '@'; each record holds the object's position and state.
/// </summary>
public abstract class ListMayScript<TList> : MonoBehaviour where TList : ListMayScript<TList> {

	public GameObject prefMay;
	public static TList mList;
	public static List<GameObject> ListMay=new List<GameObject>();

	protected abstract string Key { get; }
	protected abstract void SetMay(GameObject k, string entry);
	protected abstract string GetMay(GameObject k);
	// A new game's objects, where a kind has some.
	protected virtual void NewGame() {}

	void Awake()
	{
		mList=(TList)this;
		// The list is static, so a scene loaded again would still hold the old scene's objects.
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData();
	}
	private void SetData()
	{
		string str=PlayerPrefs.GetString(Key);

		if(str != null && str != string.Empty)
		{
			string[] list=str.Split('@');
			foreach(string entry in list)
			{
				if(entry != null && entry != string.Empty)
				{
					// SetData places the copy, marks it as already placed and restores its state;
					// setAdd is not called, as it pays for a new one.
					GameObject k=(GameObject)Instantiate(prefMay,prefMay.transform.position,Quaternion.identity);
					SetMay(k,entry);
					ListMay.Add(k);
				}
			}
		}
		else
		{
			NewGame();
		}
	}
	public void SaveData()
	{
		string save=string.Empty;

		foreach(GameObject obj in ListMay)
		{
			save+=GetMay(obj)+"@";
		}

		// With an empty list nothing is written; these objects are never removed, so no old
		// record comes back.
		if(save != string.Empty && save != null)
			PlayerPrefs.SetString(Key,save.Substring(0,save.Length-1));
	}
}
