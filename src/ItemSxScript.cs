using UnityEngine;

public class ItemSxScript : MonoBehaviour {
	/// <summary>
	/// An instance field, not a static, so other objects only get it through a reference to this
	/// component.
	/// </summary>
	public ItemSxScript mItemSx;
	public int Pos;
	public string Type;
	void Awake(){
		mItemSx = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetPos(int pos){
		this.Pos = pos;
	}
	
	public void SetType(string type){
		this.Type = type;
	}
}
