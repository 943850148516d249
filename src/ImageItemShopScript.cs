using UnityEngine;

/// <summary>
/// The shop catalogue: for each of the five tabs the entries' images, names and the prefab placed
/// on the map, indexed like the matching price table of ThuHoachScript (Cote: the soil plot, then
/// pen ID 0..5; MayMoc: feed mill, bakery, dairy, sugar mill, cake oven, popcorn cart, loom).
/// DonHang says what an order may ask for at the current level.
/// </summary>
public class ImageItemShopScript : MonoBehaviour {

	public static ImageItemShopScript mItem;

	public Sprite[] SpritesCote;
	public Sprite[] SpritesAni;
	public Sprite[] SpritesMayMoc;
	public Sprite[] SpritesTree;
	public Sprite[] SpritesTrangTri;

	public string[] NameCote;
	public string[] NameAni;
	public string[] NameMayMoc;
	public string[] NameTree;
	public string[] NameTrangTri;

	public GameObject[] ObjectsItemCote;
	public GameObject[] ObjectsItemAni;
	public GameObject[] ObjectsItemMayMoc;
	public GameObject[] ObjectsItemTree;
	public GameObject[] ObjectsItemTrangTri;

	/// <summary>
	/// 0 crops, 1 animal products, 2 fruit: the highest item index an order may ask for; 3: how
	/// many workshop categories from 4 on it may ask for. -1: none yet.
	/// </summary>
	[HideInInspector]
	public int[] DonHang = new int[]{0,-1,-1,-1};

	void Awake () {
		mItem = this;
	}

	// Use this for initialization
	void Start () {
		UpdateDonHang();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Crops 0 and 1 from level 1, then crop i from level i; animal products 0-2 from level 3,
	/// then product i from level i+1; fruit i from level 4+i; workshop categories 4 and 5 from
	/// level 6, then one more each level. Workshop goods start with two categories:
	/// DonHangScript.RandomType never ends when it draws that kind twice while it has only one.
	/// </summary>
	public void UpdateDonHang(){
		int lv = MainCameraScript.Instance.LEVEL;
		DonHang[0] = System.Math.Min(8, lv);
		DonHang[1] = lv < 3 ? -1 : System.Math.Min(5, lv-1);
		DonHang[2] = lv < 4 ? -1 : System.Math.Min(4, lv-4);
		DonHang[3] = lv < 6 ? -1 : System.Math.Min(6, lv-4);
	}
}
