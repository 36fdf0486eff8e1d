/*
 * Moves the scene's orbit camera script toward a chosen object. Each locate coroutine first reads
 * the bounds and tag of locateZoomTarget through getLocZoom. It then writes the bounds centre as
 * the orbit's ideal position and, depending on the variant, also the bounds diagonal as ideal
 * distance and a tag-derived yaw and pitch. Start must run first, because it caches the orbit
 * script and records the starting distance, yaw, pitch and target position that resetCam later
 * writes back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FG_AutoLocateObject : MonoBehaviour {

	
	private TBDragOrbit TBDragOrbitScript;
	private generalHub generalHubScript;
	private float i;
	private Transform target;
	private Vector3 autoLocatePos;
	private Vector3 autoZoomPos;
	private string autoRotTag;
	private Vector3 autoRotateObjectAngles;
	private Vector3 startTargetLocation;
	private float startDistance;
	private float startRotationX;
	private float startRotationY;
	public float locateSpeed = 2f;
	public Transform locateZoomTarget;


	
	private bool byMouse;
	
	public void Start (){
	
	generalHubScript = (generalHub) FindObjectOfType(typeof(generalHub));
	TBDragOrbitScript = (TBDragOrbit) FindObjectOfType(typeof(TBDragOrbit));
	target = TBDragOrbitScript.target;
	startDistance = TBDragOrbitScript.initialDistance;
	startRotationX = TBDragOrbitScript.idealYaw;
	startRotationY = TBDragOrbitScript.idealPitch;
	startTargetLocation = target.transform.position;
	// byMouse stays false when no hub is found; otherwise it follows the hub's desktop flag.
	if(generalHubScript!=null){
	if(generalHubScript.desktop){
	byMouse = true;
	
	}else{
	byMouse = false;
	
	}
	}
	}
	
	
	
public IEnumerator locateObject(){
	yield return StartCoroutine("getLocZoom");
	TBDragOrbitScript.idealPosition = autoLocatePos;
}


	
	
	
	
	
	
	
	
	
	
	
	
public IEnumerator zoomLocateObject(){
	yield return StartCoroutine("getLocZoom");
	TBDragOrbitScript.idealPosition = autoLocatePos;
	// This is the length of the bounds size vector, the box diagonal: a size of (3, 4, 12) gives
	// 13, which becomes the orbit distance.
	float diagonaalZoomObj = Mathf.Sqrt(autoZoomPos.x*autoZoomPos.x+autoZoomPos.y*autoZoomPos.y+autoZoomPos.z*autoZoomPos.z);
	TBDragOrbitScript.idealDistance = diagonaalZoomObj;
}	
	
	
	
	
	
	
	
	
public IEnumerator zoomLocateRotateObject(){
	yield return StartCoroutine("getLocZoom");
	// Each tag family (plain, Deep, SuperDeep) maps to one angle pair, with x later used as yaw
	// and y as pitch. The comparison is case-sensitive, and a tag matching none of them leaves the
	// angles from the previous call, or zero at first.
	if (autoRotTag == "front" || autoRotTag=="frontDeep" || autoRotTag == "frontSuperDeep") 
	autoRotateObjectAngles =  new Vector3(0,0,0);
	
	if (autoRotTag == "back" || autoRotTag=="backDeep" || autoRotTag == "backSuperDeep") 
	autoRotateObjectAngles =  new Vector3(180,0,0);
	
	if (autoRotTag == "left" || autoRotTag=="leftDeep" || autoRotTag == "leftSuperDeep") 
	autoRotateObjectAngles =  new Vector3(-90,0,0);
	
	if (autoRotTag == "right" || autoRotTag=="rightDeep" || autoRotTag == "rightSuperDeep") 
	autoRotateObjectAngles =  new Vector3(90,0,0);
	
	if (autoRotTag == "top" || autoRotTag=="topDeep" || autoRotTag == "topSuperDeep") 
	autoRotateObjectAngles =  new Vector3(0,90,0);
	
	if (autoRotTag == "bottom" || autoRotTag=="bottomDeep" || autoRotTag == "bottomSuperDeep") 
	autoRotateObjectAngles =  new Vector3(0,-90,0);
	
	TBDragOrbitScript.idealPosition = autoLocatePos;
	float diagonaalZoomObj = Mathf.Sqrt(autoZoomPos.x*autoZoomPos.x+autoZoomPos.y*autoZoomPos.y+autoZoomPos.z*autoZoomPos.z);
	TBDragOrbitScript.idealDistance = diagonaalZoomObj;
	TBDragOrbitScript.idealYaw = autoRotateObjectAngles.x;
	TBDragOrbitScript.idealPitch = autoRotateObjectAngles.y;
}	
	
	

	
	
public void getLocZoom(){

// With no locateZoomTarget the three fields keep their earlier values, so callers reuse the last
// object read, or zero vectors if none was ever read.
if(locateZoomTarget == null)
return;

autoLocatePos = locateZoomTarget.renderer.bounds.center;
autoZoomPos = locateZoomTarget.renderer.bounds.size;
autoRotTag = locateZoomTarget.tag;



	
}	
	
	
	
	
	
public IEnumerator resetCam(){
	
	// Waits one frame before restoring the values Start recorded.
	yield return null;
	TBDragOrbitScript.idealDistance = startDistance;
	TBDragOrbitScript.idealYaw = startRotationX;
	TBDragOrbitScript.idealPitch = startRotationY;


	TBDragOrbitScript.idealPosition = startTargetLocation;
	
}	
	
	
	
	
	
	
	
	

}
