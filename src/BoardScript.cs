/*
 * Builds a grid of Item objects with random sprites and, on each Space press, alternately hides
 * and re-shows cells that belong to a horizontal or vertical run of three or more equal types.
 * Items is filled row by row, so cell (i, j) sits at index i * NumCol + j.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardScript : MonoBehaviour {

	public List<Item> Items;
	public List<GameObject> Sprites;
	public GameObject Temp;
	public bool isCheck = false;
	/// <summary>
	/// With size 0.8 and 8 rows and columns this is (-2.8, 2.8), so cell (0,0) lands at the board
	/// position plus (2.8, -2.8) and cell (7,7) at (-2.8, 2.8); columns run leftward and rows
	/// upward.
	/// </summary>
	private Vector3 center = new Vector3 (-NumCol * size / 2f + size / 2f, NumRow * size / 2f - size / 2f);
    private static float size = 0.8f;

	public static int NumRow = 8;

	public static int NumCol = 8;

	void Start () {

		CreateBoard ();
	}

	/// <summary>
	/// The first press runs CheckEat to hide matched cells, the next re-activates their sprites;
	/// IsMatched stays set.
	/// </summary>
	void Update () {

		if (Input.GetKeyDown (KeyCode.Space)) {
			if(isCheck){
				for (int i = NumRow - 1; i >= 0; i--) {
					for (int j = 0; j < NumCol; j++) {
						if (Items[i * NumCol + j].IsMatched) {
							Items[i * NumCol + j].ItemChild.SetActive(true);
						}
					}
				}
			}
			else{
				CheckEat();
			}
			isCheck = !isCheck;
		}
	}

	private void CreateBoard () {

		for (int i = 0; i < NumRow; i++) {
			for (int j = 0; j < NumCol; j++) {
				CreateItem(i,j);
			}
		}
	}

	private void CreateItem(int i, int j){
		int type = Random.Range (0, Sprites.Count-1);
		Vector3 pos = transform.position + new Vector3 (-j * size, i * size, 0) - center;
		GameObject newItem = Instantiate (Temp, pos, Quaternion.identity) as GameObject;
		newItem.transform.parent = transform;
		GameObject newItemChild = Instantiate (Sprites[type], newItem.transform.position,Quaternion.identity) as GameObject;
		newItemChild.transform.parent = newItem.transform;
		Item item = newItem.GetComponent<Item> ();
		item.Type = type;
		item.ItemChild = newItemChild;
		item.Index = i * BoardScript.NumCol + j;
		Items.Add (item);
	}

	/// <summary>
	/// Rebuilds a cell's sprite from its stored Type, keeping the Item object and its index.
	/// </summary>
	private void RCreateItem(int index){
		Item item = Items [index];
		foreach (Transform child in item.transform) {
			Destroy (child.gameObject);
		}
		GameObject newItemChild = Instantiate (Sprites[item.Type], item.transform.position,Quaternion.identity) as GameObject;
		newItemChild.transform.parent = item.transform;
		item.ItemChild = newItemChild;
	}

	/// <summary>
	/// For each cell, counts equal types to the right and upward until the first mismatch, flags
	/// runs of three or more, then hides flagged sprites. Example: a row A A A B flags columns 0 to
	/// 2 from j = 0, while j = 1 counts only 2.
	/// </summary>
	private void CheckEat(){
		for (int i = 0; i < NumRow; i++) {
			for (int j = 0; j < NumCol; j++) {
				// Starts with fewer than three cells left in the row cannot form a run.
				if(j <= NumCol - 3){
					int count = 1;
					for(int k = j+1;k < NumCol;k++){
						if(Items[i * NumCol + j].Type == Items[i * NumCol + k].Type){
							count++;
						}
						else{
							break;
						}
					}
					if(count >= 3){
						for(int h = j;h < j+count;h++){
							Items[i * NumCol + h].IsMatched = true;
						}
					}
				}
				// Same check vertically, counting up through higher rows.
				if(i <= NumRow - 3){
					int count = 1;
					for(int k = i+1;k < NumRow;k++){
						if(Items[i * NumCol + j].Type == Items[k * NumCol + j].Type){
							count++;
						}
						else{
							break;
						}
					}
					if(count >= 3){
						for(int h = i;h < i+count;h++){
							Items[h * NumCol + j].IsMatched = true;
						}
					}
				}
			}
		}
		for (int i = NumRow - 1; i >= 0; i--) {
			for (int j = 0; j < NumCol; j++) {
				if (Items[i * NumCol + j].IsMatched) {
					Items[i * NumCol + j].ItemChild.SetActive(false);
				}
			}
		}
	}
}
