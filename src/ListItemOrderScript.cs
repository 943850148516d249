using UnityEngine;

/// <summary>
/// The picked order's items on the order board: one row (ItemKhoScript: sprite and amount) for each
/// of the order's six slots; unused slots are hidden.
/// </summary>
public class ListItemOrderScript : MonoBehaviour {

	public static ListItemOrderScript mList;
	public GameObject[] Items;	// the six rows, in slot order

	void Awake()
	{
		mList=this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each value is {category, item index, amount}, as DonHangScript keeps them.
	/// </summary>
	public void setValue(int[] v1,int[] v2,int[] v3,int[] v4,int[] v5,int[] v6)
	{
		setItem(Items[0],v1);
		setItem(Items[1],v2);
		setItem(Items[2],v3);
		setItem(Items[3],v4);
		setItem(Items[4],v5);
		setItem(Items[5],v6);
	}

	void setItem(GameObject item,int[] v)
	{
		if(v[0]==-1)
		{
			item.SetActive(false);
			return;
		}
		item.SetActive(true);
		item.GetComponent<ItemKhoScript>().setValue(getSprite(v[0],v[1]),string.Empty+v[2]);
	}

	/// <summary>
	/// Categories as DonHangScript.check reads the stock: 0 crops, 1 animal products, 2 fruit, 4
	/// bread, 5 butter, 6 sugar, 7 cakes, 8 popcorn, 9 wool.
	/// </summary>
	Sprite getSprite(int t,int id)
	{
		ThuHoachScript th=ThuHoachScript.ListThuHoach;
		switch(t)
		{
		case 0:
			return th.ThuHoachs[id].GetComponent<SpriteRenderer>().sprite;
		case 1:
			return th.SPGiaSucs[id].GetComponent<SpriteRenderer>().sprite;
		case 2:
			return th.CayLauNams[id];
		case 4:
			return th.BanhMis[id].GetComponent<SpriteRenderer>().sprite;
		case 5:
			return th.Bos[id].GetComponent<SpriteRenderer>().sprite;
		case 6:
			return th.Duongs[id].GetComponent<SpriteRenderer>().sprite;
		case 7:
			return th.BanhNgots[id].GetComponent<SpriteRenderer>().sprite;
		case 8:
			return th.BapRangs[id].GetComponent<SpriteRenderer>().sprite;
		case 9:
			return th.AoLens[id].GetComponent<SpriteRenderer>().sprite;
		}
		return null;
	}
}
