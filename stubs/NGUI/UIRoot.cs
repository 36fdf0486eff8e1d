// Stand-in written for this project: NGUI's UIRoot, as the app's scripts use it (manualHeight).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight;
}
