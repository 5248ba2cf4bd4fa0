/*
 * Declares a survey question. It carries its answers and topics, numeric limits, codings, and
 * report, review and score settings, and knows its place among chapters. Through IUDFContainer it
 * also exposes user-defined field values by name. Text for a given text type and iteration comes
 * from GetQuestionText. The question collection can be indexed by position or by code name, and
 * can map an ID, an Index or a code name to a position.
 */
using System;
using System.Collections;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IQuestion : IUDFContainer
	{
		IChapter IterationParent { get; }
		/// <summary>
		/// Takes both the text type and an iteration ID, so one question can give different text
		/// for each iteration.
		/// </summary>
		string GetQuestionText(eSTGTextType inType, int inIterationID);
		
		int				ID { get; }
		bool			HasSeconds { get; }
		bool			IsDateOnly { get; }
		bool			IsTimeOnly { get; }
		int[]			GetIterations();
		bool			DoNotReportComments { get; }
		bool			DoNotReportOtherSpec { get; }
		bool			AllowOnlyInteger { get; }
		string			Text { get; }
		int				Index { get; }
		bool			AllowNoAnswer { get; }
		/// <summary>
		/// Answers and topics each carry their own scale ID.
		/// </summary>
		int				AnswerScaleID { get; }
		int				TopicScaleID { get; }
		/// <summary>
		/// Finds an answer by ID within this question's answers.
		/// </summary>
		IAnswer			FindAnswerByID(int inID);
		IAnswers		Answers { get; }
		ITopics			Topics { get; }
		bool			KeepClickOrder { get; }
		eQuestionType	QuestionType { get; }
		eResponseType	ResponseType { get; }
		eQuestionReportFlags ReportFlags { get; }
		bool RTL { get; }
		bool IsSelected { get; }
		/// <summary>
		/// Each numeric limit has its own display text below.
		/// </summary>
		decimal LowerLimit { get; }
		decimal UpperLimit { get; }
		string LowerLimitText { get; }
		string UpperLimitText { get; }
		bool ShowComments { get; }
		ISurvey Survey { get; }
		bool CodeAnsSepartly { get; }
		string VariableName { get; }
		/// <summary>
		/// Yes and no codings are strings, unlike the decimal codings on IAnswer.
		/// </summary>
		string YesCoding { get; }
		string NoCoding { get; }
		string MissingValue { get; }
		string ShortID { get; }
		string ChapterName { get; }
		string ChapterText { get; }
		string ChapterDescription { get; }
		string SurveyorInstructions { get; }
		bool HasTopics { get; }
		bool HasScore { get; }
		string ScoreName { get; }
		/// <summary>
		/// Three chapter links: the plain parent, the report parent and the score parent.
		/// </summary>
		IChapter Parent { get; }
		IChapter ReportParent { get; }
		IChapter ScoreParent { get; }
		bool Export { get; }
		bool DoNotReport { get; }
		bool DoNotReportAll { get; }
		bool DoNotReview { get; }
		bool HasGood { get; }
		bool HasScoresValues {get; }
		/// <summary>
		/// A decimal maximum, kept beside the HasScoresValues flag.
		/// </summary>
		decimal MaxScoreValue { get; } 
		string ReportText { get; }
		string ReportTitle { get; }
		string ReviewText { get; }
		bool HasOtherSpecify { get; }
		string GoodAnswersText { get; }
		bool DoNotIncludeAsPerformance { get; }
		int ReportIndex { get; }
		string PerfText { get; }
		int ReportColor { get; }
		bool IsSigniture { get; }
		bool IsDrawPicture { get; }
		bool IsFromList { get; }
		bool ReportAsLongText { get; }
		bool ReportUnMergeAnswers { get; }

		bool IsQAAll { get; }
		bool IsSpan { get; }
		bool IsIrrelevantCol { get; }


	}

	public interface IQuestions : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IQuestion this[int idx] { get; } 
		IQuestion		this[string codeName] { get; } 
		/// <summary>
		/// All three lookups return a position for use with the int indexer: from an ID, from an
		/// Index, or from a code name.
		/// </summary>
		int			GetIdxByID(int inID);
		int			GetIdxByIndex(int inIndex);
		int			GetIdxByCodeName(string inCodeName);
	}
}
