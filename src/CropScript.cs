/*
 * Moves a crop sprite through five growth stages based on the seconds since TimePlant, and marks
 * it ready to harvest once TimeCrop has passed.
 */
using UnityEngine;
using System;

public class CropScript : MonoBehaviour
{
	public int IdCrop;
	public int LevelCrop;
	public double TimeCrop;
	[HideInInspector]
	public double TimePlant;
	public Sprite[] SpritesCrop;
	[HideInInspector]
	public bool isHarv;
	// Use this for initialization
	void Start ()
	{
		// Overrides any inspector value, so growth always takes 60 seconds.
		TimeCrop=60;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isHarv){
			// Times are UTC seconds since MainCameraScript.Jan1st1970. With TimeCrop = 60, elapsed
			// 15, 30, 45 and 60 select sprites 1 to 4, and reaching 60 sets isHarv, which stops
			// updates.
			double elapsed=(DateTime.UtcNow- MainCameraScript.Jan1st1970).TotalSeconds;
			elapsed = elapsed - TimePlant;	
		
			if (elapsed>=TimeCrop){
					isHarv=true;
                    transform.GetComponent<SpriteRenderer>().sprite = SpritesCrop[4];
				}
			else if (elapsed>=3*TimeCrop/4){
					transform.GetComponent<SpriteRenderer>().sprite = SpritesCrop[3];
				}
			else if (elapsed>=2*TimeCrop/4){
					transform.GetComponent<SpriteRenderer>().sprite = SpritesCrop[2];
				}
			else if (elapsed>=1*TimeCrop/4){
					transform.GetComponent<SpriteRenderer>().sprite = SpritesCrop[1];
				}
			else{
					transform.GetComponent<SpriteRenderer>().sprite = SpritesCrop[0];
				}
		}
	}
	public void setTimePlant(double t){
		TimePlant=t;
	}
}
