/*
 * Declares one weighted part of a score. It carries a question ID and a score ID together with the
 * resolved question and score, the parent score and the survey. eScorePartType gives the part's
 * kind.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IScorePart
	{
		eScorePartType			ScorePartType { get; }
		int						QuestionID { get; }
		int						ScoreID { get; }
		IScore					ParentScore { get; }
		IScore					Score { get; }
		ISurvey 		        Survey { get; }
		IQuestion				Question { get; }
		int						Weight { get; }
	}
	
	public interface IScoreParts : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IScorePart	this[int idx] { get; }
	}
}
