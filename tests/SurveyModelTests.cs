/*
 * Tests of the survey model. BuildSurvey makes one sample survey, and most tests send it through
 * XML with ToXmlString and LoadFromXml, or through a DataSet with ThroughDataSet, then read the
 * copy back. The checks cover structure, translations, the ID counters, validation, quota
 * messages, info rows and subject scores. Other tests check how font sizes and text dates are read
 * under different cultures, and how web button definitions are stored. Tests that change the
 * thread culture put the old one back in a finally block.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using SurveyToGo.Logic;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The class has no fields, so each test builds and changes only its own survey.
	/// </summary>
	public class SurveyModelTests
	{
		/// <summary>
		/// Two chapters, a single-choice question with three answers, a multi-topic question
		/// answered on a scale, a root score over the first question and a second language.
		/// </summary>
		private static Survey BuildSurvey(out int outLangID)
		{
			// Every ID here comes from one of the survey's GetNext counters, so the IDs stay
			// distinct from those of anything added to the survey later.
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = "Store visit";
			survey.PromptOnSubmit = true;
			survey.SurveyMode = eSurveyMode.Production;

			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			Chapter shelf = survey.RootChapter.Chapters.AddNew();
			shelf.ID = survey.GetNextChapterID();
			shelf.Name = "Shelf";
			// Index updating runs once both chapters are in the root chapter.
			survey.UpdateChapterIndices();

			SurveyScale scale = survey.SurveyScales.AddNew();
			scale.ScaleID = survey.GetNextScaleID();
			scale.Name = "Agree";
			// The scale's answer list is set up before any answer is added to it.
			scale.InitAnswers();
			foreach (string text in new string[] { "Agree", "Neutral", "Disagree" })
			{
				Answer ans = scale.Answers.AddNew();
				// Each ID is the 1-based count read right after AddNew, and Index is the 0-based
				// position: Agree gets ID 1 and Index 0, Disagree gets ID 3 and Index 2.
				ans.ID = scale.Answers.Count;
				ans.Index = scale.Answers.Count - 1;
				ans.Text = text;
			}

			Question brand = survey.Questions.AddNew(eQuestionType.eqtAmerican);
			brand.ID = survey.GetNextQuesID();
			brand.ChapterID = intro.ID;
			brand.mText = "Which brand?";
			brand.VariableName = "BRAND";
			foreach (string text in new string[] { "Alpha", "Beta", "Gamma" })
			{
				Answer ans = brand.Answers.AddNew();
				ans.ID = brand.Answers.Count;
				ans.Index = brand.Answers.Count - 1;
				ans.Text = text;
				// Coding follows the same count, so Alpha, Beta and Gamma are coded 1, 2 and 3.
				ans.Coding = brand.Answers.Count;
			}

			Question rating = survey.Questions.AddNew(eQuestionType.eqtMultiTopics);
			rating.ID = survey.GetNextQuesID();
			rating.ChapterID = shelf.ID;
			rating.mText = "Rate the shelf";
			rating.VariableName = "SHELF";
			// The multi-topic question takes its answers from the scale and gets no answer list of
			// its own; only its topics are added below.
			rating.SetQuestionAnswerScale(scale.ScaleID, false);
			foreach (string text in new string[] { "Clean", "Full" })
			{
				Topic topic = rating.Topics.AddNew();
				topic.ID = rating.Topics.Count;
				topic.Index = rating.Topics.Count - 1;
				topic.Text = text;
			}

			Score total = new Score(survey);
			total.ScoreID = survey.GetNextScoreID();
			total.Name = "Total";
			total.IsRoot = true;
			// The parts list is set up before the single part is added; the tests later check that
			// part's weight of 2.
			total.InitScoreParts();
			ScorePart part = new ScorePart(total);
			part.ChildID = brand.ID;
			part.ScorePartType = eScorePartType.Question;
			part.Weight = 2;
			total.ScoreParts.Add(part);
			survey.Scores.Add(total);

			// The first language gets no LangID; only the French one takes one from the counter,
			// and that ID is handed back so tests can switch to it.
			survey.SurveyLanguages.AddNew().Name = "English";
			SurveyLanguage french = survey.SurveyLanguages.AddNew();
			french.LangID = survey.GetNexLangID();
			french.Name = "Francais";
			french.LangNetCode = "fr";
			outLangID = french.LangID;

			// Order matters: with CurrentLanguageID at -1 the T setters write the native text, and
			// after switching to French the same setters store the French translation. Setting -1
			// again leaves the survey showing native texts.
			survey.PromptOnSubmitTextT = "Submit now?";
			survey.CurrentLanguageID = french.LangID;
			brand.TranslatedText = "Quelle marque ?";
			survey.PromptOnSubmitTextT = "Envoyer ?";
			survey.CurrentLanguageID = -1;
			return survey;
		}

		/// <summary>
		/// SaveToDataSet and LoadFromDataSet work on a Surveys list, so the survey is wrapped in a
		/// list and the first loaded survey is returned.
		/// </summary>
		private static Survey ThroughDataSet(Survey inSurvey)
		{
			Surveys list = new Surveys();
			list.Add(inSurvey);
			DataSet set = new DataSet();
			list.SaveToDataSet(ref set);
			Surveys back = new Surveys();
			back.LoadFromDataSet(set);
			return back[0];
		}

		[Fact]
		public void SurveyRoundTripsThroughXml()
		{
			int french;
			Survey survey = BuildSurvey(out french);

			Survey back = new Survey();
			back.LoadFromXml(survey.ToXmlString(), false);

			// Structure is compared both ways, so neither side may hold parts the other lacks.
			Assert.True(back.IsSameStructure(survey));
			Assert.True(survey.IsSameStructure(back));
			Assert.Equal(survey.ID, back.ID);
			Assert.Equal("Store visit", back.mName);
			Assert.True(back.PromptOnSubmit);
			// PromptOnCancel is never set, so this checks that a default value also survives the
			// trip.
			Assert.False(back.PromptOnCancel);
			Assert.Equal(eSurveyMode.Production, back.SurveyMode);

			Assert.Equal(new string[] { "Intro", "Shelf" }, new string[] { back.RootChapter.Chapters[0].Name, back.RootChapter.Chapters[1].Name });
			Question brand = back.Questions.GetQuestionByID(survey.Questions[0].ID);
			Assert.Equal("Which brand?", brand.mText);
			Assert.Equal("Intro", brand.Chapter.Name);
			Assert.Equal(3, brand.Answers.Count);
			Assert.Equal("Gamma", brand.Answers[2].Text);
			Assert.Equal(2, back.Questions[1].Topics.Count);
			Assert.Equal("Disagree", back.SurveyScales[0].Answers[2].Text);
			Assert.Equal(brand.ID, back.RootScore.ScoreParts[0].ChildID);
			Assert.Equal(2, back.RootScore.ScoreParts[0].Weight);

			Assert.Equal(2, back.SurveyLanguages.Count);
			// Right after loading, the native language is current, so the translated properties
			// give the native texts until French is chosen.
			Assert.Equal("Which brand?", brand.TranslatedText);
			Assert.Equal("Submit now?", back.PromptOnSubmitTextT);
			back.SetCurrentLanguageByID(french);
			Assert.Equal("Quelle marque ?", brand.TranslatedText);
			Assert.Equal("Envoyer ?", back.PromptOnSubmitTextT);
			// The property without the T suffix keeps the native text even while French is
			// current.
			Assert.Equal("Submit now?", back.PromptOnSubmitText);
			// No French answer texts: the native texts show.
			Assert.Equal("Alpha", brand.Answers[0].TranslatedText);
		}

		[Fact]
		public void ChangedStructureIsNotTheSame()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			Survey copy = survey.Clone();
			Assert.True(copy.IsSameStructure(survey));

			// A fourth answer, with ID 4 and Index 3, in the copy alone is enough to make the
			// structures differ.
			Answer added = copy.Questions[0].Answers.AddNew();
			added.ID = 4;
			added.Index = 3;
			Assert.False(copy.IsSameStructure(survey));
		}

		[Fact]
		public void QuestionIDsAreNotReusedAfterDelete()
		{
			Survey survey = new Survey();
			Question first = survey.Questions.AddNew(eQuestionType.eqtYesNo);
			first.ID = survey.GetNextQuesID();
			Question second = survey.Questions.AddNew(eQuestionType.eqtYesNo);
			second.ID = survey.GetNextQuesID();
			// The counter hands out 1 and then 2.
			Assert.Equal(new int[] { 1, 2 }, new int[] { first.ID, second.ID });

			survey.Questions.Remove(1);
			Survey back = ThroughDataSet(survey);
			// After a removal and a DataSet round trip, the next ID is still one past the highest
			// ID handed out before, so a deleted question's ID is not given out again.
			Assert.Equal(3, back.GetNextQuesID());
		}

		[Fact]
		public void VariableNamesMustBeUniqueInTheSurvey()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			Question brand = survey.Questions[0];
			Question rating = survey.Questions[1];

			// The second argument is a question ID left out of the check: BRAND clashes with every
			// question, but not when brand itself is left out.
			Assert.False(survey.IsUniqueVarName("BRAND", -1));
			Assert.True(survey.IsUniqueVarName("BRAND", brand.ID));
			Assert.True(survey.IsUniqueVarName("STORE", -1));
			Assert.True(survey.ValidateQuestion(rating));

			rating.VariableName = "BRAND";
			// Taking the other question's variable name makes validation fail and puts the reason
			// in InvalidError.
			Assert.False(survey.ValidateQuestion(rating));
			Assert.Contains("not unique", rating.InvalidError);
		}

		[Fact]
		public void ChapterIteratingOverAMissingScaleIsInvalid()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			Chapter shelf = survey.RootChapter.Chapters[1];
			Assert.True(survey.ValidateChapter(shelf));

			shelf.IterationSourceIsScale = true;
			// The iteration source is now a scale ID that no scale of the survey has.
			shelf.ListSourceId = 99;
			Assert.False(survey.ValidateChapter(shelf));
			Assert.Contains("Iteration scale does not exist", shelf.InvalidError);
		}

		[Fact]
		public void NewIdAndDeletedStateReachTheNestedRows()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			// A fresh ID and the Deleted flag are set on the survey itself; the asserts check that
			// nested rows still load under them, including the French text.
			survey.ID = Guid.NewGuid();
			survey.Deleted = true;

			Survey back = ThroughDataSet(survey);
			Assert.True(back.Deleted);
			Assert.Equal(2, back.Questions.Count);
			Assert.Equal(3, back.Questions[0].Answers.Count);
			Assert.Equal(2, back.RootChapter.Chapters.Count);
			Assert.Equal(3, back.SurveyScales[0].Answers.Count);
			back.SetCurrentLanguageByID(french);
			Assert.Equal("Quelle marque ?", back.Questions[0].TranslatedText);
		}

		[Fact]
		public void QuotaMessageFallsBackToTheDefaultLanguage()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			// While the native language is current, only "Quota full" is given for bucket 7.
			survey.SetTranslatedBucketMessage(7, null, "Quota full");
			survey.SetCurrentLanguageByID(french);
			// French has no text of its own yet, so the native message shows.
			Assert.Equal("Quota full", survey.GetTranslatedBucketMessage(7, null));

			survey.SetTranslatedBucketMessage(7, "Quota full", "Quota atteint");
			Assert.Equal("Quota atteint", survey.GetTranslatedBucketMessage(7, null));
			// Storing empty strings brings back the native message under French.
			survey.SetTranslatedBucketMessage(7, string.Empty, string.Empty);
			Assert.Equal("Quota full", survey.GetTranslatedBucketMessage(7, null));
		}

		[Fact]
		public void IndexRowCarriesTheSummary()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			survey.GlobalQuotas = true;
			// The info row copies the summary fields, including GlobalQuotas, which was set just
			// before.
			SurveyInfoRow row = survey.NewSurveyInfoRow();
			Assert.Equal(survey.ID, row.ID);
			Assert.Equal("Store visit", row.mName);
			Assert.Equal(eSurveyMode.Production, row.SurveyMode);
			Assert.True(row.GlobalQuotas);

			Survey fromRow = Survey.NewFromInfoRow(row);
			Assert.Equal(survey.ID, fromRow.ID);
			Assert.True(fromRow.GlobalQuotas);
			// A survey made from an info row has the summary fields but no questions.
			Assert.Equal(0, fromRow.Questions.Count);
		}

		/// <summary>
		/// A part added to a score the survey already holds (as the designer's score editor adds one)
		/// is saved with the survey and comes back.
		/// </summary>
		[Fact]
		public void APartAddedToAScoreOfTheSurveyComesBack()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			Question rating = survey.Questions[1];
			// The part is tied to the survey's existing root score rather than to a new score.
			ScorePart part = new ScorePart(survey.RootScore);
			part.ChildID = rating.ID;
			part.ScorePartType = eScorePartType.Question;
			part.Weight = 3;
			survey.RootScore.ScoreParts.Add(part);

			Survey back = new Survey();
			back.LoadFromXml(survey.ToXmlString(), false);
			Assert.Equal(2, back.RootScore.ScoreParts.Count);
			Assert.NotNull(back.RootScore.ScoreParts.GetScorePart(eScorePartType.Question, rating.ID));
		}

		/// <summary>
		/// A font of the PC properties as the designer stores it (its size written with the writer's
		/// decimal separator, e.g. 9.75 on an English and 9,75 on a German machine) keeps its size where
		/// it is read under either culture.
		/// </summary>
		[Fact]
		public void AStoredFontKeepsItsSizeUnderAnotherCulture()
		{
			// The culture is saved first so the finally block can restore it for other tests on
			// this thread.
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			try
			{
				foreach (string culture in new[] { "en-US", "de-DE" })
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
					// Both decimal separators are tried under both cultures, four reads in all.
					// Each one must give 9.75 from the second field and Bold from the third.
					foreach (string stored in new[] { "Tahoma;9.75;True;False;False;False;3", "Tahoma;9,75;True;False;False;False;3" })
					{
						FontSerializer font = new FontSerializer();
						font.SetFromString(stored);
						Assert.Equal(9.75f, font.Size);
						Assert.True(font.Bold);
					}
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		/// <summary>
		/// A date answer kept as text (as a results table's edited cell sends it) is read in the
		/// order of the culture's short date: August dates under en-US and en-GB.
		/// </summary>
		[Fact]
		public void AStoredTextDateIsReadInTheCulturesOrder()
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			try
			{
				// Each entry holds a culture, then the 15 August date and the 5 August date
				// written in that culture's order; the 5 August dates only parse right if day and
				// month are read in the culture's order.
				foreach (string[] pair in new[] { new[] { "en-US", "8/15/2020", "8/5/2020" }, new[] { "en-GB", "15/8/2020", "5/8/2020" } })
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(pair[0]);
					SubjectAnswer answer = new SubjectAnswer();
					// The third argument is the answer text; the other arguments are passed as in
					// the other tests.
					answer.Init(1, 1, pair[1], "", "", false, -1, -1);
					Assert.Equal(new DateTime(2020, 8, 15), answer.DateTimeAnswer);
					answer.Init(1, 1, pair[2], "", "", false, -1, -1);
					Assert.Equal(new DateTime(2020, 8, 5), answer.DateTimeAnswer);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		/// <summary>
		/// The score is found by a linear search of SubjectScores; a missing score throws, so the
		/// test fails instead of reading 0.
		/// </summary>
		private static decimal ScoreOf(Subject inSubject, int inScoreID)
		{
			foreach (SubjectScore score in inSubject.SubjectScores)
			{
				if (score.ScoreID == inScoreID)
					return score.Score;
			}
			throw new Exception("No score " + inScoreID);
		}

		/// <summary>
		/// A subject's scores as the field client and the results import work them out: a matrix
		/// question in the root score scores the weighted average of its answered rows (80, 40 and a
		/// row left blank give 60).
		/// </summary>
		[Fact]
		public void AMatrixQuestionScoresTheAverageOfItsRows()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			foreach (Answer ans in survey.Questions[0].Answers)
				ans.Score = 100;
			Question matrix = survey.Questions.AddNew(eQuestionType.eqtMatrix);
			matrix.ID = survey.GetNextQuesID();
			// The matrix goes into the second chapter, and its three topics are the rows scored in
			// the subject's answer.
			matrix.ChapterID = survey.RootChapter.Chapters[1].ID;
			matrix.mText = "Rate the facings";
			foreach (string text in new string[] { "Front", "Back", "Side" })
			{
				Topic topic = matrix.Topics.AddNew();
				topic.ID = matrix.Topics.Count;
				topic.Index = matrix.Topics.Count - 1;
				topic.Text = text;
			}
			ScorePart part = new ScorePart(survey.RootScore);
			part.ChildID = matrix.ID;
			part.ScorePartType = eScorePartType.Question;
			part.Weight = 1;
			survey.RootScore.ScoreParts.Add(part);

			Subject subject = new Subject(1, survey.ID, Guid.NewGuid());
			// The answer holds one value per row, separated by commas and ending in a comma; -1
			// marks the row left blank.
			subject.SubjectAnswers.AddNew().Init(matrix.ID, 1, "80,40,-1,", "", "", false, -1, -1);
			ScoreModel model = new ScoreModel();
			// Init must succeed before CalcSubjectScores, which writes its results into the
			// subject's SubjectScores.
			Assert.True(model.Init(survey));
			model.CalcSubjectScores(subject);

			Assert.Equal(60m, ScoreOf(subject, survey.RootScore.ScoreID));
		}

		/// <summary>
		/// A survey with a scoring chapter but no root score (its only score is not the root) still
		/// gets its scores worked out, as the results import does for each imported row.
		/// </summary>
		[Fact]
		public void ASurveyWithAScoringChapterButNoRootScoreIsScored()
		{
			int french;
			Survey survey = BuildSurvey(out french);
			foreach (Answer ans in survey.Questions[0].Answers)
				ans.Score = 10 * ans.ID;
			Score total = survey.RootScore;
			// The survey now has no root score; the Shelf chapter is marked as a scoring chapter.
			total.IsRoot = false;
			survey.RootChapter.Chapters[1].IsScoringCatagory = true;

			Subject subject = new Subject(1, survey.ID, Guid.NewGuid());
			subject.SubjectAnswers.AddNew().Init(survey.Questions[0].ID, 1, "2", "", "", false, -1, -1);
			ScoreModel model = new ScoreModel();
			Assert.True(model.Init(survey));
			model.CalcSubjectScores(subject);

			Assert.Equal(20m, ScoreOf(subject, total.ScoreID));
		}

		/// <summary>
		/// The designer's web client page reads and writes the Next, Done and Back buttons only: a
		/// Stop button stored with the instance keeps its definition when the page saves.
		/// </summary>
		[Fact]
		public void AStoredCustomButtonThatWasNotReadIsSavedUnchanged()
		{
			WebInstanceProps props = new WebInstanceProps(5);
			WebInstanceProp web = props.AddNew();
			// Only the Stop button's stored text is set; it is never read into a button object
			// before saving.
			web.StopBtnCustom = "Red;White;Pause";
			web.GetBtn(eCustomButton.Next, true).Caption = "Go on";

			DataSet set = new DataSet();
			Assert.True(props.SaveToDataSet(ref set));
			WebInstanceProps back = new WebInstanceProps(5);
			Assert.True(back.LoadFromDataSet(set));

			Assert.Equal("Go on", back[0].GetBtn(eCustomButton.Next).Caption);
			Assert.Equal("Pause", back[0].GetBtn(eCustomButton.Stop).Caption);
			// The stored text gives back its caption and its fore colour after the DataSet round
			// trip.
			Assert.Equal(System.Drawing.Color.Red, back[0].GetBtn(eCustomButton.Stop).ForeColor);
		}
	}
}
