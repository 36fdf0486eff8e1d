using System.Collections;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class nGui_PanelEffects : MonoBehaviour {
	public	string __________INPUT;
	public	GameObject panelInput;
	public	float smoothSpeed = 2;
	public	string ______IN_BLENDING ;
	public 	bool positionScaleBlndIN = true;
	public	bool positionBlndIN;
	public 	bool scaleBlndIN;
	public	bool fadeBlndIN;
	public	bool noBlndIN;
	
	public	string ______OUT_BLENDING;
	public	bool positionScaleBlndOUT = true;
	public	bool positionBlndOUT;
	public 	bool scaleBlndOUT;
	public 	bool fadeBlndOUT;
	public 	bool noBlndOUT;
	
	public	string __________POSITION;
	public	bool positionIsTouchLocation = true;
	public	bool positionInOutLinks;
	public	bool positionInOutRechts;
	public	bool positionInOutTop;
	public 	bool positionInOutOnderkant;
	
	public	string __________MAINGUI_OPTIONS;
	public	GameObject mainGuiInput;
	public	bool hideMainGuiDuringPopUps = true;
	public	bool scaleX;
	public	bool scaleY;
	public	bool scaleXY;
	public	bool withFade = true;
	public	bool noBlnds;
	
	public	string __________EXTRA;
	public	bool plusFade = true;
	public	bool positionScalePanelCenter = true;
	public	bool cameraOffDuringPopups;
	public	string ________________;
	
	private	float alpha;
	public UIWidget[] mWidgets;
	public	UIWidget[] mainWidgets;
	private Vector3 startUpScale,scaleSizeOut = new Vector3(0.1f,0.1f,0.1f),startUpPosition,panelPositionOut;
	private 	Color startColor,colorOut;
	private		object panelNameStart;
	private 	Vector3 touchPosition;
	
	private generalHub generalHubScript;
	
	private	bool blending ;
	private Vector3 mainGuiStartUpScale ;
	private Quaternion mainGuiStartUpRotation ;
	private Color startColorMainGui,colorOutMainGui;
	private	bool showMainGui ;
	
	private 	Camera ifCamOffCHooseCam;
	
	public virtual void  Awake (){
		generalHubScript = (generalHub) FindObjectOfType( typeof(generalHub) );	
		if(mainGuiInput != null){
			mainGuiStartUpScale = mainGuiInput.transform.localScale;
			mainGuiStartUpRotation = mainGuiInput.transform.localRotation;
		}
		
		loadWidgetsOfMainGui();
		ifCamOffCHooseCam = generalHubScript.mainCamera;
	}
	
	public virtual IEnumerator  blendOutMainGui (){
		if(mainGuiInput == null)		yield break;							// IF NO MAIN GUI WAS ASSIGNED TO SCRIPT
		if(noBlnds){	NGUITools.SetActive( mainGuiInput, false);	yield break;	}
		if(withFade){
			for (var i = 0;i < mainWidgets.Length;i++)	{
				colorOutMainGui = mainWidgets[i].color;	// LOAD THE WIDGET COLOR
				colorOutMainGui.a = 1;					//  SET ALPHA PROP 
				mainWidgets[i].color = colorOutMainGui;	// CHANGE THE WIDGET COLOR TO NEW ALPHA SETTING
			}	yield return null ;					// SET A DELAY - CAUSE OTHER CHANGES AFFECTS THIS
		}
		
		NGUITools.SetActive( mainGuiInput, true);	
		
		// i runs from 0 to just under 1 at smoothSpeed per second, so at the default 2 the blend
		// lasts about half a second; the final state is set after the loop rather than reached by
		// the last step.
		for(float i = 0;i < 1;i += Time.deltaTime * smoothSpeed){
			if(scaleX || scaleY || scaleXY){					// SCALE CHANGES
				if(scaleX || scaleXY){Vector3 guiScale = mainGuiInput.transform.localScale;	guiScale.x = Mathf.Lerp( mainGuiStartUpScale.x,scaleSizeOut.x,i);	mainGuiInput.transform.localScale = guiScale;}
				if(scaleY || scaleXY){Vector3 guiScale = mainGuiInput.transform.localScale;	guiScale.y = Mathf.Lerp( mainGuiStartUpScale.y,scaleSizeOut.y,i);	mainGuiInput.transform.localScale = guiScale;}
			}
			if(withFade){
				for (var j = 0;j < mainWidgets.Length;j++){	// FADE CHANGE
					startColorMainGui = mainWidgets[j].color;	// WIDGET START COLOR
					// Alpha goes 1 to 0 as i goes 0 to 1, the mirror of the fade-in.
					startColorMainGui.a = ((i-1)*-1);			// FOR OUT FADE - IS REVERSE OF IN FADE
					mainWidgets[j].color = startColorMainGui; 	// CHANGE WIDGET COLOR TO NEW VALUE
				}
			}
			yield return null ;
		}
		NGUITools.SetActive( mainGuiInput,false);
	}
	
	public virtual IEnumerator  blendInMainGui (){
		if(mainGuiInput == null)		yield break;
		if(noBlnds){	NGUITools.SetActive( mainGuiInput, true);	yield break;	}
		
		if(withFade){
			for (var i = 0;i < mainWidgets.Length;i++)	{
				colorOutMainGui = mainWidgets[i].color;	
				colorOutMainGui.a = 0;  	
				mainWidgets[i].color = colorOutMainGui;	
			}	yield return null ;					
		}
			
		
		NGUITools.SetActive( mainGuiInput, true);	
		
		for(float i = 0;i < 1;i += Time.deltaTime * smoothSpeed){
			if(scaleX || scaleY || scaleXY){					// SCALE CHANGES
				if(scaleX || scaleXY){Vector3 guiScale = mainGuiInput.transform.localScale;	guiScale.x = Mathf.Lerp( scaleSizeOut.x, mainGuiStartUpScale.x, i );	mainGuiInput.transform.localScale = guiScale;}
				if(scaleY || scaleXY){Vector3 guiScale = mainGuiInput.transform.localScale;	guiScale.y = Mathf.Lerp( scaleSizeOut.y, mainGuiStartUpScale.y, i );	mainGuiInput.transform.localScale = guiScale;}
			}
			if(withFade){
				for (var j = 0;j < mainWidgets.Length;j++){
					startColorMainGui = mainWidgets[j].color;	
					startColorMainGui.a = i;				
					mainWidgets[j].color = startColorMainGui; 
				}
			}
			yield return null ;
		}							// END OF CHANGES
		// Scale and alpha are snapped to their exact start values because the loop stops short of
		// i = 1.
		if(scaleX || scaleY || scaleXY){					// SCALE CHANGES
				Vector3 guiScale = mainGuiInput.transform.localScale;
				guiScale.x = mainGuiStartUpScale.x;
				guiScale.y = mainGuiStartUpScale.y;
				mainGuiInput.transform.localScale = guiScale;
		}
		if(withFade){
				for (var k = 0;k < mainWidgets.Length;k++)	{
					startColorMainGui = mainWidgets[k].color;
					startColorMainGui.a = 1;  	
					mainWidgets[k].color = startColorMainGui;
				} 
		}
	}
	
	public virtual IEnumerator  blendOut (){
		if(panelInput == null)		yield break;				//IF NO PANEL-INPUT WAS ASSIGNED TO SCRIPT
		GameObject panel = panelInput;			// THIS BLEND'S PANEL - CALLERS SET panelInput FOR THE NEXT ONE WHILE THIS ONE WAITS OR RUNS
		// The pop-up closing turns the chosen camera back on; blendIn turns it off.
		if(cameraOffDuringPopups)	ifCamOffCHooseCam.camera.enabled = true;	// POP-UP OFF - NEXT CAM ON 
		if(hideMainGuiDuringPopUps){	StopCoroutine("blendOutMainGui");	StartCoroutine( blendInMainGui() );	}	// IF CHECK OF HIDE MAINS ACTIVE - MAINS IN - A FADE-OUT STILL RUNNING WOULD HIDE THEM AFTER
		if(noBlndOUT){	NGUITools.SetActive( panelInput, false);	yield break;	}
		
		
		// blendIn and blendOut share the saved start values, so a second call waits here until the
		// running blend clears the flag; any early exit after the flag is set would leave every
		// later call waiting forever.
		while(blending) 	{yield return null;}						// WHILE BLEND ACTIVE - WAIT  - STOP IF BLEND ACTIVE
		blending = true;										// BLEND IS ACTIVE 
		
		panelInput = panel;	yield return StartCoroutine("beginWaarde");				// SAVES SOME STARTUP PROPERTIES
		panelInput = panel;	yield return StartCoroutine("positionOutInLocation");	// SAVES PANEL-POSITION BASED ON CHECKS
		if(plusFade || fadeBlndOUT)	{panelInput = panel;	yield return StartCoroutine("loadWidgetsOfPanel");	}	//LOAD WIDGET STRUCT IF REQUIRED - FADE
		
		// The panel is put back to its saved start pose first so the out-blend always begins from
		// the resting state.
		panel.transform.localPosition = startUpPosition;	// RESET TO START POS
		panel.transform.localScale = startUpScale;		// RESET TO START SCALE
		
		if(plusFade || fadeBlndOUT){							// IF ALSO FADE WITH . OR ONLY FADE
			for(var j = 0;j < mWidgets.Length;j++)	{
				colorOut = mWidgets[j].color;					// LOAD THE WIDGET COLOR
				colorOut.a = 1;									//  SET ALPHA PROP 
				mWidgets[j].color = colorOut;					// CHANGE THE WIDGET COLOR TO NEW ALPHA SETTING
			}
		}
		yield return null;										// EXTRA DELAY
		NGUITools.SetActive( panel, true);					//TURN ACTIVE - IF NOT ALLREADY
		for(float i = 0;i < 1;i += Time.deltaTime * smoothSpeed)	{	// FROM LOOP 0 to 1 for lerping
			if(positionScaleBlndOUT || positionBlndOUT || scaleBlndOUT ){	// CHANGES FOR POSITION - & SCALE
				if(positionScaleBlndOUT || scaleBlndOUT){
					panel.transform.localScale = Vector3.Lerp( startUpScale, scaleSizeOut ,i );}
				if(positionScaleBlndOUT  || positionBlndOUT){
					panel.transform.localPosition = Vector3.Lerp( startUpPosition, panelPositionOut ,i );}
			}
			
			if(plusFade || fadeBlndOUT ){						// FADE - CHANGES
				for(var J = 0;J < mWidgets.Length;J++){	
					startColor = mWidgets[J].color;				// WIDGET START COLOR
					startColor.a = (i - 1)*-1;					// FOR OUT FADE - IS REVERSE OF IN FADE
					mWidgets[J].color = startColor; 			// CHANGE WIDGET COLOR TO NEW VALUE
				}
			}
			yield return null;									// LOOP DELAY
		}														// END OF BLENDING - OUT															
		
		// The panel is disabled before its pose and alpha are restored, so the restore is never
		// seen and the next blendIn starts from the resting values.
		NGUITools.SetActive( panel, false);				// POPUP COMPONENT TO INACTIVE
		blending = false;										// BLEND DONE - FREE SCRIPT
		panelInput = panel;	resetToOriginalPosScaleFade();							// RESET WIDGETS TO ORIGINAL
	}
	
	public virtual IEnumerator  blendIn (){
		if(panelInput == null)	yield break;	//IF NO PANEL-INPUT WAS ASSIGNED TO SCRIPT
		GameObject panel = panelInput;			// THIS BLEND'S PANEL - CALLERS SET panelInput FOR THE NEXT ONE WHILE THIS ONE WAITS OR RUNS
		
		if( hideMainGuiDuringPopUps)				StartCoroutine("blendOutMainGui");	// IF CHECK OF HIDE MAINS ACTIVE - MAINS OUT - BY NAME SO blendOut CAN STOP IT
		if(cameraOffDuringPopups)				ifCamOffCHooseCam.camera.enabled = false;	// POP-UP ON - CAM OFF 
		if(noBlndIN){	NGUITools.SetActive( panelInput, true);	yield break;	}
	
		while(blending) 	{yield return null;}						// WHILE BLEND ACTIVE - WAIT  - STOP IF BLEND ACTIVE - SO BLENDIN AND BLENDOUT METHODES CAN BE USES AT SAME TIMS
		blending = true;										// BLEND IS ACTIVE 
		
		panelInput = panel;	yield return StartCoroutine("beginWaarde");				// SAVES SOME STARTUP PROPERTIES
		panelInput = panel;	yield return StartCoroutine("positionOutInLocation");	// SAVES PANEL-POSITION BASED ON CHECKS
		if(plusFade || fadeBlndIN)	{panelInput = panel;	yield return StartCoroutine("loadWidgetsOfPanel");}	//LOAD WIDGET STRUCT IF REQUIRED - FADE
		
		
		if(positionScaleBlndIN || positionBlndIN || scaleBlndIN ){	// CHECK WHICH BLEND CHOSE 
			if(positionScaleBlndIN || scaleBlndIN){			// CHANGING SCALE
				panel.transform.localScale = scaleSizeOut;	}
			if(positionScaleBlndIN || positionBlndIN){		// CHANGING POSITION
				panel.transform.localPosition = panelPositionOut;}
		}
		
		if(plusFade || fadeBlndIN){							//ALSO FADE SELECTED
			for(var j = 0;j < mWidgets.Length;j++)	{
				colorOut = mWidgets[j].color;					// LOAD THE WIDGET COLOR
				colorOut.a = 0;  	// 							SET ALPHA PROP 
				mWidgets[j].color = colorOut;					// CHANGE THE WIDGET COLOR TO NEW ALPHA SETTING
			}	yield return null;								// EXTRA DELAY
		}
		
		NGUITools.SetActive( panel, true);					//TURN ACTIVE - IF ACTIVE ALLREADY - NOTE AFFECT
		
		for(float i =0;i < 1 ;i += Time.deltaTime * smoothSpeed)	{// FROM LOOP 0 to 1 for lerping
			if(positionScaleBlndIN || positionBlndIN  || scaleBlndIN ){// CHANGES FOR POSITION - & SCALE
				if(positionScaleBlndIN || scaleBlndIN){
					panel.transform.localScale = Vector3.Lerp( scaleSizeOut, startUpScale ,i );}
				if(positionScaleBlndIN  || positionBlndIN){
					panel.transform.localPosition = Vector3.Lerp( panelPositionOut, startUpPosition ,i );}
			}
			
			if(plusFade || fadeBlndIN ){						// FADE - CHANGES
				for(var J = 0;J < mWidgets.Length;J++){	
					startColor = mWidgets[J].color;				// WIDGET START COLOR
					startColor.a = i ;							// FOR IN FADE
					mWidgets[J].color = startColor; 			// CHANGE WIDGET COLOR TO NEW VALUE
				}
			}
			yield return null;									// LOOP DELAY
		}														// END OF BLENDING - IN
		
		blending = false;										// BLEND DONE - FREE SCRIPT
		// The rest pose and full alpha are set explicitly because the loop ends just before i reaches 1.
		panelInput = panel;	resetToOriginalPosScaleFade();	// RESET W, SCALE AND FADE TO ORIGINAL VALUES
	}
	
	public virtual void loadWidgetsOfPanel (){			// LOADS
		if(panelInput != null){							// ONLY DO WHEN PANEL OBJECT NOT EMPTY 
			mWidgets = new UIWidget[0];					// THIS PANEL'S WIDGETS ONLY - NO GROWTH PER BLEND
			foreach (Transform child in panelInput.GetComponentsInChildren(typeof(Transform))){		// - GET WIDGET COMPONENT FROM ALL CHILD OBJECTS
				if(child.GetComponent(typeof(UIWidget))	!= null){
					mWidgets = mWidgets.Concat(new UIWidget[]{ (UIWidget)child.GetComponent(typeof(UIWidget)) }).ToArray();		// ADD TO ARRAY 
				}
			}
		}
	}
	
	public virtual void loadWidgetsOfMainGui (){			// LOADS
		if(mainGuiInput != null){							// ONLY DO WHEN PANEL OBJECT NOT EMPTY 
			foreach (Transform child in mainGuiInput.GetComponentsInChildren(typeof(Transform))){		// - GET WIDGET COMPONENT FROM ALL CHILD OBJECTS
				if(child.GetComponent(typeof(UIWidget))	!= null){
					mainWidgets = mainWidgets.Concat(new UIWidget[]{ (UIWidget)child.GetComponent(typeof(UIWidget)) }).ToArray();		// ADD TO ARRAY 
				}
			}
		}
	}
	
	
	public virtual void beginWaarde (){					// MAIN PROP. ARE SAVED TO VARIABLES
		if(panelInput == null)							return;		//IF NO PANEL-INPUT WAS ASSIGNED TO SCRIPT
		// Start position and scale are captured only when the panel name differs from the last
		// capture, so a blend that begins mid-animation cannot save an in-between scale as the
		// resting one. The touch or mouse position is taken for every blend.
		if(!object.Equals(panelNameStart, panelInput.gameObject.name)){
			startUpPosition = panelInput.transform.localPosition;	// SAVE STARTUP POSITION
			startUpScale = panelInput.transform.localScale;			// SAVE STARTUP SCALE
		}
			
			// Only touch 0 is read on mobile; GetTouch(0) throws with no active touch, so a blend that
			// waited for another takes the last touch, which mobile input keeps as mousePosition.
			if(generalHubScript.mobile){	touchPosition = Input.touchCount > 0 ? (Vector3) Input.GetTouch(0).position : Input.mousePosition;}	// SAVE TOUCH-INPUT POSITION 
			if(generalHubScript.desktop){	touchPosition = Input.mousePosition;}	// OR MOUSE-INPUT POSITION
		
			if(positionScalePanelCenter){						// - CENTER SHIFT BEFORE USED
				// Screen coordinates have their origin at the bottom-left; subtracting half the
				// screen centres them, e.g. a tap at (900,300) on 1200x600 becomes (300,0).
				touchPosition.x = (touchPosition.x - (Screen.width*0.5f));			// TOUCH-INPUT POS=x - CENTER VALUE
				touchPosition.y = (touchPosition.y - (Screen.height*0.5f));			// TOUCH-INPUT POS=y - CENTER VALUE
			}
			panelNameStart = panelInput.gameObject.name;				// SAVE PANEL NAME FOR NEXT CHECK
	}
	
	
	public virtual void positionOutInLocation(){						// DETERMINE OUT-POSITION
		if(!positionIsTouchLocation){ 										// - IF CHECK POS IS NOT TOUCH LOCATION 
			// Only the last true direction flag takes effect, since each later check overwrites x
			// and y.
			if(positionInOutTop){		panelPositionOut.y = Screen.height;						panelPositionOut.x = 0;	}
			if(positionInOutOnderkant){	panelPositionOut.y = Screen.height * -1;				panelPositionOut.x = 0;	}
			// 1.5 screen widths puts the panel fully off screen to the side, e.g. 1800 on a
			// 1200-wide screen.
			if(positionInOutRechts){	panelPositionOut.x = (Screen.width * 1.5f); 			panelPositionOut.y = 0;	}
			if(positionInOutLinks){		panelPositionOut.x = ((Screen.width * 1.5f) * -1);	panelPositionOut.y = 0;	}
		}
		if(positionIsTouchLocation){	// IN TOUCH-LOCATION
			// Z is kept from the panel's current position; only x and y follow the touch.
			panelPositionOut = panelInput.transform.localPosition;	// SAVE CURRENT POSITION OF PANEL
			panelPositionOut.y = touchPosition.y;					// POSITION PANEL OUT SAME AS TOUCH -Y
			panelPositionOut.x = touchPosition.x;					// AND SAME AS TOUCH -X
		}
	}
	
	
	public virtual void resetToOriginalPosScaleFade (){			// RESET WHEN BLEND IS OVER - SET WIDGETS TO ORIGINAL VALUES
		
		panelInput.transform.localPosition = startUpPosition;	// RESET THE W LOCATION TO ORIGINAL VALUE
		panelInput.transform.localScale = startUpScale;			// RESET THE SCALE TO ORIGINAL VALUE
		if(plusFade || fadeBlndIN || fadeBlndOUT){				// FADE RESET - IF ANY FADE CHANGES WHERE SELECTED
			for(var j = 0;j < mWidgets.Length;j++)		{
				colorOut = mWidgets[j].color;					// LOAD THE WIDGET COLOR
				colorOut.a = 1;  								//  SET ALPHA PROP 
				mWidgets[j].color = colorOut;					// CHANGE THE WIDGET COLOR TO ORIGINAL COLOR
			}
		}
	}
	
	
	public virtual void keepCamOn (){
		if(cameraOffDuringPopups)	ifCamOffCHooseCam.camera.enabled = true;	// POP-UP OFF - NEXT CAM ON
	}
	
	public virtual void  Main (){
	}
}
