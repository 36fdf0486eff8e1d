// The quiz of mainScene: begin screen and help, questions and timer, end screen.
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class QuizTests
	{
		static string Text(Session s, string name) { return s.Get<UILabel>(name).text; }
		static bool Active(Session s, string name) { return s.Host.Find(name).activeInHierarchy; }
		/// <summary>
		/// Looks up the first loaded object of type T through Unity, not through the session.
		/// </summary>
		static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }
		/// <summary>
		/// Returns every transform below parent, at any depth, without parent itself.
		/// </summary>
		static Transform[] Parts(GameObject parent) { return parent.GetComponentsInChildren<Transform>().Where(t => t != parent.transform).ToArray(); }

		/// <summary>mainScene with the quiz begin screen open through the hub's quiz button.</summary>
		static Session Begin()
		{
			var s = new Session("mainScene", platform: "Android");
			s.Run("wait 0.5");
			OpenBegin(s);
			return s;
		}

		static void OpenBegin(Session s)
		{
			// Opens the begin screen from the hub; it is also used after a quiz ends to start
			// another.
			s.Run("click menuButton", "wait 1", "click quizButton", "wait 1");
		}

		static string Start(Session s, string questions, string timer, string type)
		{
			// Each drop-down is set by its item text before the start click; six frames let the
			// first question show.
			return s.Run("select questionNumberList " + questions, "select timerList " + timer, "select quizTypeList " + type, "click quizStartButton", "frames 6");
		}

		/// <summary>The part that wears the quiz material now.</summary>
		static Transform Quizzed() { return Parts(Scenes.Skeleton).Concat(Parts(Scenes.Muscles)).Single(t => t.renderer.sharedMaterial.name == "quizSelected"); }

		/// <summary>The part's name as an answer: lower case, side words and '_' taken out.</summary>
		static string AnswerOf(Session s, Transform part)
		{
			var l = s.Get<LocalizationGeneral>("Hub");
			// The two side words are cut before underscores turn into spaces, matching how the
			// answer labels read.
			return part.name.ToLower().Replace(l.linksCompNaam, "").Replace(l.rechtsCompNaam, "").Replace("_", " ");
		}

		/// <summary>
		/// Returns the texts of answerLabel1 to answerLabel4, in button order.
		/// </summary>
		static string[] Answers(Session s) { return Enumerable.Range(1, 4).Select(i => Text(s, "answerLabel" + i)).ToArray(); }

		/// <summary>Clicks the right answer's button or a wrong one; returns the answer given.</summary>
		static string Answer(Session s, bool right, System.Collections.Generic.List<string> printed = null)
		{
			string good = AnswerOf(s, Quizzed());
			// Picks the first label equal to the right answer, or for a wrong answer the first
			// label that differs; +1 because the labels are numbered from 1.
			int i = System.Array.FindIndex(Answers(s), a => (a == good) == right) + 1;
			string given = Text(s, "answerLabel" + i);
			// Six frames let the next question come up before the caller reads the labels.
			string output = s.Run("click answerButton" + i, "frames 6");
			if (printed != null) printed.Add(output);
			return given;
		}

		[Fact]
		public void BeginScreenOpensWithTranslatedDropDownsAndHelpStacksOnce()
		{
			var s = Begin();
			var hub = Find<nGui_HubMenu>();
			Assert.True(Active(s, "quizBeginRoot"));
			// The hub pop-up root is hidden and selection is off while the begin screen shows.
			Assert.False(hub.rootMenuPopUp.activeInHierarchy);
			Assert.False(s.Get<SelectionOfObjects>("Hub").enabled);
			Assert.Equal(new[] { "5", "10", "20" }, s.Get<UIPopupList>("questionNumberList").items);
			Assert.Equal(new[] { "no timer", "10", "20", "30" }, s.Get<UIPopupList>("timerList").items);
			Assert.Equal(new[] { "all", "muscles", "skeleton" }, s.Get<UIPopupList>("quizTypeList").items);
			// The timer label starts on the first timer item.
			Assert.Equal("no timer", Text(s, "timerLabel"));

			string output = s.Run("click quizHelpButton", "wait 1");
			Assert.True(Active(s, "quizHelpRoot"));
			Assert.False(Active(s, "quizBeginRoot"));
			float[] Ys() { return Enumerable.Range(1, 4).Select(i => s.Host.Find("quizHelpText" + i).transform.localPosition.y).ToArray(); }
			float[] ys = Ys();
			for (int i = 1; i < 4; i++)
			{
				// Each text's height comes from its widget bounds; the next text must start
				// exactly that much lower, to three decimals.
				float height = NGUIMath.CalculateRelativeWidgetBounds(s.Host.Find("quizHelpText" + i).transform).extents.y * 2;
				Assert.Equal(ys[i - 1] - height, ys[i], 3);
			}
			s.Run("click quizHelpExitButton", "wait 1", "click quizHelpButton", "wait 1");
			// Opening help again leaves the positions unchanged, so the stacking happens only
			// once.
			Assert.Equal(ys, Ys());
			s.Run("click quizHelpExitButton", "wait 1");
			Assert.False(Active(s, "quizHelpRoot"));
			Assert.True(Active(s, "quizBeginRoot"));

			output += s.Run("click quizExitButton", "wait 1");
			Assert.False(Active(s, "quizBeginRoot"));
			Assert.False(s.Get<nGui_QuizBegin>("QuizBegin").enabled);
			// Quiz exit hands control back: the begin script is off, and the hub menu and its
			// pop-up root are on.
			Assert.True(hub.enabled);
			Assert.True(hub.rootMenuPopUp.activeInHierarchy);
			Assert.DoesNotContain("Error:", output);
		}

		[Fact]
		public void QuestionsAskTheQuizzedPartAndCountRightAndWrongAnswers()
		{
			var s = Begin();
			string output = Start(s, "5", "no timer", "all");
			Assert.False(Active(s, "quizTimerRoot"));
			Assert.Equal("question1/5", Text(s, "quizQuestionNrLabel"));
			Assert.Equal("good luck!", Text(s, "quizMainTextLabel"));
			string[] answers = Answers(s);
			// Four different answers are offered, one of them the quizzed part's.
			Assert.Equal(4, answers.Distinct().Count());
			Transform part = Quizzed();
			Assert.Contains(AnswerOf(s, part), answers);
			// The camera aims at the centre of the quizzed part's bounds.
			Assert.Equal(part.renderer.bounds.center, Find<TBDragOrbit>().idealPosition);

			var printed = new System.Collections.Generic.List<string>();
			Answer(s, true, printed);
			Assert.Equal("good answers:1", Text(s, "quizGoodScoreLabel"));
			// The praise text comes from a fixed set of four.
			Assert.Contains(Text(s, "quizMainTextLabel"), new[] { "nice!", "superb!", "great!", "good!" });
			Assert.Equal("question2/5", Text(s, "quizQuestionNrLabel"));

			string good = AnswerOf(s, Quizzed());
			string given = Answer(s, false, printed);
			Assert.Equal("wrong answers:1", Text(s, "quizBadScoreLabel"));
			Assert.Equal("correct answer was:" + good, Text(s, "quizMainTextLabel"));
			var quiz = s.Get<nGui_QuizMain>("QuizMain");
			Assert.Equal(new[] { good }, quiz.fouteAntwoordenLijst);
			Assert.Equal(new[] { "question 2" }, quiz.fouteAntwoordenVraagNrLijst);
			// The wrong answer's pop-up text joins the right and the given answer, each behind an
			// NGUI colour tag.
			Assert.Equal("[649d2d]correct answer was:[-]" + good + "\n[cd4444]your answer was:[-]" + given, quiz.foutePopUpTextenLijst.Single());
			Assert.DoesNotContain("Error:", output + string.Concat(printed));
		}

		[Fact]
		public void TimerRunsDownAndAQuestionLeftTooLongCountsAsWrong()
		{
			var s = Begin();
			Start(s, "3", "3", "all");   // the drop-downs' texts are parsed: 3 questions, 3 seconds each
			Assert.True(Active(s, "quizTimerRoot"));
			string good = AnswerOf(s, Quizzed());
			s.Run("wait 1.5");
			// Halfway through the 3 s, the slider is near 0.5 and the label near -1.5.
			Assert.InRange(s.Get<UISlider>("quizTimeSlider").sliderValue, 0.4f, 0.6f);
			Assert.InRange(float.Parse(Text(s, "quizTimeLabel"), System.Globalization.CultureInfo.InvariantCulture), -1.6f, -1.4f);
			Assert.Equal("wrong answers:0", Text(s, "quizBadScoreLabel"));
			// After 3.1 s plus six frames, the question has timed out.
			s.Run("wait 1.6", "frames 6");
			var quiz = s.Get<nGui_QuizMain>("QuizMain");
			Assert.Equal("wrong answers:1", Text(s, "quizBadScoreLabel"));
			Assert.Equal("correct answer was:" + good, Text(s, "quizMainTextLabel"));
			Assert.Equal("question not answered within the time limit", quiz.foutePopUpTextenLijst.Single());
			Assert.Equal("question2/3", Text(s, "quizQuestionNrLabel"));
			// An answer in time stops its count: question 3 times out once, question 2 not at all.
			Answer(s, true);
			s.Run("wait 3.2");
			// The two wrong entries are the time-outs of question 1 and question 3.
			Assert.Equal(2, quiz.fouteAntwoordenLijst.Count);
			Assert.True(Active(s, "quizEndRoot"));
			// A quiz without timer after one that ended on a time-out: a wrong answer keeps only its own entry.
			OpenBegin(s);
			Start(s, "5", "no timer", "all");
			Assert.False(Active(s, "quizTimerRoot"));
			Answer(s, false);
			Assert.StartsWith("[649d2d]correct answer was:", quiz.foutePopUpTextenLijst.Single());
		}

		[Fact]
		public void TypesLimitTheQuestionsToTheirParentOneQuizAfterAnother()
		{
			var s = Begin();
			var quiz = s.Get<nGui_QuizMain>("QuizMain");
			var offered = new System.Collections.Generic.List<string>();
			// The skeleton quiz runs first, then the all quiz; the same nGui_QuizMain is reused.
			foreach (var (type, parents) in new[] { ("skeleton", new[] { Scenes.Skeleton }), ("all", new[] { Scenes.Skeleton, Scenes.Muscles }) })
			{
				Start(s, "5", "no timer", type);
				// objectList holds every part of the listed parents in order, skeleton parts
				// before muscles.
				Assert.Equal(parents.SelectMany(Parts).Select(t => t.gameObject), quiz.objectList);
				for (int i = 0; i < 5; i++)
				{
					Assert.Contains(Quizzed().parent.gameObject, parents);
					offered.AddRange(Answers(s));
					// Right answers on questions 1, 3 and 5; wrong ones on 2 and 4.
					Answer(s, i % 2 == 0);
				}
				// Half a second after the fifth answer, the end screen is up.
				s.Run("wait 0.5");
				Assert.True(Active(s, "quizEndRoot"));
				OpenBegin(s);
			}
			// The first part of the list (cranium in both) is asked or offered too.
			Assert.Contains(AnswerOf(s, quiz.objectList[0].transform), offered);
			// Several parents listed: each of them is taken.
			quiz.onlyQuizThis = true;
			quiz.onlyQuizThisParentNr = new[] { 0, 1 };
			s.Run("send QuizMain addObjects");
			Assert.Equal(Parts(Scenes.Skeleton).Concat(Parts(Scenes.Muscles)).Select(t => t.gameObject), quiz.objectList);
		}

		[Fact]
		public void AQuizOnFewerThanFourNamesStillAsks()
		{
			var s = Begin();
			Transform[] bones = Parts(Scenes.Skeleton);
			// Renames the bones to only three names, bone0, bone1 and bone2, repeating.
			for (int i = 0; i < bones.Length; i++) bones[i].name = "bone" + i % 3;
			// Only three distinct names exist for four answer slots, yet starting must log no
			// error.
			Assert.DoesNotContain("Error:", Start(s, "5", "no timer", "skeleton"));
			Assert.Equal("question1/5", Text(s, "quizQuestionNrLabel"));
			Assert.Contains(AnswerOf(s, Quizzed()), Answers(s));
			Answer(s, true);
			Assert.Equal("good answers:1", Text(s, "quizGoodScoreLabel"));
		}

		[Fact]
		public void EndScreenShowsGradeAndOneRowAWrongAnswerWithItsPopUp()
		{
			var s = Begin();
			// Records each part's texture before the quiz, to check that the end restores them.
			var before = Parts(Scenes.Skeleton).Concat(Parts(Scenes.Muscles)).ToDictionary(t => t, t => t.renderer.sharedMaterial.mainTexture);
			Start(s, "20", "no timer", "all");
			Answer(s, true);
			// One right answer on question 1, then 19 wrong ones on questions 2 to 20.
			var given = Enumerable.Range(0, 19).Select(i => Answer(s, false)).ToArray();
			s.Run("wait 1");
			Assert.False(Active(s, "quizRoot"));
			Assert.True(Active(s, "quizEndRoot"));
			Assert.Equal("1 good", Text(s, "quizEndGoodLabel"));
			Assert.Equal("19 wrong", Text(s, "quizEndWrongLabel"));
			Assert.Equal("out of 20 questions", Text(s, "quizEndOverviewLabel"));
			// The grade is out of 10: 1 of 20 gives 0.5, shown as 0 in the grade label and 5 in
			// the decimal label.
			Assert.Equal("0", Text(s, "quizEndGradeLabel"));
			Assert.Equal("5", Text(s, "quizEndGradeDecimalLabel"));
			foreach (var p in before)
			{
				Assert.NotEqual("quizSelected", p.Key.renderer.sharedMaterial.name);
				Assert.Same(p.Value, p.Key.renderer.sharedMaterial.mainTexture);
			}
			// The grid holds one row per wrong answer: 19.
			var rows = s.Host.Find("quizEndWrongAnswersGrid").transform.Cast<Transform>().ToArray();
			Assert.Equal(19, rows.Length);
			Assert.True(rows[1].localPosition.y < rows[0].localPosition.y);

			// Row 2 is the third wrong answer; since question 1 was right, it belongs to question
			// 4, and given[2] is its answer.
			s.Run("click 2/backgroundText", "frames 2");
			Assert.True(Active(s, "quizEndPopUpRoot"));
			Assert.False(Active(s, "quizEndRoot"));
			Assert.Equal("question 4", Text(s, "quizEndPopUpTitle"));
			Assert.EndsWith("[cd4444]your answer was:[-]" + given[2], Text(s, "quizEndPopUpText"));
			s.Run("click quizEndPopUpOkButton", "frames 2");
			Assert.False(Active(s, "quizEndPopUpRoot"));
			Assert.True(Active(s, "quizEndRoot"));

			// The exit applies the display settings again.
			var orbit = Find<TBDragOrbit>();
			string output = s.Run("click quizEndExitButton", "wait 1.5");
			Assert.DoesNotContain("Error:", output);
			Assert.False(Active(s, "quizEndRoot"));
			Assert.False(s.Get<nGui_QuizEnd>("QuizEnd").enabled);
			Assert.True(s.Get<SelectionOfObjects>("Hub").enabled);
			// Exit aims the camera back at the skeleton's parent from distance 12, and the
			// wrong-answer grid is emptied.
			Assert.Equal(Scenes.Skeleton.transform.parent.position, orbit.idealPosition);
			Assert.Equal(12f, orbit.idealDistance);
			Assert.Empty(s.Host.Find("quizEndWrongAnswersGrid").transform.Cast<Transform>());
		}
	}
}
