using System.Windows.Forms;

namespace SurveyToGo.Pocket.Custom
{
	/// <summary>
	/// Fallback question: it never reports an error and always counts as answered correctly, so it
	/// does not block the survey.
	/// </summary>
	public class PPCCustomQuestionNotLoaded : PPCCustomQuestionBase
	{
		public PPCCustomQuestionNotLoaded() : base()
		{ }

		override protected void Detach()
		{
			//This class doesn't register anything
		}

		public override string GetErrorMessage()
		{ return null; }

		public override bool GetWasAnsweredCorrectly()
		{ return true; }

		/// <summary>
		/// Relies on BaseRender having set AnswerPanel first; called directly it would throw on a
		/// null panel.
		/// </summary>
		override protected void Render()
		{
			//If it is not loaded then put something in this panel
			Label tNotLoaded = new Label();
			tNotLoaded.Text = "Could not load question question";
			base.AnswerPanel.Controls.Add(tNotLoaded);
		}
	}
}
