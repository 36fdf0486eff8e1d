/*
 * Checks the LocalizationGeneral component on the Hub. At start it renames every part from the
 * start menu's language and latin choice. It also provides the single and Multi lookups other
 * scripts call, logs misses and writes the translator start files. Tests read the renamed part
 * list through Names, which prints generalHub's outputListObjStrings. They set inputs and send
 * methods by text command before reading the component's output fields.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LocalizationTests
	{
		/// <summary>
		/// Prints the list as one bracketed, comma-separated string, which the tests search for
		/// fragments.
		/// </summary>
		static string Names(Session s) { return s.Run("show Hub generalHub outputListObjStrings"); }

		// The language and the latin checkbox chosen in the start menu decide the part names.
		[Theory]
		[InlineData("Dutch", 2, "\"schedel\", \"sleutelbeen(links)\"", "\"dijbeen(links)\", \"dijbeen(rechts)\"")]
		[InlineData("Dutch", 1, "\"cranium\", \"clavicula(sinister)\"", "\"os femoris(sinister)\", \"os femoris(dexter)\"")]
		public void StartMenuChoiceRenamesEveryPart(string language, int latinClicks, string first, string femurs)
		{
			// With no scene name the session starts in the start menu, and the language is picked
			// before startButton loads mainScene.
			var s = new Session();
			s.Run("select languageList " + language, "frames 2");
			// Per the inline data, two clicks give the Dutch names and one click gives the Latin
			// ones.
			for (int i = 0; i < latinClicks; i++) s.Run("click latinCheckbox");
			string run = s.Run("click startButton", "frames 40");
			Assert.Equal("mainScene", Host.LoadedScene);
			// No line of the run's output names LocalizationGeneral, so the renaming logged
			// nothing.
			Assert.DoesNotContain("LocalizationGeneral", run);
			Assert.True(s.Get<LocalizationGeneral>("Hub").translationComplete);
			string names = Names(s);
			Assert.Contains("[" + first + ", ", names);
			Assert.Contains(femurs, names);
			// Splitting on commas gives 24 pieces: one per listed name, as long as no name holds a
			// comma.
			Assert.Equal(24, names.Split(',').Length);
		}

		// The lookups other scripts call, on mainScene started directly (Latin part names,
		// English GUI strings and main texts).
		[Fact]
		public void LookupsAndMainTextOfAPart()
		{
			var s = new Session("mainScene");
			s.Run("frames 3");
			var l = s.Get<LocalizationGeneral>("Hub");
			// Each pair sets one input field and sends the lookup that reads it, so all the
			// outputs below come from this one run.
			string run = s.Run(
				"set Hub LocalizationGeneral inputNameGuiFileLos Selected", "send Hub guiScriptStringTranslations",
				"set Hub LocalizationGeneral ReverseInputNameGuiFileLos Good Answers:", "send Hub guiScriptStringReverseTranslation",
				"set Hub LocalizationGeneral inputNameGameObjFileLos Femur", "send Hub TranslationGameObjFile",
				"set Hub LocalizationGeneral inputNameGuiFileMulti All,Muscles", "send Hub guiScriptStringTranslationsMulti",
				"set Hub LocalizationGeneral inputNameGameObjFileMulti Skull,tibia", "send Hub TranslationGameObjFileMulti",
				"set Hub LocalizationGeneral InputNameForMainTexts os femoris", "send Hub grabTextBasedOnObjName");
			Assert.DoesNotContain("geen vertaling", run);
			Assert.Equal("selected", l.outputNameGuiFileLos);
			Assert.Equal("9good answer", l.ReverseOutputNameGuiFileLos);
			Assert.Equal("os femoris", l.outputNameGameObjFileLos);
			Assert.Equal(new[] { "all", "muscles" }, l.outputNameGuiFileMulti);
			Assert.Equal(new[] { "cranium", "tibia" }, l.outputNameGameObjFileMulti);
			// The Multi game-object lookup empties its input array once it is done.
			Assert.Empty(l.inputNameGameObjFileMulti);
			Assert.Equal("femur", l.outputMainTitle);
			Assert.Equal(new[] { "location", "function" }, l.outputSubtitles);
			Assert.Equal(new[] { "the bone of the thigh, from hip to knee.\n\n", "carries the weight of the body when standing.\nit is the longest bone in the body.\n\n" }, l.outputSubtitleTexts);
			// The part's main text comes back split into a title, subtitles with their texts,
			// image names and custom lines; no image URLs are given for this part.
			Assert.Equal(new[] { "femur01", "femur02" }, l.outputImagesNames);
			Assert.Empty(l.outputImagesUrls);
			Assert.Equal(new[] { "related: knee joint" }, l.outputCustom);
		}

		// Lookup misses: each lookup logs and gives an empty output; the Multi forms keep a
		// placeholder in the miss's place, so a later hit neither shifts nor logs.
		[Fact]
		public void MissesLogAndGiveEmptyOutput()
		{
			var s = new Session("mainScene");
			s.Run("frames 3");
			var l = s.Get<LocalizationGeneral>("Hub");
			// Miss runs the commands, requires the no-translation warning in their output and
			// hands the output back for further checks.
			string Miss(params string[] c) { string r = s.Run(c); Assert.Contains("Warning: geen vertaling gevonden", r); return r; }
			Miss("set Hub LocalizationGeneral inputNameGuiFileLos nothing", "send Hub guiScriptStringTranslations");
			Assert.Equal("", l.outputNameGuiFileLos);
			Miss("set Hub LocalizationGeneral ReverseInputNameGuiFileLos nothing", "send Hub guiScriptStringReverseTranslation");
			Assert.Equal("", l.ReverseOutputNameGuiFileLos);
			Miss("set Hub LocalizationGeneral inputNameGameObjFileLos nothing", "send Hub TranslationGameObjFile");
			Assert.Equal("", l.outputNameGameObjFileLos);
			// The warning for a Multi miss carries the missed name followed by a newline.
			Assert.Contains("nothing\n", Miss("set Hub LocalizationGeneral inputNameGameObjFileMulti nothing,femur", "send Hub TranslationGameObjFileMulti"));
			Assert.Equal(new[] { "NO TRANSLATION FOUND", "os femoris" }, l.outputNameGameObjFileMulti);
			string gui = Miss("set Hub LocalizationGeneral inputNameGuiFileMulti nothing,all", "send Hub guiScriptStringTranslationsMulti");
			// Splitting on the warning text and skipping the first piece leaves one piece per
			// warning: here, one for two names.
			Assert.Single(gui.Split("geen vertaling").Skip(1));
			Assert.Equal(new[] { "NO TRANSLATION FOUND", "all" }, l.outputNameGuiFileMulti);
			// A miss of the main-text lookup is only required to log no error.
			Assert.DoesNotContain("Error", s.Run("set Hub LocalizationGeneral InputNameForMainTexts nothing", "send Hub grabTextBasedOnObjName"));
		}

		// With RemoveLeftRightToFile off, each whole name (side word included) is looked up.
		[Fact]
		public void RenamingWithSideWordsKept()
		{
			var s = new Session("mainScene");
			// The load command loads mainScene again with RemoveLeftRightToFile set to false.
			string run = s.Run("load mainScene Hub.LocalizationGeneral.RemoveLeftRightToFile=false", "frames 3");
			Assert.DoesNotContain("LocalizationGeneral", run);
			Assert.True(s.Get<LocalizationGeneral>("Hub").translationComplete);
			string names = Names(s);
			// Side words are now translated as part of each whole name, so the left and right
			// forms differ in more than a bracketed word.
			Assert.Contains("[\"cranium\", \"clavicula sinistra\", \"clavicula dextra\", ", names);
			Assert.Contains("\"os femoris sinistrum\", \"os femoris dextrum\"", names);
			Assert.Contains("\"musculus soleus sinister\", \"musculus soleus dexter\"]", names);
		}

		// The three start files, written while the parts still carry their own names; the
		// renaming afterwards is not touched by the side flags the writer set.
		[Fact]
		public void StartFilesForTranslators()
		{
			var s = new Session("mainScene");
			string dir = Application.dataPath + "/Resources/Text/";
			// The files are deleted first, so the reads below see only what this run wrote.
			foreach (string f in new[] { "startGameObjsNames.txt", "startMainText.txt", "startGuiScripts.txt" }) File.Delete(dir + f);
			string run = s.Run("load mainScene Hub.LocalizationGeneral.giveGameObjStartFile=true Hub.LocalizationGeneral.giveMainTextStartFile=true Hub.LocalizationGeneral.giveScriptsGuiStartFile=true", "frames 10");
			Assert.Contains("Warning: ZET giveGameObjNames UIT", run);
			Assert.DoesNotContain("LocalizationGeneral", run);
			// The names file opens with the two side words, then one line per base part name, each
			// keyed to the placeholder text.
			Assert.Equal(new[] { "left", "right", "skull", "clavicle", "sternum", "humerus", "spine", "pelvis", "femur", "tibia", "trapezius", "deltoid", "biceps", "diaphragm", "brachialis", "psoas", "soleus" }.Select(n => n + "=vertaling"),
				File.ReadAllLines(dir + "startGameObjsNames.txt"));
			string[] keys = s.Get<LocalizationGeneral>("Hub").stringsToWrite;
			Assert.Contains("selected", keys);
			// The GUI file's keys are the component's stringsToWrite, in the same order.
			Assert.Equal(keys.Select(k => k + "=vertaling"), File.ReadAllLines(dir + "startGuiScripts.txt"));
			string[] main = File.ReadAllLines(dir + "startMainText.txt");
			string bar = new string('_', 76);
			int at = System.Array.IndexOf(main, "FEMUR");
			// From the bar before FEMUR, 21 lines cover one part's block: the name between bars,
			// the main title, one subtitle and text, then media with one image and one custom
			// line.
			Assert.Equal(new[] { bar, "FEMUR", new string('¯', 76), "[MAIN-TITLE]", "femur", "", "[SUBTITLE]", "kopje1", "[TEXT]", "text1", "",
				"------------------------------MEDIA", "[IMAGES]", "image", "[-END IMAGES-]", "", "[CUSTOM]", "custom", "[-END CUSTOM-]", "", bar }, main.Skip(at - 1).Take(21));
			// There are 15 parts of 20 lines each, with bars shared between neighbours, plus the
			// final closing bar: 301 lines.
			Assert.Equal(15 * 20 + 1, main.Length);
			Assert.Equal(bar, main.Last());
			// The renaming afterwards still uses bracketed Latin side words.
			Assert.Contains("= [\"cranium\", \"clavicula(sinister)\"", Names(s));
		}

		[Fact]
		public void PopUpListItemsAreTranslatedTheFirstOnItsLabel()
		{
			var s = new Session();
			// The waits let the scene load and the menus open before each next click.
			s.Run("select languageList Dutch", "click startButton", "wait 4", "click menuButton", "wait 1", "click quizButton", "wait 1");
			Assert.Equal(new[] { "alles", "spieren", "skelet" }, s.Get<UIPopupList>("quizTypeList").items);
			Assert.Equal("alles", s.Get<UILabel>("quizTypeLabel").text);
			// An item with no translation keeps its own text.
			s.Run("load mainScene quizTypeList.nGui_PopUpListTranslation.listInput=all,15,muscles", "wait 0.5", "click menuButton", "wait 1", "click quizButton", "wait 1");
			// Reloaded with listInput set to all, 15, muscles: 15 has no translation and stays as
			// given, while the others come back translated.
			Assert.Equal(new[] { "alles", "15", "spieren" }, s.Get<UIPopupList>("quizTypeList").items);
		}
	}
}
