using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>A survey in a list or combo, shown by its name.</summary>
	public class SurveyListItem
	{
		private ISurvey mSurvey;

		public SurveyListItem(ISurvey inSurvey)
		{
			mSurvey = inSurvey;
		}

		public ISurvey Survey
		{
			get { return mSurvey; }
		}

		public override string ToString()
		{
			return mSurvey.Name;
		}
	}
}
