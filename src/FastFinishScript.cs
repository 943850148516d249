using UnityEngine;

/// <summary>
/// Spends 3 gems to finish the machine registered through setObj. type chooses which machine
/// script's check is called. After paying, it refreshes the bar, clears isBoardSX and shows the
/// production board. setObj must be called before a click.
/// </summary>
public class FastFinishScript : MonoBehaviour
{
	public static FastFinishScript mFinish;

	private GameObject objGame;

	private int type;

	private void Awake()
	{
		FastFinishScript.mFinish = this;
	}

	public void setObj(GameObject obj, int t)
	{
		this.objGame = obj;
		this.type = t;
	}

	private void OnMouseDown()
	{
		// With too few gems it shows a notice and changes nothing else. For example, RUBI 2 stops
		// here, while RUBI 5 drops to 2.
		if (MainCameraScript.Instance.RUBI < 3)
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
			return;
		}
		MainCameraScript.Instance.RUBI -= 3;
		// The gems are already taken, so a type with no matching case still pays 3 and calls no
		// check.
		switch (this.type)
		{
		case (int)MainCameraScript.ETYPE.FEED:
			this.objGame.GetComponent<MayTronTAScript>().check();
			break;
		case (int)MainCameraScript.ETYPE.BREAD:
			this.objGame.GetComponent<MaySXBanhMyScript>().check();
			break;
		case (int)MainCameraScript.ETYPE.BUTTER:
			this.objGame.GetComponent<MaySXBoScript>().check();
			break;
		case (int)MainCameraScript.ETYPE.SUGAR:
			this.objGame.GetComponent<MaySXDuong>().check();
			break;
		case (int)MainCameraScript.ETYPE.CAKE:
			this.objGame.GetComponent<MaySXBanhNgotScript>().check();
			break;
		case (int)MainCameraScript.ETYPE.POPCORN:
			this.objGame.GetComponent<MaySXBapRangScript>().check();
			break;
		case (int)MainCameraScript.ETYPE.WOOL:
			this.objGame.GetComponent<MaySXAoLenScript>().check();
			break;
		}
		barScript.mBar.updateValue();
		MainCameraScript.isBoardSX = false;
		BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
