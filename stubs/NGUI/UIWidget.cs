// Stand-in written for this project: NGUI's UIWidget, the base of the app's widgets; a
// background sprite is a plain UIWidget. Its size is its transform's localScale (see NGUIMath).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}
