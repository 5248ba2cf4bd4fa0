/*
 * Displays a question that takes no answer: its answer panel is collapsed to zero height, and it
 * always reports that it was answered, and answered correctly.
 */
namespace SurveyToGo.QuestionsGUI
{
	public sealed class QuestionNoQuestion: PocketQuestion
	{
		public QuestionNoQuestion(SurveyToGo.Logic.Question inBaseQues) : base(inBaseQues)
		{
		}
        
		protected override void DetachSpecific()
		{
			base.DetachSpecific ();
		}
       
		private void InitRender()
		{
			base.Render();
			// The base renders first, and then the answer panel is hidden by giving it zero
			// height.
			AnswerPanel.Height = 0;
		}

		#region Property Change's
		public override void Render()
		{
			InitRender();
		}
		#endregion

		#region Rearrange
		protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			// This always returns 0, so the answer panel adds no height to the layout.
			return ReArrangeControls();
		}

		private int ReArrangeControls()
		{
			int newHeight = 0;

			if(mLogicQuestion.DisplayAttachmensInBody)
			{
			}
			return newHeight;
		}
		#endregion

		#region Events
		public override bool WasAnswered
		{
			// With nothing to answer, this question never blocks progress.
			get {return true;}
		}

        public override void OnOpeningChildSurvey()
        {
            base.OnOpeningChildSurvey();
        }
		#endregion

        protected override bool SpecificWasAnsweredCorrectly
        {
            get 
            {
                return true;
            }
        }
	}
}
