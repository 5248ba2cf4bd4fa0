/*
 * Shows a stored survey as a list-view row with its name, description, subject count and mode
 * label, and swaps its image between index 5 and index 7 when it is cut or restored.
 */
using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.Storing.GUI
{
	public class SurveyItem : StoringItem
	{
		protected ISurveyStoreSurvey mSurvey;

		#region Constructor, Destructor

		public SurveyItem(ISurveyStoreSurvey inSurvey)
			: base()
		{
			Text = inSurvey.Name;
			SubItems.Add(inSurvey.Description);
			SubItems.Add(inSurvey.SubjectsCount.ToString());

			// Production and Test both show "Deployed"; any other mode adds no fourth column.
			switch (inSurvey.SurveyMode)
			{
				case eSurveyMode.Closed:
					SubItems.Add("Closed");
					break;
				case eSurveyMode.Draft:
					SubItems.Add("Draft");
					break;
				case eSurveyMode.Production:
					SubItems.Add("Deployed");
					break;
				case eSurveyMode.Test:
					SubItems.Add("Deployed");
					break;
			}
			
			ImageIndex = 5;

			mSurvey = inSurvey;
		}

		#endregion

		#region Overrides

		public override void CancelCut()
		{
			ImageIndex = 5;
		}
		public override void Cut()
		{
			ImageIndex = 7;
		}
		#endregion

		#region Public Properties

		public ISurveyStoreSurvey Survey
		{
			get { return mSurvey;}
		}

		#endregion
	}
}
