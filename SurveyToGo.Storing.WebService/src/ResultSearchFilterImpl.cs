/*
 * Implements IResultSearchFilter on top of a single ResultFilterWire, which the web service layer
 * reads through the internal Wire property. The criteria flags are split over two masks, Mask and
 * Mask2. The Has and Set overloads pick the mask from the enum type of the bit they are given.
 * Scalar and array setters switch their bit from the value alone. Date setters go through
 * SetRange, which looks at both ends of a pair. The Add methods grow wire arrays through Append.
 */
using System;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Storing.WebService
{
	/// <summary>
	/// The result filter of one survey, kept as the wire the server reads. Each setter writes the
	/// value into the wire and sets or clears its mask bit, so the server applies only what was
	/// set; a getter gives the "unset" value (null, MinValue/MaxValue, Guid.Empty, false) while
	/// the bit is clear. Location and question values add up over the Add calls.
	/// </summary>
	public class ResultSearchFilterImpl : IResultSearchFilter
	{
		public ResultSearchFilterImpl(Guid inSurveyID)
		{
			// The survey ID has no mask bit, so it is always part of the wire.
			mWire.SurveyID = inSurveyID;
			// The range ends and the location store start at their "unset" values, so a range
			// given by its start alone runs to the end of time.
			mWire.UploadDateEnd = mWire.SubmitDateEnd = mWire.ReviewDateEnd = DateTime.MaxValue;
			// The start fields are not assigned here; each range setter compares them against
			// DateTime.MinValue.
			mWire.VisitStartEnd = mWire.VisitEndEnd = DateTime.MaxValue;
			// This is the same value that the LocationStoreID getter and setter treat as unset.
			mWire.LocationStoreID = int.MinValue;
		}

		#region IResultSearchFilter Members

		public int[] SubjectIDs
		{
			// The array criteria treat null and empty alike: setting SubjectIDs to new int[0]
			// stores it on the wire but clears the bit, and the getter then returns null.
			get { return Has(eResultFilterMask.SubjectIDs) ? mWire.SubjectIDs : null; }
			set { mWire.SubjectIDs = value; Set(eResultFilterMask.SubjectIDs, value != null && value.Length > 0); }
		}

		public int[] ParentSubjectIDs
		{
			get { return Has(eResultFilterMask.ParentSubjectIDs) ? mWire.ParentSubjectIDs : null; }
			set { mWire.ParentSubjectIDs = value; Set(eResultFilterMask.ParentSubjectIDs, value != null && value.Length > 0); }
		}

		public string[] SubjectData
		{
			get { return Has(eResultFilterMask.SubjectData) ? mWire.SubjectData : null; }
			set { mWire.SubjectData = value; Set(eResultFilterMask.SubjectData, value != null && value.Length > 0); }
		}

		public string[] NotSubjectData
		{
			get { return Has(eResultFilterMask2.NotSubjectData) ? mWire.NotSubjectData : null; }
			// This bit lives in Mask2; the eResultFilterMask2 overloads of Has and Set handle it.
			set { mWire.NotSubjectData = value; Set(eResultFilterMask2.NotSubjectData, value != null && value.Length > 0); }
		}

		public bool SubjectDataEqualsStatus
		{
			get { return Has(eResultFilterMask2.SubjectDataEqualStatus) && mWire.SubjectDataEqualsStatus; }
			// Like the flags further down, assigning false still sets the bit; the getter then
			// returns false, the same as when nothing was ever set.
			set { mWire.SubjectDataEqualsStatus = value; Set(eResultFilterMask2.SubjectDataEqualStatus, true); }
		}

		public int[] SubjectStatus
		{
			get { return Has(eResultFilterMask.SubjectStatus) ? mWire.SubjectStatus : null; }
			set { mWire.SubjectStatus = value; Set(eResultFilterMask.SubjectStatus, value != null && value.Length > 0); }
		}

		public Guid SurveyorID
		{
			get { return Has(eResultFilterMask.Surveyor) ? mWire.SurveyorID : Guid.Empty; }
			// Assigning Guid.Empty clears the surveyor criterion.
			set { mWire.SurveyorID = value; Set(eResultFilterMask.Surveyor, value != Guid.Empty); }
		}

		public string UserUnique
		{
			get { return Has(eResultFilterMask.UserUnique) ? mWire.UserUnique : null; }
			// Assigning null or "" clears the bit; any other text sets it.
			set { mWire.UserUnique = value; Set(eResultFilterMask.UserUnique, !string.IsNullOrEmpty(value)); }
		}

		public string SubjStoreID
		{
			get { return Has(eResultFilterMask.SubjStoreID) ? mWire.SubjStoreID : null; }
			set { mWire.SubjStoreID = value; Set(eResultFilterMask.SubjStoreID, !string.IsNullOrEmpty(value)); }
		}

		public string SubSubjStoreID
		{
			get { return Has(eResultFilterMask.SubSubjStoreID) ? mWire.SubSubjStoreID : null; }
			set { mWire.SubSubjStoreID = value; Set(eResultFilterMask.SubSubjStoreID, !string.IsNullOrEmpty(value)); }
		}

		public string[] ExtRefNums
		{
			get { return Has(eResultFilterMask.ExtRefNum) ? mWire.ExtRefNums : null; }
			set { mWire.ExtRefNums = value; Set(eResultFilterMask.ExtRefNum, value != null && value.Length > 0); }
		}

		public bool HasExtRefNum
		{
			get { return Has(eResultFilterMask2.HasExtRefNumber) && mWire.HasExtRefNum; }
			set { mWire.HasExtRefNum = value; Set(eResultFilterMask2.HasExtRefNumber, true); }
		}

		public int[] GroupIDs
		{
			get { return Has(eResultFilterMask.GroupIDFilter) ? mWire.GroupIDs : null; }
			set { mWire.GroupIDs = value; Set(eResultFilterMask.GroupIDFilter, value != null && value.Length > 0); }
		}

		public int[] RoundIDs
		{
			get { return Has(eResultFilterMask.RoundIDs) ? mWire.RoundIDs : null; }
			set { mWire.RoundIDs = value; Set(eResultFilterMask.RoundIDs, value != null && value.Length > 0); }
		}

		public int LocationStoreID
		{
			get { return Has(eResultFilterMask.LocationStoreID) ? mWire.LocationStoreID : int.MinValue; }
			// Only int.MinValue clears the bit; any other number, 0 included, becomes a criterion.
			set { mWire.LocationStoreID = value; Set(eResultFilterMask.LocationStoreID, value != int.MinValue); }
		}

		public int[] LocationIDs
		{
			get { return Has(eResultFilterMask.LocationIDs) ? mWire.LocationIDs : null; }
			set { mWire.LocationIDs = value; Set(eResultFilterMask.LocationIDs, value != null && value.Length > 0); }
		}

		/// <summary>
		/// The questions whose answers come back; null brings them all.
		/// </summary>
		public int[] QuestionsToRetrieve
		{
			get { return Has(eResultFilterMask.QuestionFilters) ? mWire.QuestionFilters : null; }
			// Unlike the other arrays, an empty array sets the bit here, so new int[0] is sent as
			// a criterion while null asks for every question.
			set { mWire.QuestionFilters = value; Set(eResultFilterMask.QuestionFilters, value != null); }
		}

		public DateTime SubmitDateStart
		{
			get { return Has(eResultFilterMask.SubmitDateRange) ? mWire.SubmitDateStart : DateTime.MinValue; }
			// SetRange reads both ends back from the wire, so setting only the start to some date
			// d turns the range on with an end of DateTime.MaxValue, and setting it back to
			// DateTime.MinValue turns it off again.
			set { mWire.SubmitDateStart = value; SetRange(eResultFilterMask.SubmitDateRange, mWire.SubmitDateStart, mWire.SubmitDateEnd); }
		}

		public DateTime SubmitDateEnd
		{
			get { return Has(eResultFilterMask.SubmitDateRange) ? mWire.SubmitDateEnd : DateTime.MaxValue; }
			set { mWire.SubmitDateEnd = value; SetRange(eResultFilterMask.SubmitDateRange, mWire.SubmitDateStart, mWire.SubmitDateEnd); }
		}

		public DateTime UploadDateStart
		{
			get { return Has(eResultFilterMask.UploadDateRange) ? mWire.UploadDateStart : DateTime.MinValue; }
			set { mWire.UploadDateStart = value; SetRange(eResultFilterMask.UploadDateRange, mWire.UploadDateStart, mWire.UploadDateEnd); }
		}

		public DateTime UploadDateEnd
		{
			get { return Has(eResultFilterMask.UploadDateRange) ? mWire.UploadDateEnd : DateTime.MaxValue; }
			set { mWire.UploadDateEnd = value; SetRange(eResultFilterMask.UploadDateRange, mWire.UploadDateStart, mWire.UploadDateEnd); }
		}

		public DateTime ReviewDateStart
		{
			get { return Has(eResultFilterMask.ReviewDateRange) ? mWire.ReviewDateStart : DateTime.MinValue; }
			set { mWire.ReviewDateStart = value; SetRange(eResultFilterMask.ReviewDateRange, mWire.ReviewDateStart, mWire.ReviewDateEnd); }
		}

		public DateTime ReviewDateEnd
		{
			get { return Has(eResultFilterMask.ReviewDateRange) ? mWire.ReviewDateEnd : DateTime.MaxValue; }
			set { mWire.ReviewDateEnd = value; SetRange(eResultFilterMask.ReviewDateRange, mWire.ReviewDateStart, mWire.ReviewDateEnd); }
		}

		public DateTime VisitStartStart
		{
			get { return Has(eResultFilterMask.Visit) ? mWire.VisitStartStart : DateTime.MinValue; }
			// The Visit bit covers the VisitStartStart/VisitStartEnd pair; the VisitEnd bit covers
			// the VisitEndStart/VisitEndEnd pair.
			set { mWire.VisitStartStart = value; SetRange(eResultFilterMask.Visit, mWire.VisitStartStart, mWire.VisitStartEnd); }
		}

		public DateTime VisitStartEnd
		{
			get { return Has(eResultFilterMask.Visit) ? mWire.VisitStartEnd : DateTime.MaxValue; }
			set { mWire.VisitStartEnd = value; SetRange(eResultFilterMask.Visit, mWire.VisitStartStart, mWire.VisitStartEnd); }
		}

		public DateTime VisitEndStart
		{
			get { return Has(eResultFilterMask.VisitEnd) ? mWire.VisitEndStart : DateTime.MinValue; }
			set { mWire.VisitEndStart = value; SetRange(eResultFilterMask.VisitEnd, mWire.VisitEndStart, mWire.VisitEndEnd); }
		}

		public DateTime VisitEndEnd
		{
			get { return Has(eResultFilterMask.VisitEnd) ? mWire.VisitEndEnd : DateTime.MaxValue; }
			set { mWire.VisitEndEnd = value; SetRange(eResultFilterMask.VisitEnd, mWire.VisitEndStart, mWire.VisitEndEnd); }
		}

		// A flag that is set, to true or false, is a criterion; one never set lets every result pass.
		public bool TestMode
		{
			get { return Has(eResultFilterMask.TestMode) && mWire.TestMode; }
			set { mWire.TestMode = value; Set(eResultFilterMask.TestMode, true); }
		}

		public bool IsFiltered
		{
			get { return Has(eResultFilterMask.IsFiltered) && mWire.IsFiltered; }
			set { mWire.IsFiltered = value; Set(eResultFilterMask.IsFiltered, true); }
		}

		public bool IsCompleted
		{
			get { return Has(eResultFilterMask.IsCompleted) && mWire.IsCompleted; }
			set { mWire.IsCompleted = value; Set(eResultFilterMask.IsCompleted, true); }
		}

		public bool WithFiltered
		{
			get { return Has(eResultFilterMask.WithFiltered) && mWire.WithFiltered; }
			set { mWire.WithFiltered = value; Set(eResultFilterMask.WithFiltered, true); }
		}

		public bool WithNotCompleted
		{
			get { return Has(eResultFilterMask.WithNotCompleted) && mWire.WithNotCompleted; }
			set { mWire.WithNotCompleted = value; Set(eResultFilterMask.WithNotCompleted, true); }
		}

		public bool WithSurveyorComments
		{
			get { return Has(eResultFilterMask.WithSurveyorComments) && mWire.WithSurveyorComments; }
			set { mWire.WithSurveyorComments = value; Set(eResultFilterMask.WithSurveyorComments, true); }
		}

		public bool WithReviewerComments
		{
			get { return Has(eResultFilterMask.WithReviewerComments) && mWire.WithReviewerComments; }
			set { mWire.WithReviewerComments = value; Set(eResultFilterMask.WithReviewerComments, true); }
		}

		public bool HasQAScore
		{
			get { return Has(eResultFilterMask.HasQAScore) && mWire.HasQAScore; }
			set { mWire.HasQAScore = value; Set(eResultFilterMask.HasQAScore, true); }
		}

		public bool CheckQAResponsibleList
		{
			get { return Has(eResultFilterMask2.CheckUserIsQAResponsible) && mWire.CheckQAResponsibleList; }
			set { mWire.CheckQAResponsibleList = value; Set(eResultFilterMask2.CheckUserIsQAResponsible, true); }
		}

		public void AddLocationValue(string inField, int[] inValues)
		{
			LocationFieldFilterWire field = new LocationFieldFilterWire();
			field.LocationField = inField;
			field.LocationFieldValues = inValues;
			// Each call adds one entry and nothing is merged, so the same field added twice gives
			// two entries; no call clears this bit again.
			mWire.LocationFields = Append(mWire.LocationFields, field);
			Set(eResultFilterMask2.LocationValues, true);
		}

		public void AddQuestionValue(int inQuestionID, string inValue)
		{
			AnswerFilterWire answer = new AnswerFilterWire();
			answer.QuestionID = inQuestionID;
			answer.Data = inValue;
			// Answer filters add up the same way: two calls for one question leave two entries,
			// and the bit stays on.
			mWire.AnswerFilters = Append(mWire.AnswerFilters, answer);
			Set(eResultFilterMask.QuestionValues, true);
		}

		#endregion

		private bool Has(eResultFilterMask inBit)
		{
			// A bit counts as set when its masked value is nonzero.
			return (mWire.Mask & inBit) != 0;
		}

		private bool Has(eResultFilterMask2 inBit)
		{
			return (mWire.Mask2 & inBit) != 0;
		}

		private void Set(eResultFilterMask inBit, bool inOn)
		{
			// Clearing ANDs with the bit's complement and leaves every other bit as it was.
			if (inOn)
				mWire.Mask |= inBit;
			else
				mWire.Mask &= ~inBit;
		}

		private void Set(eResultFilterMask2 inBit, bool inOn)
		{
			if (inOn)
				mWire.Mask2 |= inBit;
			else
				mWire.Mask2 &= ~inBit;
		}

		/// <summary>
		/// A range is on while either end is set; it goes off only when both are back at MinValue
		/// and MaxValue.
		/// </summary>
		private void SetRange(eResultFilterMask inBit, DateTime inStart, DateTime inEnd)
		{
			// The test reads from the wire, not from the caller, so it needs the ends to have been
			// written to mWire first, as every setter does.
			Set(inBit, inStart != DateTime.MinValue || inEnd != DateTime.MaxValue);
		}

		private static T[] Append<T>(T[] inItems, T inItem)
		{
			// A null array counts as empty: null plus one item gives a one-element array, and an
			// array of 3 gives one of 4 with the new item last.
			T[] items = new T[(inItems == null ? 0 : inItems.Length) + 1];
			if (inItems != null)
				inItems.CopyTo(items, 0);
			items[items.Length - 1] = inItem;
			return items;
		}

		/// <summary>
		/// Being internal, only code in this assembly can read the wire that is built here.
		/// </summary>
		internal ResultFilterWire Wire
		{
			get { return mWire; }
		}

		/// <summary>
		/// This field initializer runs before the constructor body, so the constructor writes into
		/// this wire.
		/// </summary>
		private ResultFilterWire mWire = new ResultFilterWire();
	}
}
