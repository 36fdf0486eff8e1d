using System;
using UnityEngine;

[Serializable]
public class FG_PanPinch : MonoBehaviour
{
	public GameObject target;
	public float pinchScaleFactor;

	public FG_PanPinch()
	{
		// 0.02 means a pinch delta of 50 adds 1 to each scale axis.
		pinchScaleFactor = 0.02f;
	}

	public void OnEnable()
	{
	}

	public void Awake()
	{
		FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
	}

	/// <summary>
	/// Pinch delta is added straight to scale, so a long inward pinch can drive the scale to zero
	/// or negative.
	/// </summary>
	public void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		target.transform.localScale += delta * pinchScaleFactor * Vector3.one;
	}

	public void Main()
	{
	}
}
