using System.Collections;
using UnityEngine;

/// <summary>
/// Holds one promoted game's name, link and image address. UpdateImage downloads the image into the
/// sprite renderer, scales the object by platform and adds a 2D collider. A click then opens
/// LinkGame.
/// </summary>
public class GameInfor : MonoBehaviour
{
	public string NameGame;

	public string LinkGame;

	public string ImageGame;

	public SpriteRenderer Render;

	private void Start()
	{
		// Start overwrites Render, so any value set in the inspector is replaced by this object's
		// own SpriteRenderer.
		this.Render = base.gameObject.GetComponent<SpriteRenderer>();
	}

	public void UpdateImage()
	{
		// The argument is passed but LoadImage never reads it; there is no delay.
		base.StartCoroutine(this.LoadImage(2f));
	}

	private IEnumerator LoadImage(float f)
	{
		WWW www = new WWW(this.ImageGame);
		yield return www;
		// The sprite covers the whole downloaded texture, with its pivot at the centre.
		this.Render.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
		www.Dispose();
		// Android and iPhone share the smaller scale; WP8 and every other platform use the larger
		// one.
		if (Application.platform == RuntimePlatform.Android)
		{
			base.transform.localScale = new Vector3(1.4f, 1.6f);
		}
		else if (Application.platform == RuntimePlatform.WP8Player)
		{
			base.transform.localScale = new Vector3(1.8f, 2f);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			base.transform.localScale = new Vector3(1.4f, 1.6f);
		}
		else
		{
			base.transform.localScale = new Vector3(1.8f, 2f);
		}
		// The collider is added only once the image is in place; OnMouseDown needs one to fire.
		base.gameObject.AddComponent<BoxCollider2D>();
		yield break;
	}

	private void OnMouseDown()
	{
		Application.OpenURL(this.LinkGame);
	}
}
