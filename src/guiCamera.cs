using UnityEngine;

[System.Serializable]
public class guiCamera : MonoBehaviour {
	
	// Set in Awake, so generalHub can reach the GUI camera without a scene search.
	public static guiCamera guiCameraScript;
	
	// The object that carries the NGUI camera; generalHub casts its GUI ray through guiCam.camera.
	public GameObject guiCam;

	public virtual void Awake (){
		guiCameraScript = this;
	}
}
