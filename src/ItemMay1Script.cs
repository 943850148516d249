/*
 * Shows one machine queue slot in one of four looks by toggling the image, morong, empty and wait
 * children. setId reads id as a code: -2 hides the slot, -1 shows it empty, and 0 or more picks a
 * product sprite from the ThuHoachScript list that type names. setNotOpen shows morong after
 * handing it a target object and type.
 */
using UnityEngine;

public class ItemMay1Script : MonoBehaviour
{
	public GameObject image;

	public GameObject morong;

	public GameObject empty;

	public GameObject wait;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void setId(int id, int type)
	{
		// These checks come before the type switch, so -2 and -1 apply to every type.
		if (id == -2)
		{
			base.gameObject.SetActive(false);
			return;
		}
		if (id == -1)
		{
			this.setEmpty();
			return;
		}
		base.gameObject.SetActive(true);
		// A type with no case leaves the slot active with its previous look.
		switch (type)
		{
		case (int)MainCameraScript.ETYPE.FEED:
			// id indexes the list for this type, so type FEED with id 2 takes the sprite of
			// ThucAns[2].
			this.setRun(ThuHoachScript.ListThuHoach.ThucAns[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.BREAD:
			this.setRun(ThuHoachScript.ListThuHoach.BanhMis[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.BUTTER:
			this.setRun(ThuHoachScript.ListThuHoach.Bos[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.SUGAR:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.Duongs[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.CAKE:
			this.setRun(ThuHoachScript.ListThuHoach.BanhNgots[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.POPCORN:
			this.setRun(ThuHoachScript.ListThuHoach.BapRangs[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.WOOL:
			this.setRun(ThuHoachScript.ListThuHoach.AoLens[id].GetComponent<SpriteRenderer>().sprite);
			break;
		}
	}

	public void setEmpty()
	{
		base.gameObject.SetActive(true);
		this.image.SetActive(false);
		this.morong.SetActive(false);
		this.empty.SetActive(true);
		this.wait.SetActive(false);
	}

	public void setRun(Sprite sp)
	{
		// A running slot shows its product and the wait child, with morong and empty hidden.
		this.image.GetComponent<SpriteRenderer>().sprite = sp;
		this.image.SetActive(true);
		this.morong.SetActive(false);
		this.empty.SetActive(false);
		this.wait.SetActive(true);
	}

	public void setNotOpen(GameObject obj, int t)
	{
		// morong gets its target before it becomes visible.
		this.morong.GetComponent<MoRongScript>().setObj(obj, t);
		base.gameObject.SetActive(true);
		this.image.SetActive(false);
		this.morong.SetActive(true);
		this.empty.SetActive(false);
		this.wait.SetActive(false);
	}
}
