/*
 * Shows a popup for the selected object that can switch between stacked titled text blocks and a
 * set of images, using three NGUI buttons for text, media and exit. Enabling the component marks
 * both views for one fresh build, subscribes to pinch gestures and starts startUp, which blends
 * the popup in and opens the image or the text view depending on startWithImage. Text comes from
 * the inspector arrays or, when getTextsFromTranslationScript is set, from the localization script
 * through loadText. Images come from the inspector list, from Resources, or from the download
 * script, which calls addImageButtons back by name. Every clone built is recorded in one of the
 * three Placed lists so exitPopUp can destroy it when the popup blends out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class nGui_PopUpTextImage01:MonoBehaviour {

/// <summary>
/// Per-axis multipliers for the pinch delta in FingerGestures_OnPinchMove; a value of zero keeps
/// that axis from changing when pinching.
/// </summary>
public float pinchX;
public float pinchY;
public string ____________TEXT;
public bool getTextsFromTranslationScript=true;
public bool titleNameInDocIsGameObjectName=true;
public string __HANDMATIG;
public string titleSearchNameCustom="maintextDieOnderDezeTitelStaat";
public string windowTitel="windowTitel";
/// <summary>
/// text and titel are paired by index: addDisplayTextObjs reads titel[i] for every entry of text.
/// </summary>
public string[] text=new string[]{"textlabel01 asldfkj asdlkfj alsdkfj lasdf","text label02 alksdjf lka sdfasdf","text label03 lasdkfj alsdjf"};
public string[] titel=new string[]{"titel01","titel02","titel03"};
public string[] custom=new string[]{"custom link oid"};


public string ____________IMAGES;
public bool getImagesNameFromTranslationScript=true;
public bool downloadWithInternet;
public Texture2D noImageAvailable; // used as mainTexture if no image is found.
public string ___HANDMATIG;
public List<Texture2D> images;
public string[] downloadURL=new string[]{"http://www.portfolio.example/images/gallery/sample-sculpture.JPG","http://www.portfolio.example/templates/images/sample-logo.png"};

public string _____________________________________;
public string ______________________________________;

public string ____________SETTINGS;
public float pinchScaleFactor=2f;
public bool startWithImage=true;
public bool resetImageSizeDuringSwitch=true;
/// <summary>
/// Fraction of the panel clip width given to the labels as line width; a clip width of 500 with .8
/// gives labels 400 wide.
/// </summary>
public float textWidthPercOfClip=.8f; // size of the clipping area.

public string _______________________________________;
public string ________________________________________;
public string ____________NGUI;
public GameObject rootPopUp;
public GameObject textRootGrid;
public GameObject imageSprite;
public GameObject MediaPanel;
public GameObject windowTitelLabel;
public GameObject textPrefab;
public GameObject customPrefab;
public GameObject imgButtonsGrid;
public GameObject moreImageButtonPrefab;
public GameObject inTextBackgroundForText;

public string ____________INTERFACE;
public GameObject textButton;
public GameObject mediaButton;
public GameObject exitButton;

public string ________________;

private nGui_PanelEffects nGui_PanelEffectsScript;
private generalHub generalHubScript;
private LocalizationGeneral LocalizationGeneralScript;
private SelectionOfObjects SelectionOfObjectsScript;
private DownloadImages downloadImagesScript;
public imageSpriteAspectFix imageSpriteAspectFixScript;


private Vector3 imageStartSize;
private float zoom;
private float zoomSpeed=200f;
private float imageAspectX; // is used for the aspect of the widthxheight
private float imageAspectY;
/// <summary>
/// Both flags are set in OnEnable and cleared after the first build, so pressing a view button
/// again only switches views without cloning again.
/// </summary>
private bool newRun; //sets up the displaytext correctly
private bool newRunI;//sets up the imagedisplay correctly
private GameObject thisObject;

public List<GameObject> textObjectsPlaced;
public List<GameObject> customObjectsPlaced;
public List<GameObject> imageButtonsPlaced;
public string buttonPressedNr="";
/// <summary>
/// Running total of text block heights: entry i is the height of blocks 0 to i together, so heights
/// 40 and 60 give {40,100}.
/// </summary>
public float[] sizeTextY;
private string linksCompNaam=string.Empty;
private string rechtsCompNaam=string.Empty;
private string tempTitleNameForSearchingMainText=string.Empty;
/// <summary>
/// Zero-based index into images of the picture currently shown, read by imageAspectFix.
/// </summary>
private int nrImagePressed;


public virtual void Awake()
{
	// Both scripts are looked up scene-wide, and the button clicks are wired here, before any view
	// is built.
	imageSpriteAspectFixScript=(imageSpriteAspectFix)FindObjectOfType(typeof(imageSpriteAspectFix));
	generalHubScript=(generalHub)FindObjectOfType(typeof(generalHub));
	imageStartSize=new Vector3(imageSprite.transform.localScale.x,imageSprite.transform.localScale.y,imageSprite.transform.localScale.z);
	UIEventListener.Get(textButton).onClick=go=>textButtonFunction();
	UIEventListener.Get(mediaButton).onClick=go=>mediaButtonFunction();
	UIEventListener.Get(exitButton).onClick=go=>exitPopUp();
	thisObject=gameObject;
}


public virtual void Start()
{
	// The helper scripts come from the hub here, so they are still unset during OnEnable and only
	// become usable once Start has run.
	nGui_PanelEffectsScript=generalHubScript.nGui_PanelEffectsScript;
	LocalizationGeneralScript=generalHubScript.LocalizationGeneralScript;
	downloadImagesScript=generalHubScript.downloadImagesScript;
	SelectionOfObjectsScript=generalHubScript.SelectionOfObjectsScript;
}
public virtual void textButtonFunction()
{StartCoroutine(addDisplayTextObjs());}
public virtual void mediaButtonFunction()
{StartCoroutine(imageDisplay());}

/// <summary>
/// The scale grows by delta*pinchScaleFactor*pinchX on x and the same with pinchY on y; a delta of
/// .1 with factor 2 and pinchX 1 adds .2 to x. Clamping at .1 stops the image from shrinking to
/// nothing or flipping.
/// </summary>
public virtual void FingerGestures_OnPinchMove (Vector2 fingerPos1 ,Vector2 fingerPos2 ,float delta)
{
	Vector3 scale=imageSprite.transform.localScale;
	scale.x=scale.x+delta*pinchScaleFactor*pinchX;
	scale.y=scale.y+delta*pinchScaleFactor*pinchY;
	scale.x=Mathf.Clamp(scale.x, .1f, Mathf.Infinity);
	scale.y=Mathf.Clamp(scale.y, .1f, Mathf.Infinity);
	imageSprite.transform.localScale=scale;
}
public virtual void imageButtonPressed()
{
	// Button names are 1-based numbers set in addImageButtons, so button "3" selects index 2; a
	// name that is not a number makes int.Parse throw.
	nrImagePressed=int.Parse(buttonPressedNr);
	nrImagePressed--;
	if(images.Count>nrImagePressed)
	((UITexture)imageSprite.GetComponent(typeof(UITexture))).mainTexture=images[nrImagePressed]; //switch to new image
	imageAspectFix();
}

public virtual IEnumerator addImageObjs()
{	NGUITools.SetActive(imageSprite,true);
	NGUITools.SetActive(textRootGrid,false);
	NGUITools.SetActive(imgButtonsGrid,true);
	// The image list and buttons are built only on the first media view after enabling.
	if(newRunI)
	{
	newRunI=false;
	// Images given by hand in the inspector stay; only a list from the translation is built anew.
	if(getImagesNameFromTranslationScript)
	images.Clear();
	yield return null; // wacht hier eerst m,aal anders wordt de image niet naar position+clipping geclipped.
	yield return null;
	// The download script gets the URLs, the sprite, the panel to fit and the name of the
	// callback, and its coroutine is started on that script itself. images takes the download
	// script's downloadedImages list, and the buttons are left to the addImageButtons callback, so
	// the local loading below is skipped.
	if(getImagesNameFromTranslationScript && downloadWithInternet)
	{

	downloadURL=LocalizationGeneralScript.outputImagesUrls;
	downloadImagesScript.downloadURL=downloadURL;
	downloadImagesScript.imageSpriteForDisplay=imageSprite;
	downloadImagesScript.callBackObject=gameObject;
	downloadImagesScript.callBackFunctionName="addImageButtons";
	downloadImagesScript.panelForClippingFit=MediaPanel;
	downloadImagesScript.StartCoroutine(downloadImagesScript.getImages());
	images=downloadImagesScript.downloadedImages;
	nrImagePressed=0;
	yield break;
	}
	if(getImagesNameFromTranslationScript)
	foreach(string imageName in LocalizationGeneralScript.outputImagesNames)images.Add(Resources.Load(imageName) as Texture2D);
	nrImagePressed=0;
	yield return null;
	// Shows the first image, or the noImageAvailable texture when the list is empty.
	if(images.Count>0)
	((UITexture)imageSprite.GetComponent(typeof(UITexture))).mainTexture=images[0];
	else
	((UITexture)imageSprite.GetComponent(typeof(UITexture))).mainTexture=noImageAvailable; //reset imageplane.

	// Switch buttons are only made when there is more than one image.
	if(images.Count>1)StartCoroutine(addImageButtons());
	}}

/// <summary>
/// Makes one button per image under the grid, named and labelled with its 1-based number. All
/// buttons share the grid as radio root so they act as one group, and the first starts checked.
/// Child layers are copied from the grid so input reaches them, and the grid repositions once all
/// are added.
/// </summary>
public virtual IEnumerator addImageButtons()
{
	if(images.Count>1)
	{
	for(int i=0;i<images.Count;i++)
	{
	GameObject addImageButtonsObjs=NGUITools.AddChild(imgButtonsGrid,moreImageButtonPrefab);
	// One frame passes after each AddChild before the new button is set up.
	yield return null;
	addImageButtonsObjs.gameObject.name=string.Empty+(i+1);
	// The handler reads the clicked object's name, so clicking button "2" stores "2" and
	// imageButtonPressed shows images[1].
	UIEventListener.Get(addImageButtonsObjs).onClick=go=>{buttonPressedNr=go.name;imageButtonPressed();};
	imageButtonsPlaced.Add(addImageButtonsObjs);
	((UICheckbox)addImageButtonsObjs.GetComponent(typeof(UICheckbox))).radioButtonRoot=imgButtonsGrid.transform;
	addImageButtonsObjs.transform.localScale=moreImageButtonPrefab.transform.localScale;
	if(i==0)((UICheckbox)addImageButtonsObjs.GetComponent(typeof(UICheckbox))).isChecked=true;

	foreach(Transform t in addImageButtonsObjs.GetComponentsInChildren(typeof(Transform)))
	{
	t.gameObject.layer=imgButtonsGrid.layer;
	if(t.name=="ImageNumber")
	((UILabel)t.GetComponent(typeof(UILabel))).text=string.Empty+(i+1);

	}
	}
	}
	((UIGrid)imgButtonsGrid.GetComponent(typeof(UIGrid))).repositionNow=true;
}

/// <summary>
/// Waits for addImageObjs, including its two frame wait, before fitting the aspect and resetting
/// the draggable panel; a drag scale of (1,1,1) allows dragging on every axis, while the text view
/// uses (0,1,0).
/// </summary>
public virtual IEnumerator imageDisplay()
{	inTextBackgroundForText.active=false;
	yield return StartCoroutine(addImageObjs());
	imageAspectFix();

	((UIDraggablePanel)MediaPanel.GetComponent(typeof(UIDraggablePanel))).scale=new Vector3(1,1,1);
	((UIDraggablePanel)MediaPanel.GetComponent(typeof(UIDraggablePanel))).ResetPosition();
}

public virtual void imageAspectFix()
{

	// Returns when there are no images or the current one is null; otherwise nrImagePressed picks
	// the image handed to the aspect script.
	if(images.Count<1 || images[nrImagePressed]==null)
	return;

	if(imageSpriteAspectFixScript!=null)
	{
	imageSpriteAspectFixScript.image=images[nrImagePressed];
	imageSpriteAspectFixScript.imageSprite=imageSprite;
	imageSpriteAspectFixScript.panelForClippingFit=MediaPanel;
	imageSpriteAspectFixScript.fixAspect();
	}
}

/// <summary>
/// Switches to the text view and builds the blocks only on the first text view after enabling. When
/// startWithImage is set, startUp has already started loadText, so it is only awaited here when
/// starting on text.
/// </summary>
public virtual IEnumerator addDisplayTextObjs()
{	NGUITools.SetActive(imgButtonsGrid,false);
	NGUITools.SetActive(textRootGrid,true);
	NGUITools.SetActive(imageSprite,false);
	inTextBackgroundForText.active=true;
	if(newRun)
	{
	newRun=false;
	GameObject AddCustomObjs=null;
	Bounds sizeTextObj;
	if(!startWithImage)
	yield return StartCoroutine("loadText");
	sizeTextObj=new Bounds();
	sizeTextY=new float[0];
	float sizeTextYCurrent= 0;
	bool once=true;

	// clipRange.z is the width of the clip area; the result is truncated to an int for each
	// label's lineWidth.
	float clipWidth=((UIPanel)MediaPanel.GetComponent(typeof(UIPanel))).clipRange.z*textWidthPercOfClip;

	for(int i=0;i<text.Length;i++)
	{GameObject AddTextObjs = NGUITools.AddChild( textRootGrid,textPrefab);
	AddTextObjs.gameObject.name=titel[i];
	textObjectsPlaced.Add(AddTextObjs); // save cloned object so that it can be deleted later

	foreach(Transform t in AddTextObjs.GetComponentsInChildren(typeof(Transform)))
	{t.gameObject.layer=textRootGrid.layer; //same layer for inputdetection.
	if(t.name=="textTitelLabel")
	{
	((UILabel)t.GetComponent(typeof(UILabel))).text=titel[i];
	((UILabel)t.GetComponentInChildren(typeof(UILabel))).lineWidth=(int)clipWidth;
	}
	if(t.name=="text")
	{
	((UILabel)t.GetComponent(typeof(UILabel))).text=text[i];
	((UILabel)t.GetComponentInChildren(typeof(UILabel))).lineWidth=(int)clipWidth;
	}
	}

	// Each block is measured after its labels are filled, and its height is added to the running
	// total. Every block after the first moves down by the total of the blocks before it: heights
	// 40, 60, 30 give {40,100,130}, moving block 1 down 40 and block 2 down 100.
	sizeTextObj=NGUIMath.CalculateRelativeWidgetBounds(AddTextObjs.transform);
	sizeTextYCurrent+=sizeTextObj.extents.y*2;
	Array.Resize(ref sizeTextY,sizeTextY.Length+1);
	sizeTextY[sizeTextY.Length-1]=sizeTextYCurrent;

	if(!once)
	{Vector3 textPos=AddTextObjs.transform.localPosition;
	textPos.y=textPos.y-sizeTextY[i-1];
	AddTextObjs.transform.localPosition=textPos;}
	once=false;}
	yield return null;

	GameObject tempObjHolder=null;
	// Each custom clone's "Button" child is renamed to its custom string; tempObjHolder ends up
	// holding the Button of the last clone.
	for(int i=0;i<custom.Length;i++)
	{AddCustomObjs = NGUITools.AddChild( textRootGrid,customPrefab);
	customObjectsPlaced.Add(AddCustomObjs); // save cloned object so that it can be deleted later

	foreach(Transform t in AddCustomObjs.GetComponentsInChildren(typeof(Transform)))
	{if(t.name=="buttonLabel")
	{((UILabel)t.GetComponent(typeof(UILabel))).text=custom[i];}
	if(t.name=="Button")
	{t.name=custom[i];tempObjHolder=t.gameObject;}}
	}

	// Only the last custom clone is sized and placed: its Button gets the clone's measured height,
	// and the clone moves below the full height of the text blocks.
	if(custom.Length!=0)
	{Vector3 holderScale=tempObjHolder.transform.localScale;
	holderScale.y=NGUIMath.CalculateRelativeWidgetBounds(AddCustomObjs.transform).extents.y*2;
	tempObjHolder.transform.localScale=holderScale;
	Vector3 customPos=AddCustomObjs.transform.localPosition;
	customPos.y=customPos.y-sizeTextY[text.Length-1];
	AddCustomObjs.transform.localPosition=customPos;}

	}
	((UIDraggablePanel)MediaPanel.GetComponent(typeof(UIDraggablePanel))).ResetPosition();
	((UIDraggablePanel)MediaPanel.GetComponent(typeof(UIDraggablePanel))).scale=new Vector3(0,1,0);

}

public virtual IEnumerator loadText()
{	
// The search name is the selected object's name with linksCompNaam and rechtsCompNaam removed;
// with linksCompNaam "L_", a name "L_Wheel" becomes "Wheel".
tempTitleNameForSearchingMainText=string.Empty;

// om te voorkomen dat de titel niet goed word gevonden als het object niet de right comp naam heeft.
// het is namelijk hoofdlettergevoelig, als het object dus maincomp spaceship heet en het moet spaceship worden omdat 
// die in het xls document staat dan kijkt dit dus naar het laatste
linksCompNaam=LocalizationGeneralScript.linksCompNaam;
rechtsCompNaam=LocalizationGeneralScript.rechtsCompNaam;

	if(getTextsFromTranslationScript)
	{
	if(titleNameInDocIsGameObjectName)
	{tempTitleNameForSearchingMainText=SelectionOfObjectsScript.selectedObjNameOut; //get the name of the clicked object name
	tempTitleNameForSearchingMainText=tempTitleNameForSearchingMainText.Replace(linksCompNaam,string.Empty);
	tempTitleNameForSearchingMainText=tempTitleNameForSearchingMainText.Replace(rechtsCompNaam,string.Empty);

	LocalizationGeneralScript.InputNameForMainTexts=tempTitleNameForSearchingMainText; //this name is used to find the translation maintexts
	}
	else
	LocalizationGeneralScript.InputNameForMainTexts=titleSearchNameCustom; // gets the string form the inspector

	// The localization script fills its outputs from the given name; one frame passes before they
	// are read.
	LocalizationGeneralScript.grabTextBasedOnObjName();
	yield return null;
	}


	// Texts entered by hand in the inspector are kept when they do not come from the translation.
	if(getTextsFromTranslationScript)
	{
	// The arrays are replaced with the localization outputs, and the window title becomes the
	// stripped search name, which stays empty when the custom title search is used.
	titel=new string[0];
	text=new string[0];
	custom=new string[0];
	windowTitel=tempTitleNameForSearchingMainText;
	titel=LocalizationGeneralScript.outputSubtitles;
	text=LocalizationGeneralScript.outputSubtitleTexts;
	custom=LocalizationGeneralScript.outputCustom;
	}
		// The placeholder is used only when text, titel and windowTitel are all empty.
		if(text.Length<1 && titel.Length<1 && windowTitel==string.Empty)
		{titel=new string[]{"No text found"};
			text=new string[]{""};
			windowTitel="unknown";
		}

	((UILabel)windowTitelLabel.GetComponent(typeof(UILabel))).text=windowTitel;
}

public virtual void OnDisable()
{
	// Undoes the pinch subscription made in OnEnable, so a disabled popup does not react to
	// pinches.
	FingerGestures.OnPinchMove-=FingerGestures_OnPinchMove;
}
/// <summary>
/// Disabling the component triggers OnDisable. The hub scripts are switched back on, the popup
/// panel blends out, and every clone recorded during the build is destroyed.
/// </summary>
public virtual void exitPopUp()
{
	newRun=false;
	newRunI=false;
	enabled=false;

	generalHubScript.enableScriptsDuringPopUps();
	nGui_PanelEffectsScript.panelInput=rootPopUp;
	nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendOut());
	for(int i=0;i<textObjectsPlaced.Count;i++)
	Destroy(textObjectsPlaced[i],0);
	for(int i=0;i<imageButtonsPlaced.Count;i++)
	Destroy(imageButtonsPlaced[i],0);
	for(int i=0;i<customObjectsPlaced.Count;i++)
	Destroy(customObjectsPlaced[i],0);
}
public virtual void OnEnable()
{
	newRun=true; //Run startup once for displaying the text! (not while running)
	newRunI=true; //Run startup once for displaying the images! (not while running)
	FingerGestures.OnPinchMove+=FingerGestures_OnPinchMove;
	// startUp begins with a one frame wait, so Start has run and the hub references are set before
	// it uses them.
	StartCoroutine(startUp());
}
public virtual IEnumerator startUp()
{
	/////(get all the text)/////
	yield return null;



	generalHubScript.disableScriptsDuringPopUps();
	nGui_PanelEffectsScript.panelInput=rootPopUp;
	nGui_PanelEffectsScript.StartCoroutine(nGui_PanelEffectsScript.blendIn());

	if(startWithImage)
	{	NGUITools.SetActive(imageSprite,true);
	NGUITools.SetActive(textRootGrid,false);
	// The image view opens while loadText runs alongside it, so the title and texts are ready if
	// the user switches to text later.
	StartCoroutine(imageDisplay());
	((UICheckbox)mediaButton.GetComponent(typeof(UICheckbox))).isChecked=true;
	StartCoroutine(loadText());
	}
	else
	{NGUITools.SetActive(textRootGrid,true);
	NGUITools.SetActive(imageSprite,false);
	((UICheckbox)textButton.GetComponent(typeof(UICheckbox))).isChecked=true;

	StartCoroutine(addDisplayTextObjs());
	}


	// Checked after the views have started; a mismatch is only logged, nothing is stopped.
	if(text.Length!=titel.Length)
	Debug.LogError("titel en text nummer van arrays moet altijd matchen!");

}


}
