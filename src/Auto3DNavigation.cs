/*
 * Orbits the main camera around centreObject from touch input: a one-finger drag turns the camera
 * round the object and raises or lowers it, and a two-finger pinch changes its distance. Start
 * must run first, because it derives the height bands used for tilting from the object's renderer
 * bounds. Each Update reads generalHub's screen diagonal and GUI flag, turns the touches into
 * targets, eases the live values toward them, then places the camera. Near the top or bottom of
 * the object, Draai tilts the camera by up to maxDraaiGraden.
 */
using System;
using UnityEngine;

[Serializable]
public class Auto3DNavigation : MonoBehaviour
{
	public string _____________SETTINGS;
	public Transform centreObject;
	public float speed;
	public bool smoothMotion;
	public float smoothSpeed;
	public float startDistance;
	public float minDistance;
	public float maxDistance;
	public float maxDraaiGraden;
	public float doorBeweegPercentage;
	public bool oneDirectionAtTime;
	public string ____________________;
	private float horizontalMove;
	private float verticalMove;
	private float x;
	private float y;
	private float targetY;
	private float targetX;
	private Quaternion rotation;
	private Vector3 position;
	private bool meerX;
	private bool meerY;
	private float screenX;
	private float screenY;
	private float schermDiagonaal;
	private float distance;
	private float targetDistance;
	private float topRotationFrom;
	private float topRotationTo;
	private float bottomRotationFrom;
	private float bottomRotationTo;
	private float topDraai;
	private float bottomDraai;
	private float Draai;
	private float topEndY;
	private float bottomEndY;
	private float rotatieStukY;
	private float horizontal;
	private float vertical;
	private bool once;
	private float xRem;
	private float yRem;
	private Camera cam;
	public generalHub generalHubScript;
	private bool touchClickIsOnGui;

	public Auto3DNavigation()
	{
		speed = 4000f;
		smoothMotion = true;
		smoothSpeed = 8f;
		startDistance = 10f;
		minDistance = 1f;
		maxDistance = 500f;
		maxDraaiGraden = 30f;
		doorBeweegPercentage = 0.25f;
		oneDirectionAtTime = true;
		targetDistance = 30f;
		xRem = 1f;
		yRem = 1f;
	}

	public void Start()
	{
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		cam = Camera.main;
		if (centreObject == null)
		{
			Debug.LogError("autoNavigation script heeft geen centre object");
		}
		// Example: bounds height 4, centre y 1 and doorBeweegPercentage 0.25 give topEndY 3 and
		// bottomEndY -1. They also give a top band of 3 to 4 and a bottom band of -1 to -2.
		Vector3 size = centreObject.renderer.bounds.size;
		float centreY = centreObject.transform.position.y;
		topEndY = size.y * 0.5f + centreY;
		bottomEndY = topEndY - size.y;
		rotatieStukY = size.y * doorBeweegPercentage;
		topRotationFrom = topEndY;
		bottomRotationFrom = bottomEndY;
		topRotationTo = topEndY + rotatieStukY;
		bottomRotationTo = bottomEndY - rotatieStukY;
		targetY = centreY;
		targetDistance = startDistance;
	}

