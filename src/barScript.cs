/*
 * Shows star, coin, ruby and level values from MainCameraScript.Instance on UILabels and carries
 * out level-ups. When a level's star threshold is reached, updateValue spends it, grants the
 * reward, raises LEVEL, and shows the level-up message and a Hoa effect that is destroyed after 5
 * seconds. Other scripts call updateValue after changing these values.
 */
using UnityEngine;

public class barScript : MonoBehaviour 
{
	public static barScript mBar;
	public GameObject Star;
	public GameObject Coin;
	public GameObject Rubi;
	public GameObject Level;
	public GameObject Hoa;

	void Awake()
	{
		mBar=this;
	}

	void Start()
	{
		updateValue();
	}
	
	void Update()
	{
		
	}

	
	 /// <summary>
	 /// At most one level is gained per call, even when STAR covers several thresholds; the rest
	 /// waits for the next call.
	 /// </summary>
	 public void updateValue()
	{		
		if(MainCameraScript.Instance.LEVEL<=45)
		{
			// Up to level 45, the threshold is LEVELSTAR[LEVEL] and the reward is
			// LEVELDATA[LEVEL-1].
			if(MainCameraScript.Instance.STAR>=MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL])
			{
				Debug.LogError("======================Levelstar="+MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL]+"Level="+MainCameraScript.Instance.LEVEL);
				MainCameraScript.Instance.STAR-=MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL];
				setReward(MainCameraScript.LEVELDATA[MainCameraScript.Instance.LEVEL-1]);
				MainCameraScript.Instance.LEVEL++;
				LevelUpScript.mThongBao.setRun("LEVEL UP");

				ImageItemShopScript.mItem.UpdateDonHang();

				GameObject k=(GameObject)Instantiate(Hoa,new Vector3(0,0,0),Quaternion.identity);
				k.transform.parent=Camera.main.transform;
				Destroy(k,5);
			}
			Star.GetComponent<UILabel>().text=string.Empty+MainCameraScript.Instance.STAR+"/"+MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL];
		}	

		else
		{
			// Past level 45 the threshold grows by 5000 per level; at level 47 it is LEVELSTAR[45]
			// + 10000. Each such level-up grants 100 rubies through "0#0#100".
			if(MainCameraScript.Instance.STAR>=MainCameraScript.LEVELSTAR[45]+5000*(MainCameraScript.Instance.LEVEL-45))
			{
				MainCameraScript.Instance.STAR-=MainCameraScript.LEVELSTAR[45]+5000*(MainCameraScript.Instance.LEVEL-45);
				MainCameraScript.Instance.LEVEL++;
				LevelUpScript.mThongBao.setRun("LEVEL UP");
				ImageItemShopScript.mItem.UpdateDonHang();
				GameObject k=(GameObject)Instantiate(Hoa,new Vector3(0,0,0),Quaternion.identity);
				k.transform.parent=Camera.main.transform;
				Destroy(k,5);
				setReward("0#0#100");

			}
			Star.GetComponent<UILabel>().text=string.Empty+MainCameraScript.Instance.STAR+"/"+(MainCameraScript.LEVELSTAR[45]+5000*(MainCameraScript.Instance.LEVEL-45));
		}	
		Level.GetComponent<UILabel>().text=string.Empty+MainCameraScript.Instance.LEVEL;
		Coin.GetComponent<UILabel>().text=string.Empty+MainCameraScript.Instance.COIN;
		Rubi.GetComponent<UILabel>().text=string.Empty+MainCameraScript.Instance.RUBI;
	}
	
		
	/// <summary>
	/// Reads "coin#star#rubi#groups" and needs at least three fields; empty fields are skipped, and
	/// groups are read only when the ruby field is set. A group holds ':'-separated
	/// "type,index,amount" entries. Type 10 adds to VatPhams and type 3 to ThucAns, both also
	/// raising SLK2; type 0 adds to ThuHoachs and SLK1; other types are ignored. For example,
	/// "5#0#1#0,2,3" gives 5 coins, 1 ruby and 3 of ThuHoachs[2].
	/// </summary>
	void setReward(string value)
	{
		string[] s=value.Split('#');
		if (s[0]!=string.Empty) {
			MainCameraScript.Instance.COIN+=System.Convert.ToInt32(s [0]);				
		}
		if(s[1]!=string.Empty)
			MainCameraScript.Instance.STAR+=System.Convert.ToInt32(s [1]);	
		if(s[2]!=string.Empty)
		{
			MainCameraScript.Instance.RUBI+=System.Convert.ToInt32(s[2]);
			for(int i=3;i<s.Length;i++)
			{
				if(s[i]!=string.Empty)
				{
					string[] s2=s[i].Split(':');
					for(int j=0;j<s2.Length;j++)
					{
						
						if(s2[j]!=string.Empty)
						{
							string[] s3=s2[j].Split(',');
							switch(System.Convert.ToInt32(s3[0]))
							{	
							case 10:
								KhoScript.mKho.VatPhams[System.Convert.ToInt32(s3[1])]+=System.Convert.ToInt32(s3[2]);
								MainCameraScript.Instance.SLK2+=System.Convert.ToInt32(s3[2]);
								break;
							case 0:
								KhoScript.mKho.ThuHoachs[System.Convert.ToInt32(s3[1])]+=System.Convert.ToInt32(s3[2]);
								MainCameraScript.Instance.SLK1+=System.Convert.ToInt32(s3[2]);
								break;
							case 3:
								KhoScript.mKho.ThucAns[System.Convert.ToInt32(s3[1])]+=System.Convert.ToInt32(s3[2]);
								MainCameraScript.Instance.SLK2+=System.Convert.ToInt32(s3[2]);
								break;
							default:
								break;
							}
						}
						
						
					}
				}
			}
		}
	}
}
