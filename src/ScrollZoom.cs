/*
 * Turns one-finger drags into scroll values and two-finger pinches into a zoom value, and eases
 * them into the public scrollXOut, scrollYOut and zoomOut. It moves nothing itself. Start waits
 * one frame before reading generalHub's desktop flag into byMouse.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ScrollZoom : MonoBehaviour
{
	public string ___________SETTINGS;
	public float scrollXOut;
	public float scrollYOut;
	public float zoomOut;
	public bool smoothMotion;
	public float smoothSpeed;
	public float speed;
	public string ________________;
	private float horizontalMove;
	private float verticalMove;
	private float targetScrollX;
	private float targetScrollY;
	private float targetZoom;
	private bool byMouse;
	public generalHub generalHubScript;

	public ScrollZoom()
	{
		smoothMotion = true;
		smoothSpeed = 8f;
		speed = 4000f;
	}

	public IEnumerator Start()
	{
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		yield return null;
		if (generalHubScript.desktop)
		{
			byMouse = true;
		}
		else
		{
			byMouse = false;
		}
	}

	public void Update()
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved)
			{
				// Example: a 10-pixel drag on a 1000-pixel-wide screen with speed 4000 at 60 fps
				// adds about 0.67 to targetScrollX.
				horizontalMove = touch.deltaPosition.x / (float)Screen.width * speed * Time.deltaTime;
				verticalMove = touch.deltaPosition.y / (float)Screen.height * speed * Time.deltaTime;
				targetScrollX += horizontalMove;
				targetScrollY += verticalMove;
			}
		}
		if (Input.touchCount >= 2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			Vector2 currentDelta = touchZero.position - touchOne.position;
			Vector2 previousDelta = touchZero.position - touchZero.deltaPosition - (touchOne.position - touchOne.deltaPosition);
			float screenDiagonal = Mathf.Sqrt((float)Screen.width * (float)Screen.width + (float)Screen.height * (float)Screen.height);
			// Spreading the fingers lowers targetZoom, and targetZoom has no limits here.
			targetZoom -= (currentDelta.magnitude - previousDelta.magnitude) / screenDiagonal * (Time.deltaTime * speed);
		}
		if (smoothMotion)
		{
			// smoothSpeed times deltaTime is the fraction of the remaining gap closed each frame.
			scrollXOut = Mathf.Lerp(scrollXOut, targetScrollX, smoothSpeed * Time.deltaTime);
			scrollYOut = Mathf.Lerp(scrollYOut, targetScrollY, smoothSpeed * Time.deltaTime);
			zoomOut = Mathf.Lerp(zoomOut, targetZoom, smoothSpeed * Time.deltaTime);
		}
		else
		{
			scrollXOut = targetScrollX;
			scrollYOut = targetScrollY;
			zoomOut = targetZoom;
		}
	}

	public void Main()
	{
	}
}
