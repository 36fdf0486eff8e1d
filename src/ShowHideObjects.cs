/*
 * Hides and shows groups of scene objects by turning their renderers and colliders off or on, and
 * hides or reveals the object currently picked by SelectionOfObjects, with an optional alpha fade.
 * Start reads every group from generalHub: three level arrays, three specific-parent level arrays,
 * three numbered parent arrays and, unless addObjs builds it, the full list allObjs; the other
 * methods must run after Start. Level methods show one level and hide the lower ones, while
 * parentNr and parentName pick which children are hidden or shown. The fade coroutines share
 * hitObject, color, i and prevShader, and fadingIn and fadingOut keep two fades from overlapping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ShowHideObjects : MonoBehaviour {
	//¡¡----------INPUT----------!!
	public string ____________INPUT;
	public bool getChildrenFromGeneralHub = true;
	public GameObject[] parentObjs;
	
	public string ____________SETTINGS;	
	public bool fadeInOut = true;
	/// <summary>
	/// Alpha moves by Time.deltaTime times fadeSpeed each frame, so a full fade lasts about
	/// 1/fadeSpeed seconds: 0.5 s at 2.
	/// </summary>
	public float fadeSpeed = 2f;
	
	public string ____________HIDE_SPECIFIC;
	public string parentName = "nameOfparentToHideChildrenFrom";
	/// <summary>
	/// Picks the parent00, parent01 or parent02 array for values 0, 1 or 2; any other value makes
	/// the numbered-parent methods return without changing anything.
	/// </summary>
	public int parentNr = 2;

	
	public string _________________;			
	//¡¡---REFERENCES---!!
	// refence to the script that keeps track of all the objs
	private SelectionOfObjects SelectionOfObjectsScript; 
	private generalHub generalHubScript;
	
	public List<Transform> allObjs = new List<Transform>();
	public Transform hitObject;
	
	private Color color;
	/// <summary>
	/// Shared alpha counter of the fade coroutines; the for loops elsewhere declare their own i,
	/// which hides this field inside them.
	/// </summary>
	private float i = 2f;
	private Shader prevShader;
public bool fadingIn = false;
public bool fadingOut = false;
	
	
	private GameObject[] LVL01TagObjects;
	private GameObject[] LVL02TagObjects;
	private GameObject[] LVL03TagObjects;

	private GameObject[] specParentLVL01TagObjects;
	private GameObject[] specParentLVL02TagObjects;
	private GameObject[] specParentLVL03TagObjects;


	private GameObject[] parent00GameObjs;
	private GameObject[] parent01GameObjs;
	private GameObject[] parent02GameObjs;
private GameObject[] parentGameObjs;

private bool parent00GameObjsHidden = false;
private bool parent01GameObjsHidden = false;
private bool parent02GameObjsHidden = false;	
	
	
public void Start () {
	generalHubScript = FindObjectOfType(typeof(generalHub)) as generalHub;
	SelectionOfObjectsScript = generalHubScript.SelectionOfObjectsScript;
	
	if(!getChildrenFromGeneralHub) addObjs();
	else allObjs = generalHubScript.outputListTransforms;
	LVL01TagObjects = generalHubScript.outputLVL01ObjectTags;
	LVL02TagObjects = generalHubScript.outputLVL02ObjectTags;
	LVL03TagObjects = generalHubScript.outputLVL03ObjectTags;

	specParentLVL01TagObjects = generalHubScript.specParentLVL01ObjectTags;
	specParentLVL02TagObjects = generalHubScript.specParentLVL02ObjectTags;
	specParentLVL03TagObjects = generalHubScript.specParentLVL03ObjectTags;

		
	parent00GameObjs = generalHubScript.parent00GameObjs;
	parent01GameObjs = generalHubScript.parent01GameObjs;
	parent02GameObjs = generalHubScript.parent02GameObjs;
}

/// <summary>
/// Shows levels 1 and 2 and leaves level 3 as it is; each property is written only when it differs
/// from the target.
/// </summary>
public void showLVL01TagObject () {			
	
		for(int i = 0; i<LVL01TagObjects.Length; i++){
				if(!LVL01TagObjects[i].renderer.enabled) LVL01TagObjects[i].renderer.enabled = true;
				if(!LVL01TagObjects[i].collider.enabled) LVL01TagObjects[i].collider.enabled = true;
			}
		for(int i = 0; i<LVL02TagObjects.Length; i++){
				if(!LVL02TagObjects[i].renderer.enabled) LVL02TagObjects[i].renderer.enabled = true;
				if(!LVL02TagObjects[i].collider.enabled) LVL02TagObjects[i].collider.enabled = true;
			}
		}	


/// <summary>
/// Hides level 1 and shows level 2; level 3 is not touched, so after showLVL03ObjectTags it stays
/// visible.
/// </summary>
public void showLVL02ObjectTags () {			
	var boolean = true;
		for(int i = 0; i<LVL01TagObjects.Length; i++){
			if(LVL01TagObjects[i].renderer.enabled == boolean) LVL01TagObjects[i].renderer.enabled = false;
			if(LVL01TagObjects[i].collider.enabled == boolean) LVL01TagObjects[i].collider.enabled = false;
		}
		for(int i = 0; i<LVL02TagObjects.Length; i++){
			if(!LVL02TagObjects[i].renderer.enabled) LVL02TagObjects[i].renderer.enabled = true;
			if(!LVL02TagObjects[i].collider.enabled) LVL02TagObjects[i].collider.enabled = true;		
		}
}


/// <summary>
/// Hides levels 1 and 2 and shows level 3, the last step of the same sequence.
/// </summary>
public void showLVL03ObjectTags () {			
var boolean = true;
	for(int i = 0; i<LVL01TagObjects.Length; i++){
		if(LVL01TagObjects[i].renderer.enabled == boolean) LVL01TagObjects[i].renderer.enabled = false;
		if(LVL01TagObjects[i].collider.enabled == boolean) LVL01TagObjects[i].collider.enabled = false;
	}
	for(int i = 0; i<LVL02TagObjects.Length; i++){
		if(LVL02TagObjects[i].renderer.enabled == boolean) LVL02TagObjects[i].renderer.enabled = false;
		if(LVL02TagObjects[i].collider.enabled == boolean) LVL02TagObjects[i].collider.enabled = false;		
	}
	for(int i = 0; i<LVL03TagObjects.Length; i++){
		if(!LVL03TagObjects[i].renderer.enabled) LVL03TagObjects[i].renderer.enabled = true;
		if(!LVL03TagObjects[i].collider.enabled) LVL03TagObjects[i].collider.enabled = true;		
	}
}
///////////////

public void specificParentShowLVL01TagObject () {			

	// Same level scheme as the methods above, applied to generalHub's specific-parent level
	// arrays: here levels 1 and 2 are shown and level 3 is left alone.
	for(int i = 0; i<specParentLVL01TagObjects.Length; i++){
			if(!specParentLVL01TagObjects[i].renderer.enabled) specParentLVL01TagObjects[i].renderer.enabled = true;
			if(!specParentLVL01TagObjects[i].collider.enabled) specParentLVL01TagObjects[i].collider.enabled = true;
		}
	for(int i = 0; i<specParentLVL02TagObjects.Length; i++){
			if(!specParentLVL02TagObjects[i].renderer.enabled) specParentLVL02TagObjects[i].renderer.enabled = true;
			if(!specParentLVL02TagObjects[i].collider.enabled) specParentLVL02TagObjects[i].collider.enabled = true;
		}
}  


public void specificParentShowLVL02TagObject () {			
var boolean = true;
	for(int i = 0; i<specParentLVL01TagObjects.Length; i++){
		if(specParentLVL01TagObjects[i].renderer.enabled == boolean) specParentLVL01TagObjects[i].renderer.enabled = false;
		if(specParentLVL01TagObjects[i].collider.enabled == boolean) specParentLVL01TagObjects[i].collider.enabled = false;
	}
	for(int i = 0; i<specParentLVL02TagObjects.Length; i++){
		if(!specParentLVL02TagObjects[i].renderer.enabled) specParentLVL02TagObjects[i].renderer.enabled = true;
		if(!specParentLVL02TagObjects[i].collider.enabled) specParentLVL02TagObjects[i].collider.enabled = true;		
	}
}


public void specificParentShowLVL03TagObject () {			
var boolean = true;
	for(int i = 0; i<specParentLVL01TagObjects.Length; i++){
		if(specParentLVL01TagObjects[i].renderer.enabled == boolean) specParentLVL01TagObjects[i].renderer.enabled = false;
		if(specParentLVL01TagObjects[i].collider.enabled == boolean) specParentLVL01TagObjects[i].collider.enabled = false;
	}
	for(int i = 0; i<specParentLVL02TagObjects.Length; i++){
		if(specParentLVL02TagObjects[i].renderer.enabled == boolean) specParentLVL02TagObjects[i].renderer.enabled = false;
		if(specParentLVL02TagObjects[i].collider.enabled == boolean) specParentLVL02TagObjects[i].collider.enabled = false;		
	}
	for(int i = 0; i<specParentLVL03TagObjects.Length; i++){
		if(!specParentLVL03TagObjects[i].renderer.enabled) specParentLVL03TagObjects[i].renderer.enabled = true;
		if(!specParentLVL03TagObjects[i].collider.enabled) specParentLVL03TagObjects[i].collider.enabled = true;		
	}
}
///////////////

public void hideChildrenOfParentNr () {	
var boolean = true;
// parentGameObjs holds the array picked here; members lacking a renderer or collider are passed
// over by the null checks.
if(parentNr == 0) parentGameObjs = parent00GameObjs;
else if(parentNr == 1) parentGameObjs = parent01GameObjs;
else if(parentNr == 2) parentGameObjs = parent02GameObjs;
else return;

	for(var i = 0; i<parentGameObjs.Length; i++){
			if(parentGameObjs[i].renderer != null && parentGameObjs[i].renderer.enabled == boolean) parentGameObjs[i].renderer.enabled = false;
			if(parentGameObjs[i].collider != null && parentGameObjs[i].collider.enabled == boolean) parentGameObjs[i].collider.enabled = false;
		}
}


public void showChildrenOfParentNr () {
if(parentNr == 0) parentGameObjs = parent00GameObjs;
else if(parentNr == 1) parentGameObjs = parent01GameObjs;
else if(parentNr == 2) parentGameObjs = parent02GameObjs;
else return;

	for(var i = 0; i<parentGameObjs.Length; i++){
		if(parentGameObjs[i].renderer != null && !parentGameObjs[i].renderer.enabled) parentGameObjs[i].renderer.enabled = true;
		if(parentGameObjs[i].collider != null && !parentGameObjs[i].collider.enabled) parentGameObjs[i].collider.enabled = true;
		}
}




public void hideChildrenOfParent () {
var boolean = true;
	for(var i = 0; i<allObjs.Count; i++){
		// Only the direct parent's name is compared, so a grandchild of parentName is not hidden;
		// every listed object needs a parent, a renderer and a collider.
		if(allObjs[i].transform.parent.gameObject.name == parentName) {
			if(allObjs[i].renderer.enabled == boolean) allObjs[i].renderer.enabled = false;
			if(allObjs[i].collider.enabled == boolean) allObjs[i].collider.enabled = false;
		}
	}
}

public void hideChildrenOfOtherParents () {
var boolean = true;
	for(var i = 0; i<allObjs.Count; i++){
		// The mirror test: objects whose direct parent has any other name are hidden, leaving the
		// children of parentName as they were.
		if(allObjs[i].transform.parent.gameObject.name != parentName) {
			if(allObjs[i].renderer.enabled == boolean) allObjs[i].renderer.enabled = false;
			if(allObjs[i].collider.enabled == boolean) allObjs[i].collider.enabled = false;
		}
	}
}

public void unhideAll () {
	for(var i = 0; i<allObjs.Count; i++){
		if(!allObjs[i].renderer.enabled) allObjs[i].renderer.enabled = true;
		if(!allObjs[i].collider.enabled) allObjs[i].collider.enabled = true;
	}
}


public void hideAll () {	
var boolean = true;
	for(var i = 0; i<allObjs.Count; i++){
		if(allObjs[i].renderer.enabled == boolean)allObjs[i].renderer.enabled = false;
		if(allObjs[i].collider.enabled == boolean) allObjs[i].collider.enabled = false;
	}		
}
	
	
	
	
public void hideUnhideSelected () {
	var boolean = true;
	// A new fade cannot start while one is running, so a second click during a fade is ignored and
	// the running fade keeps its object.
	if(SelectionOfObjectsScript.hitObject != null && SelectionOfObjectsScript != null && !fadingOut && !fadingIn){
		
		// The selection is copied only when no fade runs; an enabled renderer leads to hiding, a
		// disabled one to showing, and an object without a renderer is ignored.
		hitObject = SelectionOfObjectsScript.hitObject;
				if(hitObject.renderer != null){
					if(hitObject.renderer.enabled == boolean) {
						if(fadeInOut) StartCoroutine(fadeOut());
						else hideSelected();
					}
								else {
									if(fadeInOut){
										// fadingIn is raised here because fadeIn, unlike fadeOut,
										// does not set its own flag; it is cleared at the end of
										// fadeIn.
										fadingIn = true;
										StartCoroutine(fadeIn());
									}
										else unhideSelected();
									}
				}
	}
}

public void hideSelected() {
	var boolean = true;
	if(hitObject.renderer != null) {
		hitObject.renderer.enabled = false;
		if(hitObject.collider != null && hitObject.collider.enabled == boolean) hitObject.collider.enabled = false;
	}
}

public void unhideSelected() {	
	if(hitObject.renderer != null) {
		hitObject.renderer.enabled = true;
		if(hitObject.collider != null && !hitObject.collider.enabled ) hitObject.collider.enabled = true;
	}
}


public void hideAllButSelected () {
	if(SelectionOfObjectsScript.hitObject != null && SelectionOfObjectsScript != null){
		
		// A local, so a fade that is running keeps its hitObject.
		Transform selected = SelectionOfObjectsScript.hitObject;
		hideAll();
		// Only the renderer comes back, so the selected object is visible again while its collider
		// stays off after hideAll.
		selected.renderer.enabled = true;
	}
}
// http://answers.unity3d.com/questions/10180/fade-out-scene-before-load-level.html
public IEnumerator fadeIn() {
	// The material shader is swapped for the built-in Transparent/Diffuse so that alpha shows, and
	// the old one is kept in prevShader to be put back when the fade ends.
	prevShader = hitObject.renderer.material.shader;
	hitObject.renderer.material.shader = Shader.Find("Transparent/Diffuse");
	color = hitObject.renderer.material.color;
	// The renderer is switched on before the first step, which sets alpha to 0 before the first
	// yield, so the object appears from transparent.
	unhideSelected();
	i = 0f;
	// Steps i from 0 toward 1; with fadeSpeed 2 and a 0.02 s frame it goes 0, 0.04, and so on to
	// about 0.96, then the loop ends and the shader is restored.
	while (i<1f) {
		color.a = i;
		hitObject.renderer.material.color = color;
		i += Time.deltaTime * fadeSpeed;
		yield return null;
	}	
	
	hitObject.renderer.material.shader = prevShader;	
	fadingIn = false;
}


public IEnumerator fadeOut() {
	fadingOut = true;
	
	
	// Stores the object's shader, which is put back once it is hidden.
	prevShader = hitObject.renderer.material.shader;
	hitObject.renderer.material.shader = Shader.Find("Transparent/Diffuse");
	color = hitObject.renderer.material.color;
	i = 1f;
	// Steps alpha down from 1; when i drops to or below 0 the loop ends and the object is hidden
	// before its colour is reset.
	while (i>0) {
		color.a = i;
		hitObject.renderer.material.color = color;
		i -= Time.deltaTime * fadeSpeed;
		yield return null;
	}	
	hideSelected();	

	// Alpha is set back to 1 after hiding, so the next time the object is shown it does not stay
	// faded.
	float a=1.0f;
	// NOTE color is an individual value not a ref, must set the value back the the obj
	Color colorObj = hitObject.renderer.material.color;
	colorObj.a = a;
	hitObject.renderer.material.color = colorObj;		
	hitObject.renderer.material.shader = prevShader;
	//(if i = 0 doesnt approx to 0 get back alpha of mat
		
		
		
		
	fadingOut = false;
	
}	
	









public void addObjs () {
	// Fills allObjs from every object under each entry of parentObjs; the list is appended to, not
	// cleared.
	var totParentNr = parentObjs.Length;
	Transform[] children;
	
for(var i = 0; i<totParentNr; i++){
	children = parentObjs[i].GetComponentsInChildren<Transform>();
	// Unlike addObjects in LeftRightFunctionality, this also adds each parent itself; as in
	// generalHub, only objects with a renderer are listed.
	for(var j = 0; j<children.Length; j++) if(children[j].renderer != null) allObjs.Add(children[j]);
	}
}

public void checkDeactivateConditions () {	
	if(generalHubScript.touchClickIsOnGui) {

	}


}



public void Main () {	
		
}
}
