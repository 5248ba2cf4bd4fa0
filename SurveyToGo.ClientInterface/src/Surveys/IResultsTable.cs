/*
 * Wraps a results DataTable with lookups that map question, question score, chapter score or topic
 * IDs to column indexes.
 */
using SurveyToGo.ClientInterface.Base;
using System.Data;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IResultsTable
	{
		DataTable Table { get; }
		int GetQuestionAnswerColumnIdx(int inQuestionID);
		int GetQuestionScoreColumnIdx(int inQuestionID);
		int GetChapterScoreColumnIdx(int inChapterID);
		/// <summary>
		/// A topic column needs both the question ID and the topic's index within that question.
		/// </summary>
		int GetTopicAnswerColumnIdx(int inQuestionID, int inTopicIdx);
	}
}
