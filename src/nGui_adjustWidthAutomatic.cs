using UnityEngine;

[System.Serializable]
public class nGui_adjustWidthAutomatic : MonoBehaviour {
	public float WidthAfterWhichScalesDown = 1200f;
	public float targetHeight = 600f;
	private float startUpManualHeight;
	
	public void  Start (){
		
		
		startUpManualHeight = ((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight;
		
	}
	
	public void  Update (){
		
		float SizeInputY = Screen.height;
	
		if(Screen.width < WidthAfterWhichScalesDown){
		// The divisor reaches zero at WidthAfterWhichScalesDown - targetHeight pixels, so it is kept
		// at a third of targetHeight or more: as in nGui_adjustWidthInputPanelsAutomatic, the
		// interface scales down no further than 0.33.
		((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight = Mathf.RoundToInt( targetHeight * (SizeInputY / Mathf.Max(Screen.width - (WidthAfterWhichScalesDown - targetHeight), targetHeight * 0.33f)) );
		}else{
			((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight = (int) startUpManualHeight;
		}
	
	}
	
	public  void Main() {}
}
