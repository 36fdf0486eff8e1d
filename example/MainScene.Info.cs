// The example host's mainScene information pop-up (nGui_PopUpTextImage01): window title, text and
// media tabs, the media panel with the image sprite, the image buttons, and the Hub's DownloadImages
// wired to it. Built inactive and disabled, as the always-on-screen information button expects.
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		static partial void BuildInformationPopUp()
		{
			GameObject holder = Obj("InformationPopUp", UiRoot);
			GameObject root = Inactive(Obj("infoPopUpRoot", UiRoot));
			InputPanels.Add(root);
			Sprite("infoBackground", root, 0, 0, 760, 560);
			GameObject title = Label("windowTitelLabel", root, "", 0, 250, 28);
			GameObject tabs = Obj("infoTabs", root);
			GameObject textButton = Button("textButton", tabs, -290, 200, 140, 40);
			GameObject mediaButton = Button("mediaButton", tabs, -140, 200, 140, 40);
			Label("textButtonLabel", textButton, "text", 0, 0, 0.5f);
			Label("mediaButtonLabel", mediaButton, "media", 0, 0, 0.5f);
			foreach (GameObject tab in new[] { textButton, mediaButton })
				Add<UICheckbox>(tab, c => c.radioButtonRoot = tabs.transform);
			GameObject exit = Button("exitButton", root, 330, 250, 60, 40);
			Label("exitLabel", exit, "x", 0, 0, 0.5f);

			// The media panel clips a 600x400 view; the text grid and the image sprite live in it.
			GameObject media = Obj("mediaPanel", root, -40, -40);
			Add<UIPanel>(media, p => p.clipRange = new Vector4(0, 0, 600, 400));
			Add<UIDraggablePanel>(media);
			GameObject inTextBackground = Sprite("inTextBackground", media, 0, 0, 600, 400);
			GameObject textGrid = Obj("textRootGrid", media, 0, 180);
			GameObject image = Scaled(Obj("imageSprite", media), 400, 300);
			Add<UITexture>(image);
			GameObject imageButtons = Obj("imageButtonsGrid", root, 330, 150);
			Add<UIGrid>(imageButtons, g => g.cellHeight = 50);

			// The prefabs the pop-up clones: a text block, a custom-line button, an image radio button.
			GameObject textBlock = Obj("textBlock");
			Label("textTitelLabel", textBlock, "", 0, 0, 24);
			Label("text", textBlock, "", 0, -30, 20);
			GameObject customBlock = Obj("customBlock");
			Button("Button", customBlock, 0, 0, 480, 40);
			Label("buttonLabel", customBlock, "", 0, 0, 20);
			GameObject moreImage = Button("moreImageButton", null, 0, 0, 40, 40);
			Add<UICheckbox>(moreImage);
			Label("ImageNumber", moreImage, "", 0, 0, 0.5f);
			foreach (GameObject prefab in new[] { textBlock, customBlock, moreImage }) Prefab(prefab);

			// The fixer sits on the active holder: the pop-up and DownloadImages find it with
			// FindObjectOfType, which sees no object under the inactive root.
			var fix = Add<imageSpriteAspectFix>(holder);
			Add<nGui_PopUpTextImage01>(holder, p =>
			{
				p.enabled = false;
				p.downloadURL = new string[0];
				p.noImageAvailable = Tex("noImageAvailable", 128, 128);
				p.rootPopUp = root;
				p.textRootGrid = textGrid;
				p.imageSprite = image;
				p.MediaPanel = media;
				p.windowTitelLabel = title;
				p.textPrefab = textBlock;
				p.customPrefab = customBlock;
				p.imgButtonsGrid = imageButtons;
				p.moreImageButtonPrefab = moreImage;
				p.inTextBackgroundForText = inTextBackground;
				p.textButton = textButton;
				p.mediaButton = mediaButton;
				p.exitButton = exit;
				p.imageSpriteAspectFixScript = fix;
			});

			// The Hub's downloader: no address of its own (a test or `load` gives it local ones).
			var download = (DownloadImages)Hub.GetComponent(typeof(DownloadImages));
			download.downloadURL = new string[0];
			download.noConnectionImage = Tex("noConnection", 256, 128);
			download.errorWhileDownloading = Tex("errorWhileDownloading", 256, 128);
			download.loadingImage = Tex("loading", 128, 128);
			download.noImageFound = Tex("noImageFound", 128, 128);
			download.imageSpriteForDisplay = image;
			download.panelForClippingFit = media;
			download.callBackObject = holder;
			download.callBackFunctionName = "addImageButtons";
			download.tempLabel = Label("connectionLabel", root, "", 0, -260, 16);
		}
	}
}
