/*
 * Declares a score built from score parts. It sits in a score group at a level and an order, and
 * carries root and QA flags. The score collection can map an ID to a position.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IScore
	{
		int ID { get; }
		string Name { get; }
		string ReportName { get; }
		bool IsRoot { get; }
		IScoreParts ScoreParts { get; }
		ISurvey Survey { get; }
		int ScoreGroupLevel { get; }
		IScoreGroup ScoreGroup { get; }
		int Order { get; }
		bool IsQA { get; }
	}

	public interface IScores : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IScore		this[int idx] { get; } 

		int			GetIdxByID(int inID);
	}
}
