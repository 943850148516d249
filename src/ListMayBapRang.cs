using UnityEngine;

/// <summary>
/// The placed popcorn carts, saved under "ListMayBapRang" as MaySXBapRangScript.GetData records.
/// </summary>
public class ListMayBapRang : ListMayScript<ListMayBapRang> {

	protected override string Key { get { return "ListMayBapRang"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXBapRangScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXBapRangScript>().GetData(); }
}
