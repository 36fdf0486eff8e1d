/*
 * Loads three per-language text resources in Awake and parses them into lookup tables. The
 * game-object and GUI files become lowered, index-aligned left/right arrays, and the game-object
 * file also fills a case-insensitive dictionary. The main text file is kept as two line arrays,
 * one lowered and one with case kept. Start renames the objects in objsToTranslateArray, either by
 * direct lookup or by stripping a side word and appending a translated side suffix. The public
 * lookups follow one pattern: set an input field, call the method, then read its output field.
 * Optional coroutines write template files under Application.dataPath as a starting point for
 * translation files.
 */
using System;

using System.IO;

using System.Linq;

using UnityEngine;

using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public partial class LocalizationGeneral : MonoBehaviour
{
	/// <summary>
	/// Resource name for the game-object file. Awake sets it from the "language" pref, then
	/// replaces it with "LatinNames" unless the "latin" pref is "no".
	/// </summary>
	public string currentLanguageFileNameGameObj;
	
	public string ___GENERAL;
	/// <summary>
	/// When true, side words are stripped from object names before lookup and a translated side
	/// suffix is appended. Awake, Start and both template writers branch on it.
	/// </summary>
	public bool RemoveLeftRightToFile = true;
	/// <summary>
	/// Key that Awake translates into linksCompNaam. It is also the first line written to the
	/// generated names file.
	/// </summary>
	public string linksZoekNaam = "origineleNaamDieLinksAangeeft";
	public string rechtsZoekNaam = "origineleNaamDieRechtsAangeeft";
	
	public string ____________GETMainTexts;
	/// <summary>
	/// A translated object name that grabTextBasedOnObjName maps back to its original key. It is
	/// compared exactly, so it must already be lowercase.
	/// </summary>
	public string InputNameForMainTexts = "inputNameGetTexts4It";
	/// <summary>
	/// Filled by grabMainText. Each call first resets it and the arrays below it.
	/// </summary>
	public string outputMainTitle;
	public string[] outputSubtitles;
	public string[] outputSubtitleTexts;
	public string[] outputCustom;
	public string ___MEDIA_FRM_MAINTEXT;
	public string[] outputImagesUrls;
	public string[] outputImagesNames;
	public string ____________GETGameObjs;
	public bool renameGameObjsAtStart = true;
	public bool leftRightTussenHaakjes = true;
	/// <summary>
	/// Input list for TranslationGameObjFileMulti. It is replaced with an empty list after each
	/// call.
	/// </summary>
	public List<string>  inputNameGameObjFileMulti;
	public List<string>  outputNameGameObjFileMulti;

	public string inputNameGameObjFileLos;
	public string outputNameGameObjFileLos;
	public string ____________GETGuiScriptsStrings;
	public string inputNameGuiFileLos;
	public string outputNameGuiFileLos;
	public List<string> inputNameGuiFileMulti;
	public List<string> outputNameGuiFileMulti;
	/// <summary>
	/// Input and output of guiScriptStringReverseTranslation, which maps a translated GUI string
	/// back to its key.
	/// </summary>
	public string ReverseInputNameGuiFileLos;
	public string ReverseOutputNameGuiFileLos;

	public string ____________SETTINGS;
	public bool removeHoofdletters = true;
	
	/// <summary>
	/// Default resource name for the main text and GUI files. A non-empty "language" pref overrides
	/// it in Awake.
	/// </summary>
	public string currentLanguageFileName = "toDutch";
	public bool getLanguageBaseNameFromPlayerPref = true;
	public string mainTextExtensionName = "MainTextFile";
	public string gameObjExtensionName = "GameObjFile";
	public string GuiScriptExtensionName = "GuiScriptsFile";


	public string ____________GETGeneralOutput;
	/// <summary>
	/// Set in Awake to the translation of linksZoekNaam, optionally wrapped in brackets.
	/// renameGameObjsLeftRightRemoved appends it to left-side objects.
	/// </summary>
	public string linksCompNaam = "VertaaldeNaamCompleetDieLinksAangeeft";
	public string rechtsCompNaam = "VertaaldeNaamCompleetDieRechtsAangeeft";
	
	
	
	public string _____________________________________;
	
	public string ______________________________________;
	public string ___WRITEMainTextFile;
	public bool giveMainTextStartFile;
	public string startMainTextFile = "startMainText.txt";
	
	/// <summary>
	/// writeMainTextStartFile adds one before looping from 1, so the stored value is the subtitle
	/// count. For example, 1 becomes 2 and writes one subtitle block.
	/// </summary>
	public int numerSubTitles = 1;
	public int numberImages = 1;
	public int numberCustom = 1;
	
	
	public  string ___WRITEGameObjTextFile;
	public bool giveGameObjStartFile;
	public string startGameObjsNamesFile = "startGameObjsNames.txt";
	/// <summary>
	/// When true, Start replaces objsToTranslateArray with generalHub's outputListGameObjs.
	/// </summary>
	public bool getChildrenFromGeneralInfo = true;
	public List<GameObject> objsToTranslateArray;
	
	public string ____WRITEScriptsGui;
	public bool giveScriptsGuiStartFile;
	public string startGuiScriptsFile = "startGuiScripts.txt";
	public string[] stringsToWrite;
	
	
	public string __________________;

	/// <summary>
	/// Folder under Application.dataPath that the template writers append their file names to.
	/// </summary>
	public string folderStartNames = "/Resources/Text/";
	
	/// <summary>
	/// Resources.Load paths: a folder relative to a Resources folder plus the language name, with
	/// no extension.
	/// </summary>
	public string folderGameObjsFile = "Text/gameObjs/";
	public string folderGuiScriptsFile = "Text/guiScripts/";
	public string mainTextFile = "Text/mainTexts/";
	
	
	
	TextAsset GameObjFile;
	TextAsset MainTextFile;
	TextAsset GuiScriptsFile;
	
	
	
	
	
	/// <summary>
	/// Separator that opens each block in the main text file and ends the scan in grabMainText. It
	/// has no letters, so lowering a line cannot stop it from matching.
	/// </summary>
	string titelBovenKant = "____________________________________________________________________________";
	string titelOnderKant = "¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯¯";
	/// <summary>
	/// Section headers. grabMainText lowers them in place before comparing, because the stored
	/// lines are lowered.
	/// </summary>
	string kopjeMainTitelDoc = "[MAIN-TITLE]";
	string kopjeSubTitelDoc = "[SUBTITLE]";
	string kopjeTextDoc = "[TEXT]";
	string mediaBreak = "------------------------------MEDIA";
	string kopjeImageDoc = "[IMAGES]";
	string endImageDoc = "[-END IMAGES-]";
	string kopjeCustomDoc = "[CUSTOM]";
	string endCustomDoc = "[-END CUSTOM-]";



	/// <summary>
	/// Same indexes as linesMainWithCapitals. The lowered copy is used for matching and most
	/// outputs; the cased copy is used only for image URLs.
	/// </summary>
	public string[] linesMainToLower;
	public string[] linesMainWithCapitals;
	
	public string[] linesGui;
	public string[] linesGameObj;
	
	/// <summary>
	/// Parallel arrays: entry g on the left pairs with entry g on the right. Lookups scan them in
	/// order and take the first match.
	/// </summary>
	public string[] linesGuiOriginalWordsLeft;
	public string[] linesGuiTranslatedWordsRight;
	
	public string[] linesGameObjOriginalWordsLeft;
	public string[] linesGameObjTranslatedWordsRight;
	
	/// <summary>
	/// Collects text lines until addTextBlock stores them as one entry.
	/// </summary>
	string tempTextBlock = string.Empty;
	
	public List<string> gameObjNames;
	
	generalHub generalHubScript;
	nGui_PopUpTextImage01 nGui_PopUpTextImage01Script;
	
	/// <summary>
	/// Keys are lowered and compared ignoring case. A repeated key overwrites the earlier value
	/// here, while the arrays keep every entry.
	/// </summary>
	public Dictionary<string, string> gameObjDictionary;
	public Dictionary<string, string> guiScriptDictionary;
	
	/// <summary>
	/// Set by grabTextBasedOnObjName and matched against lowered main-text lines.
	/// </summary>
	string originalNameOfSelectedObj;
	
	public bool translationComplete;
	
	/// <summary>
	/// Shared in/out state for cleanUpGameObjectNames: the caller sets nameToCleanUp, calls it,
	/// then reads back the cleaned name and the left/right flags.
	/// </summary>
	string nameToCleanUp = string.Empty;
	bool left;
	bool right;
	
	string chosenLanguage = string.Empty;
	
	
	void Awake ()
	{
		if(enabled)
		{
			nGui_PopUpTextImage01Script = (  nGui_PopUpTextImage01) FindObjectOfType(typeof(  nGui_PopUpTextImage01));
			generalHubScript = (  generalHub) FindObjectOfType(typeof(  generalHub));
			
			// A missing pref reads as empty, so the defaults stay. A non-empty value sets both
			// resource names.
			if(PlayerPrefs.GetString("language") != string.Empty)
			{
				currentLanguageFileName = PlayerPrefs.GetString("language");
				currentLanguageFileNameGameObj = PlayerPrefs.GetString("language");
				
			}
			// A missing "latin" pref reads as empty, which is not "no", so it also selects
			// LatinNames.
			if(PlayerPrefs.GetString("latin") != "no")
			currentLanguageFileNameGameObj = "LatinNames";
		    GameObjFile = Resources.Load(folderGameObjsFile + currentLanguageFileNameGameObj) as TextAsset;
			MainTextFile = Resources.Load(mainTextFile+ currentLanguageFileName) as TextAsset;
			GuiScriptsFile= Resources.Load(folderGuiScriptsFile + currentLanguageFileName) as TextAsset;
	
			
			StringReader reader = new  StringReader(GameObjFile.text);
			var dataAsString = reader.ReadToEnd();
			reader.Close();
			
			// Splits on the newline character. TrimEnd with an empty array trims trailing white
			// space, which removes the '\r' that CRLF files leave.
			linesGameObj = dataAsString.Split("\n"[0]);
			gameObjDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			
			for(int k = 0; k < linesGameObj.Length;k++)
			{
				
				linesGameObj[k] = linesGameObj[k].TrimEnd(new char[0]);
				
				 // The whole line is lowered, so translated values come back in lowercase as well
				 // as keys.
				 linesGameObj[k] =linesGameObj[k].ToLower();
				
				// Splits on every '=', so "a=b=c" gives key "a" and value "b". Lines without '='
				// are skipped.
				string[] temp = linesGameObj[k].Split("="[0]);
				
				if(temp.Length > 1)
				{
					string left = temp[0].ToLower();
					
					// Concat plus ToArray rebuilds both arrays for every entry, keeping the left
					// and right indexes equal.
					linesGameObjOriginalWordsLeft = linesGameObjOriginalWordsLeft.Concat(new string[]{left}).ToArray();
					linesGameObjTranslatedWordsRight = linesGameObjTranslatedWordsRight.Concat(new string[]{temp[1]}).ToArray();
					gameObjDictionary[left] = temp[1];
				}
			}
			
			
			StringReader reader2 = new  StringReader(GuiScriptsFile.text);
			var dataAsString2 = reader2.ReadToEnd();
			reader2.Close();
			
			// Parsed the same way as the game-object file, but without a dictionary.
			linesGui = dataAsString2.Split("\n"[0]);
			for(int k = 0; k < linesGui.Length;k++)
			{
				
				linesGui[k] = linesGui[k].TrimEnd(new char[0]);
				
				 linesGui[k] =linesGui[k].ToLower();
				
				string[] temp = linesGui[k].Split("="[0]);
				
				if(temp.Length > 1)
				{
					
					linesGuiOriginalWordsLeft = linesGuiOriginalWordsLeft.Concat(new string[]{temp[0]}).ToArray();
					linesGuiTranslatedWordsRight = linesGuiTranslatedWordsRight.Concat(new string[]{temp[1]}).ToArray();
				}
			}
			
			
			
			
			
			
			
			
			
			
			
			StringReader reader3 = new StringReader(MainTextFile.text);
			var dataAsString3 = reader3.ReadToEnd();
			reader3.Close();
			
			linesMainToLower = dataAsString3.Split("\n"[0]);
			// Split twice so the arrays are separate objects. Only the first is lowered, and their
			// indexes stay equal.
			linesMainWithCapitals = dataAsString3.Split("\n"[0]);
		for(int i = 0; i < linesMainToLower.Length;i++)
		{
			
			linesMainToLower[i] = linesMainToLower[i].TrimEnd(new char[0]);
			linesMainWithCapitals[i] = linesMainWithCapitals[i].TrimEnd(new char[0]);
			
			linesMainToLower[i] =linesMainToLower[i].ToLower();
		}

			
			
			// Runs the two side keys through TranslationGameObjFile's input/output fields. For
			// example, if linksZoekNaam maps to "left", linksCompNaam becomes "(left)" when
			// brackets are on.
			if(RemoveLeftRightToFile)
			{
				inputNameGameObjFileLos= linksZoekNaam;
				TranslationGameObjFile();
				linksCompNaam = outputNameGameObjFileLos;	
				inputNameGameObjFileLos= rechtsZoekNaam;
				TranslationGameObjFile();
				rechtsCompNaam = outputNameGameObjFileLos;	
				
				if(leftRightTussenHaakjes)
				{
					linksCompNaam = "(" + linksCompNaam + ")";
					rechtsCompNaam = "(" + rechtsCompNaam + ")";
				}
			}
			
		}
	}
	/// <summary>
	/// The names writer opens its file and yields before reading objsToTranslateArray. The list
	/// assigned below is therefore in place before the writer uses it.
	/// </summary>
	IEnumerator Start ()
	{
		if(giveGameObjStartFile)
		{
			StartCoroutine( writeCurrentObjNamesToTranslateFiles());
			Debug.LogWarning("ZET giveGameObjNames UIT VOOR FINAL BUILD, GEBRUIK ALLEEN ALS START PUNT VOOR VERTALINGEN");
		}
		
		if(getChildrenFromGeneralInfo)
			objsToTranslateArray = generalHubScript.outputListGameObjs;
	
		yield return null;
		
		// The else belongs to the inner if, so nothing is renamed when renameGameObjsAtStart is
		// false.
		if(renameGameObjsAtStart)
		if(RemoveLeftRightToFile)
			renameGameObjsLeftRightRemoved();
		else
			renameGameObjsWithLeftRightIntact();
		
		if(giveScriptsGuiStartFile)
		{
			StartCoroutine( writeArrayOfScriptNamesToFile());
			Debug.LogWarning("ZET giveScriptsGui UIT VOOR FINAL BUILD, GEBRUIK ALLEEN ALS START PUNT VOOR VERTALINGEN");
		}
		
	}
	/// <summary>
	/// Waits two frames, then writes one "key=vertaling" line per stringsToWrite entry.
	/// StreamWriter replaces any existing file.
	/// </summary>
	public IEnumerator writeArrayOfScriptNamesToFile()
	{
		StreamWriter sr = new StreamWriter(Application.dataPath + folderStartNames + startGuiScriptsFile);
		
		
		yield return null;
				
		yield return null;
		
		
		for(int i = 0; i < stringsToWrite.Length; i++)
		sr.WriteLine(stringsToWrite[i] + "=" + "vertaling");
		
		sr.Close();
		
	}
	
	/// <summary>
	/// Writes a key=value template of object names. When it finishes it optionally starts the
	/// main-text template, which reuses gameObjNames.
	/// </summary>
	public IEnumerator writeCurrentObjNamesToTranslateFiles()
	{
		StreamWriter sr = new StreamWriter(Application.dataPath + folderStartNames+startGameObjsNamesFile);
		
		yield return null;
		
		
		
		if(RemoveLeftRightToFile)
		{
			// Assumes gameObjNames starts empty, so index i is the name just added. Each name is
			// cleaned of its side word in place.
			for(int i = 0; i < objsToTranslateArray.Count; i++)
			{
				gameObjNames.Add(objsToTranslateArray[i].gameObject.name);
				nameToCleanUp = gameObjNames[i];
				cleanUpGameObjectNames();
				gameObjNames[i] = nameToCleanUp;
			}
			
			
			// Marks every earlier copy of a repeated name, keeping the last one. For example, [a,
			// b, a] becomes [eruit, b, a].
			for(int i = 0; i < gameObjNames.Count; i++)
			{
				for(int j = i+1; j < gameObjNames.Count; j++)
				{
					if(gameObjNames[i] == gameObjNames[j])
					{
						gameObjNames[i] = "eruit";
					}
						
				}
			}
			
			yield return null;
			
			
			int aantalKeer = gameObjNames.Count;
			if(gameObjNames != null)
			{
				// Removes the marked names walking backwards, so RemoveAt never shifts an index
				// not yet visited.
				for(int i = aantalKeer-1; i > -1; i--)
				{
					
					if(gameObjNames[i] == "eruit")
					{
						gameObjNames.RemoveAt(i);
					}	
				}
			}
			
			
			
			sr.WriteLine(linksZoekNaam + "=" + "vertaling");
			sr.WriteLine(rechtsZoekNaam + "=" + "vertaling");
			
			
				for(int i =0; i < gameObjNames.Count;i++)
				{
				sr.WriteLine(gameObjNames[i] + "=" + "vertaling");
				}
		
			
		}
		
		
		// Writes raw names without dedupe. With removeHoofdletters on, the objects themselves are
		// renamed to lowercase.
		if(!RemoveLeftRightToFile)
		{
			
			for(int i = 0; i < objsToTranslateArray.Count; i++)
			{
				if(removeHoofdletters)
					objsToTranslateArray[i].gameObject.name = objsToTranslateArray[i].gameObject.name.ToLower();
				
				sr.WriteLine(objsToTranslateArray[i].gameObject.name + "=" + "vertaling");
			
			
			}
				
			
		}
		
		
		yield return null;
		
		sr.Close();
		
		if(giveMainTextStartFile)
			StartCoroutine( writeMainTextStartFile());
		
	}
	
	/// <summary>
	/// Each block is a top bar, the uppercase name, a bottom bar, the main title, the subtitle/text
	/// pairs, then the media and custom sections. The file is parsed back by grabMainText.
	/// </summary>
	public IEnumerator writeMainTextStartFile()
	{
		StreamWriter sr = new StreamWriter(Application.dataPath + folderStartNames+startMainTextFile);
		
		yield return null;
		
		numerSubTitles += 1;
		
		if(RemoveLeftRightToFile)
		{
			for(int i =0; i < gameObjNames.Count;i++)
			{
				
			sr.WriteLine(titelBovenKant);
			
			string titleDoc = gameObjNames[i].ToUpper();
			sr.WriteLine(titleDoc);
			
			sr.WriteLine(titelOnderKant);
			
			sr.WriteLine(kopjeMainTitelDoc);
			sr.WriteLine(gameObjNames[i]);
			
			for(int j = 1; j < numerSubTitles; j++)
				{
					sr.WriteLine(string.Empty);
					
					sr.WriteLine(kopjeSubTitelDoc);
					sr.WriteLine("kopje" + j);
					
					sr.WriteLine(kopjeTextDoc);
					sr.WriteLine("text" + j);
				}
			sr.WriteLine(string.Empty);
				
			sr.WriteLine(mediaBreak);
			sr.WriteLine(kopjeImageDoc);
				sr.WriteLine("image");
			
			sr.WriteLine(endImageDoc);
			
			sr.WriteLine(string.Empty);
			
			
			sr.WriteLine(kopjeCustomDoc);
				sr.WriteLine("custom");
			
			sr.WriteLine(endCustomDoc);
			sr.WriteLine(string.Empty);
			
			// An extra top bar after the last block gives grabMainText a separator to stop on for
			// the final entry.
			if(i == gameObjNames.Count-1)
					sr.WriteLine(titelBovenKant);
			}
		}
		
		
		
		else if(!RemoveLeftRightToFile)
		{
			for(int i =0; i < objsToTranslateArray.Count;i++)
			{
				if(removeHoofdletters)
					objsToTranslateArray[i].gameObject.name = objsToTranslateArray[i].gameObject.name.ToLower();
				
				sr.WriteLine(titelBovenKant);
			
			string titleDoc = objsToTranslateArray[i].gameObject.name.ToUpper();
			sr.WriteLine(titleDoc);
			sr.WriteLine(titelOnderKant);
			
			sr.WriteLine(kopjeMainTitelDoc);
			sr.WriteLine(objsToTranslateArray[i].gameObject.name);
			
			for(int j = 1; j < numerSubTitles; j++)
				{
					sr.WriteLine(string.Empty);
					
					sr.WriteLine(kopjeSubTitelDoc);
					sr.WriteLine("kopje" + j);
					
					sr.WriteLine(kopjeTextDoc);
					sr.WriteLine("text" + j);
				}
			sr.WriteLine(string.Empty);
				
			sr.WriteLine(string.Empty);
			
			if(i == objsToTranslateArray.Count-1)
					sr.WriteLine(titelBovenKant);
			
			}
		}
		
		sr.Close();
		
						
	}
	
	
	
	
	/// <summary>
	/// Does a direct dictionary lookup on the full object name, then turns underscores into spaces.
	/// Sets translationComplete when done.
	/// </summary>
	public virtual void renameGameObjsWithLeftRightIntact()
	{
		string renameString = null;
		
		for(int i = 0; i < objsToTranslateArray.Count; i++)
		{
			// TryGetValue leaves renameString null on a miss, and that null is then assigned as
			// the object name. The dictionary ignores case, so "Femur_left" finds "femur_left".
			gameObjDictionary.TryGetValue(objsToTranslateArray[i].gameObject.name, out renameString);
			objsToTranslateArray[i].gameObject.name = renameString;
			objsToTranslateArray[i].gameObject.name = objsToTranslateArray[i].gameObject.name.Replace("_", " ");
				
		}
		translationComplete = true;
	}
	
	
	/// <summary>
	/// Strips the side word, takes the first array match and appends the translated side suffix
	/// with no space. If "femur" maps to "thighbone", "Femur_left" becomes "thighbone(left)". On a
	/// miss the name becomes only the suffix, or empty.
	/// </summary>
	public virtual void renameGameObjsLeftRightRemoved()
	{
		string renameString = null;
		for(int i = 0; i < objsToTranslateArray.Count; i++)
		{
				
			nameToCleanUp = objsToTranslateArray[i].gameObject.name;
			cleanUpGameObjectNames();
			objsToTranslateArray[i].gameObject.name = nameToCleanUp;
			
			renameString = string.Empty;
			for(int g = 0; g < linesGameObjOriginalWordsLeft.Length;g++)
			{
				if(objsToTranslateArray[i].gameObject.name == linesGameObjOriginalWordsLeft[g])
				{
					
					renameString = linesGameObjTranslatedWordsRight[g];
					break;
				}
			}			
		
			if(left)
				objsToTranslateArray[i].gameObject.name = renameString + linksCompNaam;
			else if (right)
				objsToTranslateArray[i].gameObject.name = renameString + rechtsCompNaam;
			else
				{
					objsToTranslateArray[i].gameObject.name = renameString;
				}
			// Clears the flags so they do not carry over to other callers after the loop.
			left = false;
			right = false;
			
		}	
		
		translationComplete = true;
	}
	
	public virtual void cleanUpGameObjectNames()
	{
		// The side words are taken as generalHub takes them, without brackets and lowered, so
		// "Femur_left" becomes "femur" with left set.
		string links = linksZoekNaam.Replace("(", string.Empty).Replace(")", string.Empty).ToLower();
		string rechts = rechtsZoekNaam.Replace("(", string.Empty).Replace(")", string.Empty).ToLower();
		nameToCleanUp = nameToCleanUp.ToLower();
		left = false;
		right = false;
		// Left is checked first, so a name holding both side words only loses the left one.
		if(nameToCleanUp.Contains(links))
		{
			left = true;
			nameToCleanUp = nameToCleanUp.Replace(links, string.Empty);
		}
		else if(nameToCleanUp.Contains(rechts))
		{
			right = true;
			nameToCleanUp = nameToCleanUp.Replace(rechts, string.Empty);
		}
		// Only the ends are trimmed, so inner separators stay: "upper_arm_left" becomes
		// "upper_arm".
		nameToCleanUp = nameToCleanUp.Trim(' ', '_');
	}
	
	
	/// <summary>
	/// Produces one output per input in order, with a placeholder on a miss. The outputs are
	/// lowercase.
	/// </summary>
	public virtual void TranslationGameObjFileMulti()
	{
		outputNameGameObjFileMulti = new List<string>();
		////////////verschillend van taal/
		for(int j = 0; j < inputNameGameObjFileMulti.Count;j++)
		{
			// The stored names are lowered, so the input is lowered too.
			inputNameGameObjFileMulti[j] = inputNameGameObjFileMulti[j].ToLower();
			for(int i = 0; i < linesGameObjOriginalWordsLeft.Length;i++)
			{
				if(inputNameGameObjFileMulti[j] == linesGameObjOriginalWordsLeft[i])
				{
				
					outputNameGameObjFileMulti.Add(linesGameObjTranslatedWordsRight[i]);
					break;
				}
			}
			
			// A count below j+1 means no match was added for input j.
			if(outputNameGameObjFileMulti.Count < j+1)
			{
				outputNameGameObjFileMulti.Add("NO TRANSLATION FOUND");
				
				print(inputNameGameObjFileMulti[j]);
				
				Debug.LogWarning("geen vertaling gevonden");
			}
				
		}
		
		// The inputs are cleared but the outputs are kept, so callers refill the list before each
		// call.
		inputNameGameObjFileMulti = new List<string>();
	}
	/// <summary>
	/// Lowers the input and returns on the first match. On a miss the output stays empty and a
	/// warning is logged.
	/// </summary>
	public virtual void TranslationGameObjFile()
	{
		outputNameGameObjFileLos = string.Empty;
		
		inputNameGameObjFileLos = inputNameGameObjFileLos.ToLower();
		for(int i = 0; i < linesGameObjOriginalWordsLeft.Length;i++)
		{
			if(inputNameGameObjFileLos == linesGameObjOriginalWordsLeft[i])
			{
			
				outputNameGameObjFileLos= linesGameObjTranslatedWordsRight[i];
				return;
			}
		}
		
		if(outputNameGameObjFileLos == string.Empty)
			Debug.LogWarning("geen vertaling gevonden");
		
	}
	
	
	
	
	/// <summary>
	/// GUI counterpart of TranslationGameObjFileMulti, using the GUI file's arrays.
	/// </summary>
	public virtual void guiScriptStringTranslationsMulti()
	{
		outputNameGuiFileMulti = new List<string>();
		////////////verschillend van taal/
		for(int j = 0; j < inputNameGuiFileMulti.Count;j++)
		{
			inputNameGuiFileMulti[j] = inputNameGuiFileMulti[j].ToLower();
			for(int i = 0; i < linesGuiOriginalWordsLeft.Length;i++)
			{
				if(inputNameGuiFileMulti[j] == linesGuiOriginalWordsLeft[i])
				{
					outputNameGuiFileMulti.Add(linesGuiTranslatedWordsRight[i]);
					break;
				}
			}
			
			// As in TranslationGameObjFileMulti, a placeholder keeps the output index-aligned with
			// the input.
			if(outputNameGuiFileMulti.Count < j+1)
			{
				outputNameGuiFileMulti.Add("NO TRANSLATION FOUND");
				Debug.LogWarning("geen vertaling gevonden");
			}
		}
		
		inputNameGuiFileMulti = new List<string>();
	}
	
	/// <summary>
	/// Single GUI lookup: first match wins. On a miss the output is empty.
	/// </summary>
	public virtual void guiScriptStringTranslations()
	{
		outputNameGuiFileLos = string.Empty;
		////////////verschillend van taal/
		
		inputNameGuiFileLos = inputNameGuiFileLos.ToLower();
			
		for(int i = 0; i < linesGuiOriginalWordsLeft.Length;i++)
			{
				if(linesGuiOriginalWordsLeft[i] == inputNameGuiFileLos)
				{
				
				
					outputNameGuiFileLos= linesGuiTranslatedWordsRight[i];
					return;
				}
			}
			
			if(outputNameGuiFileLos == string.Empty)
			Debug.LogWarning("geen vertaling gevonden");
		
		
	}
	
	
	/// <summary>
	/// Searches the translated values instead of the keys and returns the first key whose value
	/// matches. This works because values were lowered at load.
	/// </summary>
	public virtual void guiScriptStringReverseTranslation()
	{
		ReverseOutputNameGuiFileLos = string.Empty;
		////////////verschillend van taal/
		
		ReverseInputNameGuiFileLos = ReverseInputNameGuiFileLos.ToLower();
			
		for(int i = 0; i < linesGuiTranslatedWordsRight.Length;i++)
			{
				if(linesGuiTranslatedWordsRight[i] == ReverseInputNameGuiFileLos)
				{
				
				
					ReverseOutputNameGuiFileLos= linesGuiOriginalWordsLeft[i];
					return;
				}
			}
			
			if(ReverseOutputNameGuiFileLos == string.Empty)
			Debug.LogWarning("geen vertaling gevonden");
		
		
	}
	
	
	
	
	/// <summary>
	/// On a miss, originalNameOfSelectedObj keeps its value from the previous call, and
	/// grabMainText still runs with that value.
	/// </summary>
	public virtual void grabTextBasedOnObjName()
	{
		for(int i = 0; i < linesGameObjTranslatedWordsRight.Length;i++)
		{
			
			if(InputNameForMainTexts == linesGameObjTranslatedWordsRight[i])
			{
				originalNameOfSelectedObj = linesGameObjOriginalWordsLeft[i];
				break;
			}
		}
		
		grabMainText();
		
	}
	
	
	
	
	/// <summary>
	/// Scans the lowered main-text lines as a state machine. Capture starts at the line equal to
	/// the original name and stops at the next top bar, which also stores the last text block.
	/// </summary>
	public virtual void grabMainText()
	{
		bool hitSomeObjName = false;
		bool textTrack = false;
		bool mediaImagesTrack = false;
		
		
		// Lowered in place to match the lowered lines. Lowering again on later calls changes
		// nothing.
		kopjeMainTitelDoc = kopjeMainTitelDoc.ToLower();
		kopjeSubTitelDoc = kopjeSubTitelDoc.ToLower();
		kopjeTextDoc = kopjeTextDoc.ToLower();
		kopjeImageDoc = kopjeImageDoc.ToLower();
		kopjeCustomDoc = kopjeCustomDoc.ToLower();
		mediaBreak = mediaBreak.ToLower();
		
		
		outputMainTitle = string.Empty;
		outputSubtitles = new string[0];
		outputSubtitleTexts = new string[0];
		
		outputCustom =new string[0];
		outputImagesUrls = new string[0];
		outputImagesNames = new string[0];
		
		
		if(originalNameOfSelectedObj != null)
		originalNameOfSelectedObj = originalNameOfSelectedObj.ToLower();
		
		for(int i = 0; i < linesMainToLower.Length;i++)
		{
			
			if(linesMainToLower[i] == originalNameOfSelectedObj)
			hitSomeObjName = true;
			if(hitSomeObjName)
				if(linesMainToLower[i] == titelBovenKant)
				{	
					hitSomeObjName = false;
					addTextBlock();
					break;
				}
			
			
			if(hitSomeObjName)
			{
				// The title and each subtitle are taken from the line after their header.
				if(	linesMainToLower[i] == kopjeMainTitelDoc)
					outputMainTitle = linesMainToLower[i+1];
				if(	linesMainToLower[i] == kopjeSubTitelDoc)
					{
					outputSubtitles = outputSubtitles.Concat(new string[]{linesMainToLower[i+1]}).ToArray();
					textTrack = false;
					
					// Each subtitle after the first stores the block gathered so far.
					// outputSubtitleTexts[k] then holds the text under subtitle k.
					if(outputSubtitles.Length > 1)
					addTextBlock();
					}
				
				// Text capture starts on the line after a [TEXT] header. It stops before the next
				// subtitle header or after the line preceding the media break, so each block keeps
				// that trailing blank line.
				if(	linesMainToLower[i-1] == kopjeTextDoc)
				{	
					textTrack = true;
				}
				if(	textTrack)
				{	
					tempTextBlock += linesMainToLower[i];
					tempTextBlock += "\n";
					
				}
				if(	linesMainToLower[i+1] == mediaBreak)
					textTrack = false;
				
				
				if(	linesMainToLower[i] == endImageDoc.ToLower())
				{
					mediaImagesTrack = false;
					print(linesMainToLower[i]);
				}
				
				if(	mediaImagesTrack)
				if(linesMainToLower[i].Contains("http:")|| linesMainToLower[i].Contains("www."))
				{
					outputImagesUrls = outputImagesUrls.Concat(new string[]{linesMainWithCapitals[i]}).ToArray();
				}
				
				else
				outputImagesNames = outputImagesNames.Concat(new string[]{linesMainToLower[i]}).ToArray();
				
				
				// Set after the checks above, so the header line itself is never captured as an
				// image.
				if(	linesMainToLower[i] == kopjeImageDoc)
					mediaImagesTrack = true;
				
				
				
				// Only the single line after [CUSTOM] is stored.
				if(	linesMainToLower[i] == kopjeCustomDoc)
				{
					mediaImagesTrack = false;
					outputCustom = outputCustom.Concat(new string[]{linesMainToLower[i+1]}).ToArray();
					
				}
			}
			
		}
	}
	
	
	
	

	
	/// <summary>
	/// Appends the collected text as one entry and clears the buffer for the next subtitle.
	/// </summary>
	public virtual void addTextBlock()
	{
		outputSubtitleTexts = outputSubtitleTexts.Concat(new string[]{tempTextBlock}).ToArray();
	
		tempTextBlock = string.Empty;
	}

	
	
}
