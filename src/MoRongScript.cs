using UnityEngine;

/// <summary>
/// Unlock button on a machine's first locked queue slot (ItemMay1Script.setNotOpen binds it): a tap
/// pays gems and opens that slot. type picks the machine script as FastFinishScript does.
/// </summary>
public class MoRongScript : MonoBehaviour
{
	private GameObject objGame;

	private int type;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void setObj(GameObject obj, int t)
	{
		this.objGame = obj;
		this.type = t;
	}

	private void OnMouseDown()
	{
		// Costs 5 gems; with fewer nothing is taken and a message shows.
		if (MainCameraScript.Instance.RUBI < 5)
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
			return;
		}
		MainCameraScript.Instance.RUBI -= 5;
		switch (this.type)
		{
		case (int)MainCameraScript.ETYPE.FEED:
			this.objGame.GetComponent<MayTronTAScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MayTronTAScript>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.BREAD:
			this.objGame.GetComponent<MaySXBanhMyScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXBanhMyScript>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.BUTTER:
			this.objGame.GetComponent<MaySXBoScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXBoScript>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.SUGAR:
			this.objGame.GetComponent<MaySXDuong>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXDuong>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.CAKE:
			this.objGame.GetComponent<MaySXBanhNgotScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXBanhNgotScript>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.POPCORN:
			this.objGame.GetComponent<MaySXBapRangScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXBapRangScript>().idWait, -2));
			break;
		case (int)MainCameraScript.ETYPE.WOOL:
			this.objGame.GetComponent<MaySXAoLenScript>().updateWait(System.Array.IndexOf(this.objGame.GetComponent<MaySXAoLenScript>().idWait, -2));
			break;
		}
		barScript.mBar.updateValue();
		// Keeps the production board open, as FastFinishScript does.
		MainCameraScript.isBoardSX = false;
		BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
	}
}
