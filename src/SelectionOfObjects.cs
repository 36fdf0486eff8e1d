/*
 * Selects scene objects by mouse click on desktop or by single tap elsewhere, raycasting against
 * the chosen layers and ignoring presses that land on the GUI. A hit swaps the object's material
 * for the selection material, restoring the previous one, then triggers auto-locate, a
 * fade-from-white effect and the NGUI label. A double click or double tap on empty space clears
 * the selection. Update reads input and fills the shared ray, castRay branches to hitFunctie or
 * noHitFunctie, and nameHitObject, hitObject and prevHitObject carry the selection state between
 * them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectionOfObjects : MonoBehaviour 
{
	// INPUT   /////
	public string        ____________INPUT;                        // VISUAL ONLY
	public LayerMask affectedLayerMasks;
	public Material  selectieMat;
	public AudioSource  selectieSound;
	
	
	// NGUI CONNECTION 	/////
	public string      ____________NGUICONNECTION;                  // VISUAL ONLY
	public GameObject     selectObjectDisplayLabel;
	public GameObject     hideUnhideButton;
	/// <summary>
	/// NGUI colour tag put before the localized word; the label closes it with "[-]", so the
	/// default shows as "[020202]selected[-] Cube".
	/// </summary>
	public string         colorNguiSelectedText  = "[020202]";
	
	// SETTINGS ///////////////
	public string      ____________SETTINGS;                      // VISUAL ONLY	
	public bool     autolocateThroughCollision = true;
	public bool     ligtUpEffect = true;
	public float    lightEffectSpeed = 2.0f;
	
	// OUTPUT /////////////
	public string      ____________OUTPUT;                       // VISUAL ONLY
	public Transform selectedObjOut;
	public string       selectedObjNameOut;
	
	
	public string      _________________;                      
	
	// GENERAL //
	 generalHub generalHubScript;
	 FG_AutoLocateObject  FG_AutoLocateObjectScript;
	 LocalizationGeneral  LocalizationGeneralScript;
	 nGui_adjustXYofWidgetBasedOnElement adjustXYofWidgetBasedOnElementScript;
	
	  Camera cam;
	  RaycastHit hit;
	public  string nameHitObject;
	public  Transform hitObject;
	 Transform prevHitObject;
	 Ray ray;
	
	  Material savedPrevMat;
	
	  bool moved;
	
	  float screenX;
	  float screenY;
	  float schermDiagonaal;
	  float horizontalMove;
	  float verticalMove;
	
	  bool disableDoubleClicks;
	  /// <summary>
	  /// A value of zero or below means no first empty click is waiting for its pair.
	  /// </summary>
	  float doubleClickStart = -1f;
	  
	  bool byMouse;

	 Color newColor;
	 Color prevColor;


	 float i;
	 float k;
	 
	 Transform tempHitObject;

	  bool running;
	
	  string selected = "selected";
	
	
	public void Awake()
	{
		LocalizationGeneralScript = (LocalizationGeneral)FindObjectOfType(typeof(LocalizationGeneral));
		adjustXYofWidgetBasedOnElementScript = (nGui_adjustXYofWidgetBasedOnElement)FindObjectOfType(typeof(nGui_adjustXYofWidgetBasedOnElement));
		
		// Registers the untranslated word here in Awake, before Start translates it.
		if (LocalizationGeneralScript.giveScriptsGuiStartFile)
            LocalizationGeneralScript.stringsToWrite = (string[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(string), LocalizationGeneralScript.stringsToWrite, new string[] { selected });
	}

	public  void Start() 
	{	
		cam = Camera.main;
		
		generalHubScript = (generalHub)FindObjectOfType(typeof(generalHub));
		FG_AutoLocateObjectScript = (FG_AutoLocateObject)FindObjectOfType(typeof(FG_AutoLocateObject));
		
		if( selectieMat == null)
			Debug.LogError("selectObjCollision heeft geen selectie materiaal");
		
		if( generalHubScript.desktop)
			byMouse = true;
		
		else  //ifTablet, iPad, iPhone, etc
			byMouse = false;
    			
    	// The input field must be set before the translation call, and the output is read only
    	// after it.
    	LocalizationGeneralScript.inputNameGuiFileLos = selected;
		LocalizationGeneralScript.guiScriptStringTranslations();
		selected = LocalizationGeneralScript.outputNameGuiFileLos;
    	
	}
	 /// <summary>
	 /// Tracks which state the hide button was last set to, so it is toggled once per change of
	 /// nameHitObject instead of every frame.
	 /// </summary>
	 bool once;
	public   void Update () 
	{	
		if( nameHitObject == string.Empty   && once == false)
		{	NGUITools.SetActive(hideUnhideButton,false);
		   	once = true;
		}
		else if( nameHitObject != string.Empty && once == true )
		{	NGUITools.SetActive(hideUnhideButton,true);
		   	once = false;
		}
			
		if( !byMouse)
		{	
			if( Input.touchCount == 0)
				return;
			
			Touch touch = Input.GetTouch(0);
		
			if( touch.phase == TouchPhase.Moved)
				moved = true;
			else
				moved = false;
				
		    // Only a single touch in its Began phase casts a ray; later phases of the same touch
		    // do not.
		    if( Input.touchCount == 1  &&  touch.phase != TouchPhase.Moved && touch.phase == TouchPhase.Began)
		    {		    
		        ray = cam.camera.ScreenPointToRay(touch.position);
		        castRay();              
		    }
		}
		else //if BY MOUSE
		{
			// Sets moved when the two mouse axes do not sum to zero, for example 0.2 and 0 gives
			// moved.
			if( Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") > 0 || !(Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y") >= 0) )
				moved = true;
			else
				moved = false;
			
		    if( Input.GetMouseButtonDown(0))
		    {		    
		        ray = cam.camera.ScreenPointToRay(Input.mousePosition);
		        castRay();              
		    }
		}	
	}
	public 	void castRay () 
	{	
		// The ray has no length limit but hits only affectedLayerMasks.
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, affectedLayerMasks))
			StartCoroutine(hitFunctie()); 
        else
          noHitFunctie();
	}
	public 	IEnumerator hitFunctie () 
	{	
		yield return new WaitForSeconds (0.05f);   // fixes problem that touchbutton should always yield on hit object,  generalHubScript.touchClickIsOnGui not always being updated
		
		// Runs after the wait, so a press on the GUI still changes nothing.
		if( generalHubScript.touchClickIsOnGui)
			yield break;
		
		if( hit.transform != null)  
		{  nameHitObject = selectedObjNameOut = hit.transform.name;
		   hitObject = selectedObjOut = hit.transform;
		}
		
		// moved is read after the wait, so motion in that time cancels the highlight though the
		// output fields are already updated.
		if( !moved)
		{               
			// AUDIO 
			if( selectieSound != null)
            	selectieSound.Play();
			
			// selection highlight
			if( prevHitObject != null)
				prevHitObject.renderer.material = savedPrevMat;
		       
			// Saves the material only for a new object; re-selecting the same one would otherwise
			// store the selection material as its original.
			if( prevHitObject != hitObject)
				savedPrevMat = hitObject.renderer.material;
		       
            hitObject.renderer.material = selectieMat;
			
			prevHitObject = hitObject;
			
			// AUTOLOCATE OBJECT
			if( autolocateThroughCollision)
			if(FG_AutoLocateObjectScript != null)
			{
				FG_AutoLocateObjectScript.locateZoomTarget = hitObject;
				FG_AutoLocateObjectScript.StartCoroutine(FG_AutoLocateObjectScript.locateObject());
			}
			
			((UICheckbox)hideUnhideButton.GetComponent(typeof(UICheckbox))).isChecked = false;
				
			// LightEffect
		    if( ligtUpEffect)
		        StartCoroutine(ligtUpEffectHitObjFunc());
		         
			// Display Label
			if( selectObjectDisplayLabel != null)
				((UILabel)selectObjectDisplayLabel.GetComponent(typeof(UILabel))).text = colorNguiSelectedText + selected +  "[-] " + nameHitObject;
			
			// adjustment of selectionBG;  
			adjustXYofWidgetBasedOnElementScript.StartCoroutine(adjustXYofWidgetBasedOnElementScript.heightSelectionBasedOnText());
		}
	}             
	public  void noHitFunctie()
	{	
		if( generalHubScript.touchClickIsOnGui )
			return;
		
		if( !byMouse)
		{		// TAPCOUNT 2
				if( disableDoubleClicks)
					return;
					
				// A second tap on empty space clears only when something was selected before.
				if( Input.GetTouch(0).tapCount >= 2 && prevHitObject != null)
				{	clearSelections();
					StartCoroutine(disableMoreClicks());
				}
		}
		if( byMouse)
		{		// DOUBLECLICK
				if( disableDoubleClicks)
					return;
				
				// Starts a new pair when none is waiting or the last one is too old: a click at
				// 10.0 and one at 10.3 clear the selection, but one at 10.5 starts a new pair.
				if( doubleClickStart <= 0 || Time.time - doubleClickStart >= 0.4f)
				{	doubleClickStart = Time.time;
					
					return;
				}
				
				if( prevHitObject != null)
					clearSelections();
				
				// The reset means a third click starts a fresh pair instead of clearing again.
				doubleClickStart = -1;
				StartCoroutine(disableMoreClicks());
		}

	}
	public IEnumerator disableMoreClicks()
	{	disableDoubleClicks = true;
		
		// Blocks further double clicks or taps for 0.4 seconds.
		yield return new WaitForSeconds(.4f);
		
		disableDoubleClicks = false;
	}

	public   void clearSelections()
	{							
		if( prevHitObject != null)
			prevHitObject.renderer.material = savedPrevMat;
		
		hitObject = null;
					
		if( selectObjectDisplayLabel != null)
			((UILabel)selectObjectDisplayLabel.GetComponent(typeof(UILabel))).text = colorNguiSelectedText + selected + "[-] ";
		
		// Empty name makes Update hide the hide button on the next frame.
		nameHitObject = string.Empty;
		((UICheckbox)hideUnhideButton.GetComponent(typeof(UICheckbox))).isChecked = false;
	}
	public  IEnumerator ligtUpEffectHitObjFunc()
	{
		// Setting i to 1 before the wait makes an earlier run of this loop, which shares i, see
		// its end condition.
		i = 1;
		
		yield return null; //1 frame wait
		
		i = 0;
		prevColor = hitObject.renderer.material.color;
		// White with the current alpha, so the effect fades from white back to the object's
		// colour.
		newColor = new Vector4(1,1,1,hitObject.renderer.material.color.a);
		// Keeps the target, so a change of hitObject during the fade does not move the effect to
		// another object.
		tempHitObject = hitObject;
		
		while( i < 1.0f)
		{	tempHitObject.renderer.material.color = Vector4.Lerp(newColor, prevColor, i);
			// With lightEffectSpeed 2, i reaches 1 after about 0.5 seconds.
			i+= Time.deltaTime * lightEffectSpeed;
			
			yield return null;
		}		
	}

	public new  void Main()
	{
	}
}
