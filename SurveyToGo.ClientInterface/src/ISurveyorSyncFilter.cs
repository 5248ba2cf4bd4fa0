using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Selects surveyor synchronizations by user, date range and state.
	/// </summary>
	public interface ISurveyorSyncFilter : IFilter
	{
		string UserID { get; set; }
		DateTime RangeStart { get; set; }
		DateTime RangeEnd { get; set; }
		bool LatestSync { get; set; }
		bool Completed { get; set; }
	}
}
