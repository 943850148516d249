/*
 * Fills a cost display of up to three rows, each pairing a sprite from ThuHoachScript.ListThuHoach
 * with a "-n" amount. The recipe methods choose by id which products and amounts to show. They
 * call the row setters in slot order 0, 1, 2, because slot 0 and slot 1 calls hide the extra rows
 * first. Only the display changes here; stock counts are read but never changed.
 */
using UnityEngine;

public class SubScript : MonoBehaviour 
{
	public GameObject item;
	public GameObject text;
	public GameObject item1;
	public GameObject text1;
	public GameObject item2;
	public GameObject text2;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Each case lists its costs in slot order; for example, id 5 shows 2 of ThuHoachs[0], 2 of
	/// ThuHoachs[4] and 1 of ThuHoachs[5]. Case 0 draws only when stock holds at least 2 of
	/// ThuHoachs[0] and 1 of ThuHoachs[1]; otherwise the rows keep what they showed before.
	/// </summary>
	public void SubTA(int id)
	{
		switch (id) {
		case 0:
		if(KhoScript.mKho.ThuHoachs[0]>=2 && KhoScript.mKho.ThuHoachs[1]>=1)
			{SubThuHoach(0,2,0);SubThuHoach(1,1,1);}
			break;
		case 1:
			SubThuHoach(0,2,0);SubThuHoach(1,1,1);		
			break;
		case 2:
			SubThuHoach(4,2,0);SubThuHoach(1,1,1);		
			break;
		case 3:
			SubThuHoach(5,2,0);SubThuHoach(4,1,1);		
			break;
		case 4:
			SubThuHoach(2,3,0);SubThuHoach(4,1,1);		
			break;
		case 5:
			SubThuHoach(0,2,0);SubThuHoach(4,2,1);SubThuHoach(5,1,2);		
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// One row from ThuHoachs[3]: ids 0 and 1 show 3, id 2 shows 4.
	/// </summary>
	public void SubDuong(int id)
	{
		switch (id) {
		case 0:
			SubThuHoach(3,3,0);		
			break;
		case 1:
			SubThuHoach(3,3,0);		
			break;
		case 2:
			SubThuHoach(3,4,0);		
			break;
		default:
			break;
		}
	}

	public void SubBanhMi(int id)
	{
		switch (id) {
		case 0:
			SubThuHoach(0,3,0);		
			break;
		case 1:
			SubThuHoach(1,2,0);SubSPGiaSuc(1,1,1);
			break;
		case 2:
			// SubSPDuong fills row one without hiding anything; the following slot 1 call hides
			// the extra rows and shows its own, and the slot 2 call adds the third row.
			SubSPDuong(1,1); SubThuHoach(0,2,1);SubSPGiaSuc(1,2,2);
			break;
		default:
			break;
		}
	}

	public void SubBapRang(int id)
	{
		switch (id) {
		case 0:
			SubThuHoach(1,2,0);
			break;
		case 1:
			// Same pattern: SubSPBo fills row one, then the slot 1 call hides the extra rows and
			// shows row two.
			SubSPBo(1,2); SubThuHoach(1,3,1);
			break;
		default:
			break;
		}
	}

	public void SubBanhNgot(int id)
	{
		switch (id) {
		case 0:
			SubThuHoach(0,2,0);SubThuHoach(7,1,1); SubSPGiaSuc(0,1,2);
			break;
		case 1:
			SubThuHoach(0,2,0);SubThuHoach(5,3,1); SubSPGiaSuc(0,1,2);
			break;
		case 2:
			SubThuHoach(0,2,0);SubSPGiaSuc(2,3,1); SubSPGiaSuc(0,1,2);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// One row from SPGiaSucs[1], showing amounts 1, 2 and 3 for ids 0, 1 and 2.
	/// </summary>
	public void SubBo(int id)
	{
		switch (id) {
		case 0:

			SubSPGiaSuc(1,1,0);
			break;
		case 1:
			SubSPGiaSuc(1,2,0);
			break;
		case 2:
			SubSPGiaSuc(1,3,0);			
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// One row from SPGiaSucs[4], with the amount falling as id rises: 3, 2, then 1.
	/// </summary>
	public void SubMayDet(int id)
	{
		switch (id) {
		case 0:
			SubSPGiaSuc(4,3,0);
			break;
		case 1:
			SubSPGiaSuc(4,2,0);
			break;
		case 2:
			SubSPGiaSuc(4,1,0);
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Hides the two extra slots; the slot 0 and slot 1 calls start with this, so the slot 2 call,
	/// the last of a three-cost recipe, keeps the slot 1 cost shown.
	/// </summary>
	void setVisible()
	{
		item1.transform.parent.gameObject.SetActive(false);
		item2.transform.parent.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// id indexes ThuHoachs, and sl is shown as "-sl", so sl 3 gives "-3". pos 0 writes the first
	/// row, which is never hidden, and pos 1 activates the second row. Any other pos activates the
	/// third row, and a pos below 2 hides the extra rows first.
	/// </summary>
	public void SubThuHoach(int id,int sl,int pos)
	{
		if (pos < 2) setVisible ();
		if (pos == 0) {
			item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.ThuHoachs[id].GetComponent<SpriteRenderer>().sprite;
			text.GetComponent<TextMesh>().text="-"+sl;
		}
		else if(pos ==1)
		{
			item1.transform.parent.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.ThuHoachs[id].GetComponent<SpriteRenderer>().sprite;
			text1.GetComponent<TextMesh>().text="-"+sl;
		}
		else
		{
			item2.transform.parent.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.ThuHoachs[id].GetComponent<SpriteRenderer>().sprite;
			text2.GetComponent<TextMesh>().text="-"+sl;
		}
	}

	/// <summary>
	/// Single-cost display: hides the extra rows and writes only the first one.
	/// </summary>
	public void SubVatPham(int id,int sl)
	{
		setVisible ();
		item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.VatPhams[id].GetComponent<SpriteRenderer>().sprite;
		text.GetComponent<TextMesh>().text="-"+sl;
	}

	/// <summary>
	/// Writes only the first row and leaves rows two and three as they are.
	/// </summary>
	public void SubSPDuong(int id,int sl)
	{
		item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.Duongs[id].GetComponent<SpriteRenderer>().sprite;
		text.GetComponent<TextMesh>().text="-"+sl;
	}

	public void SubSPBo(int id,int sl)
	{
		item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.Bos[id].GetComponent<SpriteRenderer>().sprite;
		text.GetComponent<TextMesh>().text="-"+sl;
	}

	/// <summary>
	/// Same row logic as SubThuHoach, with sprites taken from SPGiaSucs.
	/// </summary>
	public void SubSPGiaSuc(int id,int sl,int pos)
	{
		if (pos < 2) setVisible ();
		if (pos == 0) {
			item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.SPGiaSucs[id].GetComponent<SpriteRenderer>().sprite;
			text.GetComponent<TextMesh>().text="-"+sl;
		}
		else if(pos == 1)
		{
			item1.transform.parent.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.SPGiaSucs[id].GetComponent<SpriteRenderer>().sprite;
			text1.GetComponent<TextMesh>().text="-"+sl;
		}
		else
		{
			item2.transform.parent.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.SPGiaSucs[id].GetComponent<SpriteRenderer>().sprite;
			text2.GetComponent<TextMesh>().text="-"+sl;
		}
	}
	
	public void SubThucAn(int id,int sl)
	{
		setVisible ();
		item.GetComponent<SpriteRenderer>().sprite=ThuHoachScript.ListThuHoach.ThucAns[id].GetComponent<SpriteRenderer>().sprite;
		text.GetComponent<TextMesh>().text="-"+sl;
	}

}
