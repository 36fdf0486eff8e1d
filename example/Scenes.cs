// The example host's scenes: each builder makes the objects, components and inspector values that a
// scene file would hold, under the names the scripts load. No .unity files: Unity's part is played here.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		public static readonly string[] LanguageItems = { "English", "Spanish", "Simplified Chinese", "Traditional Chinese", "French", "German", "Dutch" };

		public static void Register()
		{
			Host.RegisterScene("StartUpMainMenu", StartUpMainMenu);
			Host.RegisterScene("LoadingLevel", LoadingLevel);
			Host.RegisterScene("mainScene", MainScene);
			Host.RegisterScene("navigation", Navigation);
		}

		/// <summary>The languages that src/Resources has GUI-string files for.</summary>
		static string[] LanguagesWithFiles()
		{
			string dir = System.IO.Path.Combine(Application.dataPath, "Resources", "Text", "guiScripts");
			return System.IO.Directory.GetFiles(dir, "*.txt").Select(System.IO.Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
		}

		static void StartUpMainMenu()
		{
			GameObject root = Obj("UI Root");
			root.layer = GuiLayer;
			GameObject mainRoot = Obj("mainMenuRoot", root);
			GameObject helpRoot = Inactive(Obj("helpRoot", root));
			Label("helpText", helpRoot, "Tap a part to select it; the menu button opens the hub.", 0, 100);
			Add<nGui_MainMenu>(Obj("MainMenu", root), m =>
			{
				m.startButton = Button("startButton", mainRoot, 0, 120);
				m.helpButton = Button("helpButton", mainRoot, 0, 60);
				m.supportButton = Button("supportButton", mainRoot, 0, 0);
				m.otherAppsButton = Button("otherAppsButton", mainRoot, 0, -60);
				m.exitButton = Button("exitButton", mainRoot, 0, -120);
				m.helpBackButton = Button("helpBackButton", helpRoot, 0, -120);
				m.helpRoot = helpRoot;
				m.mainMenuRoot = mainRoot;
			});

			GameObject language = Obj("Language");
			Add<Localization>(language, l => { l.languages = LanguagesWithFiles(); l.currentLanguage = "toEnglishNgui"; });
			Add<languageKeepThroughOut>(language);
			Add<nGui_GetSetLanguagePlayerPref>(language, p => p.localizationScriptObj = language);

			GameObject fonts = Obj("Fonts", root);
			GameObject western = Obj("fontWestern", fonts), chinese = Obj("fontChinese", fonts), reference = Obj("fontReference", fonts);
			Add<UIFont>(western); Add<UIFont>(chinese); Add<UIFont>(reference);
			GameObject list = Button("languageList", mainRoot, 250, 120);
			GameObject menu = Obj("languageMenu", root);
			Add<nGui_GetLanguageFromDropDownMenu>(menu, d => { d.popUpList = list; d.localizationScriptObj = language; });
			Add<UIPopupList>(list, p =>
			{
				p.items = LanguageItems.ToList();
				p.selection = LanguageItems[0];
				p.eventReceiver = menu;
				p.functionName = "OnLanguageChange";
			});
			Add<fontType>(list, f => { f.fontWestern = western; f.fontChinese = chinese; f.fontReferenceObject = reference; });
			Add<popUpListFontScale>(list);
			Add<UICheckbox>(Button("latinCheckbox", mainRoot, 250, 60), c => { c.eventReceiver = language; c.functionName = "useLatinNames"; });
		}

		static void LoadingLevel()
		{
			GameObject root = Obj("UI Root");
			root.layer = GuiLayer;
			Add<nGui_LoadingLevel>(Obj("LoadingLevel", root), l =>
			{
				l.progressBar = Sprite("progressBar", root, 0, 0, 400, 20);
				Add<UISlider>(l.progressBar);
				l.percentageLabel = Label("percentageLabel", root, "", 0, -40);
			});
			Add<rotatingLoadingIcon>(Sprite("loadingIcon", root, 0, 80, 40, 40));
		}
	
		/// <summary>The model: the skeleton and muscles parents with their parts on the model layer, each
		/// a unit cube with a renderer and a collider.</summary>
		static GameObject Model(Material bones, Material muscle, out GameObject skeleton, out GameObject muscles)
		{
			GameObject model = Obj("Model");
			model.layer = ModelLayer;
			skeleton = Obj("skeleton", model);
			muscles = Obj("muscles", model);
			foreach (var p in ModelParts.Parts)
			{
				bool bone = p.Parent == "skeleton";
				GameObject part = Obj(p.Name, bone ? skeleton : muscles, p.X, p.Y, p.Z);
				part.tag = p.Tag;
				Add<Renderer>(part, r => r.sharedMaterial = bone ? bones : muscle);
				Add<Collider>(part);
			}
			return model;
		}

		/// <summary>The model with its own camera for the camera scripts that the app's scenes have no
		/// place for; Manual3DNaviation is on, the others are switched with `set`.</summary>
		static void Navigation()
		{
			GameObject skeleton, muscles;
			GameObject model = Model(Mat("bones"), Mat("muscle"), out skeleton, out muscles);
			GameObject centre = Obj("centre", model);
			centre.transform.localScale = new Vector3(10, 10, 1);
			Add<Renderer>(centre);
			GameObject target = Obj("target");
			Add<Renderer>(target); Add<Collider>(target);

			GameObject gui = Obj("GUI Camera", null, 1000, 0, -100);
			gui.layer = GuiLayer;
			Add<Camera>(gui, c => { c.orthographic = true; c.orthographicSize = Screen.height / 2f; });
			Add<guiCamera>(gui, g => g.guiCam = gui);
			GameObject hub = Obj("Hub");
			Add<LocalizationGeneral>(hub, l => { l.linksZoekNaam = "left"; l.rechtsZoekNaam = "right"; l.currentLanguageFileName = "toEnglishNgui"; });
			Add<generalHub>(hub, h => { h.parentGameObjsInteraction = new[] { skeleton, muscles }; h.guiLayer = 1 << GuiLayer; });
			Add<FingerGestures>(Obj("FingerGestures"));

			GameObject cam = Obj("NavCamera", null, 0, 0, -10);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<Manual3DNaviation>(cam, m => { m.target = target.transform; m.minDistance = 2; });
			Add<Auto3DNavigation>(cam, a => { a.centreObject = centre.transform; a.enabled = false; });
			Add<ScrollZoom>(cam, z => z.enabled = false);
			Add<FG_PanPinch>(cam, f => { f.target = model; f.enabled = false; });
		}
	}
}
