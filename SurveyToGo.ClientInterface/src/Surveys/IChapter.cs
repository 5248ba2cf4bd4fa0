/*
 * Declares a survey chapter as a node in a tree. It knows its parent, its child chapters, its
 * questions and its survey, and can search for a chapter by ID. Separate report, score and
 * iteration chapters are exposed as well. Depth and path queries take a flag that makes them
 * follow the report structure.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IChapter
	{
		IChapter ReportChapter { get; }
		IChapter ScoreChapter { get; }
		IChapter IterationChapter { get; }
		/// <summary>
		/// Takes the current iteration number and returns that iteration's name; GetIterations
		/// lists the iteration numbers.
		/// </summary>
		string GetIterationName(int inCurrentIteration);
		int[] GetIterations();
		int ID { get; }
		string Text { get; }
		int Index { get; }
		IQuestions Questions { get; }
		IChapters Chapters { get; }
		bool RTL { get; }
		ISurvey Survey { get; }
		string Name { get; }
		string Description { get; }
		string ReportName { get; }
		string ReportTitle { get; }
		bool HasScore { get; }
		string ScoreName { get; }
		IChapter Parent { get; }
		bool IsRoot { get; }
		IChapter FindChapter(int inID);
		bool DoNotReport { get; }
		bool DoNotReview { get; }
		bool IsQA { get; }
		bool IsQAAll { get; }
		bool IsIterationChapter { get; }
		int GetDepth(bool inRespectReportMode);
		string GetFullPath(bool inExcludeRoot, bool inRespectReportMode);
		/// <summary>
		/// Overload that takes an explicit delimiter between path parts.
		/// </summary>
		string GetFullPath(string inDelimeter, bool inExcludeRoot, bool inRespectReportMode);
	}

	public interface IChapters : ISTGEnumBase, System.Collections.ICollection, System.Collections.IEnumerable
	{
		IChapter this[int idx] { get; } 
		/// <summary>
		/// Looks up a chapter by ID, beside the positional indexer.
		/// </summary>
		IChapter		GetByID(int inID);
	}
}
