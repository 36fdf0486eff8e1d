/*
 * Sets a sprite object's scale to a texture's pixel size, works out the aspect factors and copies
 * them to the nGui_PopUpTextImage01 that Awake found in the scene. If a clipping panel is set,
 * fixAspect then shrinks the sprite to fit that panel's clip area and resets the panel's drag
 * state. Awake must run before fixAspect, because fixAspect writes the factors into the script
 * that Awake found.
 */
using UnityEngine;

[System.Serializable]
public class imageSpriteAspectFix : MonoBehaviour {
	
	public Texture2D image;
	public GameObject imageSprite;
	public GameObject panelForClippingFit;
	
	
	public float pinchX;
	public float pinchY;
	
	public nGui_PopUpTextImage01 nGui_PopUpTextImage01Script;
	
	public virtual  void  Awake (){
		nGui_PopUpTextImage01Script = (nGui_PopUpTextImage01) FindObjectOfType (typeof(nGui_PopUpTextImage01));
	}
	
	public virtual void fixAspect (){
		print("image");
		if (image == null || imageSprite == null) return;
		
		float imageWidth = image.width;
		float imageHeight = image.height;
		
		
		Vector3 spriteScale = imageSprite.transform.localScale;
		spriteScale.x = imageWidth;
		imageSprite.transform.localScale = spriteScale;
		spriteScale = imageSprite.transform.localScale;
		spriteScale.y = imageHeight;
		imageSprite.transform.localScale = spriteScale;
		
		// The longer side gets 1 and the shorter side gets its fraction of the longer. For
		// example, 300x600 gives pinchX 0.5 and pinchY 1, and a square image takes this branch and
		// gives 1 and 1.
		if (imageWidth <= imageHeight){
			pinchX =  imageWidth/imageHeight;
			pinchY =  1;
		}
		else {
			pinchX = 1;
			pinchY =  imageHeight/imageWidth;
		}
		
		nGui_PopUpTextImage01Script.pinchX = pinchX;
		nGui_PopUpTextImage01Script.pinchY = pinchY;
		
		
		if (panelForClippingFit != null) {
			// NGUI's clipRange holds the clip width in z and the clip height in w.
			float panelWidth = ((UIPanel) panelForClippingFit.GetComponent(typeof(UIPanel))).clipRange.z;
			float panelHeight = ((UIPanel) panelForClippingFit.GetComponent(typeof(UIPanel))).clipRange.w;
			
			float scaleFactor;
			
			// Width is fitted first and height second; the height pass starts from the width-fitted
			// size. E.g. 1000x2000 in a 500x500 panel ends at 250x500, 2000x1000 at 500x250.
			if (imageWidth > panelWidth) {
				scaleFactor = panelWidth/imageWidth;
				
				spriteScale = imageSprite.transform.localScale;
				spriteScale.x = imageWidth*scaleFactor;
				imageSprite.transform.localScale = spriteScale;
				spriteScale = imageSprite.transform.localScale;
				spriteScale.y = imageHeight*scaleFactor;
				imageSprite.transform.localScale = spriteScale;
				// Carries the width-fitted size forward so the height check compares scaled
				// values, not the raw texture size.
				imageWidth = spriteScale.x;
				imageHeight = spriteScale.y;
			}
			
			if (imageHeight > panelHeight) {
				scaleFactor = panelHeight/imageHeight;
				spriteScale = imageSprite.transform.localScale;
				spriteScale.x = imageWidth*scaleFactor;
				imageSprite.transform.localScale = spriteScale;
				spriteScale = imageSprite.transform.localScale;
				spriteScale.y = imageHeight*scaleFactor;
				imageSprite.transform.localScale = spriteScale;
			}
			
			(panelForClippingFit.GetComponent(typeof(UIDraggablePanel)) as UIDraggablePanel).scale = new Vector3(1f, 1f, 1f);
			(panelForClippingFit.GetComponent(typeof(UIDraggablePanel)) as UIDraggablePanel).ResetPosition();
		}
	}
	
	public virtual void Main (){
	}
}
