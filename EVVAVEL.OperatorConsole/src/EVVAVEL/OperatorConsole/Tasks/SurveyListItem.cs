using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>A survey in a list or combo, shown by its name.</summary>
	public class SurveyListItem : System.IComparable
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

		/// <summary>Lists sort by the shown name.</summary>
		public int CompareTo(object inOther)
		{
			return string.Compare(ToString(), inOther == null ? null : inOther.ToString(), System.StringComparison.CurrentCultureIgnoreCase);
		}

		public override string ToString()
		{
			return mSurvey.Name;
		}
	}
}
