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
	/// The event is static, so the handler is taken off when this component goes with its scene.
	/// </summary>
	public void OnDestroy()
	{
		FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
	}

	/// <summary>
	/// Pinch delta is added straight to scale; the floor of 0.1 keeps a long inward pinch from
	/// shrinking the target to zero or turning it inside out.
	/// </summary>
	public void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		target.transform.localScale = Vector3.Max(target.transform.localScale + delta * pinchScaleFactor * Vector3.one, 0.1f * Vector3.one);
	}

	public void Main()
	{
	}
}
