// Stand-in for NGUI's UIWidget: the base of the drawn widgets (UILabel, UI2DSprite).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
}
