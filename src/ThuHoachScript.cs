using UnityEngine;

/// <summary>
/// Holds the price tables and the sale value of produce, and is reached through the static
/// ListThuHoach.
/// </summary>
public class ThuHoachScript : MonoBehaviour {

	public GameObject[] VatPhams;
	public GameObject[] ThuHoachs;
	public GameObject[] Duongs;
	public GameObject[] BapRangs;
	public GameObject[] BanhMis;
	public GameObject[] Bos;
	public GameObject[] ThucAns;
	public GameObject[] BanhNgots;
	public GameObject[] AoLens;
	public GameObject[] SPGiaSucs;
	
	public Sprite[] CayLauNams;
	public Sprite[] ItemTH;

	public static ThuHoachScript ListThuHoach;
	
	public int[] PriceCote;		// price item chuong
	public int[] PriceTrangTri;	// price item trang tri
	public int[] PriceMayMoc;	// price item may moc
	public int[] PriceAnimal;	// price vat nuoi
	public int[] RubiAnimal; 	// price rubi vat nuoi
	public int[] PriceTree;		// price cay trong


	public int[] PriceNongSan;	// price nong san
	public int[] PriceBanhMi;	// price banh my
	public int[] PriceDuong;	// price duong
	public int[] PriceBapRang;	// price bap rang
	public int[] PriceBo;		// price bo
	public int[] PriceBanhNgot;	// price banh ngot
	public int[] PriceSPGiaSuc;	// price san pham tu gia suc
	public int[] PriceAoLen;	// price ao len
	public int[] PriceQua;		// price qua
	
	public string[] sxTA = new string[]{""};

	public int[] TimeAnimal;
	
	void Awake() {
		// All price tables are filled in Awake, which replaces any values set in the Inspector.
		ListThuHoach = this;
		
		PriceCote = new int[]{1, 5, 20, 150, 200, 300, 1000 };
		PriceTrangTri = new int[]{20, 50, 50, 100, 100, 150, 150, 200, 250, 250, 300, 300, 350, 350, 600, 600, 850, 1000};
		PriceMayMoc = new int[]{1000, 2000, 2500, 3125, 4000, 4200, 5000};
		PriceAnimal = new int[]{140, 600, 500, 650, 800, 2150};
		// RubiAnimal uses the same index as PriceAnimal; VatPhamScript reads it by animal feed id
		// as the gem cost when no feed is in stock.
		RubiAnimal = new int[]{2, 3, 4, 5, 7, 9};
		
		PriceTree = new int[]{160, 220, 530, 550, 375};
		TimeAnimal = new int[]{1200, 3600, 14400, 18000, 21600, 25200};

		PriceNongSan = new int[]{1,2,3,4,5,6,7,8,9};
		PriceBanhMi = new int[]{5, 15, 35};
		
		PriceDuong = new int[]{15, 20, 25};
		PriceBapRang = new int[]{5, 36};
		PriceBo = new int[]{15, 25, 38};
		PriceBanhNgot = new int[]{25, 27, 50};
		PriceSPGiaSuc = new int[]{5, 9, 13, 17, 21, 25};
		PriceAoLen = new int[]{65, 44, 22};
		PriceQua = new int[]{11, 12, 13, 14, 15};
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	

	/// <summary>
	/// t picks the product table, id the item and sl the quantity; for example t = 4, id = 1, sl =
	/// 3 gives 3 * 15 = 45.
	/// </summary>
	public int getCoin(int t, int id, int sl) {
		switch (t) {
		case 0:
			return sl * PriceNongSan[id];
		case 1:
			return sl * PriceSPGiaSuc[id];
		case 2: 
			return sl * PriceQua[id];
		// There is no case 3, so t = 3 falls to the default and returns 0; an id outside its table
		// throws.
		case 4:
			return sl * PriceBanhMi[id];
		case 5:
			return sl * PriceBo[id];
		case 6:
			return sl * PriceDuong[id];
		case 7:
			return sl * PriceBanhNgot[id];
		case 8:
			return sl * PriceBapRang[id];
		case 9:
			return sl * PriceAoLen[id];
		default:
			return 0;
		}
	}
}
