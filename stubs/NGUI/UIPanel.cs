// Stand-in written for this project: NGUI's UIPanel, as the app's scripts use it (clipRange:
// centre x, y, width z, height w).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}
