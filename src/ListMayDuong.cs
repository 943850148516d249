using UnityEngine;

/// <summary>
/// The placed sugar mills, saved under "ListMayDuong" as MaySXDuong.GetData records.
/// </summary>
public class ListMayDuong : ListMayScript<ListMayDuong> {

	protected override string Key { get { return "ListMayDuong"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXDuong>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXDuong>().GetData(); }
}
