using UnityEngine;

/// <summary>
/// The placed cake ovens, saved under "ListBanhNgot" as MaySXBanhNgotScript.GetData records.
/// </summary>
public class ListBanhNgotScript : ListMayScript<ListBanhNgotScript> {

	protected override string Key { get { return "ListBanhNgot"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MaySXBanhNgotScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MaySXBanhNgotScript>().GetData(); }
}
