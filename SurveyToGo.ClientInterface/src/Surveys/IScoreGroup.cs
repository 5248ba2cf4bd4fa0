/*
 * Declares a named, ordered group of scores within a survey, and a collection of such groups
 * indexed by an int.
 */
using System.Collections;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IScoreGroup
	{
		int				Order { get; }
		string			Name { get; }
		IScores			Scores { get; }
		ISurvey         Survey { get; }
	}

	public interface IScoreGroups : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IScoreGroup		this[int inOrder] { get; }
	}
}
