using UnityEngine;

/// <summary>
/// The placed looms, saved under "ListMayAoLen" as MaySXAoLenScript.GetData records.
/// </summary>
public class ListMayAoLenScript : ListMayScript<ListMayAoLenScript> {

	protected override string Key { get { return "ListMayAoLen"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXAoLenScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXAoLenScript>().GetData(); }
}
