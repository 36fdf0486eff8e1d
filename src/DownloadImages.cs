/*
 * Fetches each URL in downloadURL in order and shows the first image of the result on the
 * UITexture of imageSpriteForDisplay. Start finds the scene's imageSpriteAspectFix and launches
 * getImages. getImages checks reachability and shows loadingImage, then fills downloadedImages as
 * each download ends, reapplying index 0 and its aspect fix through applyFirstImage. A placeholder
 * texture is added instead when there are no URLs, no connection or a failing download. Once every
 * download succeeds, the URL array is emptied and callBackFunctionName is sent once to
 * callBackObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DownloadImages : MonoBehaviour {
	//¡¡----------INPUT----------!!
	public string ____________INPUT;
	public string[] downloadURL = new string[] {"http://www.images.example/portfolio/sculpture.JPG",
		"http://www.images.example/templates/logo.png"};
	public Texture2D noConnectionImage;
	public Texture2D errorWhileDownloading;
	public Texture2D loadingImage;
	public Texture2D noImageFound;

	public string ____________INPUT_OPTIONAL;
	public GameObject callBackObject;
	public string callBackFunctionName = "asdf";
	public GameObject imageSpriteForDisplay;
	
	public string ____________SETTINGS;	
	public bool autoFixAspectRatioImageSpriteObj = true;
	public GameObject panelForClippingFit;
	
	
	//¡¡----------OUTPUT----------!!
	public string ____________OUTPUT;
	public List<Texture2D> downloadedImages = new List<Texture2D>();
	public bool firstImageDownloaded = false;
	public bool allImagesDownloaded = false;	
	
   	public string __________________;
	// script for debugging only
public bool internetConnection = false;
public GameObject tempLabel;
	
// ref to script in GameObj IMG
public imageSpriteAspectFix imageSpriteAspectFixScript;

	

public void Start () {
//ref to script in GameObj IMG
	imageSpriteAspectFixScript = FindObjectOfType(typeof(imageSpriteAspectFix)) as imageSpriteAspectFix;
//start to get the images
	StartCoroutine(getImages());
}
		



public IEnumerator getImages(){	

	downloadedImages.Clear();

	// With no URLs the list holds only noImageFound; after a successful run a second call also
	// lands here, since the URL array is emptied at the end.
	if(downloadURL.Length < 1) {
		downloadedImages.Add(noImageFound);
		applyFirstImage();
		yield break;
	}
	
	bool once = true;
	yield return StartCoroutine("checkForInetConnection");	
	
	
	// internetConnection reflects Application.internetReachability only; NotReachable skips every
	// download and shows noConnectionImage.
	if(internetConnection){
	// stap etalage foto van wait naar loading
	downloadedImages.Add(loadingImage);
	applyFirstImage();				
	yield return null;
		
	for(int i = 0; i<downloadURL.Length; i++){
		
	WWW www = new WWW(downloadURL[i]);
	yield return www;
	// once clears the list after the first download only, dropping loadingImage so the first
	// texture becomes index 0; with two URLs the list goes [loading], then [tex1], then [tex1,
	// tex2], and tex1 stays shown throughout.
	if(once) downloadedImages.Clear();			

		// A failure appends errorWhileDownloading and ends the run without the callback: if the
		// first URL fails it is shown, but after an earlier success index 0 is still that texture.
		if(www.error != null){
			downloadedImages.Add(errorWhileDownloading);
			applyFirstImage();
			www.Dispose();
			yield break;
		}
	
	downloadedImages.Add(www.texture);
	www.Dispose();


	applyFirstImage();
	
	
	once = false;
	}
	yield return null;
	downloadURL = new string[0];
	callBackWhenDownloadedAllImages();

	}else{
		downloadedImages.Add(noConnectionImage);
		applyFirstImage();
	}
}

public void checkForInetConnection(){
	
	// tempLabel is for debugging only, so a scene may leave it unassigned.
	if(Application.internetReachability == NetworkReachability.NotReachable){
		internetConnection = false;
		if(tempLabel != null) ((UILabel)tempLabel.GetComponent(typeof(UILabel))).text = "NOT reachable";
		}else{
			internetConnection = true;
			if(tempLabel != null) ((UILabel)tempLabel.GetComponent(typeof(UILabel))).text = "reachable";
		}
}	


public void callBackWhenDownloadedAllImages(){
	// The reference and name are cleared after sending, so the message goes out at most once per
	// assigned object.
	if(callBackObject == null) return;
	callBackObject.SendMessage(callBackFunctionName);
	// set it to no used
	callBackObject = null;
	callBackFunctionName = string.Empty;
}

public void applyFirstImage(){
if(imageSpriteForDisplay != null && downloadedImages.Count > 0){
	((UITexture)imageSpriteForDisplay.GetComponent(typeof(UITexture))).mainTexture = downloadedImages[0];	
	
	imageAspectFix();
	
	}
}

public void imageAspectFix(){
if(imageSpriteAspectFixScript != null){
	imageSpriteAspectFixScript.image = downloadedImages[0];
	imageSpriteAspectFixScript.imageSprite = imageSpriteForDisplay;
	imageSpriteAspectFixScript.panelForClippingFit = panelForClippingFit;
	imageSpriteAspectFixScript.fixAspect();
	}
}

public void Main () {
	
}	
}
