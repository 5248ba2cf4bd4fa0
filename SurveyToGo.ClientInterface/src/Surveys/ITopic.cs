/*
 * Declares a question topic with its text forms, IDs, report settings and link back to its
 * question, and a topic collection indexed by position.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface ITopic
	{
		IQuestion	Question { get; }
		string		Text { get; }
		string		HtmlText { get; }
		/// <summary>
		/// The ID is named TopicID here, while answers use ID.
		/// </summary>
		int			TopicID { get; }
		int			Index { get; }
		string		VariableName { get; }
		string		ShortID { get; }
		string		ReportText { get; }
		string		ReviewText { get; }
		int			ReportIndex { get; }
		string		PerfText { get; }
		int			ReportColor { get; }
		bool		DoNotReport { get; }
	}

	public interface ITopics : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		ITopic this[int idx] { get; } 
	}
}
