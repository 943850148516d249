/*
 * Shows one storage entry by setting the icon sprite and the quantity text on its child widgets.
 */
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

	public void setValue(Sprite img, string sl)
	{
		this.image.GetComponent<UI2DSprite>().sprite2D = img;
		this.soluong.GetComponent<UILabel>().text = sl;
	}
}
