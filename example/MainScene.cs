// The example host's "mainScene": the model, its cameras, the hub object with the scene scripts,
// the always-on-screen GUI; the pop-up panels are built in the files beside this one.
using System.Linq;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		// What the panel builders beside this file wire to.
		public static GameObject Hub, UiRoot, MainGui, MainCamera, GuiCamera, Skeleton, Muscles, SkinFull, SkinHalf;
		public static Texture2D BoneEasy, BoneRealistic, MuscleEasy, MuscleRealistic;
		public static Material BoneMat, MuscleMat, SkinMat, SkinTransMat, LowQualityMat, HighQualityMat;

		static void MainScene()
		{
			InputPanels.Clear();
			BoneEasy = Tex("bonesEasy"); BoneRealistic = Tex("bonesRealistic");
			MuscleEasy = Tex("muscleEasy"); MuscleRealistic = Tex("muscleRealistic");
			BoneMat = Mat("bones", "Diffuse", BoneEasy);
			MuscleMat = Mat("muscle", "Diffuse", MuscleEasy);
			SkinMat = Mat("skin", "Diffuse", Tex("skin"));
			SkinTransMat = Mat("skinTransparent", "Transparent/Diffuse", Tex("skin"));
			LowQualityMat = Mat("lowQuality", "Mobile/Diffuse");
			HighQualityMat = Mat("highQuality", "Bumped Specular");

			GameObject model = Model(BoneMat, MuscleMat, out Skeleton, out Muscles);
			SkinFull = Obj("skinFull", model, 0, 0, 3);
			SkinHalf = Obj("skinHalf", model, 0, -2, 3);
			foreach (GameObject skin in new[] { SkinFull, SkinHalf })
			{
				skin.transform.localScale = new Vector3(12, 10, 0.1f);
				Add<Renderer>(skin, r => r.sharedMaterial = SkinMat);
			}

			MainCamera = Obj("Main Camera", null, 0, 0, -12);
			MainCamera.tag = "MainCamera";
			Add<Camera>(MainCamera);
			Add<TBDragOrbit>(MainCamera, o => { o.target = model.transform; o.initialDistance = 12; });
			Add<FingerGestures>(Obj("FingerGestures"));

			// The NGUI side: an orthographic camera over a root in screen pixels, centred.
			UiRoot = Obj("UI Root", null, 1000, 0, 0);
			UiRoot.layer = GuiLayer;
			Add<UIRoot>(UiRoot, r => r.manualHeight = 768);
			Add<nGui_adjustWidthAutomatic>(UiRoot);
			GuiCamera = Obj("GUI Camera", UiRoot, 0, 0, -100);
			Add<Camera>(GuiCamera, c => { c.orthographic = true; c.orthographicSize = Screen.height / 2f; });
			Add<guiCamera>(GuiCamera, g => g.guiCam = GuiCamera);
			MainGui = Obj("MainGUI", UiRoot);

			Hub = Obj("Hub");
			Add<LocalizationGeneral>(Hub, l => { l.linksZoekNaam = "left"; l.rechtsZoekNaam = "right"; l.currentLanguageFileName = "toEnglishNgui"; });
			Add<generalHub>(Hub, h =>
			{
				h.parentGameObjsInteraction = new[] { Skeleton, Muscles };
				h.guiLayer = 1 << GuiLayer;
				h.nGuiCam = GuiCamera.camera;
				h.mainCamera = MainCamera.camera;
			});
			Add<ShowHideObjects>(Hub);
			Add<LeftRightFunctionality>(Hub);
			Add<FG_AutoLocateObject>(Hub);
			Add<nGui_PanelEffects>(Hub, e => e.mainGuiInput = MainGui);
			Add<DownloadImages>(Hub);
			Add<nGui_DragableContentsYlocation>(Hub, BuildContentsList);

			// The selection label and the hide checkbox under it.
			GameObject selection = Obj("selection", MainGui, -300, 330);
			GameObject selectionLabels = Obj("selectionLabels", selection);
			GameObject selectionText = Label("selectionLabel", selectionLabels, "", 0, 0);
			GameObject selectionBg = Sprite("selectionBackground", selection, 0, 0, 374, 40);
			GameObject menuButton = Obj("selectionMenuButton", selection, 0, -60);
			Add<nGui_adjustXYofWidgetBasedOnElement>(Hub, a =>
			{
				a.selectionCompParentObj = selection;
				a.backGroundSelection = selectionBg;
				a.textSelection = selectionText;
				a.selectionLblParent = selectionLabels;
				a.menuButton = menuButton;
			});
			GameObject hide = Button("hideButton", MainGui, -300, 250, 120, 40);
			GameObject hideScript = Obj("hideUnhide", MainGui);
			Add<UICheckbox>(hide, c => { c.eventReceiver = hideScript; c.functionName = "HideUnhide"; });
			Add<nGui_HideShowButtonScript>(hideScript, s =>
			{
				s.hideButton = hide;
				s.hideIcon = Sprite("hideIcon", hide, 0, 0, 1, 1);
				s.hideLabel = Label("hideLabel", hide, "hide", 0, 0, 0.5f);
				s.unHideIcon = Inactive(Sprite("unHideIcon", hide, 0, 0, 1, 1));
				s.unHideLabel = Inactive(Label("unHideLabel", hide, "unhide", 0, 0, 0.5f));
			});
			Add<SelectionOfObjects>(Hub, s =>
			{
				s.affectedLayerMasks = 1 << ModelLayer;
				s.selectieMat = Mat("selection", "Diffuse", Tex("selection"));
				s.selectieSound = Add<AudioSource>(Hub, a => a.clip = Clip("select"));
				s.selectObjectDisplayLabel = selectionText;
				s.hideUnhideButton = hide;
			});

			// The always-on-screen buttons, at the screen points README lists.
			Add<nGui_AlwaysOnScreenMenu>(Obj("AlwaysOnScreenMenu", MainGui), m =>
			{
				m.unhideAllButton = Button("unhideAllButton", MainGui, 432, 344, 120, 50);
				m.menuPopUpButton = Button("menuButton", MainGui, 432, 284, 120, 50);
				m.informationPopUpButton = Button("informationButton", MainGui, 432, 224, 120, 50);
			});
			Add<test>(Obj("test", MainGui), t => t.button = Button("testButton", MainGui, -432, -344, 120, 50));

			BuildMenus();
			BuildInformationPopUp();
			BuildQuiz();
			Add<nGui_adjustWidthInputPanelsAutomatic>(UiRoot, a => a.insertRootObjetsToScale = InputPanels.ToArray());
		}

		/// <summary>Pop-up roots that nGui_adjustWidthInputPanelsAutomatic scales to the screen; filled by the panel builders.</summary>
		public static readonly System.Collections.Generic.List<GameObject> InputPanels = new System.Collections.Generic.List<GameObject>();

		static partial void BuildMenus();
		static partial void BuildInformationPopUp();
		static partial void BuildQuiz();
	}
}
