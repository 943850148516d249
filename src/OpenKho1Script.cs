/*
 * Makes a store building both a tap target and a draggable item. Outside move mode a tap opens
 * store 1's panel through KhoScript; in move mode a drag shifts the building and pans the main
 * camera near the view edges. Its position persists under the PlayerPrefs key "Kho1" as "x:y:z",
 * read in Start and written by SaveData. Depth is set to y / 7.7 at start and again after each
 * drop.
 */
using UnityEngine;

public class OpenKho1Script : MonoBehaviour
{

	#region INSTANCE

	public static OpenKho1Script mKho;

	void Awake ()
	{

		mKho = this;

	}

	#endregion

	float widthkc,heightkc;
	float tl_w,tl_h;
	Vector3 oldPos;
	Vector3 newPos, parPos;

	public void SaveData()
	{
		PlayerPrefs.SetString("Kho1",  string.Empty +transform.position.x+":"+transform.position.y+":"+transform.position.z);
	}



	// Use this for initialization
	void Start()
	{
		// Ties depth to height, e.g. y = 3.85 gives z = 0.5; a saved position read below replaces
		// the whole vector, saved z included.
		float z=transform.position.y/7.7f;
		transform.position+=new Vector3(0,0,z-transform.position.z);

		string saved=PlayerPrefs.GetString("Kho1");
		if(saved!=null&&saved!=string.Empty)
		{
			string[] st=saved.Split(':');
			transform.position=new Vector3(float.Parse(st[0]),float.Parse(st[1]),float.Parse(st[2]));
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	void OnMouseDown()
	{
		// Presses are ignored while IsFirst is set or isClick is off; in move mode the press
		// starts a drag instead of opening the panel.
		if(!MainCameraScript.IsFirst&&MainCameraScript.isClick)
		{
			if(MainCameraScript.isMove)
			{
				MainCameraScript.MoveItem=true;
				GetComponentInChildren<ChuongScript>().setClick();

			}else
			{
				MainCameraScript.isClick=false;
				KhoScript.mKho.setKho1();
				KhoScript.mKho.setKhoIn();
			}
		}
		// Recorded on every press so that the first drag step measures from this point.
		oldPos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	
	void OnMouseUp()
	{
		if(MainCameraScript.isMove)
		{
			MainCameraScript.isClick=true;
			MainCameraScript.MoveItem=false;
			float z=transform.position.y/7.7f;
			// The drag changed y, so depth is recomputed from the new height.
			transform.position+=new Vector3(0,0,z-transform.position.z);
			GetComponentInChildren<ChuongScript>().KhoUp();
		}
	}
	void OnMouseDrag()
	{
		
		// Pan limits shrink as the view widens: size 5 gives tl_h = 2.7 and tl_w = 4.536, while
		// size 7.7 gives 0 for both.
		tl_w=1.68f*(7.7f-Camera.main.orthographicSize);
		tl_h=7.7f-Camera.main.orthographicSize;
		
		if(MainCameraScript.isMove)
		{
			
			newPos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// World-space movement since the previous drag event; oldPos then advances so each
			// step is applied once.
			Vector3 offset= newPos - oldPos;
			
			transform.position += offset ;
			oldPos =newPos;
			
			float h = Camera.main.orthographicSize;
			float w = h * Camera.main.aspect;
			
			// h and w are the half height and half width of the view; when the item crosses an
			// edge the camera steps 0.05 that way per drag event and is clamped to the pan limit,
			// and the else-if chain moves at most one axis per event.
			if((transform.localPosition.x - widthkc) < (Camera.main.transform.localPosition.x -w) )
			{
				Camera.main.transform.localPosition = new Vector3(
					Camera.main.transform.localPosition.x - 0.05F,
					Camera.main.transform.localPosition.y,
					Camera.main.transform.localPosition.z);
				
				if (Camera.main.transform.localPosition.x < -tl_w)
				{
					Camera.main.transform.localPosition = new Vector3(
						-tl_w,
						Camera.main.transform.localPosition.y,
						Camera.main.transform.localPosition.z);
				}
			}else if ((transform.localPosition.x + widthkc) > (Camera.main.transform.localPosition.x +w))
			{
				Camera.main.transform.localPosition = new Vector3(
					Camera.main.transform.localPosition.x + 0.05F,
					Camera.main.transform.localPosition.y,
					Camera.main.transform.localPosition.z);
				
				if (Camera.main.transform.localPosition.x > tl_w)
				{
					Camera.main.transform.localPosition = new Vector3(
						tl_w,
						Camera.main.transform.localPosition.y,
						Camera.main.transform.localPosition.z);
				}
				
			}else if (transform.localPosition.y < (Camera.main.transform.localPosition.y -h))
			{
				Camera.main.transform.localPosition = new Vector3(
					Camera.main.transform.localPosition.x,
					Camera.main.transform.localPosition.y -0.05F,
					Camera.main.transform.localPosition.z);
				
				if (Camera.main.transform.localPosition.y < -tl_h)
				{
					Camera.main.transform.localPosition = new Vector3(
						Camera.main.transform.localPosition.x,
						-tl_h,
						Camera.main.transform.localPosition.z);
				}
			}else if ((transform.localPosition.y + 2* heightkc) > (Camera.main.transform.localPosition.y +h))
			{
				Camera.main.transform.localPosition = new Vector3(
					Camera.main.transform.localPosition.x,
					Camera.main.transform.localPosition.y + 0.05F,
					Camera.main.transform.localPosition.z);
				
				if (Camera.main.transform.localPosition.y > tl_h)
				{
					Camera.main.transform.localPosition = new Vector3(
						Camera.main.transform.localPosition.x,
						tl_h,
						Camera.main.transform.localPosition.z);
					
				}
			}
			
		}
		
	}
		
}
