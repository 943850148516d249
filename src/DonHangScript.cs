/*
 * Represents one order slot, stored in PlayerPrefs under "DH" plus ID, with up to six item
 * requirements. Each requirement is [category, index, amount], and -1 in the first entry marks an
 * empty slot. Start resets the fields and loads any saved order. setDisplay rolls a new order
 * while isChuyen is set, then shows coin and star and updates the check mark through checkEnough.
 * setChuyen ships the order if stock sufficed, paying out, deducting the items and setting
 * isChuyen again. ObjTrc is static, so all slots share the one currently selected and enlarged.
 */
using UnityEngine;

public class DonHangScript : MonoBehaviour {
	public GameObject Coin;
	public GameObject Star;
	public GameObject Check;
	[HideInInspector]
	public int coin;
	[HideInInspector]
	public int star;
	public bool isEnough;
	/// <summary>
	/// Shared by every slot; holds the selected slot so the next selection can shrink it back to
	/// scale 1.
	/// </summary>
	public static GameObject ObjTrc;
	public int ID;
	[HideInInspector]
	public int[] value1 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value2 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value3 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value4 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value5 = new int[]{-1,-1,-1};
	[HideInInspector]
	public int[] value6 = new int[]{-1,-1,-1};
	/// <summary>
	/// Category picked per slot by RandomType and passed to RandomValue; -1 leaves that slot empty.
	/// </summary>
	[HideInInspector]
	public int[] type = new int[]{-1,-1,-1,-1,-1,-1};
	/// <summary>
	/// While true there is no current order, and the next setDisplay rolls one.
	/// </summary>
	public bool isChuyen = true;
	private string key = "DH";
	// Use this for initialization
	void Start () {

		// ID is appended only here, so it must be set before Start for SetData and SaveData to use
		// this slot's key.
		key+=ID+string.Empty;
		value1 = new int[]{-1,-1,-1};
		value2 = new int[]{-1,-1,-1};
		value3 = new int[]{-1,-1,-1};
		value4 = new int[]{-1,-1,-1};
		value5 = new int[]{-1,-1,-1};
		value6 = new int[]{-1,-1,-1};
		type = new int[]{-1,-1,-1,-1,-1,-1};
		coin= 0;
		ObjTrc = null;
		SetData();
		
	}
	/// <summary>
	/// Expects eight '#' fields: coin, star, then six "category:index:amount" slots. Loading any
	/// order clears isChuyen. An empty string loads nothing and leaves isChuyen as it was.
	/// </summary>
	public void SetData(){
		string t = PlayerPrefs.GetString(key);
		if(t != null && t != string.Empty){
			string[] vs = t.Split('#');
			coin = int.Parse(vs[0]);
			star = int.Parse(vs[1]);
			string[] temp = vs[2].Split(':');
			for (int i =0; i <3; i++){
				value1[i] = int.Parse(temp[i]);
			}
			temp = vs[3].Split(':');
			for (int i =0; i <3; i++){
				value2[i] = int.Parse(temp[i]);
			}
			temp = vs[4].Split(':');
			for (int i =0; i <3; i++){
				value3[i] = int.Parse(temp[i]);
			}
			temp = vs[5].Split(':');
			for (int i =0; i <3; i++){
				value4[i] = int.Parse(temp[i]);
			}
			temp = vs[6].Split(':');
			for (int i =0; i <3; i++){
				value5[i] = int.Parse(temp[i]);
			}
			temp = vs[7].Split(':');
			for (int i =0; i <3; i++){
				value6[i] = int.Parse(temp[i]);
			}
			isChuyen = false;
		}
	}
	/// <summary>
	/// Saves nothing when the first slot is empty, so an order without items is never written. A
	/// shipped order is saved as empty, so the next start rolls a new one as the next display would.
	/// </summary>
	public void SaveData(){
		if(isChuyen){
			PlayerPrefs.SetString(key,string.Empty);
		}else if(value1[0] != -1){
			string vs = string.Empty;
			vs+= coin+"#"+star+"#";
			for(int i =0; i < 3; i++){
				vs+= value1[i]+":";
			}
			// Drops the trailing ':' before adding the field separator. Example: coin 30, star 20
			// and a first slot [0,2,5] begin "30#20#0:2:5#".
			vs = vs.Substring(0,vs.Length-1)+"#";
			for(int i =0; i < 3; i++){
				vs+= value2[i]+":";
			}
			vs = vs.Substring(0,vs.Length-1)+"#";
			for(int i =0; i < 3; i++){
				vs+= value3[i]+":";
			}
			vs = vs.Substring(0,vs.Length-1)+"#";
			for(int i =0; i < 3; i++){
				vs+= value4[i]+":";
			}
			vs = vs.Substring(0,vs.Length-1)+"#";
			for(int i =0; i < 3; i++){
				vs+= value5[i]+":";
			}
			vs = vs.Substring(0,vs.Length-1)+"#";
			for(int i =0; i < 3; i++){
				vs+= value6[i]+":";
			}
			vs = vs.Substring(0,vs.Length-1);
			PlayerPrefs.SetString(key,vs);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void setDisplay(){
		if(isChuyen){
			// Int Range leaves out the top value, so levels up to 10 fill 1 or 2 slots and later
			// levels 1 to 6.
			if(MainCameraScript.Instance.LEVEL <= 10){
				setValue(UnityEngine.Random.Range(1,3));
			}else{
				setValue(UnityEngine.Random.Range(1,7));
			}
			isChuyen = false;
		}
		
		Coin.GetComponent<UILabel>().text = coin.ToString();
		// The star count is picked again on every display, from coin/2 up to coin - 1. If coin is
		// 0 the range is empty and Range returns its lower bound.
		star = UnityEngine.Random.Range(coin/2,coin);
		Star.GetComponent<UILabel>().text = star.ToString();
		checkEnough();
	}
	/// <summary>
	/// Moves the selection to this slot: the previous ObjTrc goes back to scale 1, this slot grows
	/// to 1.2, and its items fill the shared list.
	/// </summary>
	public void setList(){
		BoardOrderScript.mBoard.ID = ID;
		ListItemOrderScript.mList.setValue(value1,value2,value3,value4,value5,value6);
		if(ObjTrc == null){
			ObjTrc = this.gameObject;
		}else{
			ObjTrc.transform.localScale = new UnityEngine.Vector3(1,1,1);
			ObjTrc = this.gameObject;
		}
		this.transform.localScale = new UnityEngine.Vector3(1.2f,1.2f,1);
	}

	/// <summary>
	/// The first slot that fails check hides the mark and clears isEnough. Empty slots always pass.
	/// </summary>
	public void checkEnough(){
		if(!check(value1)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		if(!check(value2)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		if(!check(value3)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		if(!check(value4)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		if(!check(value5)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		if(!check(value6)){
			Check.SetActive(false);
			isEnough = false;
			return;
		}
		isEnough = true;
		Check.SetActive(true);
	}
	/// <summary>
	/// Compares the stock in the category's array at index v[1] with amount v[2]. Category 3 and
	/// any category not listed return false, so an order holding them never counts as enough.
	/// </summary>
	bool check(int[] v){
		if(v[0]== -1){
			return true;
		}
		switch(v[0]){
		case 0:
			if(KhoScript.mKho.ThuHoachs[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 1:
			if(KhoScript.mKho.SPGiaSucs[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 2:
			if(KhoScript.mKho.CayLauNams[v[1]] >= v[2]){
				return true;
			}
			return false;		
		case 4:
			if(KhoScript.mKho.BanhMis[v[1]] >= v[2]){
				return true;
			}
			return false;			
		case 5:
			if(KhoScript.mKho.Bos[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 6:
			if(KhoScript.mKho.Duongs[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 7:
			if(KhoScript.mKho.BanhNgots[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 8:
			if(KhoScript.mKho.BapRangs[v[1]] >= v[2]){
				return true;
			}
			return false;
		case 9:
			if(KhoScript.mKho.AoLens[v[1]] >= v[2]){
				return true;
			}
			return false;
		}
		return false;

	}
	/// <summary>
	/// Only categories 0 and 2 count against SLK1. Every other handled category counts against
	/// SLK2.
	/// </summary>
	void Sub(int[] v){
		if(v[0]== -1){
			return;
		}
		switch(v[0]){
		case 0:
			KhoScript.mKho.ThuHoachs[v[1]] -= v[2];
			MainCameraScript.Instance.SLK1 -= v[2];
			break;
		case 1:
			KhoScript.mKho.SPGiaSucs[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		case 2:
			KhoScript.mKho.CayLauNams[v[1]] -= v[2];
			MainCameraScript.Instance.SLK1 -= v[2];
			break;		
		case 4:
			KhoScript.mKho.BanhMis[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;			
		case 5:
			KhoScript.mKho.Bos[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		case 6:
			KhoScript.mKho.Duongs[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		case 7:
			KhoScript.mKho.BanhNgots[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		case 8:
			KhoScript.mKho.BapRangs[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		case 9:
			KhoScript.mKho.AoLens[v[1]] -= v[2];
			MainCameraScript.Instance.SLK2 -= v[2];
			break;
		}
	}
	/// <summary>
	/// Categories below 3 take an index up to DonHang[t]; higher ones take 0-2, except 8, which
	/// takes 0-1. The amount is 1-9.
	/// </summary>
	public int[] RandomValue(int t){
		int[] v = new int[]{-1,-1,-1};

		if(t != -1){
			if(t<3){
				v[0] = t;
				// Example: DonHang[1] = 2 gives index 0, 1 or 2. A t of -1 returns an empty slot.
				v[1] = UnityEngine.Random.Range(0,ImageItemShopScript.mItem.DonHang[t]+1);
				v[2] = UnityEngine.Random.Range(1,10);
				
			}else{
				v[0]=t;
				if(v[0] != 8){
					v[1] = UnityEngine.Random.Range(0,3);
				}else{
					v[1] = UnityEngine.Random.Range(0,2);
				}
				v[2] = UnityEngine.Random.Range(1,10);
			}
		}
		return v;

	}
	/// <summary>
	/// sl is how many slots RandomType fills; the rest stay -1 and come back empty from
	/// RandomValue.
	/// </summary>
	public void setValue(int sl){
		RandomType(sl);
		value1 = RandomValue(type[0]);
		value2 = RandomValue(type[1]);
		value3 = RandomValue(type[2]);
		value4 = RandomValue(type[3]);
		value5 = RandomValue(type[4]);
		value6 = RandomValue(type[5]);
		CheckValue();
		// The order is worth the items it kept, repeats removed.
		coin = 0;
		// Pricing runs after CheckValue, so a removed repeat adds no coin. Each kept item is
		// priced by getCoin.
		foreach(int[] v in new int[][]{value1,value2,value3,value4,value5,value6}){
			if(v[0] != -1) coin += ThuHoachScript.ListThuHoach.getCoin(v[0],v[1],v[2]);
		}
	}
	/// <summary>
	/// A slot matching the one before it in category and index is removed by shifting later slots
	/// up and emptying value6. Each step compares one neighbouring pair once and then hands on to
	/// the next pair. The chain stops at the first empty slot.
	/// </summary>
	void CheckValue(){
		if(value2[0] != -1){
			if(value1[0] == value2[0] && value1[1] == value2[1]){
				value2 = value3;
				value3 = value4;
				value4 = value5;
				value5 = value6;
				value6 = new int[]{-1,-1,-1};
			}
			CheckValue3();
		}
	}
	void CheckValue3(){
		if(value2[0] != -1 && value3[0] != -1){
			if(value3[0] == value2[0] && value3[1] == value2[1]){
				value3 = value4;
				value4 = value5;
				value5 = value6;
				value6 = new int[]{-1,-1,-1};
			}
			CheckValue4();
		}
	}
	void CheckValue4(){
		if(value4[0] != -1 && value3[0] != -1){
			if(value3[0] == value4[0] && value3[1] == value4[1]){
				value4 = value5;
				value5 = value6;
				value6 = new int[]{-1,-1,-1};
			}
			CheckValue5();
		}
	}
	void CheckValue5(){
		if(value4[0] != -1 && value5[0] != -1){
			if(value5[0] == value4[0] && value5[1] == value4[1]){
				value5 = value6;
				value6 = new int[]{-1,-1,-1};
			}else{
				CheckValue6();
			}
		}
	}
	void CheckValue6(){
		if(value6[0] != -1 && value5[0] != -1){
			if(value5[0] == value6[0] && value5[1] == value6[1]){
				value6 = new int[]{-1,-1,-1};
			}
		}
	}
	/// <summary>
	/// Each of the first t slots gets id 0 to 3 by truncating a float below 3.9. Ids 0 to 2 stay if
	/// DonHang[id] is not negative, otherwise they become 0, so they can repeat. Id 3 becomes 4 to
	/// DonHang[3]+3, redrawn until unused. Example: DonHang[3] = 2 gives 4 or 5.
	/// </summary>
	public void RandomType(int t){
		type = new int[]{-1,-1,-1,-1,-1,-1};
		
		for(int i = 0; i <t ;i++){
			
			// The float cast truncates, so 3.9 is never reached and 3 is the highest id.
			int id = (int) Random.Range(0f,3.9f);	
			Debug.LogError("temp="+id+"DH="+ImageItemShopScript.mItem.DonHang[id]);
				if(id == 3){
					if(ImageItemShopScript.mItem.DonHang[id] >=0){
						int ranType3 = UnityEngine.Random.Range(1,ImageItemShopScript.mItem.DonHang[id]+1) +3;
						while(CheckContain(ranType3, type)){
							ranType3 = UnityEngine.Random.Range(1,ImageItemShopScript.mItem.DonHang[id]+1) +3;
						}
						type[i] = ranType3;	
					}else{
						type[i] = 0;
					}
				}else{
						if(ImageItemShopScript.mItem.DonHang[id] >=0){
							type[i]=id;
						}else{
							type[i]=0;
						}
				}
			Debug.LogError("type["+i+"]="+type[i]);
			
		}
	}
	public bool CheckContain(int t, int[] arr){
		for (int i = 0; i < arr.Length; i++){
			if(arr[i]==t){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// isEnough comes from the last checkEnough, so stock is not checked again here. Coin and star
	/// go to XeVeScript before the items are deducted through Sub.
	/// </summary>
	public void setChuyen(){
		if(isEnough){
			XeVeScript.mXeVe.setCoin(coin,star);
			XeDiScript.mXeDi.setIn();
			XeScript.mXe.gameObject.SetActive(false);
			isChuyen = true;
			Sub(value1);
			Sub(value2);
			Sub(value3);
			Sub(value4);
			Sub(value5);
			Sub(value6);
		}else{
			ThongBaoScript.mThongBao.setRun("You don't have enough resource!");
		}
	}
	/// <summary>
	/// Does the same selection as setList when this slot is clicked.
	/// </summary>
	void OnClick(){
		if(ObjTrc == null){
			ObjTrc = this.gameObject;
		}else{
			ObjTrc.transform.localScale = new UnityEngine.Vector3(1,1,1);
			ObjTrc = this.gameObject;
		}
		BoardOrderScript.mBoard.ID = ID;
		this.transform.localScale = new UnityEngine.Vector3(1.2f,1.2f,1);
		ListItemOrderScript.mList.setValue(value1,value2,value3,value4,value5,value6);
	}
}
