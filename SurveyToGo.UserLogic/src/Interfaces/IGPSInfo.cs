/*
 * A minimal GPS view with a validity flag, a string form and Refresh.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IGPSInfo
	{
		bool IsValid { get;}
		string AsString { get;}

		void Refresh();
	}
}
