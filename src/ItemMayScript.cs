/*
 * Shows a machine's current slot from a product id and a machine type. -1 shows the empty child. 0
 * or more shows that product's sprite from the matching ThuHoachScript list, together with morong.
 * -2 leaves the display as it was. Unlike ItemMay1Script, it never deactivates itself and has no
 * wait child. The static iMay1 holds the last instance to wake.
 */
using UnityEngine;

public class ItemMayScript : MonoBehaviour
{
	public GameObject image;

	public GameObject morong;

	public GameObject empty;

	public static ItemMayScript iMay1;

	private void Awake()
	{
		ItemMayScript.iMay1 = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// A type outside the seven cases also leaves the display unchanged.
	/// </summary>
	public void setId(int id, int type)
	{
		switch (type)
		{
		case (int)MainCameraScript.ETYPE.FEED:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.ThucAns[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.BREAD:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.BanhMis[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.BUTTER:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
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
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.BanhNgots[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.POPCORN:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.BapRangs[id].GetComponent<SpriteRenderer>().sprite);
			break;
		case (int)MainCameraScript.ETYPE.WOOL:
			if (id == -2)
			{
				return;
			}
			if (id == -1)
			{
				this.setEmpty();
				return;
			}
			this.setRun(ThuHoachScript.ListThuHoach.AoLens[id].GetComponent<SpriteRenderer>().sprite);
			break;
		}
	}

	public void setEmpty()
	{
		// Showing empty hides both the image and morong.
		this.image.SetActive(false);
		this.morong.SetActive(false);
		this.empty.SetActive(true);
	}

	public void setRun(Sprite sp)
	{
		this.image.SetActive(true);
		this.image.GetComponent<SpriteRenderer>().sprite = sp;
		this.morong.SetActive(true);
		// morong takes this object's x and y and a z that is 3 lower, so a slot at z 1 puts it at
		// z -2.
		this.morong.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -3f + this.transform.position.z);
		this.empty.SetActive(false);
	}
}
