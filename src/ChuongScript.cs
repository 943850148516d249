/*
 * Lets the player drag an object with the mouse and, on release, decides whether to keep it, put
 * it back, destroy it or pass the release on as a click. The object that moves is parent, which is
 * the transform's parent when this object is tagged "bottom" and this object otherwise.
 * OnMouseDown or setClick must run first, because they save parPos and oldPos. OnMouseDrag then
 * moves parent by the mouse delta and scrolls the camera, while the trigger callbacks keep
 * isVaCham up to date. OnMouseUp resets depth from height, then switches on parent's tag to call
 * setAdd or Click, restore parPos, or Destroy.
 */
using UnityEngine;

public class ChuongScript : MonoBehaviour
{
	public GameObject[]ListChild;
	Vector3 oldPos;
	Vector3 newPos;
	Vector3 parPos;
	Vector3 parScale;
	/// <summary>
	/// True while an overlap should make OnMouseUp reject the drop. OnTriggerStay2D sets it,
	/// OnTriggerExit2D clears it, and OnMouseUp, the per-tag Up methods and TrangTriRota read it.
	/// </summary>
	bool isVaCham;
	/// <summary>
	/// Starts true so that the first release of a new object goes through the placement branch.
	/// OnMouseUp then sets it false, and after that the object moves again only while
	/// MainCameraScript.isMove is set.
	/// </summary>
	public bool isAddNew=true;
	bool isVaChamRo;
	float widthkc;
	float heightkc;
	float xScale;
	string nameLayer;
	int order;
	GameObject parent;
	/// <summary>
	/// The matching cote collider last seen by OnTriggerStay2D; the animal case of OnMouseUp calls
	/// addAni on it.
	/// </summary>
	Collider2D colObj;
	float tl_w;
	float tl_h;

	// Use this for initialization
	void Start ()
	{
		// New objects get depth z = -3, and existing ones (isAddNew false) get z = y / 7.7. For
		// example, y = 3.85 gives z = 0.5, which is the same rule OnMouseUp applies after each
		// drop.
		float tl=-3;
		// A child tagged "bottom" acts as a handle, so every move, tag check and Destroy below
		// targets its parent.
		if (gameObject.tag=="bottom"){
			parent=transform.parent.gameObject;
		}
		else{
			parent=gameObject;
		}
		if (!isAddNew){
			tl=parent.transform.position.y/7.7f;
		}

		// Adding tl minus the current z sets z to exactly tl and leaves x and y unchanged.
		parent.transform.position+=new Vector3 (0,0,tl-parent.transform.position.z);
	}
	
