/*
 * On click, flips the shared music flag, passes the new value to FarmAudios.PlayBgSound1 and swaps
 * the button sprite between On and Off.
 */
using UnityEngine;

public class ButtonMusicScript : MonoBehaviour
{
	public Sprite On;

	public Sprite Off;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		FarmAudios.OnMusic = !FarmAudios.OnMusic;
		FarmAudios.Instance.PlayBgSound1(FarmAudios.OnMusic);
		if (FarmAudios.OnMusic)
		{
			base.gameObject.GetComponent<UI2DSprite>().sprite2D = this.On;
		}
		else
		{
			base.gameObject.GetComponent<UI2DSprite>().sprite2D = this.Off;
		}
	}
}
