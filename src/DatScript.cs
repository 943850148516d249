/*
 * Holds one plot's planting state, saved as "x:y:z#flag#id:time". GetData writes that string and
 * SetData reads it back. AddCay plants from stock, ThCay moves a ready crop into stock, and Click
 * opens the planting board or BoardTH depending on state. Crop is a child object cloned from
 * ListCropScript.ListCrop.Crops[idCrop], and isPlant tells whether the plot is taken. While isAdd
 * is set, Click does nothing until setAdd charges for the plot and registers it.
 */
using UnityEngine;
using System;

public class DatScript : MonoBehaviour {
	public GameObject Crop;
	public GameObject Sub;
	[HideInInspector]
	public bool isPlant = false;
	[HideInInspector]
	public int idCrop = -1;
	public bool isAdd;
	private UnityEngine.Vector3 oldPos;
	private UnityEngine.Vector3 newPos;
	float widthkc;
	float heightkc;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// A non-empty string restores the position and, only when the flag field is "1", recreates the
	/// crop with its saved plant time. Null or empty input instead plants crop 0 at once.
	/// </summary>
	public void SetData(string t){
		if(t !=null &&t != string.Empty){
			this.transform.GetComponent<ChuongScript>().isAddNew = false;
			string[] vs = t.Split ('#');
			string[] temp = vs[0].Split(':');
			transform.localPosition = new UnityEngine.Vector3(float.Parse(temp[0]), float.Parse(temp[1]), float.Parse(temp[2]));
			if(vs[1] == "1"){
				isPlant = true;
				temp = vs[2].Split(':');
				idCrop = int.Parse(temp[0]);
				GameObject go = Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new UnityEngine.Vector3(-0.022f,-0.361f,-0.00001f),UnityEngine.Quaternion.identity) as GameObject;
				go.transform.GetComponent<CropScript>().setTimePlant(double.Parse(temp[1]));
				Crop = go;
				Crop.renderer.sortingLayerName = "background";
				Crop.renderer.sortingOrder = 2;
				// Parenting keeps the crop under the plot, so it moves with it.
				go.transform.parent = transform;
			}
		}else{
			isPlant = true;
			idCrop = 0;
			GameObject go = Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new UnityEngine.Vector3(-0.022f,-0.361f,-0.00001f),UnityEngine.Quaternion.identity) as GameObject;
			// The plant time is seconds since MainCameraScript.Jan1st1970, set back 3*3600.
			// Example: now = 20000 s gives 9200.
			go.transform.GetComponent<CropScript>().setTimePlant((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds-3*3600);
			Crop = go;
			Crop.renderer.sortingLayerName = "background";
			Crop.renderer.sortingOrder = 2;
			go.transform.parent = transform;
		}
		
	}
	/// <summary>
	/// Example: a plot at (1,2,0) growing crop 3 planted at 500 gives "1:2:0#1#3:500", and an empty
	/// plot gives "1:2:0#0". The id and time come from the crop's CropScript, not from idCrop.
	/// </summary>
	public string GetData(){
		string os = string.Empty;
		os+=this.transform.localPosition.x+":"+this.transform.localPosition.y+":"+this.transform.localPosition.z+"#";
		if(isPlant){
			os+="1#"+this.Crop.GetComponent<CropScript>().IdCrop+":"+this.Crop.GetComponent<CropScript>().TimePlant;
		}else{
			os+="0";
		}
		return os;
	}
	public int getID(){
		return idCrop;
	}
	/// <summary>
	/// Plants idCrop with the current time; the caller must set idCrop and handle stock first.
	/// </summary>
	public void subItem(){
		isPlant = true;
		GameObject go = Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new UnityEngine.Vector3(-0.022f,-0.361f,-0.00001f),UnityEngine.Quaternion.identity) as GameObject;
		go.transform.GetComponent<CropScript>().setTimePlant((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
		Crop = go;
		Crop.renderer.sortingLayerName = "background";
		Crop.renderer.sortingOrder = 2;
		go.transform.parent = transform;
	}
	/// <summary>
	/// Only an empty plot reacts. With stock it plants, spawns Sub for one unit, and takes one from
	/// both the item count and SLK1. Without stock it passes this plot to SubKCScript.mSub. idCrop
	/// is set either way.
	/// </summary>
	public void AddCay(int id){
		if(!this.isPlant){
			this.idCrop = id;
			if(KhoScript.mKho.ThuHoachs[id] >0){
				subItem();
				GameObject go = Instantiate(Sub,transform.position, UnityEngine.Quaternion.identity) as GameObject;
				go.GetComponent<SubScript>().SubThuHoach(id, 1, 0);
				KhoScript.mKho.ThuHoachs[id]--;
				MainCameraScript.Instance.SLK1--;
			}else{
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(this.gameObject,2,1);
			}
		}
	}
	public void ThCay(){
		if(Crop != null){
			if(this.isPlant){
				if(this.Crop.GetComponent<CropScript>().isHarv){
					// A harvest adds 2, so it runs only while SLK1 + 2 stays within NUMK1 * 50.
					// Example: NUMK1 = 1 and SLK1 = 48 passes, but SLK1 = 49 shows the full
					// message.
					if(2+MainCameraScript.Instance.SLK1 <= MainCameraScript.Instance.NUMK1 *50){
						isPlant = false;
						AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.ThuHoachs[idCrop].GetComponent<SpriteRenderer>().sprite,2,0);
						KhoScript.mKho.ThuHoachs[idCrop]+=2;
						MainCameraScript.Instance.SLK1+=2;
						KhoScript.mKho.CheckK1();
						AnimationThuHoachScript.mAniTH.setStar(transform.position,1);
						MainCameraScript.Instance.STAR = MainCameraScript.Instance.STAR +1;
						Destroy(Crop);
						Crop = null;
						
						barScript.mBar.updateValue();
					}else{
						ThongBaoScript.mThongBao.setRun("Granary is full!");
					}
				}
			}
		}
	}
	/// <summary>
	/// Clears isAdd so Click responds, subtracts PriceCote[0] from COIN, and adds this plot to
	/// ListSoilScript.ListMay.
	/// </summary>
	public void setAdd(){
		this.isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceCote[0];
		
		barScript.mBar.updateValue();
		ListSoilScript.ListMay.Add(this.gameObject);
	}
	public void Click(){
		// An empty plot opens the planting board with type 0. A planted plot opens BoardTH only
		// once its crop reports isHarv. The arrow moves only while both IsFirst and HDSoil are
		// set.
		if(!isAdd){
			if(!this.isPlant){
				if(MainCameraScript.IsFirst && MainCameraScript.HDSoil){
					ArrowScript.mArrow.SetPos(transform.position+ new UnityEngine.Vector3(-1.57f,1.28f,0));
				}
				MainCameraScript.isBoardSX = false;
				oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				
				BoardSXScript.mBoardSXScript.PlantCrop();
				BoardSXScript.mBoardSXScript.type = 0;
				BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
				BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition+new UnityEngine.Vector3(5,-1.5f,-1);
			}else if(this.Crop != null){
				if(this.Crop.GetComponent<CropScript>().isHarv){
					if(MainCameraScript.IsFirst && MainCameraScript.HDSoil){
						ArrowScript.mArrow.SetPos(transform.position- new UnityEngine.Vector3(0.83f,-1.74f,0));
					}
					MainCameraScript.isBoardTH = false;
					BoardTHScript.mBoardTH.gameObject.SetActive(true);
					BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition+new UnityEngine.Vector3(-0.7f,0,0);
					BoardTHScript.mBoardTH.THCay(this.gameObject);
				}
			}
		}
		
	}
	void OnMouseDown(){
		
	}
}
