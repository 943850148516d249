/*
 * Drives a five-tab shop board. Each ItemNClick method shows the matching tab marker and item
 * list, hides the other four, and fills that list from ImageItemShopScript's sprite arrays the
 * first time it is opened. A singleton set in Awake lets other scripts reach the shop. The board
 * moves through the Animator integer ShopState: SetOnBoardIn sets 1 and locks camera clicks and
 * the shop and move buttons, and SetOnBoardOut sets 2 and clears isShop. EndBroadIn and
 * EndBroadOut set the camera flags, and EndBroadOut also brings the buttons back.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour {

	/// <summary>
	/// Points at the last instance that ran Awake, and other scripts reach the shop through it.
	/// </summary>
	public static ShopScript mShop;
	/// <summary>
	/// item11 to item51 are the tab markers; each ItemNClick method turns exactly one of them on.
	/// </summary>
	public GameObject item11;
	public GameObject item12; // board fields
	
	public GameObject item21;
	public GameObject item22; // board animals
	
	public GameObject item31;
	public GameObject item32; // board machines
	
	public GameObject item41;
	public GameObject item42; // board trees
	
	public GameObject item51;
	public GameObject item52; // board items
	
	public GameObject ListItemCote;
	public GameObject ListAni;
	public GameObject ListMayMoc;
	public GameObject ListTree;
	public GameObject ListTrangTri;
	
	/// <summary>
	/// Template whose ItemScript is set up for one index just before NGUITools.AddChild makes a
	/// child from it.
	/// </summary>
	public GameObject ItemPref;
	
	public GameObject btnShop;
	public GameObject btnMove;
	private Animator mAni;
	
	void Awake() {
		mShop = this;
	}
	// Use this for initialization
	void Start () {
		// Opens the first tab by default. It does not use mAni, so it can run before mAni is
		// fetched.
		Item1Click();
		mAni = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetOnBoardIn() {
		// Blocks camera clicks while the board comes in; isShop stays false until EndBroadIn sets
		// it.
		MainCameraScript.isClick = false;
		mAni.SetInteger("ShopState", 1);
		btnShop.SetActive(false);
		btnMove.SetActive(false);
	}
	
	public void EndBroadIn() {
		MainCameraScript.isShop = true;
	}
	
	public void EndBroadOut() {
		// Reverses every flag and button that SetOnBoardIn changed, and clears isShop as well.
		MainCameraScript.isShop = false;
		MainCameraScript.isClick = true;
		btnShop.SetActive(true);
		btnMove.SetActive(true);
	}
	public void SetOnBoardOut() {
		MainCameraScript.isShop = false;
		mAni.SetInteger("ShopState", 2);
	}
	
	public void Item1Click() {
		item11.SetActive(true);
		item21.SetActive(false);
		item31.SetActive(false);
		item41.SetActive(false);
		item51.SetActive(false);
		
		
		ListItemCote.SetActive(true);
		ListTrangTri.SetActive(false);
		ListAni.SetActive(false);
		ListTree.SetActive(false);
		ListMayMoc.SetActive(false);
		

		// The list is built only while it has no children, so later clicks just toggle its
		// visibility. Example: if there are 7 cote sprites, the first click adds 7 entries and
		// every later click adds none.
		if(ListItemCote.transform.childCount <= 0) {
			for(int i = 0; i < ImageItemShopScript.mItem.SpritesCote.Length; i++) {
				// The shared template is set to index i and a category string right before each
				// child is made from it.
				ItemPref.transform.GetComponent<ItemScript>().CreateItemCote(i, "chuong");
				NGUITools.AddChild(ListItemCote, ItemPref);
			
				UIGrid grid = ListItemCote.GetComponent<UIGrid>();
				// Lays out the grid again so the child just added gets its place.
				grid.Reposition();
			}
		}
		
	}
	public void Item2Click() {
		item11.SetActive(false);
		item21.SetActive(true);
		item31.SetActive(false);
		item41.SetActive(false);
		item51.SetActive(false);
		
		ListItemCote.SetActive(false);
		ListTrangTri.SetActive(false);
		ListAni.SetActive(true);
		ListTree.SetActive(false);
		ListMayMoc.SetActive(false);
		
		if(ListAni.transform.childCount <= 0) {
			for(int i = 0; i < ImageItemShopScript.mItem.SpritesAni.Length; i++) {
				
				ItemPref.transform.GetComponent<ItemScript>().CreateItemAnimal(i, "vat");
				NGUITools.AddChild(ListAni, ItemPref);
			
				UIGrid grid = ListAni.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
	public void Item3Click() {
		item11.SetActive(false);
		item21.SetActive(false);
		item31.SetActive(true);
		item41.SetActive(false);
		item51.SetActive(false);
		
		ListItemCote.SetActive(false);
		ListTrangTri.SetActive(false);
		ListAni.SetActive(false);
		ListTree.SetActive(false);
		ListMayMoc.SetActive(true);
		
		if(ListMayMoc.transform.childCount <= 0) {
			for(int i = 0; i < ImageItemShopScript.mItem.SpritesMayMoc.Length; i++) {
				
				ItemPref.transform.GetComponent<ItemScript>().CreateItemMayMoc(i, "maymoc");
				NGUITools.AddChild(ListMayMoc, ItemPref);
			
				UIGrid grid = ListMayMoc.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
	public void Item4Click() {
		item11.SetActive(false);
		item21.SetActive(false);
		item31.SetActive(false);
		item41.SetActive(true);
		item51.SetActive(false);
		
		ListItemCote.SetActive(false);
		ListTrangTri.SetActive(false);
		ListAni.SetActive(false);
		ListTree.SetActive(true);
		ListMayMoc.SetActive(false);
		
		if(ListTree.transform.childCount <= 0) {
			for(int i = 0; i < ImageItemShopScript.mItem.SpritesTree.Length; i++) {
				
				ItemPref.transform.GetComponent<ItemScript>().CreateItemTree(i, "caytrong");
				NGUITools.AddChild(ListTree, ItemPref);
			
				UIGrid grid = ListTree.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
	public void Item5Click() {
		item11.SetActive(false);
		item21.SetActive(false);
		item31.SetActive(false);
		item41.SetActive(false);
		item51.SetActive(true);
		
		ListItemCote.SetActive(false);
		ListTrangTri.SetActive(true);
		ListAni.SetActive(false);
		ListTree.SetActive(false);
		ListMayMoc.SetActive(false);
		
		if(ListTrangTri.transform.childCount <= 0) {
			for(int i = 0; i < ImageItemShopScript.mItem.SpritesTrangTri.Length; i++) {
				
				ItemPref.transform.GetComponent<ItemScript>().CreateItemTrangTri(i, "trangtri");
				NGUITools.AddChild(ListTrangTri, ItemPref);
			
				UIGrid grid = ListTrangTri.GetComponent<UIGrid>();
				grid.Reposition();
			}
		}
	}
	
	
}
