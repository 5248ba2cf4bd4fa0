/*
 * Describes the criteria used to pick a stored survey's results. ID and text criteria are set as
 * arrays or single values. Each date range is a Start/End property pair. The flags are plain
 * booleans. Location and answer criteria are added with the Add methods instead of being assigned.
 */
using System;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// Selects results of a stored survey (see ISurveyStoreSurvey.GetFilterResults). Location and
	/// question values add up over the Add calls.
	/// </summary>
	public interface IResultSearchFilter
	{
		int[] SubjectIDs { get; set; }
		int[] ParentSubjectIDs { get; set; }
		string[] SubjectData { get; set; }
		string[] NotSubjectData { get; set; }
		bool SubjectDataEqualsStatus { get; set; }
		int[] SubjectStatus { get; set; }
		Guid SurveyorID { get; set; }
		string UserUnique { get; set; }
		string SubjStoreID { get; set; }
		string SubSubjStoreID { get; set; }
		string[] ExtRefNums { get; set; }
		bool HasExtRefNum { get; set; }
		int[] GroupIDs { get; set; }
		int[] RoundIDs { get; set; }
		int LocationStoreID { get; set; }
		int[] LocationIDs { get; set; }
		/// <summary>
		/// In ResultSearchFilterImpl this selects which answers come back with each result, not
		/// which results match; null means all of them.
		/// </summary>
		int[] QuestionsToRetrieve { get; set; }

		/// <summary>
		/// Each Start/End pair forms one range; in ResultSearchFilterImpl a range stays on while
		/// either end differs from DateTime.MinValue or DateTime.MaxValue.
		/// </summary>
		DateTime SubmitDateStart { get; set; }
		DateTime SubmitDateEnd { get; set; }
		DateTime UploadDateStart { get; set; }
		DateTime UploadDateEnd { get; set; }
		DateTime ReviewDateStart { get; set; }
		DateTime ReviewDateEnd { get; set; }
		DateTime VisitStartStart { get; set; }
		DateTime VisitStartEnd { get; set; }
		DateTime VisitEndStart { get; set; }
		DateTime VisitEndEnd { get; set; }

		bool TestMode { get; set; }
		bool IsFiltered { get; set; }
		bool IsCompleted { get; set; }
		bool WithFiltered { get; set; }
		bool WithNotCompleted { get; set; }
		bool WithSurveyorComments { get; set; }
		bool WithReviewerComments { get; set; }
		bool HasQAScore { get; set; }
		bool CheckQAResponsibleList { get; set; }

		/// <summary>
		/// Each call adds one more criterion rather than replacing earlier ones.
		/// </summary>
		void AddLocationValue(string inField, int[] inValues);
		void AddQuestionValue(int inQuestionID, string inValue);
	}
}
