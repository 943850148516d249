using UnityEngine;

/// <summary>
/// The placed feed mills, saved under "ListMayTronTA" as MayTronTAScript.GetData records.
/// </summary>
public class ListMayTronTA : ListMayScript<ListMayTronTA> {

	protected override string Key { get { return "ListMayTronTA"; } }
	protected override void SetMay(GameObject k, string entry) { k.GetComponent<MayTronTAScript>().SetData(entry); }
	protected override string GetMay(GameObject k) { return k.GetComponent<MayTronTAScript>().GetData(); }
}
