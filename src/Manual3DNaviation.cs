/*
 * Orbits a camera around a pivot Transform with touch or mouse input, and can fly the pivot to a
 * chosen object. Update turns input into target values for orbit angles, zoom distance and a pan
 * offset. When smoothMotion is on it eases the current values toward those targets. It then places
 * the camera behind the pivot along the orbit rotation and turns the pivot to match. The locate
 * coroutines and resetCam share the field i as both progress and cancel flag: input sets it to 1,
 * which ends a running flight on its next step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Manual3DNaviation : MonoBehaviour {
	public string ____________INPUT;
	public Transform target;
	public bool LayerMaskFRMGeneralInfo = true;
	public LayerMask affectedLayerMasks;
	private Camera cam;
	public string ____________SETTINGS;
	public float startDistance = 10;
	public float minDistance;
	public float maxDistance=500;
	public float locateSpeed = 2;
	public bool smoothMotion= true;
	public float smoothSpeed = 8;
	public float speed = 4000;
	public bool move = true;
	public bool rotate;
	public string ____________EXTRA;
	public Transform locateZoomTarget;
	public bool hideTarget=true;

	public string _________________;
	private float horizontalMove;
	private float verticalMove;
	private float rotateX;
	private float rotateY;
	private float moveX;
	private float moveY;
	private float rotateTargetX;
	private float rotateTargetY;
	private Quaternion rotation;
	private Vector3 position;
	private float screenX;
	private float screenY;
	private float schermDiagonaal;
	private float distance;
	private float targetDistance = 30f;
	private bool byMouse;
	private Vector3 autoLocatePos;
	private Vector3 autoZoomPos;
	private string autoRotTag;
	private Vector3 autoRotateObjectAngles;
	private bool autoLocating;
	private bool autoRotate;
	private Vector3 startTargetLocation;
	private Quaternion startRotation;
	private float i;
	private generalHub generalHubScript;
	
	private bool touchClickIsOnGui;
	
	
	public IEnumerator  Start (){

	
	generalHubScript = (generalHub) FindObjectOfType(typeof(generalHub));
	cam = Camera.main;
	targetDistance = startDistance;

	
	startRotation = rotation;
	
	if(target!=null){
	startTargetLocation =target.transform.position;
	
	
	// With hideTarget the pivot is not drawn and has no active collider, but it still serves as
	// the orbit centre.
	if(hideTarget){
	target.renderer.enabled = false;
	target.collider.enabled = false;
	}
	
	}else{
	Debug.LogError("please assign target for manual navigation");
	}
	
	// byMouse is read only after one frame, so until then it is false and the touch branch runs.
	yield return null;
	
	if(generalHubScript!=null){
	if(generalHubScript.desktop){
	byMouse = true;
	
	}else{
	byMouse = false;
	
	}
	}
	
	}
	
	
	
	public void Update (){
	
	if(generalHubScript!=null){schermDiagonaal =generalHubScript.schermDiagonaal;
	touchClickIsOnGui = generalHubScript.touchClickIsOnGui;
	}
	
	
	if(!byMouse){
	
	if(Input.touchCount == 1){
	var touch= Input.GetTouch(0);
	if(touch.phase==TouchPhase.Moved){
	// Finger motion is divided by the hub's screen diagonal, so a swipe over the same fraction of
	// the screen turns the same amount at any resolution. It is then scaled by speed and frame
	// time.
	horizontalMove =touch.deltaPosition.x/schermDiagonaal*speed*Time.deltaTime;
	verticalMove =touch.deltaPosition.y/schermDiagonaal*speed*Time.deltaTime;	
	if(rotate){
	rotateTargetX +=horizontalMove;
	rotateTargetY -=verticalMove;
	}
	if(move){
	moveX = horizontalMove*0.2f;
	moveY = verticalMove*0.2f;
	}
	}}
	
	
	if(Input.touchCount>=2){
	var touchZero = Input.GetTouch(0);
	var touchOne = Input.GetTouch(1);
	Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
	Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
	var prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
	var touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
	// Pinch zoom: spreading the fingers makes the current spacing larger than last frame's, which
	// lowers targetDistance and brings the camera closer. The result is clamped to
	// minDistance..maxDistance.
	targetDistance -= (touchDeltaMag - prevTouchDeltaMag)/schermDiagonaal*(Time.deltaTime*speed);
	targetDistance = Mathf.Clamp(targetDistance,minDistance,maxDistance);
	}

	
	
	// A finger drag during a flight sets i to 1, which ends the running locate loop on its next
	// frame.
	if(Input.touchCount>0 && autoLocating){
	if(Input.GetTouch(0).phase == TouchPhase.Moved){
	i=1;

	}
	}
	
	
	
	
	
	

	}
	
	if(byMouse){
	
	
	if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)){	
	horizontalMove = Input.GetAxis("Mouse X");
	verticalMove = Input.GetAxis("Mouse Y");
	if(Input.GetMouseButton(1)){	
	rotateTargetX += horizontalMove;
	rotateTargetY -= verticalMove;

	}
	
	if(Input.GetMouseButton(0) || Input.GetMouseButton(2)){
	moveX = horizontalMove*0.2f;
	moveY = verticalMove*0.2f;
	}
	
	}
	
	
	targetDistance-= Input.GetAxis("Mouse ScrollWheel")*3;
	targetDistance = Mathf.Clamp(targetDistance,minDistance,maxDistance);
	
	
	
	
	float controle = Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y");
	
	
	// Scrolling, a moving left drag, or holding the middle or right button cancels any running
	// flight or reset. Because && binds tighter than ||, only the left button also needs mouse
	// motion.
	if(Input.GetAxis("Mouse ScrollWheel") !=0 ||
	(controle!= 0 && Input.GetMouseButton(0)||
	Input.GetMouseButton(2)|| Input.GetMouseButton(1))){
	i=1;	
	}
	
	}
	
	
	if(smoothMotion){
	// Each value covers smoothSpeed*deltaTime of its remaining gap per frame, about 13% at
	// smoothSpeed 8 and 60 fps. Pan decays toward zero the same way, so a drag keeps gliding after
	// release.
	distance=Mathf.Lerp(distance,targetDistance,smoothSpeed*Time.deltaTime);
	rotateX=Mathf.Lerp(rotateX,rotateTargetX,smoothSpeed*Time.deltaTime);
	rotateY=Mathf.Lerp(rotateY,rotateTargetY,smoothSpeed*Time.deltaTime);
	moveX=Mathf.Lerp(moveX,0,smoothSpeed*Time.deltaTime);
	moveY=Mathf.Lerp(moveY,0,smoothSpeed*Time.deltaTime);
	
	}else{
	distance=targetDistance;
	if(rotate){
	rotateX=rotateTargetX;
	rotateY=rotateTargetY;
	}
	}

	// With rotate on, pan is cleared every frame, so orbiting replaces panning.
	if(rotate){
	moveX = 0;
	moveY = 0;
	}
	
	
	
	if(target!=null){
	if(!touchClickIsOnGui){
	// The pivot moves along its own axes, which the step below keeps aligned with the camera, so
	// drags pan across the view. Nothing moves while the hub reports the touch or click is on the
	// GUI.
	target.transform.Translate(-moveX,-moveY,0,Space.Self);
	rotation = Quaternion.Euler(rotateY, rotateX, 0 );
	
	// The camera sits distance units back along the rotated -Z axis, facing the pivot.
	position =  rotation*new Vector3(0,0,-distance)+target.position;
	cam.transform.position= position;
	cam.transform.rotation = rotation;
	target.transform.rotation = rotation;

	
	}
	}
	
	// Without smoothMotion nothing decays the pan offsets, so a pan moves the target only in the
	// frames of the drag.
	if(!smoothMotion){
	moveX = 0;
	moveY = 0;
	}
	
}

	
	
	
	
	
	
	
	
	
	
	
	
	
	
public IEnumerator zoomLocateRotateObject(){
	yield return StartCoroutine("getLocZoom");
	// Lowercasing lets "Front" and "front" match alike; unknown tags keep the previous angles.
	autoRotTag = autoRotTag.ToLower();
	if (autoRotTag == "front" || autoRotTag=="deepfront"||autoRotTag =="deeperfront") 
	autoRotateObjectAngles =  new Vector3(0,0,0);
	
	if (autoRotTag == "back" || autoRotTag=="deepback"||autoRotTag =="deeperback") 
	autoRotateObjectAngles =  new Vector3(180,0,0);
	
	if (autoRotTag == "left" || autoRotTag=="deepleft" || autoRotTag =="deeperleft") 
	autoRotateObjectAngles =  new Vector3(-90,0,0);
	
	if (autoRotTag == "right" || autoRotTag=="deepright"||autoRotTag =="deeperright") 
	autoRotateObjectAngles =  new Vector3(90,0,0);
	
	if (autoRotTag == "top" || autoRotTag=="deeptop"||autoRotTag =="deepertop") 
	autoRotateObjectAngles =  new Vector3(0,90,0);
	
	if (autoRotTag == "bottom" || autoRotTag=="deepbottom"||autoRotTag =="deeperbottom") 
	autoRotateObjectAngles =  new Vector3(0,-90,0);

	
	
	// Setting i to 1 and waiting a frame lets any other loop sharing i see it and exit before this
	// one restarts i from 0.
	i=1;

	
	yield return null;
	i=0;
	// i grows by deltaTime*locateSpeed each frame, about 30 frames at locateSpeed 2 and 60 fps,
	// and is also the lerp factor. Each step therefore covers a growing share of the gap, and the
	// last step, at i of 1 or more, lands on the goal. The zoom uses i*3, so it arrives once i
	// passes one third.
	while(i<1){
	i+=Time.deltaTime*locateSpeed;
	target.transform.position = Vector3.Lerp(target.transform.position,autoLocatePos,i);
	
 
	float diagonaalZoomObj = Mathf.Sqrt(autoZoomPos.x*autoZoomPos.x+autoZoomPos.y*autoZoomPos.y+autoZoomPos.z*autoZoomPos.z);
	targetDistance = Mathf.Lerp(targetDistance,diagonaalZoomObj,i*3);

	
	rotateTargetX = Mathf.Lerp(rotateTargetX,autoRotateObjectAngles.x,i);
	rotateTargetY= Mathf.Lerp(rotateTargetY,autoRotateObjectAngles.y,i);
	autoLocating = true;
	yield return null;
	
	}
	autoLocating = false;
	// Ending the flight, whether finished or cancelled, freezes the camera where it is.
	stopMotion();
}


	
	
	
	
	
	
	
	
	
	
	
	
public IEnumerator zoomLocateObject(){
	yield return StartCoroutine("getLocZoom");
	
	i=1;

	
	yield return null;
	i=0;
	while(i<1){
	i+=Time.deltaTime*locateSpeed;
	target.transform.position = Vector3.Lerp(target.transform.position,autoLocatePos,i);
 
	float diagonaalZoomObj = Mathf.Sqrt(autoZoomPos.x*autoZoomPos.x+autoZoomPos.y*autoZoomPos.y+autoZoomPos.z*autoZoomPos.z);
	targetDistance = Mathf.Lerp(targetDistance,diagonaalZoomObj,i*3);
	autoLocating = true;
	yield return null;
	
	}
	autoLocating = false;
	stopMotion();
}
	
	
	
	
	
	
	
	
	
	
public IEnumerator locateObject(){
	yield return StartCoroutine("getLocZoom");
	
	i=1;

	
	yield return null;
	i=0;
	while(i<1){
	i+=Time.deltaTime*locateSpeed;
	target.transform.position = Vector3.Lerp(target.transform.position,autoLocatePos,i);
	autoLocating = true;
	yield return null;
	
	}
	autoLocating = false;
	stopMotion();
}





	
public void getLocZoom(){


if(locateZoomTarget!=null){
autoLocatePos = locateZoomTarget.renderer.bounds.center;
autoZoomPos = locateZoomTarget.renderer.bounds.size;
autoRotTag = locateZoomTarget.tag;
}

	
}	
	
	
	
	
	
/// <summary>
/// Copies the values Update currently shows into the targets and clears pan, so the smoothing has
/// nothing left to chase.
/// </summary>
public void stopMotion(){
	
	targetDistance = distance;
	rotateTargetX = rotateX;
	rotateTargetY =rotateY;
	moveX=0;
	moveY=0;


}
	
	
	
	
public IEnumerator resetCam(){
	i=1;

	
	yield return null;
	// Orbit and zoom targets are set at once and eased by Update, while the loop below flies the
	// pivot back. Because autoLocating is never set here, only mouse input can cut this loop
	// short.
	targetDistance = startDistance;
	rotateTargetX = startRotation.x;
	rotateTargetY = startRotation.y;
	

	
	
	i=0;
	while(i<1){
	i+=Time.deltaTime*locateSpeed;
	target.transform.position = Vector3.Lerp(target.transform.position,startTargetLocation,i);


	yield return null;
	
	}
	
}
	
	

}
