using UnityEngine;

public class ItemKhoScript : MonoBehaviour
{
	public GameObject soluong;

	public GameObject image;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// sl is already a string; the count is shown as given.
	/// </summary>
	public void setValue(Sprite img, string sl)
	{
		this.image.GetComponent<UI2DSprite>().sprite2D = img;
		this.soluong.GetComponent<UILabel>().text = sl.ToString();
	}
}
