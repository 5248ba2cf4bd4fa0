/*
 * Builds an in-memory tree of chapters, questions, answers and topics, then writes the whole tree
 * into a SurveyEngine in one pass. FastSurvey keeps a cursor chapter: AddQuestion appends to it,
 * AddSubChapter nests a new chapter under it and moves into it, and GoBackChapter climbs one
 * level. EnterQuestionsIntoEngine starts at the root. Each chapter writes its own questions first
 * and then recurses into each sub-chapter. Each question's type is inferred from which of its
 * lists are filled.
 */
using System.Collections.Generic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.FastEnter
{
	//fast-enter-style survey; data items are hanging together, do not need to
	//care about the order in which they are inserted into the engine. 
	public class FastSurvey
	{
		/// <summary>
		/// Cursor chapter that AddQuestion and AddSubChapter act on. It starts at the root and is
		/// never null.
		/// </summary>
		FastChapter mCurrChapter;
		FastChapter mRootChapter = new FastChapter();

		public FastSurvey()
		{
			mCurrChapter = mRootChapter;
		}

		public void AddQuestion(FastQuestion inQ)
		{
			mCurrChapter.Questions.Add(inQ);
		}

		public void EnterQuestionsIntoEngine(SurveyEngine inEngine)
		{
			mRootChapter.EnterQuestionsIntoEngine(inEngine);
		}
		//Higher-level Chapter magic
		public void AddChapter(string inName)
		{
			//Assuming that latest is where we want to go back to
			GoBackChapter();
			// Makes a sibling by stepping back one level first. For example, AddChapter("A") then
			// AddChapter("B") gives root→A and root→B. At the root the step back does nothing, so
			// the chapter nests under the root.
			AddSubChapter(inName);
		}

		public void GoBackChapter()
		{
			// Only the root has a null Parent, so going back from the root leaves the cursor
			// there.
			if (mCurrChapter.Parent != null)
			{
				mCurrChapter = mCurrChapter.Parent;
			}
		}

		public void AddSubChapter(string inName)
		{
			FastChapter lNewChapter = new FastChapter();
			lNewChapter.Text = inName;
			lNewChapter.Parent = mCurrChapter;

			mCurrChapter.Chapters.Add(lNewChapter);
			// Moving the cursor means questions added afterwards land in this new chapter.
			mCurrChapter = lNewChapter;

		}

	}


	//base class: ID and text in one.
	public class FastBase
	{
		public string ID;
		public string Text;

		public void SetFromItem(TextItem inItem)
		{
			ID = inItem.ID;
			Text = inItem.Text;
		}
	}

	public class FastQuestion:FastBase
	{

		public void SetAnswersFromItems(TextItem[] inItems)
		{
			FastAnswer lAnswer;

			foreach (TextItem lItem in inItems)
			{
				lAnswer = new FastAnswer();
				lAnswer.SetFromItem(lItem);
				Answers.Add(lAnswer);
			}
		}

		internal void SetTopicsFromItems(TextItem[] inItems)
		{
			FastTopic lTopic;
			foreach (TextItem lItem in inItems)
			{
				lTopic = new FastTopic();
				lTopic.SetFromItem(lItem);
				Topics.Add(lTopic);
			}
		}
		//find question type by checking which items are there
		public SurveyToGo.Logic.eQuestionType QuestionType
		{
			get
			{
				SurveyToGo.Logic.eQuestionType lType;
				lType = SurveyToGo.Logic.eQuestionType.eqtAmerican;

				// Topics are checked before answers. A question with both becomes a matrix, and
				// one with neither stays American.
				if (Topics.Count > 0)
				{
					lType = SurveyToGo.Logic.eQuestionType.eqtMatrix;
				}
				else
					if (Answers.Count > 0)
					{
						lType = SurveyToGo.Logic.eQuestionType.eqtMultiSelect;
					}

				return lType;
			}
		}

		public void WriteToQuestion(SurveyToGo.Logic.Question inQuestion)
		{
			// An empty ID leaves the question's existing ShortID untouched.
			if (ID != "")
			{
				inQuestion.ShortID = ID;
			}

			inQuestion.mText = Text;

			if (Topics.Count > 0)
			{
				SurveyToGo.Logic.Topic lTopic;
				int lIndex = 0;

				inQuestion.InitTopics();

				foreach (FastTopic lTopicMask in Topics)
				{
					lTopic = inQuestion.Topics.AddNew();
					// Indexes run from 0 in list order. IDs come from the question's own counter.
					lTopic.Index = lIndex++;
					lTopic.ID = inQuestion.GetNextTopicID();

					lTopicMask.WriteToTopic(lTopic);
				}
			}

			if (Answers.Count > 0)
			{
				SurveyToGo.Logic.Answer lAnswer;
				int lIndex = 0;

				inQuestion.InitAnswers();


				foreach (FastAnswer lAnswerMask in Answers)
				{
					lAnswer = inQuestion.Answers.AddNew();
					lAnswer.Index = lIndex++;
					lAnswer.ID = inQuestion.GetNextAnswerID();

					lAnswerMask.WriteToAnswer(lAnswer);
				}
			}			
		}

		public List<FastAnswer> Answers = new List<FastAnswer>();
		public List<FastTopic> Topics = new List<FastTopic>();
	}

	public class FastChapter:FastBase
	{
		public FastChapter Parent;//optional parent

		public void EnterQuestionsIntoEngine(SurveyEngine inEngine)
		{
			SurveyToGo.Logic.Question lQuestion;
			//questions
			foreach (FastQuestion lQuestionMask in Questions)
			{
				// The type is computed from the filled lists before any data is written.
				lQuestion = inEngine.AddNewQuestion(lQuestionMask.QuestionType);
				lQuestionMask.WriteToQuestion(lQuestion);
				// Told as the question editor tells a changed text: the tree labels the new question with it.
				inEngine.DoQuesDataChanged(lQuestion);
			}

			//Chapters
			SurveyToGo.Logic.Chapter lChapter = (inEngine.CurrChapter == null) ? inEngine.Survey.RootChapter : inEngine.CurrChapter;

			// The chapter the engine was positioned at on entry. Returning to it after each
			// subtree makes the next sub-chapter a sibling instead of nesting it inside the
			// previous one.
			SurveyToGo.Logic.Chapter lNewChapter;
			foreach (FastChapter lChapterMask in Chapters)
			{
				lNewChapter = inEngine.AddNewChapter((true));//is sub chapter								
				lNewChapter.Name = lChapterMask.Text;								
				// The recursion relies on the engine now being positioned in the chapter just
				// added, so nested questions and chapters go there.
				lChapterMask.EnterQuestionsIntoEngine(inEngine);
				inEngine.GotoChapter(lChapter);
			}
		}

		public List<FastQuestion> Questions = new List<FastQuestion>();
		public List<FastChapter> Chapters = new List<FastChapter>();
	}

	public class FastAnswer:FastBase
	{
		public void WriteToAnswer(SurveyToGo.Logic.Answer inAnswer)
		{
			if (ID != "")
			{
				inAnswer.ShortID = ID;		
			}

			inAnswer.Text = Text;
		}
	}

	public class FastTopic:FastBase
	{

		public void WriteToTopic(SurveyToGo.Logic.Topic inTopic)
		{
			if (ID != "")
			{
				inTopic.ShortID = ID;
			}

			inTopic.Text = Text;
		}
	}
}
