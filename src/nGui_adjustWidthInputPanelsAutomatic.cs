/*
 * Sizes panels for narrow screens once, in Awake: each listed root is turned active so its widget
 * bounds can be measured, its width is converted to screen pixels, it is scaled down uniformly if
 * the screen is narrower than that, and it is then turned inactive again.
 */
using UnityEngine;

[System.Serializable]
public class nGui_adjustWidthInputPanelsAutomatic : MonoBehaviour {
	public float manualHeightUIRoot = 600f;
	public float WidthAfterWhichScalesDown = 1000f;
	public GameObject[] insertRootObjetsToScale;
	private float temp;
	private float startUpManualHeight;
	private float screenHeight2;
	private float screenHeight;
	private float screenWidth ;
	
	public void Awake(){
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		screenHeight2 = screenHeight / manualHeightUIRoot;
		
		for (var i = 0;i < insertRootObjetsToScale.Length;i++)	{
			NGUITools.SetActive(insertRootObjetsToScale[i],true);
			WidthAfterWhichScalesDown = NGUIMath.CalculateRelativeWidgetBounds(insertRootObjetsToScale[i].transform).extents.x * 2;
			// Overwrites the inspector value for each root; the factor screenHeight /
			// manualHeightUIRoot turns UI units into pixels.
			WidthAfterWhichScalesDown = screenHeight2 * WidthAfterWhichScalesDown;
			temp = WidthAfterWhichScalesDown - screenHeight;
			
			if(Screen.width < WidthAfterWhichScalesDown){	
				
			// Mathf.Lerp clamps t to 0..1, so the scale stays between 0.33 and 1; e.g. height 600,
			// width 900, W 1200: t = 0.5, fac = 0.665.
			float fac = Mathf.Lerp(0.33f,1, 1 * ((screenWidth-temp) / screenHeight) );
			
			insertRootObjetsToScale[i].transform.localScale = new Vector3(fac,fac,fac);
			}
			NGUITools.SetActive(insertRootObjetsToScale[i],false);
		}
	
	}
	
	public void  Main (){}
}
