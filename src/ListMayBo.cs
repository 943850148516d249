using UnityEngine;

/// <summary>
/// The placed dairies, saved under "ListMayBo" as MaySXBoScript.GetData records.
/// </summary>
public class ListMayBo : ListMayScript<ListMayBo> {

	protected override string Key { get { return "ListMayBo"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXBoScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXBoScript>().GetData(); }
}
