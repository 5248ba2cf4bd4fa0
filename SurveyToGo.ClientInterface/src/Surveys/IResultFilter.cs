/*
 * Declares the criteria used to pick survey results; it extends IFilter and can be cloned. Most
 * criteria are settable arrays, flags, or date ranges given as start and end pairs. Location
 * values and question values are instead added one call at a time and cleared as a whole.
 * IsEmptyFilter is the only read-only property.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IResultFilter: IFilter, ICloneable
	{
		/// <summary>
		/// Each time period is a separate eTimePeriod beside its explicit start and end dates.
		/// </summary>
		eTimePeriod	UploadPeriod			{ get; set; }
		eTimePeriod	SubmitPeriod			{ get; set; }
		eTimePeriod	ReviewPeriod			{ get; set; }
		DateTime	UploadDateStart			{ get; set; }
		DateTime	UploadDateEnd			{ get; set; }
		DateTime	SubmitDateStart			{ get; set; }
		DateTime	SubmitDateEnd			{ get; set; }
		string[]	SubjectData				{ get; set; }
		string[]	NotSubjectData			{ get; set; }
		Guid		SurveyorID				{ get; set; }
		int[]	    SubjectIDs				{ get; set; }
		/// <summary>
		/// A location item ID maps to an array of int values.
		/// </summary>
		void		AddLocationValue(string inItemID, int[] inValues);
		void        ClearLocationValues();
		/// <summary>
		/// Question values are keyed by question ID, with one string each; Questions and
		/// GetQuestionValue read them back.
		/// </summary>
		void		AddQuestionValue(int inQuestionID, string inValue);
		void		ClearQuestionValues();
		int[]		Questions { get; }
		string		GetQuestionValue(int inQuestionID);
		int[]		QuestionsToRetrieve		{ get; set; }
		/// <summary>
		/// Uses the same eSubjectStatus type that ISurvey.SetSubjectStatus writes.
		/// </summary>
		eSubjectStatus[] SubjectStatus		{ get; set; }
		DateTime	ReviewDateStart			{ get; set; }
		DateTime	ReviewDateEnd			{ get; set; }
		bool		WithSurveyorComments	{ get; set; }
		bool		WithReviewerComments	{ get; set; }
		bool		WithNotCompleted		{ get; set; }
		bool		WithFiltered			{ get; set; }
		string[]	UsersIDs				{ get; set; }
		int[]		RoundIDs				{ get; set; }
		/// <summary>
		/// Visit start and visit end each have their own start and end bounds, giving four dates in
		/// all.
		/// </summary>
		DateTime	VisitStartStart			{ get; set; }
		DateTime	VisitStartEnd			{ get; set; }
		DateTime	VisitEndStart			{ get; set; }
		DateTime	VisitEndEnd				{ get; set; }
		string[]	ExtRefNums				{ get; set; }
		int[]		ParentSubjectIDs		{ get; set; }
		bool		TestMode				{ get; set; }
		int[]		GroupIDs				{ get; set; }
		bool		IsCompleted				{ get; set; }
		bool		IsFiltered				{ get; set; }
		string		SubjStoreID			    { get; set; }
		string		SubSubjStoreID			{ get; set; }
		string		UserUnique				{ get; set; }
		int[]		LocationIDs				{ get; set; }
		int			LocationStoreID			{ get; set; }
		bool		HasQAScore				{ get; set; }
		bool		HasExtRefNum			{ get; set; }
		bool		SubjectDataEqualsStatus { get; set; }
		bool		CheckQAResponsibleList	{ get; set; }
		bool		IsEmptyFilter			{ get; }
	}
}
