// Stand-in written for this project: NGUI's UITexture, as the app's scripts use it (mainTexture).
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
