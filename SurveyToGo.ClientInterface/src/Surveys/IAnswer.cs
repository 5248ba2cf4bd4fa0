/*
 * Declares an answer option for a question. It carries its text forms, codings, score and bonus
 * values, and report and review settings. The answer collection can be indexed by position or
 * searched by ID.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IAnswer
	{
		IQuestion Question { get; }
		string Text { get; }
		string HtmlText { get; }
		int Index { get; }
		int ID { get; }
		string VariableName { get; }
		/// <summary>
		/// Three codings are kept: a plain one, plus separate values for the unchecked and the
		/// checked state.
		/// </summary>
		decimal Coding { get;}
		decimal UncheckedCoding { get;}
		decimal CheckedCoding { get;}

		bool IsOtherSpecify { get; }
		bool IsGood { get; }
		bool IsGoodNotRelevant { get; }
		bool DoNotReport { get; }
		bool DoNotReportOtherSpec { get; }
		decimal BonusValue { get; }
		/// <summary>
		/// The bonus value is paired with an eAnswerScoreBonus that gives its kind.
		/// </summary>
		eAnswerScoreBonus BonusType { get; }
		decimal ScoreValue { get; }
		string ReportText { get; }
		string ReviewText { get; }
		string ShortID { get; }
		int ReportIndex { get; }
		string PerfText { get; }
		int ReportColor { get; }
		bool IsActive { get; }

	}
	
	public interface IAnswers : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IAnswer this[int idx] { get; } 
		/// <summary>
		/// The lookup needs both an answer ID and a scale ID, and returns an int rather than an
		/// answer.
		/// </summary>
		int FindByID(int inAnswerID, int inScaleID);
	}

}
