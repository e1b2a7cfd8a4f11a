// Stand-in for NGUI's label widget: the text it shows; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
