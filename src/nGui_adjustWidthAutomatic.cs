using UnityEngine;

[System.Serializable]
public class nGUi_adjustWidthAutomatic : MonoBehaviour {
	public float WidthAfterWhichScalesDown = 1200f;
	public float targetHeight = 600f;
	private float startUpManualHeight;
	
	public void  Start (){
		
		
		startUpManualHeight = ((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight;
		
	}
	
	public void  Update (){
		
		float SizeInputY = Screen.height;
	
		if(Screen.width < WidthAfterWhichScalesDown){
		((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight = Mathf.RoundToInt( targetHeight * (SizeInputY / (Screen.width - (WidthAfterWhichScalesDown - targetHeight))) );
		}else{
			((UIRoot)(this.GetComponent( typeof(UIRoot) ))).manualHeight = (int) startUpManualHeight;
		}
	
	}
	
	public  void Main() {}
}
