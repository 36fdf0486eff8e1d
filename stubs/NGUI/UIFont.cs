// Stand-in written for this project: NGUI's UIFont, as the app's scripts use it (replacement).
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}
