/*
 * Sorts the renderer-bearing children of the configured parents into shared lists and arrays in
 * Awake: all objects, one array for each of the first three parents, left, right and centre groups
 * chosen by name, and three levels of tag groups. Awake also finds the other scene scripts with
 * FindObjectOfType. Start waits for localization to finish, then copies the object names. Each
 * frame, Update records the screen size and orientation and, on input, raycasts the GUI layer to
 * flag whether the input hit the GUI. Paired methods switch camera orbiting and selection off and
 * back on around pop-ups.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

[Serializable]
public class generalHub : MonoBehaviour
{
	// ===
	public LayerMask guiLayer; 
	public Camera nGuiCam; 
	public Camera mainCamera;
	
	// === INPUT
	public string ____________INPUT; // string is used as divider in Inspector
	public GameObject[] parentGameObjsInteraction;
	/// <summary>
	/// When false, the first transform of each parent, which is the parent itself, stays out of the
	/// general, per-parent and side lists. It can still land in the tag arrays.
	/// </summary>
	public bool includeParents; // true will double up items in output lists
	
	// === Tags for BASE ROOMS OBJECTS - INPUT
	public string ____________Tags; // string is used as divider in Inspector
	/// <summary>
	/// An object goes into an output tag array when its tag equals one of these strings exactly.
	/// </summary>
	public string[] LVL01ObjectsTags = new string[] {"front", "back", "left", "right", "bottom", "top"};
	public string[] LVL02ObjectsTags = new string[] {"frontDeep", "backDeep", "leftDeep", "rightDeep", "bottomDeep", "topDeep"};
	public string[] LVL03ObjectsTags = new string[] {"frontSuperDeep", "backSuperDeep", "leftSuperDeep", "rightSuperDeep", "bottomSuperDeep", "topSuperDeep"};
	
	// === INPUT -- Text
	public string _______TextColor; // string is used as divider in Inspector
	/// <summary>
	/// Bracketed hex in NGUI's inline color markup, so the value can be put in front of label text.
	/// </summary>
	public string windowTitleColor = "[fff4e1]"; // hex values
	public string textTitlesColor = "[fff4e1]";
	public string textColor = "[fff4e1]";
	
	public string _______________________________________; // string is used as divider in Inspector
	public string ________________________________________; // string is used as divider in Inspector
	
	// === OUPUT
	public string ____________OUPUT_All; // string is used as divider in Inspector
	/// <summary>
	/// Awake only appends to these lists and never clears them, so entries set in the Inspector
	/// stay at the front.
	/// </summary>
	public System.Collections.Generic.List <Transform> outputListTransforms;
	public System.Collections.Generic.List <GameObject> outputListGameObjs;
	public System.Collections.Generic.List <string> outputListObjStrings;
	
	// === OUTPUT -- Tags
	public string ____________OUPUT_TAGS; // string is used as divider in Inspector
	public GameObject[] outputLVL01ObjectTags;
	public GameObject[] outputLVL02ObjectTags;
	public GameObject[] outputLVL03ObjectTags;
	
	// === OUPUT -- Gameobjects
	public string ____________OUPUT_PERPARENT; // string is used as divider in Inspector
	/// <summary>
	/// Only parents at indices 0, 1 and 2 are copied here. Objects under later parents appear only
	/// in the combined outputs.
	/// </summary>
	public GameObject[] parent00GameObjs;
	public GameObject[] parent01GameObjs;
	public GameObject[] parent02GameObjs;
	
	// === OUPUT -- Gameobjects
	public string ____________OUPUT_TAG_PERPARENT; // string is used as divider in Inspector
	/// <summary>
	/// This is a zero-based index into parentGameObjsInteraction. If no parent has this index, the
	/// specParent arrays are left as they were.
	/// </summary>
	public int specParentNrForOutputTags = 1; // parent gameObject as defined in array parentGameObjsInteraction
	public GameObject[] specParentLVL01ObjectTags;
	public GameObject[] specParentLVL02ObjectTags;
	public GameObject[] specParentLVL03ObjectTags;
	
	// === OUPUT -- Gameobjects -- Left/Right/Centre
	public string ____________OUPUT_LEFT_RIGHT_CENTRE; // string is used as divider in Inspector
	/// <summary>
	/// Each object that passes the filter goes into exactly one of these three lists. The left
	/// match is tested before the right match.
	/// </summary>
	public System.Collections.Generic.List <GameObject> rightSideGameObject;
	public System.Collections.Generic.List <GameObject> leftSideGameObject;
	public System.Collections.Generic.List <GameObject> centreGameObject;
	
	// ===
	public string _________________; // string is used as divider in Inspector
	/// <summary>
	/// Keeps its value between inputs. It is only rewritten when checkHitOnGui runs after a click
	/// or a finished touch.
	/// </summary>
	public bool touchClickIsOnGui;
	public bool desktop;
	public bool mobile;
	public bool portrait;
	public bool landscape;
	
	public float screenX;
	public float screenY;
	/// <summary>
	/// Diagonal of the screen in pixels, recomputed every frame in Update.
	/// </summary>
	public float schermDiagonaal;
	
	public bool manualNav;
	public bool autoNav;
	
	/// <summary>
	/// These hold the localized search names, with parentheses removed and lowercased in Awake.
	/// They are compared against lowercased object names.
	/// </summary>
	public string linksZoekNaam;
	public string rechtsZoekNaam;
	
	// ===
	public string ____________SCRIPTS_STD; // string is used as divider in Inspector
	
	// === 
	public Manual3DNaviation Manual3DNaviationScript;
	public Auto3DNavigation Auto3DNavigationScript;
	public SelectionOfObjects SelectionOfObjectsScript;
	public LeftRightFunctionality LeftRightFunctionalityScript;
	public ShowHideObjects ShowHideObjectsScript;
	public LocalizationGeneral LocalizationGeneralScript;
	public DownloadImages downloadImagesScript;
	
	// ===
	public nGui_DragableContentsYlocation nGui_DragableContentsYlocationScript;
	public nGui_Search nGui_SearchScript;
	public nGui_PopUpTextImage01 nGui_PopUpTextImage01Script;
	public nGui_PanelEffects nGui_PanelEffectsScript;
	
	public nGui_HubMenu nGui_HubMenuScript;
	public nGui_DisplayMenu nGui_DisplayMenuScript;
	public nGui_SettingsMenu nGui_SettingsMenuScript;
	public nGui_QuizBegin nGui_QuizBeginScript;
	public nGui_QuizBeginHelpPopUp nGui_QuizBeginHelpPopUpScript;
	public nGui_QuizMain nGui_QuizMainScript;
	public nGui_QuizEnd nGui_QuizEndScript;

	// ===
	public TBDragOrbit FGNavigationScript;
	public FG_AutoLocateObject FG_AutoLocateObjectScript;

	/// <summary>
	/// Update sets the ray and checkHitOnGui reads it, so the ray must be assigned before that
	/// call.
	/// </summary>
	RaycastHit hit;				
	Ray ray;
	
	/// <summary>
	/// Windows and OSX players, editors and web players count as desktop. Every other platform
	/// counts as mobile, so exactly one of the two flags is set.
	/// </summary>
	public virtual void Awake () 
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer
		 || Application.platform == RuntimePlatform.WindowsEditor 
		 || Application.platform == RuntimePlatform.WindowsWebPlayer 
		 || Application.platform == RuntimePlatform.OSXEditor 
		 || Application.platform == RuntimePlatform.OSXPlayer 
		 || Application.platform == RuntimePlatform.OSXWebPlayer )
		{ 
			desktop = true;
			mobile = false;
		}
		else
		{ 
			desktop = false;
			mobile = true;
		}
		
		// ===
		Manual3DNaviationScript = (Manual3DNaviation)FindObjectOfType(typeof(Manual3DNaviation));
		// FindObjectOfType returns the first active object of that type, or null if there is none.
		// Only LocalizationGeneral is used right away, so the scene must contain one or Awake
		// fails.
		Auto3DNavigationScript = (Auto3DNavigation)FindObjectOfType(typeof(Auto3DNavigation));
		SelectionOfObjectsScript = (SelectionOfObjects)FindObjectOfType(typeof(SelectionOfObjects));
		LeftRightFunctionalityScript = (LeftRightFunctionality)FindObjectOfType(typeof(LeftRightFunctionality));
		ShowHideObjectsScript = (ShowHideObjects)FindObjectOfType(typeof(ShowHideObjects));
		LocalizationGeneralScript = (LocalizationGeneral)FindObjectOfType(typeof(LocalizationGeneral));
		downloadImagesScript= (DownloadImages)FindObjectOfType(typeof(DownloadImages));
		
		nGui_DragableContentsYlocationScript = (nGui_DragableContentsYlocation)FindObjectOfType(typeof(nGui_DragableContentsYlocation));
		nGui_SearchScript = (nGui_Search)FindObjectOfType(typeof(nGui_Search));
		nGui_PopUpTextImage01Script = (nGui_PopUpTextImage01)FindObjectOfType(typeof(nGui_PopUpTextImage01));
		nGui_PanelEffectsScript = (nGui_PanelEffects)FindObjectOfType(typeof(nGui_PanelEffects));
	
		nGui_HubMenuScript = (nGui_HubMenu)FindObjectOfType(typeof(nGui_HubMenu));
		nGui_DisplayMenuScript = (nGui_DisplayMenu)FindObjectOfType(typeof(nGui_DisplayMenu));
		nGui_SettingsMenuScript = (nGui_SettingsMenu)FindObjectOfType(typeof(nGui_SettingsMenu));
		nGui_QuizBeginHelpPopUpScript = (nGui_QuizBeginHelpPopUp)FindObjectOfType(typeof(nGui_QuizBeginHelpPopUp));
		nGui_QuizBeginScript = (nGui_QuizBegin)FindObjectOfType(typeof(nGui_QuizBegin));
		nGui_QuizMainScript = (nGui_QuizMain)FindObjectOfType(typeof(nGui_QuizMain));
		nGui_QuizEndScript = (nGui_QuizEnd)FindObjectOfType(typeof(nGui_QuizEnd));

		// ===
		FG_AutoLocateObjectScript = (FG_AutoLocateObject)FindObjectOfType(typeof(FG_AutoLocateObject));
		
		// === Searche output -- left side, right side
		linksZoekNaam = LocalizationGeneralScript.linksZoekNaam;
		rechtsZoekNaam = LocalizationGeneralScript.rechtsZoekNaam;
		// Example: a localized value of "(Abc)" becomes "abc". It then matches an object named
		// "Part ABC 2", because both sides are compared in lower case.
		linksZoekNaam = linksZoekNaam.Replace("(", string.Empty);
		linksZoekNaam = linksZoekNaam.Replace(")", string.Empty);
		rechtsZoekNaam = rechtsZoekNaam.Replace("(", string.Empty);
		rechtsZoekNaam = rechtsZoekNaam.Replace(")", string.Empty);
		
		linksZoekNaam = linksZoekNaam.ToLower();
		rechtsZoekNaam = rechtsZoekNaam.ToLower();		

		// ===
		for (int i = 0; i < parentGameObjsInteraction.Length; i++)
		{
			// The flag is cleared after the first transform from GetComponentsInChildren, which is
			// the parent itself. So only that first entry can be skipped.
			var exludeParents = true;
			if (includeParents == true)
			exludeParents = false;
			
			// ===
			foreach(Transform specificObjects in parentGameObjsInteraction[i].GetComponentsInChildren(typeof(Transform)))
			{
				// === Parent and objects
				if (exludeParents == false)
				if (specificObjects.renderer != null)
				{
					// Objects without a renderer, such as empty grouping nodes, are left out of
					// every output.
					outputListTransforms.Add(specificObjects.transform);
					outputListGameObjs.Add(specificObjects.transform.gameObject);

					// === Parent - seperate outputs		
					if (i == 0) parent00GameObjs = parent00GameObjs.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
					// Each Concat and ToArray allocates a new array that is one element longer and
					// copies the old contents.
					if (i == 1) parent01GameObjs = parent01GameObjs.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
					if (i == 2) parent02GameObjs = parent02GameObjs.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
					
					// === Object name search output -- left side, right side
					var lowerCaseName = specificObjects.name.ToLower();
					// An object whose name contains both search names counts as left, because that
					// test comes first.
					if (lowerCaseName.Contains(linksZoekNaam)) 
					leftSideGameObject.Add(specificObjects.transform.gameObject);
					else if (lowerCaseName.Contains(rechtsZoekNaam)) 
					rightSideGameObject.Add(specificObjects.transform.gameObject);
					else centreGameObject.Add(specificObjects.transform.gameObject);
				}

				// === Remove excludeParents variable 
				exludeParents = false;
				
				// === Object tags seperated
				if (specificObjects.renderer != null)
				{
					// The same index j reads all three tag arrays, so LVL02 and LVL03 must be at
					// least as long as LVL01. A tag found at any position counts.
					for (int j = 0; j < LVL01ObjectsTags.Length; j++)
					{
						if (specificObjects.tag == LVL01ObjectsTags[j])
						{
							outputLVL01ObjectTags = outputLVL01ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
							// Only objects under the parent at specParentNrForOutputTags are
							// copied into the matching specParent array.
							if (i == specParentNrForOutputTags) specParentLVL01ObjectTags = specParentLVL01ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
						}
						
						if (specificObjects.tag == LVL02ObjectsTags[j])
						{
							outputLVL02ObjectTags = outputLVL02ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
							if (i == specParentNrForOutputTags) specParentLVL02ObjectTags = specParentLVL02ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
						}	
						
						if (specificObjects.tag == LVL03ObjectsTags[j])
						{
							outputLVL03ObjectTags = outputLVL03ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
							if (i == specParentNrForOutputTags) specParentLVL03ObjectTags = specParentLVL03ObjectTags.Concat(new GameObject[]{specificObjects.transform.gameObject}).ToArray();
						}
					}
				}
			}
		}
		// === End of script Awake
	}	
	
	/// <summary>
	/// This runs as a coroutine and yields one frame at a time until translation finishes. Only
	/// then does it fill outputListObjStrings, in the same order as outputListGameObjs.
	/// </summary>
	public virtual IEnumerator  Start ()
	{
		// === Wait for translation to be complete, text translated relies on this
		while (LocalizationGeneralScript.translationComplete == false) 
		yield return null;
		
		for (int i = 0; i < outputListGameObjs.Count; i++)
		outputListObjStrings.Add(outputListGameObjs[i].gameObject.name);
		
		// === End of script Start
	}

	public virtual void Update () 
	{
		screenX = Screen.width;
		screenY = Screen.height;
		// Example: 1920 by 1080 gives the square root of 3686400 plus 1166400, which is about
		// 2202.9.
		schermDiagonaal = Mathf.Sqrt(screenX*screenX + screenY*screenY);
		
		// ===
		if (screenX > screenY)
		{
			// A square screen, where width equals height, is treated as portrait.
			landscape = true;
			portrait = false;
		}
		// ===
		else
		{
			landscape = false;
			portrait = true;
		}
		
		// ===
		if (mobile)
		{
			// GetTouch(0) throws when no finger touches, so it is only read while one does.
			Touch touch = Input.touchCount > 0 ? Input.GetTouch(0) : new Touch();
			
			// === Single finger screen touch, end...
			if(Input.touchCount == 1  && touch.phase == TouchPhase.Ended)
			{ 
				// On mobile, the GUI test runs when a single touch is lifted. With two or more
				// fingers down, no test runs.
				ray = guiCamera.guiCameraScript.guiCam.camera.ScreenPointToRay(touch.position);
				checkHitOnGui();
			}
		}
		// ===
		else if (desktop)
		{
			// === Single finger screen touch, end...
			if (Input.GetMouseButtonDown (0) || Input.GetMouseButtonDown (1)) // 0 = left mouse click, 1 = right mouse click
			{  
				// On desktop, the GUI test runs on the frame a left or right button is pressed,
				// not when it is released.
				ray = guiCamera.guiCameraScript.guiCam.camera.ScreenPointToRay(Input.mousePosition);
				checkHitOnGui();
			}
		}
		// === End of script Update
	}

	/// <summary>
	/// The raycast has unlimited distance and hits only colliders on guiLayer.
	/// </summary>
	public virtual void  checkHitOnGui (){
		if (Physics.Raycast (ray, out hit,Mathf.Infinity,guiLayer))
		touchClickIsOnGui = true;
		
		else
		touchClickIsOnGui = false;
	}
	
	/// <summary>
	/// The main camera must carry a TBDragOrbit component, because the code does not check it for
	/// null. The selection script is toggled only if Awake found one.
	/// </summary>
	public virtual void  disableScriptsDuringPopUps (){
		((TBDragOrbit)mainCamera.GetComponent(typeof(TBDragOrbit))).enabled = false;
		if (SelectionOfObjectsScript != null)
		SelectionOfObjectsScript.enabled = false;
	}
	
	/// <summary>
	/// This undoes disableScriptsDuringPopUps and sets both components enabled, whatever their
	/// state was before the pop-up.
	/// </summary>
	public virtual void  enableScriptsDuringPopUps (){
		((TBDragOrbit)mainCamera.GetComponent(typeof(TBDragOrbit))).enabled = true;
		if (SelectionOfObjectsScript != null)
		SelectionOfObjectsScript.enabled = true;
	}

	public virtual void  Main (){
	}

}
