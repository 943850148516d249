using UnityEngine;
using System;

/// <summary>
/// A shop entry. ShopScript sets up the entry prefab with a CreateItem* call before each copy, so
/// every copy keeps its own item. A tap the player can pay for closes the shop and puts a new copy
/// of the item's prefab in front of the camera, to be dragged to its place; the placed object's
/// setAdd (or the pen's addAni for an animal) takes the coins.
/// </summary>
public class ItemScript : MonoBehaviour {

	public GameObject image;	// UI2DSprite
	public GameObject gia;		// UILabel: price
	public GameObject ten;		// UILabel: name

	[HideInInspector]
	public int id;
	[HideInInspector]
	public string type;			// the tab: "chuong", "vat", "maymoc", "caytrong" or "trangtri"
	[HideInInspector]
	public int price;
	[HideInInspector]
	public GameObject obj;		// the prefab placed on the map

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setItem(int i, string t, Sprite sp, string name, int p, GameObject o){
		id = i;
		type = t;
		price = p;
		obj = o;
		image.GetComponent<UI2DSprite>().sprite2D = sp;
		gia.GetComponent<UILabel>().text = p.ToString();
		ten.GetComponent<UILabel>().text = name;
	}

	public void CreateItemCote(int i, string t){
		setItem(i, t, ImageItemShopScript.mItem.SpritesCote[i], ImageItemShopScript.mItem.NameCote[i], ThuHoachScript.ListThuHoach.PriceCote[i], ImageItemShopScript.mItem.ObjectsItemCote[i]);
	}

	public void CreateItemAnimal(int i, string t){
		setItem(i, t, ImageItemShopScript.mItem.SpritesAni[i], ImageItemShopScript.mItem.NameAni[i], ThuHoachScript.ListThuHoach.PriceAnimal[i], ImageItemShopScript.mItem.ObjectsItemAni[i]);
	}

	public void CreateItemMayMoc(int i, string t){
		setItem(i, t, ImageItemShopScript.mItem.SpritesMayMoc[i], ImageItemShopScript.mItem.NameMayMoc[i], ThuHoachScript.ListThuHoach.PriceMayMoc[i], ImageItemShopScript.mItem.ObjectsItemMayMoc[i]);
	}

	public void CreateItemTree(int i, string t){
		setItem(i, t, ImageItemShopScript.mItem.SpritesTree[i], ImageItemShopScript.mItem.NameTree[i], ThuHoachScript.ListThuHoach.PriceTree[i], ImageItemShopScript.mItem.ObjectsItemTree[i]);
	}

	public void CreateItemTrangTri(int i, string t){
		setItem(i, t, ImageItemShopScript.mItem.SpritesTrangTri[i], ImageItemShopScript.mItem.NameTrangTri[i], ThuHoachScript.ListThuHoach.PriceTrangTri[i], ImageItemShopScript.mItem.ObjectsItemTrangTri[i]);
	}

	void OnClick(){
		// During the guide only the feed mill can be bought, at the shop step.
		if (MainCameraScript.IsFirst && !(MainCameraScript.HDShop && type == "maymoc" && id == 0)){
			return;
		}
		if (MainCameraScript.Instance.COIN < price){
			ThongBaoScript.mThongBao.setRun("You don't have enough Coins");
			return;
		}
		ShopScript.mShop.SetOnBoardOut();
		GameObject newObj = Instantiate(obj, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity) as GameObject;
		switch(type){
		case "chuong":
			// Entry 0 is the soil plot; the others are pens, which start empty.
			if (id == 0){
				newObj.GetComponent<DatScript>().SetData(string.Empty);
			}
			break;
		case "maymoc":
			switch(id){
			case 0: newObj.GetComponent<MayTronTAScript>().SetData(string.Empty); break;
			case 1: newObj.GetComponent<MaySXBanhMyScript>().SetData(string.Empty); break;
			case 2: newObj.GetComponent<MaySXBoScript>().SetData(string.Empty); break;
			case 3: newObj.GetComponent<MaySXDuong>().SetData(string.Empty); break;
			case 4: newObj.GetComponent<MaySXBanhNgotScript>().SetData(string.Empty); break;
			case 5: newObj.GetComponent<MaySXBapRangScript>().SetData(string.Empty); break;
			case 6: newObj.GetComponent<MaySXAoLenScript>().SetData(string.Empty); break;
			}
			break;
		case "caytrong":
			// The new tree starts growing now.
			newObj.GetComponent<CayLauNamScript>().TimePlant = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
			break;
		}
		// Guide: the arrow shows the new mill, to be dragged to a free place.
		if (MainCameraScript.IsFirst){
			ArrowScript.mArrow.SetPos(newObj.transform.position+new Vector3(0,0.74f,0));
		}
	}
}
