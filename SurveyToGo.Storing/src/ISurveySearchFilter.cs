using System;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// Selects surveys of a store (see ISurveyStore.FindSurveys).
	/// </summary>
	public interface ISurveySearchFilter
	{
		Guid[] SurveyIDs { get; set; }
	}
}