	public void Update()
	{
		if (generalHubScript != null)
		{
			schermDiagonaal = generalHubScript.schermDiagonaal;
			touchClickIsOnGui = generalHubScript.touchClickIsOnGui;
		}
		if (oneDirectionAtTime)
		{
			if (Input.touchCount == 0)
			{
				once = true;
			}
			if (Input.touchCount == 1)
			{
				// once is set only while no finger is down, so the totals restart at the start of
				// each new single touch.
				if (once)
				{
					horizontal = 0f;
					vertical = 0f;
					once = false;
				}
				// This runs before this frame's move is read, so it adds the move from the last
				// Moved frame.
				checkMostMoved();
				if (meerX)
				{
					// The axis that has moved less is damped to 1%, which locks a drag mostly to
					// one direction.
					yRem = 0.01f;
					xRem = 1f;
				}
				if (meerY)
				{
					xRem = 0.01f;
					yRem = 1f;
				}
			}
		}
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved)
			{
				horizontalMove = touch.deltaPosition.x / schermDiagonaal * speed * Time.deltaTime;
				verticalMove = touch.deltaPosition.y / schermDiagonaal * speed * Time.deltaTime;
				// The vertical move is scaled to a fifth and subtracted, so dragging up lowers the
				// target height.
				targetY -= verticalMove * 0.2f * yRem;
				targetX += horizontalMove * xRem;
			}
		}
		if (Input.touchCount >= 2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			Vector2 currentDelta = touchZero.position - touchOne.position;
			Vector2 previousDelta = touchZero.position - touchZero.deltaPosition - (touchOne.position - touchOne.deltaPosition);
			// Spreading the fingers makes the current gap larger than the previous one, which
			// lowers targetDistance and zooms in.
			targetDistance -= (currentDelta.magnitude - previousDelta.magnitude) / schermDiagonaal * (Time.deltaTime * (speed * 0.5f));
			targetDistance = Mathf.Clamp(targetDistance, minDistance, maxDistance);
		}
		if (smoothMotion)
		{
			// At 60 fps with smoothSpeed 8, t is about 0.13, so each value closes roughly 13% of
			// its remaining gap per frame.
			y = Mathf.Lerp(y, targetY, smoothSpeed * Time.deltaTime);
			x = Mathf.Lerp(x, targetX, smoothSpeed * Time.deltaTime);
			distance = Mathf.Lerp(distance, targetDistance, smoothSpeed * Time.deltaTime);
		}
		else
		{
			y = targetY;
			x = targetX;
			distance = targetDistance;
		}
		// This clamp runs after easing, so y can briefly follow an out-of-range target for one
		// frame.
		targetY = Mathf.Clamp(targetY, bottomRotationTo, topRotationTo);
		float topOffset;
		float topScale;
		float topFraction;
		// Example: at height 3.5 with a band of 3 to 4, the fraction is 0.5 and topDraai is 15 of
		// 30 degrees. The bounds are strict, so outside both bands Draai keeps its last value.
		if (transform.position.y > topRotationFrom && transform.position.y < topRotationTo)
		{
			topOffset = transform.position.y - topRotationFrom;
			topScale = 1f / (topRotationTo - topRotationFrom);
			topFraction = topOffset * topScale;
			topDraai = Mathf.Lerp(0f, maxDraaiGraden, topFraction);
			Draai = topDraai;
		}
		float bottomOffset;
		float bottomScale;
		float bottomFraction;
		if (transform.position.y < bottomRotationFrom && transform.position.y > bottomRotationTo)
		{
			bottomOffset = transform.position.y - bottomRotationFrom;
			bottomScale = 1f / (bottomRotationTo - bottomRotationFrom);
			bottomFraction = bottomOffset * bottomScale;
			bottomDraai = Mathf.Lerp(0f, 0f - maxDraaiGraden, bottomFraction);
			Draai = bottomDraai;
		}
		// While the touch is on the GUI the targets still change, but the camera is not moved.
		if (!touchClickIsOnGui)
		{
			rotation = Quaternion.Euler(Draai, x, 0f);
			position = rotation * new Vector3(0f, 0f, 0f - distance) + centreObject.position;
			// Only x and z come from the orbit; height comes from the eased y, so the tilt does
			// not change the camera's height.
			float newX = position.x;
			Vector3 camPositionX = cam.transform.position;
			camPositionX.x = newX;
			cam.transform.position = camPositionX;
			float newZ = position.z;
			Vector3 camPositionZ = cam.transform.position;
			camPositionZ.z = newZ;
			cam.transform.position = camPositionZ;
			cam.transform.rotation = rotation;
			float newY = y;
			Vector3 camPositionY = cam.transform.position;
			camPositionY.y = newY;
			cam.transform.position = camPositionY;
		}
	}

	public virtual void checkMostMoved()
	{
		// Only absolute amounts are added; if the two totals are equal, vertical wins.
		if (horizontalMove < 0f)
		{
			horizontal += horizontalMove * -1f;
		}
		if (horizontalMove > 0f)
		{
			horizontal += horizontalMove;
		}
		if (verticalMove < 0f)
		{
			vertical += verticalMove * -1f;
		}
		if (verticalMove > 0f)
		{
			vertical += verticalMove;
		}
		if (horizontal > vertical)
		{
			meerX = true;
			meerY = false;
		}
		else
		{
			meerY = true;
			meerX = false;
		}
	}

	public void Main()
	{
	}
}
