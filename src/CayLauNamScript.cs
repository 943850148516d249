/*
 * A long-lived crop tree whose Update picks a sprite from the seconds elapsed since TimePlant and
 * marks it dead once num harvests reach numTH. Clicking a ripe tree moves 3 items into KhoScript
 * storage and grants stars, while clicking a dead one opens BoardTHScript to remove it. While
 * isAdd or MainCameraScript.isMove is set, the mouse handlers drag the tree and pan the camera
 * instead. GetData and setData save and restore state as a '#'-separated string, and setAdd
 * charges the price once placement is confirmed.
 */
using UnityEngine;
public class CayLauNamScript : MonoBehaviour 
{	
	public GameObject Bottom;
	public Sprite[]listSprite;
	public int numTH;
	public int time;
	public int ID;
	[HideInInspector]public bool isHarv,isDie;
	[HideInInspector]public double TimePlant;
	[HideInInspector]public int num;
	private Vector3 oldPos,newPos,parPos;
	public bool isAdd= true;
	private float widthkc,heightkc;
	private float tl_w,tl_h;
	
	// Use this for initialization
	void Start () 
	{
		// Start replaces any Inspector value, so each growth cycle lasts 5 seconds.
		time = 5;
	}
	void Update () 
	{
		// A dead tree keeps listSprite[3] and ripens no more.
		if(!isDie && num >=numTH)
		{
			isDie = true;
			transform.GetComponent<SpriteRenderer>().sprite = listSprite[3];
		}
		if(isDie) return;
		if(!isHarv)
		{
			double elapsed = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimePlant;
			// TimePlant holds UTC seconds since Jan1st1970 at planting or the last harvest. With
			// time 5, time/2 is integer division giving 2, so below 2 seconds shows sprite 0, 2 to
			// under 5 shows sprite 1, and 5 or more shows sprite 2 and sets isHarv.
			if(elapsed >= time)
			{
				isHarv = true;
				transform.GetComponent<SpriteRenderer>().sprite = listSprite[2];
			}
			else if(elapsed >= time/2) transform.GetComponent<SpriteRenderer>().sprite = listSprite[1]; 
			else transform.GetComponent<SpriteRenderer>().sprite = listSprite[0];
		}else {transform.GetComponent<SpriteRenderer>().sprite = listSprite[2];}
	}
	
