// Stand-in for the EasyFont text plug-in (EasyFontTextMesh), a small replacement that keeps the
// text, size and colours set on it.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text { get; set; }
	public float Size { get; set; }
	public Color FontColorTop { get; set; } = Color.white;
	public Color FontColorBottom { get; set; } = Color.white;
}
