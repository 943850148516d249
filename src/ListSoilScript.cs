using UnityEngine;

/// <summary>
/// The placed plots, saved under "ListSoil" as DatScript.GetData records ("x:y:z#flag#crop:plantTime").
/// A new game starts with a row of six plots, each with a ripe crop 0.
/// </summary>
public class ListSoilScript : ListMayScript<ListSoilScript> {

	protected override string Key { get { return "ListSoil"; } }
	protected override void SetMay(GameObject k, string entry)
	{
		k.GetComponent<DatScript>().isAdd=false;
		k.GetComponent<DatScript>().SetData(entry);
	}
	protected override string GetMay(GameObject k) { return k.GetComponent<DatScript>().GetData(); }
	protected override void NewGame()
	{
		// The first plot (x -5) is the one the guide's first step harvests. Plots are 2 apart;
		// SetData with empty text plants a ripe crop 0 but leaves the plot marked as new, so that
		// is cleared here.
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
