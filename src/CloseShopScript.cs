/*
 * Controls the camera from a background touch area. Update applies two-finger pinch zoom, OnDrag
 * pans within limits that shrink as the view zooms out, and OnClick closes the shop and open
 * boards. isMul blocks panning during a pinch. Board state is shared through static flags on
 * MainCameraScript.
 */
using UnityEngine;

public class CloseShopScript : MonoBehaviour
{
	public GameObject mCamera;
	public GameObject UIRoot;
	Vector3 oldPos;
	Vector3 newPos;
	Vector2 prevDist=new Vector2(0,0);
    Vector2 curDist=new Vector2(0,0);
	Vector2 midPoint=new Vector2(0,0);
	bool isMul;
	float tl_w;
	float tl_h;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		checkForMultiTouch ();
	}
	void checkForMultiTouch()
		{
		//check for two fingers touching the screen
		if(Input.touchCount==2 )
			{
			// Zoom runs only on frames where both touches have moved.
			if( Input .GetTouch (0).phase == TouchPhase .Moved   )
				{
					if( Input .GetTouch (1).phase == TouchPhase .Moved  )
						{
							isMul=true;
							midPoint= new Vector2((Input.GetTouch(0).position.x+Input.GetTouch(1).position.x)/2,(Input.GetTouch(0).position.y+Input.GetTouch(1).position.y)/2);
							midPoint=Camera.main.ScreenToWorldPoint(midPoint);
							curDist=Input .GetTouch(0).position -Input .GetTouch(1).position;
							// The previous separation is rebuilt by subtracting each touch's
							// deltaPosition, so distAmt is the change in finger spread on this
							// frame, in pixels.
							prevDist=Input .GetTouch(0).position -Input .GetTouch(0).deltaPosition -(Input .GetTouch(1).position -Input .GetTouch(1).deltaPosition);  
							float distAmt=curDist.magnitude - prevDist.magnitude;
							     
            
                           // Spreading the fingers 40 pixels further apart gives distAmt = 40 and
                           // shrinks the size by 1. The step applies only inside [2, 5.5], and the
                           // clamp below pulls any overshoot back into that range.
                           if (Camera.main.orthographicSize<=5.5f && Camera.main.orthographicSize>=2){
                               Camera.main.orthographicSize-=(distAmt/40);
                
                            }
							
							if (Camera.main.orthographicSize>5.5f){
								Camera.main.orthographicSize=5.5f;
							}
                                
							else if (Camera.main.orthographicSize<2){
								Camera.main.orthographicSize=2;
							}
                            

						}
				}
                
			}
		// isMul is cleared when either finger ends or is cancelled, which lets OnDrag pan again.
		if(Input.touchCount==2 )
			{
			if( Input .GetTouch (0).phase == TouchPhase .Ended || Input .GetTouch (0).phase == TouchPhase .Canceled   )
				{isMul=false;}
								
			if( Input .GetTouch (1).phase == TouchPhase .Ended || Input .GetTouch (1).phase == TouchPhase .Canceled )
			{isMul=false; }		
			}
            
	}
	/// <summary>
	/// Each board flag works as a two-click toggle. A click while the board is visible but its flag
	/// is false only sets the flag, and the next click hides the board and clears it.
	/// </summary>
	void OnClick(){
		oldPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (MainCameraScript.isShop){
			ShopScript.mShop.SetOnBoardOut();
		}
		if (MainCameraScript.isBoardSX){
			BoardSXScript.mBoardSXScript.objMayMoc=null;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
			BoardSXScript.mBoardSXScript.oldType=-1;
			
			MainCameraScript.isBoardSX=false;
		}
		else{
			if ( BoardSXScript.mBoardSXScript!=null && BoardSXScript.mBoardSXScript.gameObject.activeInHierarchy){
				MainCameraScript.isBoardSX=true;
			}
		}
		if (MainCameraScript.isBoardTH){
			BoardTHScript.mBoardTH.gameObject.SetActive(false);
			MainCameraScript.isBoardTH=false;
		}
		else{
			if ( BoardTHScript.mBoardTH!=null && BoardTHScript.mBoardTH.gameObject.activeInHierarchy){
				MainCameraScript.isBoardTH=true;
			}
		}
		if (MainCameraScript.isBoardAni){
			BoardAnimalScript.mBoard.gameObject.SetActive(false);
			MainCameraScript.isBoardAni=false;
		}
		else{
			if ( BoardAnimalScript.mBoard!=null && BoardAnimalScript.mBoard.gameObject.activeInHierarchy){
				MainCameraScript.isBoardAni=true;
			}
		}
		if (MainCameraScript.isBoardTT){
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			MainCameraScript.isBoardTT=false;
		}
		else{
			if ( BoardTrangTriScript.mBoard!=null && BoardTrangTriScript.mBoard.gameObject.activeInHierarchy){
				MainCameraScript.isBoardTT=true;
			}
		}
	}
	void OnDrag( Vector2 delta ) {
		// Panning is blocked while an item is placed or moved, during a pinch, when clicks are
		// off, or while IsFirst is set.
		if (!MainCameraScript.isAddNew && !MainCameraScript.MoveItem && MainCameraScript.isClick && !isMul && !MainCameraScript.IsFirst){
			tl_w=1.68f*(7.7f-Camera.main.orthographicSize);
			tl_h=7.7f-Camera.main.orthographicSize;
			// A step is applied only while the camera is inside the limits. Above size 4.5 the
			// step is delta/80, so an 80-pixel swipe moves 1 unit; otherwise it is delta/150.
			if (mCamera.transform.localPosition.x<=tl_w){
				if (mCamera.transform.localPosition.x>=-tl_w){
					if (Camera.main.orthographicSize>4.5f){
						mCamera.transform.localPosition+=new Vector3 (-delta.x/80,0,0);
					}
					else{
						mCamera.transform.localPosition+=new Vector3 (-delta.x/150,0,0);
					}
				}
			}
			if (mCamera.transform.localPosition.y<=tl_h){
				if (mCamera.transform.localPosition.y>=-tl_h){
					if (Camera.main.orthographicSize>4.5f){
						mCamera.transform.localPosition+=new Vector3 (0,-delta.y/80,0);
					}
					else{
						mCamera.transform.localPosition+=new Vector3 (0,-delta.y/150,0);
					}
				}
			}
			
			// Clamping afterwards pulls any overshoot from the last step back onto the limit.
			if (mCamera.transform.localPosition.x>tl_w){
				mCamera.transform.localPosition=new Vector3(tl_w,mCamera.transform.localPosition.y,mCamera.transform.localPosition.z);
			}
			else if (mCamera.transform.localPosition.x<-tl_w){
				mCamera.transform.localPosition=new Vector3(-tl_w,mCamera.transform.localPosition.y,mCamera.transform.localPosition.z);
			}
			if (mCamera.transform.localPosition.y>tl_h){
				mCamera.transform.localPosition=new Vector3(mCamera.transform.localPosition.x,tl_h,mCamera.transform.localPosition.z);
			}
			
			else if (mCamera.transform.localPosition.y<-tl_h){
				mCamera.transform.localPosition=new Vector3(mCamera.transform.localPosition.x,-tl_h,mCamera.transform.localPosition.z);
			}
		}
    }
}
