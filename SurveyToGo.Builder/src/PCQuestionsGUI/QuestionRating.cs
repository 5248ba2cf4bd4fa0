/*
 * Shows a rating question as a reorderable list and keeps the subject answer's choice IDs in step
 * with the on-screen order. Render builds the list control, places stored choice IDs first and the
 * remaining visible answers after them, then stores the initial order with CollectRating before
 * hooking OrderChange. The handler writes the order back only once mRendered is set. The answer is
 * valid when the number of choices lies within RangeMin..RangeMax, or when the question has no
 * answer topics.
 */
namespace SurveyToGo.PCQuestionsGUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SurveyToGo.ControlLib.Pocket;
	using SurveyToGo.Logic;
	using SurveyToGo.Resources;

	public sealed class QuestionRating : PocketQuestion
	{
		#region DECLARATIONS
		/// <summary>
		/// Created anew by each Render through InitRender and set to null in DetachSpecific.
		/// </summary>
		private ListViewRating mListViewRating;
		
		#endregion

		public QuestionRating(Question inBaseQues) : base(inBaseQues)
		{
		}

		protected override void DetachSpecific()
		{
			base.DetachSpecific();
			mListViewRating = null;
		}

		private void InitRender()
		{
			mListViewRating = new ListViewRating();
			mListViewRating.ListView.BorderStyle = BorderStyle.FixedSingle;
			mListViewRating.RightAlign = RTL;
			mListViewRating.Location = new Point(5, 12);
			// Subtracting the 12-pixel top offset makes the list's bottom land at
			// QuestionAnswerRequestedSize.
			mListViewRating.Height = QuestionAnswerRequestedSize - 12;
            mListViewRating.Font = AnswerFont;
		}

		// METHODS
		public override void Render()
		{
			base.Render();

			// INITIALIZE CONTROLS
			InitRender();

			int[] currList = CurrSubjectAnswer.ChoicesIDs;

			// CONSTRUCT LIST
			if( currList != null )
			{
				foreach (int id in currList)
				{
					// Verify ID
					Answer tmp;
					// An ID with no matching answer leaves tmp null, so stale IDs and hidden
					// answers are skipped rather than shown.
					Answers.FindByID(id, out tmp);
					if( tmp != null && !InvisibleAnswerIndices.Contains(tmp.Index))
					{
						mListViewRating.AddItemChecked(tmp.FinalText, tmp.ID, tmp.NotSelectable);
					}
				}
			}

			// For example, a stored list [3] with answers 1, 2 and 3 adds 3 first, then 1 and 2.
			foreach (Answer tmp in Answers)
			{
				// When nothing is stored yet, this condition is true for every answer, so the
				// list starts with all visible answers.
				if (currList == null || Array.IndexOf(currList, tmp.ID) == -1)
				{
					if (!InvisibleAnswerIndices.Contains(tmp.Index))
						mListViewRating.AddItem(tmp.FinalText, tmp.ID, tmp.NotSelectable);
				}
			}

			// Runs before OrderChange is hooked, so the seeded order is stored once, even if the
			// interviewer never moves an item.
			CollectRating();

			// REGISTER EVENTS
			mListViewRating.OrderChange += answerChanged;

			// Add Controls to PocketQuestion
			AnswerPanel.Controls.Add(mListViewRating);

			DoRelayout(null);
		}

		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			int ret = -1;
			mListViewRating.Width = MaxWidth - 5;
			ret = mListViewRating.Bottom;
			return ret;
		}

		private void answerChanged(object sender, EventArgs e)
		{
            if (mRendered)
            {
                CollectRating();
            }
		}

		private void CollectRating()
		{
			CurrSubjectAnswer.ChoicesIDs = mListViewRating.Tags;
			CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
		}

		protected override void UpdateErrorMsgNew()
		{
			if (!WasAnsweredCorrectly)
			{
				string toMany = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween);
				try
				{
					ErrorMsg = string.Format(toMany, mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
				}
				catch
				{
					ErrorMsg = string.Format(ResMgr.GetString(eQuestionStrings.QuestionsErrMsgSelectBetween), mLogicQuestion.RangeMin, mLogicQuestion.RangeMax);
				}
			}
		}

		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				// For example, with a range of 2 to 3, four choices fail and two pass.
				return IsQuestionWithNoAnswersTopics || ((decimal)CurrSubjectAnswer.NumOfChoices >= mLogicQuestion.RangeMin && (decimal)CurrSubjectAnswer.NumOfChoices <= mLogicQuestion.RangeMax);
			}
		}
	}
}