	public string GetData()
	{
		string str = string.Empty;
		// For example, ID 3 at (1.5, -2, 0.2) with num 2, TimePlant 1000 and ripe fruit gives
		// "3#1.5:-2:0.2#2#1000#1".
		str += ID + "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z+"#" + num + "#" + TimePlant+"#";
		if(isHarv) str += 1;
		else str+=0;	
		return str;
	}
	public void setData(string item)
	{
		isAdd = false;
		Bottom.GetComponent<ChuongScript>().isAddNew= false;
		// Fields 1 to 4 are applied but the ID in field 0 is not, so the object must already carry
		// the matching ID. A "0" flag leaves isHarv as it was.
		string[] fields = item.Split('#');
		string[] xyz =fields[1].Split(':');
		transform.position = new Vector3(float.Parse(xyz[0]),float.Parse(xyz[1]),float.Parse(xyz[2]));
		num = int.Parse(fields[2]);
		TimePlant = double.Parse(fields[3]);
		if(fields[4] == "1") isHarv = true;		
	}
	public void setAdd()
	{
		isAdd = false;
		// Deducts the price indexed by ID, refreshes the bar and registers the tree in
		// ListCayLNScript.ListMay.
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceTree[ID];
		barScript.mBar.updateValue();
		ListCayLNScript.ListMay.Add(this.gameObject);
	}
	void OnMouseDown()
	{
		if(MainCameraScript.isClick)
		{
			// A new or movable tree starts a drag: MoveItem is raised and the world-space press
			// point is stored for OnMouseDrag.
			if(isAdd || MainCameraScript.isMove)
			{
				MainCameraScript.MoveItem = true;
				oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				transform.GetComponentInChildren<ChuongScript>().setClick();				
			}
			else
			{
				// phá cây khi die
				if(isDie)
				{
					MainCameraScript.isBoardTH = false;
					BoardTHScript.mBoardTH.gameObject.SetActive(true);
					BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-0.7f,-0.2f,0);
					// IDs 1 and 2 are removed with PhaCayNho, and every other ID with PhaCayTo.
					if(ID!= 1 && ID != 2)
					{
						BoardTHScript.mBoardTH.PhaCayTo(this.gameObject);
					}
					else BoardTHScript.mBoardTH.PhaCayNho(this.gameObject);
					
				}
				// thu hoạch khi có quả
				if(isHarv && !isDie)
				{
					// Storage must still fit the 3 new items within NUMK1*50. With NUMK1 2 the
					// limit is 100, so SLK1 97 is accepted and 98 is refused.
					if((3 + MainCameraScript.Instance.SLK1) <= (MainCameraScript.Instance.NUMK1)*50)
					{
						AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.CayLauNams[ID], 3 ,0);					
						KhoScript.mKho.CayLauNams[ID] += 3;
						MainCameraScript.Instance.SLK1 +=3;
						KhoScript.mKho.CheckK1(); 
						
						AnimationThuHoachScript.mAniTH.setStar(transform.position,5);
						MainCameraScript.Instance.STAR += 15;
						barScript.mBar.updateValue();
						// Restarting the clock and raising num begins the next growth cycle and
						// moves the tree one harvest closer to numTH.
						TimePlant = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
						isHarv = false;
						num ++;
					}
					else ThongBaoScript.mThongBao.setRun("Granary is full!");	
				}
			}			
		}
	}
	// xử lý khi nhấc tay ra khỏi hình ảnh thì sẽ nhấp trở lại bình thường
	void OnMouseUp()
	{
		if(isAdd || MainCameraScript.isMove)
		{
			MainCameraScript.MoveItem = false;
			// Depth follows height: y 3.85 gives z 0.5, and the += changes only z.
			float z = transform.position.y/7.7f;
			transform.position += new Vector3(0,0, z - transform.position.z);
			transform.GetComponentInChildren<ChuongScript>().CayLauNamUp();
			isAdd = false;
		}
	}
	// nhấp khi kéo thả
	void OnMouseDrag()
	{
		// The camera pan limits shrink to zero as orthographicSize nears 7.7. At size 5 they are
		// tl_h 2.7 and tl_w 4.536.
		tl_w = 1.68f*(7.7f - Camera.main.orthographicSize);
		tl_h = 7.7f - Camera.main.orthographicSize; 
		
		if(isAdd || MainCameraScript.isMove)
		{
			newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.localPosition += newPos - oldPos;
			oldPos = newPos;
			float cameraOrthosize = Camera.main.orthographicSize ;
			float cameraRatio = cameraOrthosize * Camera.main.aspect;
			// When the dragged tree passes a view edge, the camera steps 0.05 toward it for each
			// drag event, clamped to ±tl_w or ±tl_h. The else-if chain moves at most one axis per
			// event.
			if(transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - cameraRatio) 
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x - 0.05f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x < -tl_w)
				{
					Camera.main.transform.localPosition = new Vector3(-tl_w,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			}
				else if(transform.localPosition.x  + widthkc > Camera.main.transform.localPosition.x + cameraRatio) 
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x + 0.05f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x > tl_w)
				{
					Camera.main.transform.localPosition = new Vector3(tl_w,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			}
			else if(transform.localPosition.y  < Camera.main.transform.localPosition.y - cameraOrthosize) 
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y -0.05f,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y < -tl_h)
				{
					Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, -tl_h, Camera.main.transform.localPosition.z);
				}
			}
				else if(transform.localPosition.y + 2*heightkc > Camera.main.transform.localPosition.y + cameraOrthosize) 
			{
				Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y + 0.05f,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y > tl_h)
				{
					Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x,tl_h,Camera.main.transform.localPosition.z);
				}
			}
		}
	}
}
