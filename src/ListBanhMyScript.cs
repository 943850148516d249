using UnityEngine;

/// <summary>
/// The placed bakeries, saved under "ListBanhMy" as MaySXBanhMyScript.GetData records.
/// </summary>
public class ListBanhMyScript : ListMayScript<ListBanhMyScript> {

	protected override string Key { get { return "ListBanhMy"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXBanhMyScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXBanhMyScript>().GetData(); }
}
