// Stand-in written for this project: NGUI's UIEventListener, as the app's scripts use it
// (Get, VoidDelegate, onClick). A tap on a widget is the host sending OnClick to its object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	/// <summary>The object's listener, adding one if it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = (UIEventListener)go.GetComponent(typeof(UIEventListener));
		if (listener == null) listener = (UIEventListener)go.AddComponent(typeof(UIEventListener));
		return listener;
	}
}
