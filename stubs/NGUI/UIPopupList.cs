// Stand-in written for this project: NGUI's UIPopupList, as the app's scripts and scenes use it.
// A new selection sends functionName to eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public float textScale;
	public GameObject eventReceiver;
	public string functionName;

	private string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName);
		}
	}
}
