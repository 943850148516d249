using UnityEngine;

/// <summary>
/// The warehouse: one stock count for each item of the matching ThuHoachScript list, and the panel
/// that shows the granary (crops and fruit) or the storage (everything else). Each array is saved
/// under its own name as counts joined by ','.
/// </summary>
public class KhoScript : MonoBehaviour
{
	public static KhoScript mKho;

	public GameObject Grid;			// UIGrid the rows go under
	public GameObject ItemPref;		// row prefab with ItemKhoScript
	public GameObject btnNangCap;	// upgrade button with NangCapScript
	public GameObject Name;			// UILabel: "Granary" or "Storage"
	public GameObject SoLuong;		// UILabel: goods / room

	[HideInInspector]
	public int[] ThuHoachs, SPGiaSucs, CayLauNams, VatPhams, ThucAns, BanhMis, Bos, Duongs, BanhNgots, BapRangs, AoLens;

	Animator mAni;

	void Awake()
	{
		mKho = this;
	}

	// Use this for initialization
	void Start()
	{
		mAni = GetComponent<Animator>();
		// Sized here and not in Awake, as ThuHoachScript fills its lists in its own Awake.
		ThuHoachScript th = ThuHoachScript.ListThuHoach;
		ThuHoachs = Load("ThuHoachs", th.ThuHoachs.Length);
		SPGiaSucs = Load("SPGiaSucs", th.SPGiaSucs.Length);
		CayLauNams = Load("CayLauNams", th.CayLauNams.Length);
		VatPhams = Load("VatPhams", th.VatPhams.Length);
		ThucAns = Load("ThucAns", th.ThucAns.Length);
		BanhMis = Load("BanhMis", th.BanhMis.Length);
		Bos = Load("Bos", th.Bos.Length);
		Duongs = Load("Duongs", th.Duongs.Length);
		BanhNgots = Load("BanhNgots", th.BanhNgots.Length);
		BapRangs = Load("BapRangs", th.BapRangs.Length);
		AoLens = Load("AoLens", th.AoLens.Length);
	}

	// Update is called once per frame
	void Update()
	{

	}

	int[] Load(string key, int n)
	{
		int[] a = new int[n];
		string str = PlayerPrefs.GetString(key);
		if(str != null && str != string.Empty)
		{
			string[] s = str.Split(',');
			for(int i = 0; i < s.Length && i < n; i++)
			{
				a[i] = int.Parse(s[i]);
			}
		}
		return a;
	}

	void Save(string key, int[] a)
	{
		PlayerPrefs.SetString(key, string.Join(",", a));
	}

	public void SaveData()
	{
		Save("ThuHoachs", ThuHoachs);
		Save("SPGiaSucs", SPGiaSucs);
		Save("CayLauNams", CayLauNams);
		Save("VatPhams", VatPhams);
		Save("ThucAns", ThucAns);
		Save("BanhMis", BanhMis);
		Save("Bos", Bos);
		Save("Duongs", Duongs);
		Save("BanhNgots", BanhNgots);
		Save("BapRangs", BapRangs);
		Save("AoLens", AoLens);
	}

	/// <summary>
	/// Called after goods go into the granary: tells the player once it has no room left.
	/// </summary>
	public void CheckK1()
	{
		if(MainCameraScript.Instance.SLK1 >= MainCameraScript.Instance.NUMK1 * 50)
		{
			ThongBaoScript.mThongBao.setRun("Granary is full!");
		}
	}

	public void CheckK2()
	{
		if(MainCameraScript.Instance.SLK2 >= MainCameraScript.Instance.NUMK2 * 50)
		{
			ThongBaoScript.mThongBao.setRun("Storage is full!");
		}
	}

	/// <summary>
	/// Fills the panel with the granary's goods: crops, then fruit.
	/// </summary>
	public void setKho1()
	{
		Clear();
		ThuHoachScript th = ThuHoachScript.ListThuHoach;
		AddItems(th.ThuHoachs, ThuHoachs);
		for(int i = 0; i < CayLauNams.Length; i++)
		{
			AddItem(th.CayLauNams[i], CayLauNams[i]);
		}
		Grid.GetComponent<UIGrid>().Reposition();
		Name.GetComponent<UILabel>().text = "Granary";
		SoLuong.GetComponent<UILabel>().text = MainCameraScript.Instance.SLK1 + "/" + MainCameraScript.Instance.NUMK1 * 50;
		btnNangCap.GetComponent<NangCapScript>().setType(0);
	}

	/// <summary>
	/// Fills the panel with the storage's goods: animal products, tools, feed and the workshops'.
	/// </summary>
	public void setKho2()
	{
		Clear();
		ThuHoachScript th = ThuHoachScript.ListThuHoach;
		AddItems(th.SPGiaSucs, SPGiaSucs);
		AddItems(th.VatPhams, VatPhams);
		AddItems(th.ThucAns, ThucAns);
		AddItems(th.BanhMis, BanhMis);
		AddItems(th.Bos, Bos);
		AddItems(th.Duongs, Duongs);
		AddItems(th.BanhNgots, BanhNgots);
		AddItems(th.BapRangs, BapRangs);
		AddItems(th.AoLens, AoLens);
		Grid.GetComponent<UIGrid>().Reposition();
		Name.GetComponent<UILabel>().text = "Storage";
		SoLuong.GetComponent<UILabel>().text = MainCameraScript.Instance.SLK2 + "/" + MainCameraScript.Instance.NUMK2 * 50;
		btnNangCap.GetComponent<NangCapScript>().setType(1);
	}

	// The rows of the last opening are removed first; NGUITools.Destroy unparents them at once, so
	// Reposition no longer counts them.
	void Clear()
	{
		for(int i = Grid.transform.childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(Grid.transform.GetChild(i).gameObject);
		}
	}

	void AddItems(GameObject[] objs, int[] sl)
	{
		for(int i = 0; i < sl.Length; i++)
		{
			AddItem(objs[i].GetComponent<SpriteRenderer>().sprite, sl[i]);
		}
	}

	// Only goods in stock get a row.
	void AddItem(Sprite img, int sl)
	{
		if(sl > 0)
		{
			GameObject k = NGUITools.AddChild(Grid, ItemPref);
			k.GetComponent<ItemKhoScript>().setValue(img, string.Empty + sl);
		}
	}

	public void setKhoIn()
	{
		mAni.SetInteger("mState", 1);
	}

	/// <summary>
	/// Slides the panel out and gives world clicks back.
	/// </summary>
	public void setKhoOut()
	{
		mAni.SetInteger("mState", 2);
		MainCameraScript.isClick = true;
	}
}
