using System.Collections;
using UnityEngine;

/// <summary>
/// On start, downloads the image at url, shows it on render as a full-texture sprite centred on its
/// pivot, and sets this object's scale to 0.1 on each axis.
/// </summary>
public class ViewImage : MonoBehaviour
{
	public SpriteRenderer render;

	public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

	private IEnumerator Start()
	{
		WWW www = new WWW(this.url);
		yield return www;
		this.render.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
		base.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		www.Dispose();
		yield break;
	}
}
