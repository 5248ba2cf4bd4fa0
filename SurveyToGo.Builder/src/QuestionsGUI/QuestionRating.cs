/*
 * Shows a rating question as a ListViewRating whose item order is the answer. Render lists the
 * saved choices first, in their saved order, followed by the remaining visible answers. Every
 * order change copies the list's Tags into ChoicesIDs through CollectRating. Validation checks
 * only the choice count against RangeMin..RangeMax.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.Resources;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionRating : PocketQuestion
	{
		#region Controls

		private ListViewRating mListViewRating;

		#endregion Controls

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the QuestionRating class.
		/// </summary>
		/// <param name="inBaseQues"></param>
		public QuestionRating(Question inBaseQues) : base(inBaseQues)
		{

		}

		#endregion Constructors

		#region Disposal

		protected override void DetachSpecific()
		{
			base.DetachSpecific();
		
			mListViewRating = null;			
		}
		#endregion Disposal

		#region Renderer

		/// <summary>
		/// Builds a fresh list view on each render, bordered, placed at scaled (5,2) and
		/// right-aligned when RTL is set.
		/// </summary>
		private void InitRender()
		{
			mListViewRating = new ListViewRating();
			mListViewRating.ListView.BorderStyle = BorderStyle.FixedSingle;
			mListViewRating.RightAlign = RTL;
			mListViewRating.Location = Scaler.CreatePoint(5, 2);
		}
			

		/// <summary>
		/// Saved IDs with no matching answer, and answers that are hidden, are skipped in both
		/// passes.
		/// </summary>
		public override void Render()
		{
			base.Render();
			InitRender();	

			int [] choicesIDs = CurrSubjectAnswer.ChoicesIDs;
			if( choicesIDs != null)
			{
				Answer tmpAns;
				foreach (int choiceID in choicesIDs)
				{				
					Answers.FindByID(choiceID, out tmpAns);
					if(tmpAns != null && !InvisibleAnswerIndices.Contains(tmpAns.Index))
					{
						mListViewRating.AddItemChecked(tmpAns.FinalText, tmpAns.ID, tmpAns.NotSelectable);
					}
				}
			}

			// add items that were not selected before
			foreach (Answer anOption in Answers)
			{
				// The IndexOf test stops a saved answer from being listed twice.
				if((choicesIDs == null || Array.IndexOf(choicesIDs, anOption.ID) == -1) && !InvisibleAnswerIndices.Contains(anOption.Index))
				{
					mListViewRating.AddItem(anOption.FinalText, anOption.ID, anOption.NotSelectable);
				}
			}

			// Runs before the handler is attached, so the stored answer matches the shown list
			// even before any change.
			CollectRating();
			mListViewRating.OrderChange += new EventHandler(this.answerChanged);
			AnswerPanel.Controls.Add(mListViewRating);
			DoRelayout();
		}
		#endregion Renderer

		#region ReLayouter
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return ReArrangeControls();
		}

		/// <summary>
		/// The width is MaxWidth minus an unscaled 5, and the height is the requested answer size
		/// minus a scaled 4; the list's bottom is returned.
		/// </summary>
		public int ReArrangeControls()
		{
			int maxY = -1;

			mListViewRating.Width = MaxWidth - 5;
			mListViewRating.Height = QuestionAnswerRequestedSize - Scaler.GetFactorY(4);

			maxY = mListViewRating.Bottom;

			return maxY;
		}		
#endregion ReLayouter

		#region Event handlers

		private void answerChanged(object sender, EventArgs e)
		{
			if (mRendered)
			{
				CollectRating();			
			}
		}
		#endregion Event handlers

		#region Privates
		/// <summary>
		/// Overwrites ChoicesIDs with the list's current Tags order and stores the question's
		/// scale.
		/// </summary>
		private void CollectRating()
		{	
			CurrSubjectAnswer.ChoicesIDs = mListViewRating.Tags;
			CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
		}
		#endregion Privates

		#region Verifying

		/// <summary>
		/// Updates the message to be displayed when an answer is inappropriate.
		/// </summary>
		protected override void UpdateErrorMsgNew()
		{
			if (!WasAnsweredCorrectly)
			{				
				string msgFormat = Resources.ResMgr.GetString(
					eQuestionStrings.QuestionsErrMsgSelectBetween );

				try
				{
					ErrorMsg = string.Format(msgFormat,
						mLogicQuestion.RangeMin,
						mLogicQuestion.RangeMax);
				}
				catch
				{
					ErrorMsg = string.Format(
						Resources.ResMgr.GetString(
						eQuestionStrings.QuestionsErrMsgSelectBetween ),
						mLogicQuestion.RangeMin,
						mLogicQuestion.RangeMax);
				}
			}
		}


		/// <summary>
		/// Example with RangeMin 2 and RangeMax 2: exactly two items must be in the list.
		/// </summary>
		protected override bool SpecificWasAnsweredCorrectly
		{
			get
			{
				return (IsQuestionWithNoAnswersTopics) ||
					(CurrSubjectAnswer.NumOfChoices >= mLogicQuestion.RangeMin &&
					CurrSubjectAnswer.NumOfChoices <= mLogicQuestion.RangeMax);
			}
		}
		#endregion Verifying

	}
}
