using UnityEngine;

public class SoundScript : MonoBehaviour
{
		public Sprite On, Off;
		// Use this for initialization
		void Start()
		{
	
		}
	
		// Update is called once per frame
		void Update()
		{

		}

		void OnClick()
		{
			// Toggles global sound and switches the button icon to match.
			FarmAudios.OnSound=!FarmAudios.OnSound;
			if(FarmAudios.OnSound){
				gameObject.GetComponent<UI2DSprite>().sprite2D=On;
			}else{
				gameObject.GetComponent<UI2DSprite>().sprite2D=Off;
			}
		}
}
