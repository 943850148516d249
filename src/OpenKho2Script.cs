/*
 * Handles store 2's building the same way OpenKho1Script handles store 1: a tap outside move mode
 * opens the store 2 panel, and in move mode the building can be dragged with the camera following
 * near the view edges. Its position is saved as "x:y:z" under the PlayerPrefs key "Kho2" by
 * SaveData and restored in Start. Depth follows height as y / 7.7 at start and after each drop.
 */
using UnityEngine;

public class OpenKho2Script : MonoBehaviour
{

	#region INSTANCE
	
	public static OpenKho2Script mKho;
	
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
		PlayerPrefs.SetString("Kho2",  string.Empty +transform.position.x+":"+transform.position.y+":"+transform.position.z);
	}
	
	
	
	// Use this for initialization
	void Start()
	{
		// With y = 7.7 this gives z = 1; when a saved position exists it overrides this, z
		// included.
		float z=transform.position.y/7.7f;
		transform.position+=new Vector3(0,0,z-transform.position.z);
		
		string saved=PlayerPrefs.GetString("Kho2");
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
		// Only acts when IsFirst is off and isClick is on; move mode hands the press to the child
		// ChuongScript as a drag start rather than opening the panel.
		if(!MainCameraScript.IsFirst&&MainCameraScript.isClick)
		{
			if(MainCameraScript.isMove)
			{
				MainCameraScript.MoveItem=true;
				GetComponentInChildren<ChuongScript>().setClick();
				
			}else
			{
				MainCameraScript.isClick=false;
				KhoScript.mKho.setKho2();
				KhoScript.mKho.setKhoIn();
			}
		}
		// Stored on every press so the first drag delta starts from here.
		oldPos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	
	void OnMouseUp()
	{
		if(MainCameraScript.isMove)
		{
			MainCameraScript.MoveItem=false;
			MainCameraScript.isClick=true;
			float z=transform.position.y/7.7f;
			// The building may have moved vertically, so depth is refreshed from its new y.
			transform.position+=new Vector3(0,0,z-transform.position.z);
			GetComponentInChildren<ChuongScript>().KhoUp();
			
		}
	}
	void OnMouseDrag()
	{
		
		// Camera pan range grows as the view narrows: orthographic size 6.7 gives tl_h = 1 and
		// tl_w = 1.68.
		tl_w=1.68f*(7.7f-Camera.main.orthographicSize);
		tl_h=7.7f - Camera.main.orthographicSize;
		
		if(MainCameraScript.isMove)
		{
			
			newPos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Offset between this drag event and the last one; oldPos is moved forward right after
			// so the same movement is never added twice.
			Vector3 offset= newPos - oldPos;
			
			transform.position += offset ;
			oldPos =newPos;
			
			float h = Camera.main.orthographicSize;
			float w = h * Camera.main.aspect;
			
			// Compares the item with the visible area, whose half extents are h and w; crossing
			// one edge nudges the camera 0.05 toward it, clamped to the pan range, and only the
			// first matching edge is handled per event.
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
