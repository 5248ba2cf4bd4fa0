using System;
using System.Collections;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Storing;
using SurveyToGo.WebServices.Services.DBMain;
namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// The ResultFilter class allows a user to specify various criteria when retrieving survey
	/// results from the server.
	/// </summary>
	internal class ResultFilterImpl : IResultFilter, IFilter, ICloneable
	{
		private ResultFilterWire mWire = new ResultFilterWire();
		private Hashtable mQuestionValues = new Hashtable();
		private Hashtable mLocationValues = new Hashtable();

		public ResultFilterImpl()
		{
			// Construction goes through Clear so every sentinel and empty array the getters and
			// setters rely on is in place before first use.
			Clear();
		}

		#region IResultFilter Members

		/// <summary>
		/// Gets or sets the upload date range end. If UploadDateStart is set, but this is not,
		/// then this will default to DateTime.MaxValue.
		/// </summary>
		public DateTime UploadDateEnd
		{
			get
			{
				DateTime val = DateTime.MaxValue;

				// Getters return the field only when its mask bit is on, and the "unset" value
				// otherwise. A stale field left in mWire after the bit is cleared stays hidden
				// from callers.
				if((mWire.Mask & eResultFilterMask.UploadDateRange) > 0)
				{
					val = mWire.UploadDateEnd;
				}

				return val;
			}
			set
			{
				mWire.UploadDateEnd = value;

				// The bit is set for any end other than MaxValue. It is cleared only when the
				// start is also back at MinValue, so resetting one end of a range keeps the other
				// end active. For example, setting the start to a date and the end to MaxValue
				// still filters from that date on.
				if(value != DateTime.MaxValue)
				{
					mWire.Mask |= eResultFilterMask.UploadDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.UploadDateStart == DateTime.MinValue)
					{
						// The bit is shared by both ends of the range. Clearing it here turns off
						// the whole upload date range.
						mWire.Mask &= ~(eResultFilterMask.UploadDateRange);
					}
				}

			}
		}

		/// <summary>
		/// Gets or sets the surveyor ID to match. If this is empty then all completed surveys 
		/// in the date range will be returned regardless of which surveyor completed them.
		/// </summary>
		public Guid SurveyorID
		{
			get
			{
				Guid val = Guid.Empty;

				if((mWire.Mask & eResultFilterMask.Surveyor) > 0)
				{
					val = mWire.SurveyorID;
				}

				return val;
			}
			set
			{
				mWire.SurveyorID = value;

				// Guid.Empty is the "no surveyor" sentinel. Assigning it clears the bit, and the
				// getter then returns Guid.Empty whatever the field holds.
				if(!value.Equals(Guid.Empty))
				{
					mWire.Mask |= eResultFilterMask.Surveyor;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.Surveyor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the upload date range start. If UploadDateEnd is set, but this is not,
		/// then this will default to DateTime.MinValue.
		/// </summary>
		public DateTime UploadDateStart
		{
			get
			{
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.UploadDateRange) > 0)
				{
					val = mWire.UploadDateStart;
				}

				return val;
			}
			set
			{
				mWire.UploadDateStart = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.UploadDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.UploadDateEnd == DateTime.MaxValue)
					{
						mWire.Mask &= ~(eResultFilterMask.UploadDateRange);
					}
				}

			}
		}

		/// <summary>
		/// Gets or sets the subject data(s) to match. If this is null or an empty array then this property will be ignored and all subjects will be retrieved.
		/// </summary>
		public string[] SubjectData
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				string[] val = new string[ 0 ];
				
				if((mWire.Mask & eResultFilterMask.SubjectData) > 0)
				{
					val = mWire.SubjectData;
				}

				return val;
			}
			set
			{
				// The field is stored even when it is null or empty. The mask, not the field,
				// decides whether it is used, and the getter turns "unset" into an empty array.
				mWire.SubjectData = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.SubjectData;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.SubjectData);
				}
			}
		}

		/// <summary>
		/// Gets or sets the subject data(s) that should not match.
		/// </summary>
		public string[] NotSubjectData
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				string[] val = new string[ 0 ];
				
				// NotSubjectData lives in Mask2, not Mask. It must be tested and set against
				// eResultFilterMask2.
				if((mWire.Mask2 & eResultFilterMask2.NotSubjectData) > 0)
				{
					val = mWire.NotSubjectData;
				}

				return val;
			}
			set
			{
				mWire.NotSubjectData = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask2 |= eResultFilterMask2.NotSubjectData;
				}
				else
				{
					mWire.Mask2 &= ~(eResultFilterMask2.NotSubjectData);
				}
			}
		}

		/// <summary>
		/// Gets or sets the submit date range to use as a filter. If SubmitDateEnd is null, but this is not, the 
		/// SubmitDateStart will default to DateTime.MinValue.
		/// </summary>
		public DateTime SubmitDateStart
		{
			get
			{
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.SubmitDateRange) > 0)
				{
					val = mWire.SubmitDateStart;
				}

				return val;
			}
			set
			{
				mWire.SubmitDateStart = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.SubmitDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.SubmitDateEnd == DateTime.MaxValue)
					{
						mWire.Mask &= ~(eResultFilterMask.SubmitDateRange);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the submit date range to use as a filter. If SubmitDateStart is null, but this is not,
		/// the SubmitDateEnd will default to DateTime.MaxValue.
		/// </summary>
		public DateTime SubmitDateEnd
		{
			get
			{
				DateTime val = DateTime.MaxValue;

				if((mWire.Mask & eResultFilterMask.SubmitDateRange) > 0)
				{
					val = mWire.SubmitDateEnd;
				}

				return val;
			}
			set
			{
				mWire.SubmitDateEnd = value;

				if(value != DateTime.MaxValue)
				{
					mWire.Mask |= eResultFilterMask.SubmitDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.SubmitDateStart == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.SubmitDateRange);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the location ID(s) to match.
		/// </summary>
		public int[] LocationIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				int[] val = new int[ 0 ];

				if((mWire.Mask & eResultFilterMask.LocationIDs) > 0)
				{
					val = mWire.LocationIDs;
				}

				return val;
			}
			set
			{
				mWire.LocationIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.LocationIDs;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.LocationIDs);
				}
			}
		}

		/// <summary>
		/// Gets or sets the location Store ID to retrieve.
		/// </summary>
		public int LocationStoreID
		{
			get
			{
				int val = int.MinValue;

				if((mWire.Mask & eResultFilterMask.LocationStoreID) > 0)
				{
					val = mWire.LocationStoreID;
				}

				return val;
			}
			set
			{
				mWire.LocationStoreID = value;

				// int.MinValue is the "unset" sentinel for LocationStoreID. Clear also writes it
				// back, so every other int, including zero, counts as a filter.
				if(value != int.MinValue)
				{
					mWire.Mask |= eResultFilterMask.LocationStoreID;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.LocationStoreID);
				}
			}
		}

		/// <summary>
		/// Gets or sets the subject ID(s) to match. If this is null or an empty array then this property will be ignored.
		/// </summary>
		public int[] SubjectIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				int[] val = new int[ 0 ];

				if((mWire.Mask & eResultFilterMask.SubjectIDs) > 0)
				{
					val = mWire.SubjectIDs;
				}

				return val;
			}
			set
			{
				mWire.SubjectIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.SubjectIDs;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.SubjectIDs);
				}
			}
		}

		/// <summary>
		/// Adds a location search filter.
		/// </summary>
		/// <param name="inItemID">The name of the survey item.</param>
		/// <param name="inValues">The possible location IDs to filter on.</param>
		public void AddLocationValue(string inItemID, int[] inValues)
		{
			// Assigning by key means a second call with the same item replaces its earlier IDs
			// instead of adding to them.
			mLocationValues[inItemID] = inValues;
		}

		/// <summary>
		/// Clears the location search filter list.
		/// </summary>
		public void ClearLocationValues()
		{
			mLocationValues.Clear();
		}

		/// <summary>
		/// Adds a question search filter.
		/// </summary>
		/// <param name="inQuestionID">The ID of the question to match the value to.</param>
		/// <param name="inValue">The value to search for.</param>
		public void AddQuestionValue(int inQuestionID, string inValue)
		{
			// A later value for the same question ID replaces the earlier one. Only one search
			// value is kept per question.
			mQuestionValues[inQuestionID] = inValue;
		}

		/// <summary>
		/// Clears the question search filter list.
		/// </summary>
		public void ClearQuestionValues()
		{
			mQuestionValues.Clear();
		}

		/// <summary>
		/// Gets the IDs of the questions that have a search value.
		/// </summary>
		public int[] Questions
		{
			get
			{
				// The order of the result follows Hashtable enumeration, not the order of
				// AddQuestionValue calls. An empty table gives an empty array.
				int [] ret = new int[mQuestionValues.Keys.Count];

				int i=0;
				foreach( int iQ in mQuestionValues.Keys)
				{
					ret[i++] = iQ;
				}

				return ret;
			}
		}


		/// <summary>
		/// Retrieves the search string for a particular question.
		/// </summary>
		/// <param name="inQuestionID">The ID of the question to get the search string for.</param>
		/// <returns>The search string.</returns>
		public string GetQuestionValue(int inQuestionID)
		{
			// This returns null for a question ID that has no search value.
			return mQuestionValues[inQuestionID] as string;
		}

		/// <summary>
		/// Gets or sets the list of question IDs that should be returned. If this is null or 
		/// an empty array then this property will be ignored and all questions will be returned.
		/// </summary>
		/// <remarks>This should NOT be used for displaying analysis information. Instead use
		/// the methods found in <see cref="IResultAnalysis"/> for analysis information.
		/// </remarks>
		public int[] QuestionsToRetrieve
		{
			get
			{
				int[] ret = new int[0];

				if((mWire.Mask & eResultFilterMask.QuestionFilters) > 0)
				{
					ret = mWire.QuestionFilters;
				}

				return (ret);
			}
			set
			{
				// The same array goes to both QuestionFilters and QuestionIDs. The getter reads
				// only QuestionFilters.
				mWire.QuestionFilters = value;
				mWire.QuestionIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.QuestionFilters;
					// Restricting the questions also turns on IncludeAnswerText. Clearing the list
					// turns it off again, so that bit follows this property and not its own
					// setter.
					mWire.Mask |= eResultFilterMask.IncludeAnswerText;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.QuestionFilters);
					mWire.Mask &= ~(eResultFilterMask.IncludeAnswerText);
				}
			}
		}

		/// <summary>
		/// Gets or sets the subject status(s) to return. If this is null or an empty array then this property will be ignored 
		/// and all subjects will be retrieved.
		/// </summary>
		public eSubjectStatus[] SubjectStatus
		{
			get
			{
				eSubjectStatus[] val = new eSubjectStatus[0];

				if((mWire.Mask & eResultFilterMask.SubjectStatus) > 0)
				{
					// The wire stores the statuses as plain ints. They are cast back to
					// eSubjectStatus one by one, so the returned array is a fresh copy.
					val = new eSubjectStatus[mWire.SubjectStatus.Length];

					for(int i=0; i<mWire.SubjectStatus.Length; i++)
					{
						val[i] = (eSubjectStatus)mWire.SubjectStatus[i];
					}
				}

				return val;
			}
			set
			{
				// A null value counts as zero statuses, which leaves an empty int array on the
				// wire and the bit off.
				int cnt = value == null ? 0 : value.Length;

				// A new array is allocated, so later changes to the caller's eSubjectStatus array
				// don't reach the wire.
				mWire.SubjectStatus = new Int32[cnt];

				for(int i=0; i<cnt; i++)
				{
					mWire.SubjectStatus[i] = (int)value[i];
				}

				if(cnt > 0)
				{
					mWire.Mask |= eResultFilterMask.SubjectStatus;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.SubjectStatus);
				}
			}
		}

		/// <summary>
		/// Gets or sets the review date range start to use as a filter. If ReviewDateEnd is set, but this is not, the 
		/// ReviewDateStart will default to DateTime.MinValue.
		/// </summary>
		public DateTime ReviewDateStart
		{
			get
			{
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.ReviewDateRange) > 0)
				{
					val = mWire.ReviewDateStart;
				}

				return val;
			}
			set
			{
				mWire.ReviewDateStart = value;

				// Review dates follow the same rule as upload dates: the bit drops only when both
				// ends are back at MinValue and MaxValue.
				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.ReviewDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.ReviewDateEnd == DateTime.MaxValue)
					{
						mWire.Mask &= ~(eResultFilterMask.ReviewDateRange);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the review date range end to use as a filter. If ReviewDateStart is set, but this is not, the 
		/// ReviewDateEnd will default to DateTime.MaxValue.
		/// </summary>
		public DateTime ReviewDateEnd
		{
			get
			{
				DateTime val = DateTime.MaxValue;

				if((mWire.Mask & eResultFilterMask.ReviewDateRange) > 0)
				{
					val = mWire.ReviewDateEnd;
				}

				return val;
			}
			set
			{
				mWire.ReviewDateEnd = value;

				if(value != DateTime.MaxValue)
				{
					mWire.Mask |= eResultFilterMask.ReviewDateRange;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.ReviewDateStart == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.ReviewDateRange);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the property that indicates if subject results returned should include surveyor comments in the results or not. True if 
		/// surveyor comments should be included and false if not.
		/// </summary>
		public bool WithSurveyorComments
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.WithSurveyorComments) > 0)
				{
					val = mWire.WithSurveyorComments;
				}

				return val;
			}
			set
			{
				// Once any of these boolean properties has been set, its bit stays on. Nothing
				// here except a new wire removes it, so the property can't return to "return all"
				// through its setter.
				mWire.WithSurveyorComments = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.WithSurveyorComments);
			}
		}

		/// <summary>
		/// Gets or sets the property that indicates if subject results returned should include reviewer comments in the results or not. True if 
		/// reviewer comments should be included and false if not.
		/// </summary>
		public bool WithReviewerComments
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.WithReviewerComments) > 0)
				{
					val = mWire.WithReviewerComments;
				}

				return val;
			}
			set
			{
				mWire.WithReviewerComments = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.WithReviewerComments);
			}
		}

		/// <summary>
		/// Gets or sets the property that indicates if results subjects that are not yet completed should be returned. True if subjects that are
		/// not completed should be returned - false if not.
		/// </summary>
		public bool WithNotCompleted
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.WithNotCompleted) > 0)
				{
					val = mWire.WithNotCompleted;
				}

				return val;
			}
			set
			{
				mWire.WithNotCompleted = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.WithNotCompleted);
			}
		}

		/// <summary>
		/// Gets or sets the property that indicates if results subjects that were skip over while completing the survey should be returned. True 
		/// if subjects skipped over should be returned, false if they should not.
		/// </summary>
		public bool WithFiltered
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.WithFiltered) > 0)
				{
					val = mWire.WithFiltered;
				}

				return val;
			}
			set
			{
				mWire.WithFiltered = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.WithFiltered);
			}
		}

		/// <summary>
		/// Gets or sets the user(s) to match.
		/// </summary>
		public string[] UsersIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				string[] val = new string[ 0 ];
				
				if((mWire.Mask & eResultFilterMask.UsersIDs) > 0)
				{
					val = mWire.UsersIDs;
				}

				return val;
			}
			set
			{
				mWire.UsersIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.UsersIDs;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.UsersIDs);
				}
			}
		}

		/// <summary>
		/// Gets or sets the login id to retrieve.
		/// </summary>
		public string UserUnique
		{
			get
			{
				string val = null;
				
				if((mWire.Mask & eResultFilterMask.UserUnique) > 0)
				{
					val = mWire.UserUnique;
				}

				return val;
			}
			set
			{
				mWire.UserUnique = value;

				// Null and the empty string both mean unset, and the getter then returns null, not
				// an empty string.
				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.UserUnique;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.UserUnique);
				}
			}
		}

		/// <summary>
		/// Gets or sets the Sub-Subject Store ID to retrieve.
		/// </summary>
		public string SubSubjStoreID
		{
			get
			{
				string val = null;
				
				if((mWire.Mask & eResultFilterMask.SubSubjStoreID) > 0)
				{
					val = mWire.SubSubjStoreID;
				}

				return val;
			}
			set
			{
				mWire.SubSubjStoreID = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.SubSubjStoreID;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.SubSubjStoreID);
				}
			}
		}

		/// <summary>
		/// Gets or sets the Subject Store ID to retrieve.
		/// </summary>
		public string SubjStoreID
		{
			get
			{
				string val = null;
				
				if((mWire.Mask & eResultFilterMask.SubjStoreID) > 0)
				{
					val = mWire.SubjStoreID;
				}

				return val;
			}
			set
			{
				mWire.SubjStoreID = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.SubjStoreID;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.SubjStoreID);
				}
			}

		}

		/// <summary>
		/// Gets or sets the round ID(s) to match.
		/// </summary>
		public int[] RoundIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				int[] val = new int[ 0 ];

				if((mWire.Mask & eResultFilterMask.RoundIDs) > 0)
				{
					val = mWire.RoundIDs;
				}

				return val;
			}
			set
			{
				mWire.RoundIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.RoundIDs;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.RoundIDs);
				}
			}
		}

		/// <summary>
		/// Gets or sets the visit start start range to use as a filter. If VisitStartEnd is null, but this is not, the 
		/// VisitStartStart will default to DateTime.MinValue.
		/// </summary>
		public DateTime VisitStartStart
		{
			get
			{
				DateTime val = DateTime.MinValue;

				// VisitStartStart and VisitStartEnd share the Visit bit. VisitEndStart and
				// VisitEndEnd share VisitEnd.
				if((mWire.Mask & eResultFilterMask.Visit) > 0)
				{
					val = mWire.VisitStartStart;
				}

				return val;
			}
			set
			{
				mWire.VisitStartStart = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.Visit;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.VisitStartEnd == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.Visit);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the visit start end range to use as a filter. If VisitStartStart is null, but this is not, the 
		/// VisitStartEnd will default to DateTime.MinValue.
		/// </summary>
		public DateTime VisitStartEnd
		{
			get
			{
				// The default when the bit is off is MinValue for both visit ends.
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.Visit) > 0)
				{
					val = mWire.VisitStartEnd;
				}

				return val;
			}
			set
			{
				mWire.VisitStartEnd = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.Visit;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.VisitStartStart == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.Visit);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the visit end start range to use as a filter. If VisitEndEnd is null, but this is not, the 
		/// VisitEndStart will default to DateTime.MinValue.
		/// </summary>
		public DateTime VisitEndStart
		{
			get
			{
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.VisitEnd) > 0)
				{
					val = mWire.VisitEndStart;
				}

				return val;
			}
			set
			{
				mWire.VisitEndStart = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.VisitEnd;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.VisitEndEnd == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.VisitEnd);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the visit end end range to use as a filter. If VisitEndStart is null, but this is not, the 
		/// VisitEndEnd will default to DateTime.MinValue.
		/// </summary>
		public DateTime VisitEndEnd
		{
			get
			{
				DateTime val = DateTime.MinValue;

				if((mWire.Mask & eResultFilterMask.VisitEnd) > 0)
				{
					val = mWire.VisitEndEnd;
				}

				return val;
			}
			set
			{
				mWire.VisitEndEnd = value;

				if(value != DateTime.MinValue)
				{
					mWire.Mask |= eResultFilterMask.VisitEnd;
				}
				else
				{
					//If this is the only filter setting being used
					//then remove them from the mask
					if(mWire.VisitEndStart == DateTime.MinValue)
					{
						mWire.Mask &= ~(eResultFilterMask.VisitEnd);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the Ext Ref Num(s) to match.
		/// </summary>
		public string[] ExtRefNums
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				string[] val = new string[ 0 ];

				if((mWire.Mask & eResultFilterMask.ExtRefNum) > 0)
				{
					val = mWire.ExtRefNums;
				}

				return val;
			}
			set
			{
				mWire.ExtRefNums = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.ExtRefNum;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.ExtRefNum);
				}
			}
		}

		/// <summary>
		/// Gets or sets the Parent Subject ID(s) to match.
		/// </summary>
		public int[] ParentSubjectIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				int[] val = new int[ 0 ];

				if((mWire.Mask & eResultFilterMask.ParentSubjectIDs) > 0)
				{
					val = mWire.ParentSubjectIDs;
				}

				return val;
			}
			set
			{
				mWire.ParentSubjectIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.ParentSubjectIDs;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.ParentSubjectIDs);
				}
			}
		}

		/// <summary>
		/// Gets or sets the property that indicates if subject results returned are test results or not.
		/// </summary>
		public bool TestMode
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.TestMode) > 0)
				{
					val = mWire.TestMode;
				}

				return val;
			}
			set
			{
				mWire.TestMode = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.TestMode);
			}
		}

		/// <summary>
		/// Gets or sets the group Id filter.
		/// </summary>
		public int[] GroupIDs
		{
			get
			{
				//I wanted to return an empty array 
				//since the internal representation of the data can be null 
				//and I didn't want to have to drink 17 Mt Dews when trying
				//to figure out why I'm getting null references
				int[] val = new int[ 0 ];
				
				if((mWire.Mask & eResultFilterMask.GroupIDFilter) > 0)
				{
					val = mWire.GroupIDs;
				}

				return val;
			}
			set
			{
				mWire.GroupIDs = value;

				if(value != null && value.Length > 0)
				{
					mWire.Mask |= eResultFilterMask.GroupIDFilter;
				}
				else
				{
					mWire.Mask &= ~(eResultFilterMask.GroupIDFilter);
				}
			}
		}

		/// <summary>
		/// Gets or sets the completed Flag.
		/// </summary>
		public bool IsCompleted
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.IsCompleted) > 0)
				{
					val = mWire.IsCompleted;
				}

				return val;
			}
			set
			{
				mWire.IsCompleted = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.IsCompleted);
			}
		}

		/// <summary>
		/// Gets or sets the filtered flag in a subject.
		/// </summary>
		public bool IsFiltered
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.IsFiltered) > 0)
				{
					val = mWire.IsFiltered;
				}

				return val;
			}
			set
			{
				mWire.IsFiltered = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.IsFiltered);
			}
		}

		/// <summary>
		/// Gets or sets whether to only retrieve subjects with an associated QA Score.
		/// </summary>
		public bool HasQAScore
		{
			get
			{
				bool val = false;

				if((mWire.Mask & eResultFilterMask.HasQAScore) > 0)
				{
					val = mWire.HasQAScore;
				}

				return val;
			}
			set
			{
				mWire.HasQAScore = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask |= (eResultFilterMask.HasQAScore);
			}
		}

		/// <summary>
		/// Gets or sets whether to only retrieve subjects with an external reference number.
		/// </summary>
		public bool HasExtRefNum
		{
			get
			{
				bool val = false;

				// HasExtRefNum, SubjectDataEqualsStatus and CheckQAResponsibleList are tracked in
				// Mask2, unlike the other booleans.
				if((mWire.Mask2 & eResultFilterMask2.HasExtRefNumber) > 0)
				{
					val = mWire.HasExtRefNum;
				}

				return val;
			}
			set
			{
				mWire.HasExtRefNum = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask2 |= (eResultFilterMask2.HasExtRefNumber);
			}
		}

		/// <summary>
		/// Gets or sets whether to only retrieve subjects with data equal to the Survey's status.
		/// </summary>
		public bool SubjectDataEqualsStatus
		{
			get
			{
				bool val = false;

				if((mWire.Mask2 & eResultFilterMask2.SubjectDataEqualStatus) > 0)
				{
					val = mWire.SubjectDataEqualsStatus;
				}

				return val;
			}
			set
			{
				mWire.SubjectDataEqualsStatus = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask2 |= (eResultFilterMask2.SubjectDataEqualStatus);
			}
		}

		/// <summary>
		/// Gets or sets whether to only retrieve subjects the QA responsible person is accountable for
		/// </summary>
		public bool CheckQAResponsibleList
		{
			get
			{
				bool val = false;

				if((mWire.Mask2 & eResultFilterMask2.CheckUserIsQAResponsible) > 0)
				{
					val = mWire.CheckQAResponsibleList;
				}

				return val;
			}
			set
			{
				mWire.CheckQAResponsibleList = value;

				//Even when the value if false, I still want to turn on the flag
				//because having it off means "return all" - which is a different behavior.
				mWire.Mask2 |= (eResultFilterMask2.CheckUserIsQAResponsible);
			}
		}

		/// <summary>
		/// Gets the upload period filter. Setting it has no effect.
		/// </summary>
		public eTimePeriod UploadPeriod
		{
			get
			{
				return mUploadPeriod;
			}
			// The value is discarded. The getter returns only what the backing field already
			// holds.
			set
			{
			}
		}

		/// <summary>
		/// Gets the submit period filter. Setting it has no effect.
		/// </summary>
		public eTimePeriod SubmitPeriod
		{
			get
			{
				return mSubmitPeriod;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets the review period filter. Setting it has no effect.
		/// </summary>
		public eTimePeriod ReviewPeriod
		{
			get
			{
				return mReviewPeriod;
			}
			set
			{
			}
		}

		/// <summary>
		/// Returns whether no filter was turned on.
		/// </summary>
		public bool IsEmptyFilter
		{
			get
			{
				// Only the two masks are checked. Question and location values held in the
				// hashtables don't count toward this, because their bits are set only on wires
				// built by GetWireFilter.
				return mWire.Mask == eResultFilterMask.None && mWire.Mask2 == eResultFilterMask2.None;
			}
		}

		private eTimePeriod mUploadPeriod;
		private eTimePeriod mSubmitPeriod;
		private eTimePeriod mReviewPeriod;

		/// <summary>
		/// Clears this instance, removing any filter settings.
		/// </summary>
		public void Clear()
		{
			//Clear out the mask
			mWire.Mask = eResultFilterMask.None;
			mWire.Mask2 = eResultFilterMask2.None;

			//Upload date range
			mWire.UploadDateStart = DateTime.MinValue;
			// The range ends go back to MinValue and MaxValue, the same sentinels the setters
			// compare against. A later single-ended assignment then clears the bit correctly.
			mWire.UploadDateEnd = DateTime.MaxValue;

			//Submit date period
			mWire.SubmitDateStart = DateTime.MinValue;
			mWire.SubmitDateEnd = DateTime.MaxValue;

			//Subject Data
			mWire.SubjectData = new string[0];
			mWire.NotSubjectData = new string[0];

			//Surveyor ID
			mWire.SurveyorID = Guid.Empty;

			//Clear out the answer filters
			mWire.AnswerFilters = new AnswerFilterWire[0];

			//Clear out the other filters
			mWire.SubjectIDs = new int[0];

			// QuestionFilters is reset to null, not to an empty array. The getter still returns an
			// empty array because the bit is off after Mask is reset.
			mWire.QuestionFilters = null;

			// The hashtables are cleared together with the wire fields so that GetWireFilter and
			// GetFilter build no answer or location entries afterwards.
			mQuestionValues.Clear();
			mLocationValues.Clear();

			mWire.ReviewDateStart = DateTime.MinValue;
			mWire.ReviewDateEnd = DateTime.MaxValue;
			mWire.SubjectStatus = new int[0];
			// The comment flags are set back to true while their bits are off, so GetFilter and
			// the server see no comment restriction until a setter turns the bits on.
			mWire.WithSurveyorComments = true;
			mWire.WithReviewerComments = true;
			mWire.UsersIDs = new string[0];
			mWire.RoundIDs = new int[0];
			mWire.SubjStoreID = null;
			mWire.SubSubjStoreID = null;
			mWire.UserUnique = null;

			mWire.LocationIDs = null;
			// This restores the sentinel the LocationStoreID setter treats as unset.
			mWire.LocationStoreID = int.MinValue;
		}

		/// <summary>
		/// Gets a storing filter. Internal use only.
		/// </summary>
		internal IResultSearchFilter GetFilter(ISurveyStoreSurvey inSurvey)
		{
			// GetFilter builds a local search filter from the same settings as the wire.
			// Properties read through getters pass their "unset" defaults (MinValue, MaxValue,
			// empty arrays, Guid.Empty) when their bit is off. Fields read straight from mWire
			// pass whatever was last stored.
			IResultSearchFilter ret = inSurvey.CreateResultSearchFilter();
			
			ret.SubjectData = SubjectData;
			ret.NotSubjectData = NotSubjectData;
			ret.SubmitDateEnd = SubmitDateEnd;
			ret.SubmitDateStart = SubmitDateStart;
			ret.SurveyorID = SurveyorID;
			ret.UploadDateEnd = UploadDateEnd;
			ret.UploadDateStart = UploadDateStart;
			ret.SubjectIDs = mWire.SubjectIDs;
			ret.QuestionsToRetrieve = mWire.QuestionFilters;

			// Keys are enumerated in Hashtable order, not the order they were added. The search
			// filter must not depend on the order of location or question values.
			foreach (string val in mLocationValues.Keys)
			{
				ret.AddLocationValue(val, mLocationValues[val] as int[]);
			}

			foreach (int val in mQuestionValues.Keys)
			{
				ret.AddQuestionValue(val, mQuestionValues[val] as string);
			}

			ret.ReviewDateStart = ReviewDateStart;
			ret.ReviewDateEnd = ReviewDateEnd;
			ret.SubjectStatus = mWire.SubjectStatus;
			ret.ParentSubjectIDs = mWire.ParentSubjectIDs;

			// Boolean settings are forwarded only when their bit is on, so the search filter keeps
			// its own default, meaning "return all", when the caller never set them.
			if((mWire.Mask & eResultFilterMask.TestMode) > 0)
			{
				ret.TestMode = mWire.TestMode;
			}

			if((mWire.Mask & eResultFilterMask.WithSurveyorComments) > 0)
			{
				ret.WithSurveyorComments = mWire.WithSurveyorComments;
			}

			if((mWire.Mask & eResultFilterMask.WithReviewerComments) > 0)
			{
				ret.WithReviewerComments = mWire.WithReviewerComments;
			}

			// Each visit pair is forwarded as a unit under one bit. The start and end of a pair
			// never reach the search filter separately.
			if((mWire.Mask & eResultFilterMask.VisitEnd) > 0)
			{
				ret.VisitEndStart = mWire.VisitEndStart;
				ret.VisitEndEnd = mWire.VisitEndEnd;
			}

			if((mWire.Mask & eResultFilterMask.Visit) > 0)
			{
				ret.VisitStartEnd = mWire.VisitStartEnd;
				ret.VisitStartStart = mWire.VisitStartStart;
			}

			if((mWire.Mask & eResultFilterMask.ExtRefNum) > 0)
			{
				ret.ExtRefNums = mWire.ExtRefNums;
			}

			if((mWire.Mask & eResultFilterMask.GroupIDFilter) > 0)
			{
				ret.GroupIDs = mWire.GroupIDs;
			}

			if((mWire.Mask & eResultFilterMask.IsFiltered) > 0)
			{
				ret.IsFiltered = mWire.IsFiltered;
			}

			if((mWire.Mask & eResultFilterMask.IsCompleted) > 0)
			{
				ret.IsCompleted = mWire.IsCompleted;
			}

			ret.SubjStoreID = mWire.SubjStoreID;
			ret.SubSubjStoreID = mWire.SubSubjStoreID;
			ret.UserUnique = mWire.UserUnique;

			ret.LocationIDs = mWire.LocationIDs;

			if((mWire.Mask & eResultFilterMask.LocationStoreID) > 0)
			{
				ret.LocationStoreID = mWire.LocationStoreID;
			}

			if((mWire.Mask & eResultFilterMask.HasQAScore) > 0)
			{
				ret.HasQAScore = mWire.HasQAScore;
			}
			
			if((mWire.Mask2 & eResultFilterMask2.HasExtRefNumber) > 0)
			{
				ret.HasExtRefNum = mWire.HasExtRefNum;
			}

			if((mWire.Mask2 & eResultFilterMask2.SubjectDataEqualStatus) > 0)
			{
				ret.SubjectDataEqualsStatus = mWire.SubjectDataEqualsStatus;
			}

			if((mWire.Mask2 & eResultFilterMask2.CheckUserIsQAResponsible) > 0)
			{
				ret.CheckQAResponsibleList = mWire.CheckQAResponsibleList;
			}
			
			return ret;
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		internal ResultFilterWire GetWireFilter()
		{
			// Guid.Empty leaves SurveyID at the new wire's default. A survey ID is added only by
			// the overload taking one.
			return( GetWireFilter(Guid.Empty));
		}

		/// <summary>
		/// Internal use only.
		/// </summary>
		internal ResultFilterWire GetWireFilter(Guid inSurveyID)
		{
			ResultFilterWire ret = new ResultFilterWire();

			// The null check guards the copy only; when it fails the caller gets a fresh
			// ResultFilterWire with none of this filter's settings.
			if(mWire != null)
			{
				
				// Both masks are copied as they stand before the location and answer bits are
				// added below. Those two bits are set only on the returned wire, never on mWire,
				// so repeated calls don't pile them up.
				ret.Mask = mWire.Mask;
				ret.Mask2 = mWire.Mask2;

				//Subject Data
				ret.SubjectData = mWire.SubjectData;
				ret.NotSubjectData = mWire.NotSubjectData;

				//Submit date
				ret.SubmitDateEnd = mWire.SubmitDateEnd;
				ret.SubmitDateStart = mWire.SubmitDateStart;

				//Surveyor ID
				ret.SurveyorID = mWire.SurveyorID;

				//Upload date period
				ret.UploadDateEnd = mWire.UploadDateEnd;
				ret.UploadDateStart = mWire.UploadDateStart;

				if(inSurveyID != Guid.Empty)
				{
					ret.SurveyID = inSurveyID;
				}

				// Arrays are reference types, so this and the other array assignments share the
				// same instances with mWire rather than copying their elements.
				ret.SubjectIDs = mWire.SubjectIDs;

				// The arrays are sized from the hashtable key counts and filled by the loops below
				// in enumeration order. The count and the loop must read the same, unchanged
				// hashtable or slots will be left null or overrun.
				ret.LocationFields = new LocationFieldFilterWire[mLocationValues.Keys.Count];
				ret.AnswerFilters = new AnswerFilterWire[mQuestionValues.Keys.Count];

				ret.QuestionFilters = mWire.QuestionFilters;

				ret.ReviewDateStart = mWire.ReviewDateStart;
				ret.ReviewDateEnd = mWire.ReviewDateEnd;
				ret.SubjectStatus = mWire.SubjectStatus;
				ret.WithSurveyorComments = mWire.WithSurveyorComments;
				ret.WithReviewerComments = mWire.WithReviewerComments;
				ret.UsersIDs = mWire.UsersIDs;
				ret.RoundIDs = mWire.RoundIDs;
				
				ret.VisitStartStart = mWire.VisitStartStart;
				ret.VisitStartEnd = mWire.VisitStartEnd;
				
				ret.VisitEndStart = mWire.VisitEndStart;
				ret.VisitEndEnd = mWire.VisitEndEnd;

				ret.ExtRefNums = mWire.ExtRefNums;
				ret.ParentSubjectIDs = mWire.ParentSubjectIDs;
				// These flags are copied raw whatever the mask says. The server is expected to
				// read them only where Mask or Mask2 has the matching bit.
				ret.TestMode = mWire.TestMode;
				ret.GroupIDs = mWire.GroupIDs;
				

				ret.WithNotCompleted = mWire.WithNotCompleted;
				ret.WithFiltered = mWire.WithFiltered;
				ret.IsCompleted = mWire.IsCompleted;
				ret.IsFiltered = mWire.IsFiltered;

				int i = 0;

				// The index doubles as the entry count. Zero after the loop means no location
				// filter was added, and LocationValues stays off in Mask2.
				i = 0;
				foreach (string val in mLocationValues.Keys)
				{
					ret.LocationFields[i] = new LocationFieldFilterWire();
					ret.LocationFields[i].LocationField = val;
					ret.LocationFields[i].LocationFieldValues = mLocationValues[val] as int[];
					i++;
				}

				if(i > 0)
				{
					ret.Mask2 |= eResultFilterMask2.LocationValues;
				}

				// The index is reset because the answer loop fills a separate array from slot
				// zero. With three stored question values, AnswerFilters gets slots 0 to 2 and
				// QuestionValues is switched on.
				i = 0;
				foreach (int val in mQuestionValues.Keys)
				{
					ret.AnswerFilters[i] = new AnswerFilterWire();
					ret.AnswerFilters[i].QuestionID = val;
					ret.AnswerFilters[i].Data = mQuestionValues[val] as string;
					i++;
				}

				if(i > 0)
				{
					ret.Mask |= eResultFilterMask.QuestionValues;
				}

				ret.SubjStoreID = mWire.SubjStoreID;
				ret.SubSubjStoreID = mWire.SubSubjStoreID;
				ret.UserUnique = mWire.UserUnique;

				ret.LocationIDs = mWire.LocationIDs;

				// LocationStoreID is copied only when its bit is set. Otherwise the returned wire
				// keeps whatever a new ResultFilterWire holds, not the int.MinValue sentinel.
				if((mWire.Mask & eResultFilterMask.LocationStoreID) > 0)
				{
					ret.LocationStoreID = mWire.LocationStoreID;
				}

				ret.HasQAScore = mWire.HasQAScore;
				ret.HasExtRefNum = mWire.HasExtRefNum;
				ret.SubjectDataEqualsStatus = mWire.SubjectDataEqualsStatus;
				ret.CheckQAResponsibleList = mWire.CheckQAResponsibleList;
			}
			
			return ret;
		}

		#endregion

		public object Clone()
		{
			ResultFilterImpl ret = new ResultFilterImpl();

			// The clone's wire is built through GetWireFilter, so its masks already carry the
			// location and answer bits and its arrays are the ones built there. The clone's own
			// hashtables are copies of this filter's question and location values.
			ret.mWire = this.GetWireFilter();
			ret.mQuestionValues = (Hashtable)mQuestionValues.Clone();
			ret.mLocationValues = (Hashtable)mLocationValues.Clone();
			ret.mUploadPeriod = mUploadPeriod;
			ret.mSubmitPeriod = mSubmitPeriod;
			ret.mReviewPeriod = mReviewPeriod;

			return ret;
		}

		public string ToXml()
		{
			// XML serialization isn't available here. Callers always get STGAPINotImplException.
			throw new STGAPINotImplException();
		}

		/// <summary>
		/// Loads settings from XML
		/// </summary>
		/// <param name="inXML">Xml document created by ToXML()</param>
		public void LoadFromXML(string inXML)
		{
			throw new STGAPINotImplException();
		}
	}
}
