// The example host's quiz panels of "mainScene": the begin screen with its help pop-up, the quiz
// itself and its end screen, each script disabled on an object of its own with its root inactive.
using System.Collections.Generic;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		static partial void BuildQuiz()
		{
			// Begin screen: three drop-downs (items as the guiScripts keys have them) and three buttons.
			GameObject beginRoot = Inactive(Obj("quizBeginRoot", UiRoot));
			Sprite("quizBeginBackground", beginRoot, 0, 0, 600, 460);
			Label("quizBeginTitle", beginRoot, "quiz", 0, 190, 30);
			// Each call makes a clickable list button with a label showing items[0], so items must
			// not be empty. The popup and the translation component each get a separate list
			// holding the items.
			GameObject Dropdown(string name, float y, params string[] items)
			{
				GameObject list = Button(name + "List", beginRoot, 100, y, 200, 40);
				GameObject label = Label(name + "Label", beginRoot, items[0], 100, y);
				Add<UIPopupList>(list, p => { p.items = new List<string>(items); p.selection = items[0]; });
				Add<nGui_PopUpListTranslation>(list, t => { t.Label = label; t.listInput = new List<string>(items); });
				return list;
			}
			Add<nGui_QuizBegin>(Obj("QuizBegin", UiRoot), b =>
			{
				b.rootQuizBeginGui = beginRoot;
				// The three drop-downs stand 80 px apart, at y 120, 40 and -40.
				b.dropDownQuestNrs = Dropdown("questionNumber", 120, "5", "10", "20");
				b.dropDownTimer = Dropdown("timer", 40, "no timer", "10", "20", "30");
				b.dropDownType = Dropdown("quizType", -40, "all", "muscles", "skeleton");
				b.helpButton = Button("quizHelpButton", beginRoot, -180, -170, 140, 40);
				b.startButton = Button("quizStartButton", beginRoot, 0, -170, 140, 40);
				b.exitButton = Button("quizExitButton", beginRoot, 180, -170, 140, 40);
				b.enabled = false;
			});

			// Its help pop-up: text blocks in a draggable window, stacked by the script.
			GameObject helpRoot = Inactive(Obj("quizHelpRoot", UiRoot));
			Sprite("quizHelpBackground", helpRoot, 0, 0, 600, 460);
			GameObject window = Obj("quizHelpWindow", helpRoot, 0, 160);
			Add<UIPanel>(window, p => p.clipRange = new Vector4(0, -140, 540, 320));
			Add<UIDraggablePanel>(window);
			string[] help =
			{
				"Pick how many questions, a timer and which parts, then press start.",
				"Each question colours one part of the model and turns the camera toward it; tap the button with its name.",
				"A right answer adds to the good count, a wrong one to the wrong count; with a timer, a question left until the time is up counts as wrong.",
				"At the end you see your grade and every wrong answer; tap a row to see the question again.",
			};
			var blocks = new GameObject[help.Length];
			for (int i = 0; i < help.Length; i++)
			{
				// Every block starts at 0,0, and the script stacks them. Their line width of 520
				// fits inside the window's 540 clip width.
				blocks[i] = Label("quizHelpText" + (i + 1), window, help[i], 0, 0);
				blocks[i].GetComponent<UILabel>().lineWidth = 520;
			}
			Add<nGui_QuizBeginHelpPopUp>(Obj("QuizBeginHelp", UiRoot), h =>
			{
				h.rootHelpPopUP = helpRoot;
				h.draggableWindow = window;
				h.exitButon = Button("quizHelpExitButton", helpRoot, 0, -190, 140, 40);
				h.textBlocks = blocks;
				h.enabled = false;
			});

			// The quiz: four answer buttons with their labels, the scores, texts and the timer. The
			// timer root lies beside the quiz root, which the quiz switches after the timer root.
			GameObject quizRoot = Inactive(Obj("quizRoot", UiRoot));
			// The timer root lies under UiRoot 300 px up, outside quizRoot.
			GameObject timerRoot = Inactive(Obj("quizTimerRoot", UiRoot, 0, 300));
			GameObject slider = Sprite("quizTimeSlider", timerRoot, 0, 0, 400, 20);
			Add<UISlider>(slider);
			var buttons = new GameObject[4];
			var labels = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				// A 2x2 grid: buttons 1 and 2 on the upper row at y -230, buttons 3 and 4 below at
				// -300, left column at x -170 and right at x 170.
				float x = i % 2 == 0 ? -170 : 170, y = i < 2 ? -230 : -300;
				buttons[i] = Button("answerButton" + (i + 1), quizRoot, x, y, 320, 56);
				labels[i] = Label("answerLabel" + (i + 1), quizRoot, "", x, y);
			}
			Add<nGui_QuizMain>(Obj("QuizMain", UiRoot), q =>
			{
				q.rootNguiQuiz = quizRoot;
				q.button01 = buttons[0]; q.button02 = buttons[1]; q.button03 = buttons[2]; q.button04 = buttons[3];
				q.buttonLabel1 = labels[0]; q.buttonLabel2 = labels[1]; q.buttonLabel3 = labels[2]; q.buttonLabel4 = labels[3];
				q.goodScoreLabel = Label("quizGoodScoreLabel", quizRoot, "", -380, 340);
				q.badScoreLabel = Label("quizBadScoreLabel", quizRoot, "", -380, 310);
				q.mainTextLabel = Label("quizMainTextLabel", quizRoot, "", 0, -160, 24);
				q.questionNrLabel = Label("quizQuestionNrLabel", quizRoot, "", 0, 340, 24);
				// Under UiRoot rather than quizRoot, so its active state does not depend on
				// quizRoot's.
				q.loadingLabel = Inactive(Label("quizLoadingLabel", UiRoot, "loading...", 0, 0, 30));
				q.timerRoot = timerRoot;
				q.timeLabel = Label("quizTimeLabel", timerRoot, "", 240, 0);
				q.timeSlider = slider;
				q.quizTextureGlobal = Tex("quizTexture");
				q.quizMatSelected = Mat("quizSelected", "Diffuse", Tex("quizSelected"));
				q.goodSound = Clip("quizGood");
				q.badSound = Clip("quizBad");
				q.enabled = false;
			});
			// The Hub's adjuster gets the first answer button as background and all four answer
			// labels.
			var adjust = Hub.GetComponent<nGui_adjustXYofWidgetBasedOnElement>();
			adjust.background01 = buttons[0];
			adjust.label01 = labels[0]; adjust.label02 = labels[1]; adjust.label03 = labels[2]; adjust.label04 = labels[3];

			// The end screen: grade, counts, a clipped panel whose grid gets one row a wrong answer,
			// and the row's pop-up beside it (the script switches the two roots).
			GameObject endRoot = Inactive(Obj("quizEndRoot", UiRoot));
			Sprite("quizEndBackground", endRoot, 0, 0, 600, 560);
			GameObject panel = Obj("quizEndWrongAnswersPanel", endRoot, 0, 0);
			Add<UIPanel>(panel, p => p.clipRange = new Vector4(0, -60, 500, 240));
			GameObject grid = Obj("quizEndWrongAnswersGrid", panel, 0, 40);
			// The row prefab is a label plus a 460x30 clickable background that carries the
			// wrong-answer component; it becomes a prefab where it is assigned below.
			GameObject row = Obj("quizEndWrongAnswerRow");
			Label("wrongAwnser", row, "", 0, 0);
			Add<nGui_QuizEndWongAwnserPref>(Button("backgroundText", row, 0, 0, 460, 30));
			GameObject popUpRoot = Inactive(Obj("quizEndPopUpRoot", UiRoot));
			Sprite("quizEndPopUpBackground", popUpRoot, 0, 0, 500, 300);
			GameObject drag = Obj("quizEndPopUpWindow", popUpRoot, 0, 40);
			Add<UIPanel>(drag, p => p.clipRange = new Vector4(0, 0, 460, 160));
			Add<UIDraggablePanel>(drag);
			Add<nGui_QuizEnd>(Obj("QuizEnd", UiRoot), e =>
			{
				e.quizEndRoot = endRoot;
				e.quizEndWrongAwnsersPanel = panel;
				e.WrongAwnsersGrid = grid;
				e.PrefabWrongAwnser = Prefab(row);
				e.gradeLabel = Label("quizEndGradeLabel", endRoot, "", -20, 220, 60);
				e.gradeLabelDecimal = Label("quizEndGradeDecimalLabel", endRoot, "", 30, 230, 30);
				e.overviewLabel = Label("quizEndOverviewLabel", endRoot, "", 0, 160);
				e.numberOfGood = Label("quizEndGoodLabel", endRoot, "", -120, 120);
				e.numberOfWrong = Label("quizEndWrongLabel", endRoot, "", 120, 120);
				e.exitButton = Button("quizEndExitButton", endRoot, 0, -240, 140, 40);
				e.PopUpRoot = popUpRoot;
				e.PopUpDragPanel = drag;
				e.PopUpwindowTitleLabel = Label("quizEndPopUpTitle", popUpRoot, "", 0, 120, 24);
				e.popUpText = Label("quizEndPopUpText", drag, "", 0, 0);
				// 440 fits inside the pop-up window's 460 clip width.
				e.popUpText.GetComponent<UILabel>().lineWidth = 440;
				e.PopUpOkButton = Button("quizEndPopUpOkButton", popUpRoot, 0, -120, 140, 40);
				e.enabled = false;
			});

			// Only the begin, help and end roots are added to InputPanels; the quiz, timer and
			// pop-up roots are not.
			InputPanels.Add(beginRoot);
			InputPanels.Add(helpRoot);
			InputPanels.Add(endRoot);
		}
	}
}
