// Stand-in for NGUI's UILabel: a widget showing text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
