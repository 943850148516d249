/*
 * Manages a cote with five animal slots, item1 to item5, that fill strictly in order. numHT counts
 * the filled slots and NumAni caps how many can be bought. SetData restores slots from a
 * ':'-separated list of feeding times, and GetData writes the same list back; both stop at the
 * first empty or inactive slot. addAni buys the next slot, setAdd pays for the cote itself, and
 * Click opens the shared animal board for a bought cote that holds an animal.
 */
using UnityEngine;

public class AnimalCoteScript : MonoBehaviour 
{
    public int ID;
    public GameObject bg;	
	
     public int NumAni = 0; //so con gia suc toi da 4 or 5
     public int numHT = 0;
        
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject Bottom;

	public bool isAdd=true;
    string bgLayer = "background";
    
    // Use this for initialization
    void Start () 
    {        
        // Sets z to y / 7.7, so depth follows height: y = 15.4 gives z = 2, whatever z was before.
        float z = (transform.position.y/7.7f);
        transform.position += new Vector3(0,0, z - transform.position.z);   
        
    } 
	
	/// <summary>
	/// Runs when a saved cote is loaded, so it first marks the cote and its Bottom as already
	/// bought. Entries fill slots in order and stop at the first empty one: "100::300" activates
	/// only item1 and adds 1 to numHT. A non-numeric entry makes double.Parse throw.
	/// </summary>
	public void SetData(string t)
	{
		isAdd=false;
		Bottom.GetComponent<ChuongScript>().isAddNew=false;
		if (t != null && t != string.Empty) {
			
			string[] s=t.Split(':');
			if(s.Length>0)
			{
				if(s[0]!=null && s[0]!=string.Empty)
				{
					item1.SetActive(true);
					item1.GetComponent<AnimalScript>().setTimeBg(double.Parse(s[0]));
					numHT++;

					if(s.Length>1)
					{
						if(s[1]!=null && s[1]!=string.Empty)
						{
							item2.SetActive(true);
							item2.GetComponent<AnimalScript>().setTimeBg(double.Parse(s[1]));
							numHT++;

							if(s.Length>2)
							{
								if(s[2]!=null && s[2]!=string.Empty)
								{
									item3.SetActive(true);
									item3.GetComponent<AnimalScript>().setTimeBg(double.Parse(s[2]));
									numHT++;

									if(s.Length>3)
									{
										if(s[3]!=null && s[3]!=string.Empty)
										{
											item4.SetActive(true);
											item4.GetComponent<AnimalScript>().setTimeBg(double.Parse(s[3]));
											numHT++;

											if(s.Length>4)
											{
												if(s[4]!=null && s[4]!=string.Empty)
												{
													item5.SetActive(true);
													item5.GetComponent<AnimalScript>().setTimeBg(double.Parse(s[4]));
													numHT++;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Inverse of SetData: two active slots with times 100 and 250 give "100:250", and an inactive
	/// item1 gives an empty string.
	/// </summary>
	public string GetData()
	{
		string save=string.Empty;		
		
		if(item1!=null && item1.activeInHierarchy)
		{
			save+=item1.GetComponent<AnimalScript>().TimeBg;
			
			if(item2!=null && item2.activeInHierarchy)
			{
				save+=":"+item2.GetComponent<AnimalScript>().TimeBg;
				
				if(item3!=null && item3.activeInHierarchy)
				{	
					save+=":"+item3.GetComponent<AnimalScript>().TimeBg;
					if(item4!=null && item4.activeInHierarchy)
					{
						save+=":"+item4.GetComponent<AnimalScript>().TimeBg;
						
						if(item5!=null && item5.activeInHierarchy)
						{
							save+=":"+item5.GetComponent<AnimalScript>().TimeBg;
						}
					}
				}
			}			
		}
		return save;
	}
	
    // Update is called once per frame
    void Update ()
    {		
    }
    
    public void setDefault()
    {
        // Slot 5 switches layer only when NumAni is 5; with a limit of 4 it keeps its layer.
        bg.renderer.sortingLayerName="Default";
        item1.renderer.sortingLayerName="Default";
        item2.renderer.sortingLayerName="Default";
        item3.renderer.sortingLayerName="Default";
        item4.renderer.sortingLayerName="Default";
        if(NumAni==5)
        {
            item5.renderer.sortingLayerName="Default";
        }
    }
    
    /// <summary>
    /// Returns the renderers moved by setDefault to the layer named in bgLayer, with the same
    /// NumAni rule for item5.
    /// </summary>
    public void setBegin()
    {
        bg.renderer.sortingLayerName=bgLayer;
        item1.renderer.sortingLayerName=bgLayer;
        item2.renderer.sortingLayerName=bgLayer;
        item3.renderer.sortingLayerName=bgLayer;
        item4.renderer.sortingLayerName=bgLayer;
        if(NumAni==5)
        {
            item5.renderer.sortingLayerName=bgLayer;
        }
    }
	
	public void setAdd()
	{
		isAdd=false;
		// The cote price is read at index ID+1 of PriceCote, one past this cote's ID.
		MainCameraScript.Instance.COIN-=ThuHoachScript.ListThuHoach.PriceCote[ID+1];
		barScript.mBar.updateValue();
		ListAnimalCoteScript.ListMay.Add(gameObject);
	}
    
    /// <summary>
    /// Below the cap it charges PriceAnimal[ID] and shows the slot whose number equals the new
    /// numHT, set to hungry: NumAni 4 and numHT 2 give numHT 3 and item3. At the cap nothing is
    /// charged, and the 'is full!' message takes its name from NameCote[ID+1].
    /// </summary>
    public void addAni()
    {
        if (numHT < NumAni)
        {	
            numHT++;
			MainCameraScript.Instance.COIN-=ThuHoachScript.ListThuHoach.PriceAnimal[ID];
			barScript.mBar.updateValue();
            switch(numHT)
            {
                case 1:
                    item1.SetActive(true);
				item1.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 2:
                    item2.SetActive(true);
				item2.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 3:
					item3.SetActive(true);
				item3.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 4:
					item4.SetActive(true);
				item4.GetComponent<AnimalScript>().setTH(false);
                    break;
                case 5:
					item5.SetActive(true);
				item5.GetComponent<AnimalScript>().setTH(false);
                    break;
                default:
                    break;
            }
        }
        else
		{
			ThongBaoScript.mThongBao.setRun(ImageItemShopScript.mItem.NameCote[ID+1]+" is full!");
		}
    }

	public void Click()
	{
		// Needs a bought cote holding an animal; the sound then plays even when IsFirst is set
		// without HDAni and the board stays closed.
		if(!isAdd && numHT>0)
		{
			if(!MainCameraScript.IsFirst)
			{
				// Places the board 0.7 to the left of the cote and 0.3 above it.
				BoardAnimalScript.mBoard.transform.position=transform.position-new Vector3(0.7f,-0.3f,0);			
				BoardAnimalScript.mBoard.setTh(ID);
			}
			else if(MainCameraScript.HDAni)
			{
				BoardAnimalScript.mBoard.transform.position=transform.position-new Vector3(0.7f,-0.3f,0);			
				BoardAnimalScript.mBoard.setTh(ID);
				ArrowScript.mArrow.setPos(7);
			}
			FarmAudios.Instance.PlaySoundEffect(ID);
		}
	}
}