	// Update is called once per frame
	void Update ()
	{

		
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag=="bottom" || col.tag=="soil"){
			
			if ((gameObject!=col)&& col.tag!="cote" &&  gameObject.tag!="animal"){
				isVaCham=false;
			}
			

		}
		// The animal check uses parent's tag and needs AnimalScript on this object and
		// AnimalCoteScript on the cote; a cote counts only when the two IDs are equal.
		if (parent.tag=="animal")
		{
			if ((gameObject!=col)&& col.tag=="cote" )
			{
				if ((transform.GetComponent<AnimalScript>().ID==col.GetComponent<AnimalCoteScript>().ID)){
				isVaCham=false;
				}
			}
		}

	}
	/// <summary>
	/// Runs on every physics step during an overlap, so isVaCham is set again and again. Objects
	/// tagged "animal" ignore "bottom" and "soil", and for an animal only the cote with the
	/// matching ID is counted and stored in colObj.
	/// </summary>
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.tag=="bottom" || col.tag=="soil"){
			
			if ((gameObject!=col)&& col.tag!="cote" &&  gameObject.tag!="animal"){
				isVaCham=true;
			}
		
		}
	
		if (parent.tag=="animal")
		{
			if ((gameObject!=col)&& col.tag=="cote" )
			{
				if ((transform.GetComponent<AnimalScript>().ID==col.GetComponent<AnimalCoteScript>().ID)){
					isVaCham=true;
					colObj=col;
				}
			}
		}
	}

	/// <summary>
	/// Does the same preparation as OnMouseDown but skips the MainCameraScript.isClick check and
	/// leaves the static flags alone, so code can start a drag.
	/// </summary>
	public void setClick(){

		if (isAddNew || MainCameraScript.isMove){

							// parPos is where a blocked move is put back on release. The Default
							// sorting layer is applied to parent and its direct children while the
							// object is held.
							parPos=parent.transform.position;
							parScale=parent.transform.localScale;
						parent.transform.renderer.sortingLayerName = "Default";
						foreach (Transform child in parent.transform){
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "Default";
							}
						
						}
			
				}

		// oldPos is the world-space anchor that OnMouseDrag subtracts from, so it must be set
		// before the first drag frame.
		oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	void OnMouseDown()
	{
		// Clicks are ignored unless the camera allows them. Otherwise this raises the global
		// isAddNew and MoveItem flags, which CloseShopScript.OnDrag checks to stop camera panning
		// while an item is held.
		if (MainCameraScript.isClick){
			MainCameraScript.isAddNew=true;
			MainCameraScript.MoveItem=true;
			if (isAddNew || MainCameraScript.isMove){
				parPos=parent.transform.position;
				parScale=parent.transform.localScale;
				parent.transform.renderer.sortingLayerName="Default";
				foreach (Transform child in parent.transform){
					
					if (child.renderer!=null){
						child.renderer.sortingLayerName = "Default";
					}
					
				}
			}
			oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
	void OnMouseUp()
	{
		// Recomputes depth from the drop height as z = y / 7.7 (for example, y = -7.7 gives z =
		// -1) before any branch decides the outcome.
		float tl=parent.transform.position.y/7.7f;
		parent.transform.position+=new Vector3 (0,0,tl-parent.transform.position.z);
		// Cleared first so camera panning comes back whatever the tag branch does.
		MainCameraScript.MoveItem=false;
		// The machine tags share one pattern. In add or move mode, the object goes back to the
		// background layer. Then a clear drop on a new object calls setAdd, and a blocked drop
		// either returns to parPos when moving or destroys the new object. Outside those modes,
		// the release goes to the component's Click.
		switch(parent.tag){
			case "xebaprang":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
				
					if (!isVaCham){
							if (isAddNew){
									parent.GetComponent<MaySXBapRangScript>().setAdd();
							}
						
							
					}
					else{
								if (MainCameraScript.isMove){
									parent.transform.position=parPos;
								
								}
								else{
									Object.Destroy (parent);
									
								
								}
							
					}
				}
				else{
									parent.GetComponent<MaySXBapRangScript>().Click();
					}
			break;
			case "maylamduong":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<MaySXDuong>().setAdd();
						
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
							
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<MaySXDuong>().Click();
				}
			break;
			case "maydet":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<MaySXAoLenScript>().setAdd();
							
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
						
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<MaySXAoLenScript>().Click();
				}
			break;
			case "maytronTA":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							// Only this tag does this: while MainCameraScript.IsFirst is set, the
							// shared arrow is shown 0.74 units above the placed object before
							// setAdd runs.
							if (MainCameraScript.IsFirst){
								ArrowScript.mArrow.gameObject.SetActive(true);
								ArrowScript.mArrow.SetPos(parent.transform.position+new Vector3(0,0.74f,0));
							}
							parent.GetComponent<MayTronTAScript>().setAdd();
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
						}
						else{
							Object.Destroy (parent);
						// After a blocked first placement is destroyed, the arrow is shown again
						// through setPos(3), but only when IsFirst and HDShop are both set.
						if (MainCameraScript.IsFirst && MainCameraScript.HDShop){
						        ArrowScript.mArrow.gameObject.SetActive(true);
				                ArrowScript.mArrow.setPos(3);
			                }
						}
						
					}
				}
				else{
					parent.GetComponent<MayTronTAScript>().Click();
				}
			break;
			case "lobanhmi":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<MaySXBanhMyScript>().setAdd();
						
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
						
						}
						else{
							Object.Destroy (parent);
						
						}
						
					}
				}
				else{
					parent.GetComponent<MaySXBanhMyScript>().Click();
				}
			break;
			case "lonuongbanh":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<MaySXBanhNgotScript>().setAdd();
							
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
							
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<MaySXBanhNgotScript>().Click();
				}
			break;
			case "maylambo":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<MaySXBoScript>().setAdd();
							
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
							
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<MaySXBoScript>().Click();
				}
			break;
			case "soil":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<DatScript>().setAdd();
							
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
							
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<DatScript>().Click();
				}
			break;
			case "cote":
				if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
					
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<AnimalCoteScript>().setAdd();
							
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
							
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					parent.GetComponent<AnimalCoteScript>().Click();
				}
			break;
			case "animal":
				// In add or move mode the dragged animal is destroyed either way. Only when it
				// overlaps its matching cote is addAni called on that cote first.
				if (isAddNew || MainCameraScript.isMove){
					if (isVaCham){
						colObj.GetComponent<AnimalCoteScript>().addAni();
						Object.Destroy(parent);
					}
					else{
						Object.Destroy(parent);
					}
					
				}
			break;
			case "caylaunam":
				CayLauNamUp();
			break;
			case "trangtri":
				TrangTriUp();
			break;
			case "khothucpham":
				KhoUp();
			break;
			case "kholuongthuc":
				KhoUp();
			break;
		}
	
		// Both flags are cleared after every release, so the next press on this object takes the
		// Click path unless MainCameraScript.isMove is set.
		MainCameraScript.isAddNew=false;
	
		isAddNew=false;
	
		
	}
	/// <summary>
	/// Applies the same keep, revert and destroy rules as the machine cases, using
	/// ItemTrangTriScript. Outside add or move mode it does nothing.
	/// </summary>
	public void TrangTriUp(){
		if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
			
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<ItemTrangTriScript>().setAdd();
						
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
						
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					
				}
	}
	/// <summary>
	/// Flips the object horizontally only while isVaCham is set. An x scale of 1 becomes -1, and
	/// any other value, such as -1 or 0.5, becomes 1.
	/// </summary>
	public void TrangTriRota(){
		if (isVaCham){
			if (parent.transform.localScale.x==1){
				parent.transform.localScale= new Vector3 (-1,parent.transform.localScale.y,parent.transform.localScale.z);
			}
			else{
				parent.transform.localScale= new Vector3 (1,parent.transform.localScale.y,parent.transform.localScale.z);
			}
		}
	}
	/// <summary>
	/// Applies the same rules as TrangTriUp using CayLauNamScript, and it clears isAddNew itself.
	/// </summary>
	public void CayLauNamUp(){
		if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
			
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
					if (!isVaCham){
						if (isAddNew){
							parent.GetComponent<CayLauNamScript>().setAdd();
						
						}
						
					}
					else{
						if (MainCameraScript.isMove){
							parent.transform.position=parPos;
						
						}
						else{
							Object.Destroy (parent);
							
						}
						
					}
				}
				else{
					
				}
		isAddNew=false;
	}
	/// <summary>
	/// There is no setAdd or Destroy here. An overlapping drop returns to parPos only when moving,
	/// and a new object stays where it was dropped.
	/// </summary>
	public void KhoUp(){
		if (isAddNew || MainCameraScript.isMove ){
					parent.transform.renderer.sortingLayerName="background";
			
					foreach (Transform child in parent.transform){
							
							if (child.renderer!=null){
								child.renderer.sortingLayerName = "background";
							}
							
						}
				
						if (isVaCham){
							if (MainCameraScript.isMove){
								parent.transform.position=parPos;
							
							}
							
						}
				}
				else{
					
				}
	}
	/// <summary>
	/// Moves parent by the mouse's world-space delta since the last frame, and scrolls the camera
	/// 0.05 units per frame when parent gets close to a view edge.
	/// </summary>
	void OnMouseDrag()
	{
		// The limits shrink as the view widens. Orthographic size 5.5 gives tl_h = 2.2 and tl_w =
		// 1.68 * 2.2 = 3.696, the same as CloseShopScript.OnDrag.
		tl_w=1.68f*(7.7f-Camera.main.orthographicSize);
		tl_h=7.7f-Camera.main.orthographicSize;
		if( MainCameraScript.isMove || isAddNew){
			ArrowScript.mArrow.gameObject.SetActive(false);
			newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Updating oldPos every frame makes the move incremental, so the object keeps its
			// offset from the cursor.
			parent.transform.localPosition +=(newPos-oldPos);
			oldPos=newPos;
			// sizeY and sizeX are half the view's height and width in world units; for example,
			// size 4 with aspect 1.5 gives sizeX = 6.
			float sizeY=Camera.main.orthographicSize ;
			float sizeX = sizeY * Camera.main.aspect;
			// The else-if chain scrolls in at most one direction per frame, checking left and
			// right before down and up. Each step is clamped to ±tl_w or ±tl_h.
			if (parent.transform.localPosition.x-widthkc < Camera.main.transform.localPosition.x - sizeX){
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x-0.05f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.x <-tl_w){
					Camera.main.transform.localPosition=new Vector3(-tl_w,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				}
			}
			else if (parent.transform.localPosition.x+widthkc > Camera.main.transform.localPosition.x + sizeX){
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x+0.05f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.x > tl_w){
					Camera.main.transform.localPosition=new Vector3(tl_w,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				}
			}
			else if (parent.transform.localPosition.y< Camera.main.transform.localPosition.y - sizeY){
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y-0.05f,Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y <-tl_h){
					Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,-tl_h,Camera.main.transform.localPosition.z);
				}
			}
		else if (parent.transform.localPosition.y+2*heightkc> Camera.main.transform.localPosition.y + sizeY){
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y+0.05f,Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y > tl_h){
					Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,tl_h,Camera.main.transform.localPosition.z);
				}
			}
			
			
		}
	}

	
}
