// Stand-in written for this project: NGUI's UIDraggablePanel, as the app's scripts use it (scale,
// ResetPosition, which puts the panel's content back where it was when the panel woke).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale;

	private Vector3 mStartPosition;

	void Awake()
	{
		mStartPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = mStartPosition;
	}
}
