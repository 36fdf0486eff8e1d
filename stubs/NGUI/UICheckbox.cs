// Stand-in written for this project: NGUI's UICheckbox, as the app's scripts and scenes use it.
// OnClick toggles it (a radio button only turns on); turning one on turns off the other
// checkboxes under radioButtonRoot; each change sends functionName to eventReceiver.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool startsChecked;
	public Transform radioButtonRoot;
	public GameObject eventReceiver;
	public string functionName;

	private bool mChecked;
	private bool mHasState; // false until Start ran or isChecked was set: till then isChecked is startsChecked

	public bool isChecked
	{
		get { return mHasState ? mChecked : startsChecked; }
		set { Set(value); }
	}

	void Start()
	{
		if (!mHasState)
		{
			mChecked = startsChecked;
			mHasState = true;
		}
	}

	void OnClick()
	{
		if (radioButtonRoot == null) isChecked = !isChecked;
		else if (!isChecked) isChecked = true;
	}

	private void Set(bool state)
	{
		bool was = isChecked;
		mChecked = state;
		mHasState = true;

		if (state && radioButtonRoot != null) TurnOffOthers(radioButtonRoot);

		if (was != state && eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName);
	}

	// Every checkbox under t (active or not) other than this one is turned off.
	private void TurnOffOthers(Transform t)
	{
		UICheckbox box = (UICheckbox)t.GetComponent(typeof(UICheckbox));
		if (box != null && box != this && box.isChecked) box.isChecked = false;
		foreach (Transform child in t) TurnOffOthers(child);
	}
}
