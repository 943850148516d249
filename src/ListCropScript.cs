using UnityEngine;

/// <summary>
/// The crop prefabs, indexed by crop id (the same id as ThuHoachScript.ThuHoachs); DatScript plants
/// them.
/// </summary>
public class ListCropScript : MonoBehaviour {

	public GameObject[] Crops;
	public static ListCropScript ListCrop;

	void Awake () {
		ListCrop = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
