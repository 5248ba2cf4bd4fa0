/*
 * Shows a question that takes no answer. The logic question is set to allow null, and the question
 * always counts as answered and correct. Render draws the base layout and then relayouts. The
 * answer panel collapses to zero height unless attachments are shown in the body.
 */
using System.Windows.Forms;
using SurveyToGo.Logic;


namespace SurveyToGo.PCQuestionsGUI
{
	/// <summary>
	/// Summary description for QuestionNoQuestion.
	/// </summary>
	public sealed class QuestionNoQuestion : PocketQuestion
	{
		public QuestionNoQuestion(SurveyToGo.Logic.Question inBaseQues) : base(inBaseQues)
		{
            mLogicQuestion.AllowNull = true;
		}

		public override void OnOpenChildSurvey()
		{
			base.OnOpenChildSurvey ();
		}



		protected override void DetachSpecific()
		{
			base.DetachSpecific();			
		}

		private void InitRender()
		{
			base.Render();
			if (mLogicQuestion.DisplayAttachmensInBody)
				return;
			// With attachments not in the body, the answer panel has nothing to show, so its
			// height is set to zero.
			AnswerPanel.Height = 0;
		}


		public override void Render()
		{
			InitRender();
			DoRelayout();
		}


		override protected int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{	
			// There is no answer content, so the content bottom is always 0.
			int newAnswerPanelBottom = 0;
			return newAnswerPanelBottom;
		}


		public override bool WasAnswered
		{
        get { return true; }		
		}

		protected override bool SpecificWasAnsweredCorrectly
		{
			get { return true; }
		}

	}
}
