/*
 * Wraps one loaded subject record, the result, and exposes its fields, answers, attachments,
 * scores and bucket links while holding edits until they are sent. Editable fields are staged in a
 * pending SubjectInfo whose Mask bits mark which fields differ from the loaded record. Getters
 * prefer a staged value, and setting a field back to its loaded value clears its bit. Answers,
 * attachments, scores and buckets use their own dirty flags. Update can resolve and recalculate
 * first, then GetSubjectUpdateInfo gathers everything into one SubjectInfo plus a DataSet for the
 * survey to send, and on success ClearDirty folds the sent fields into the loaded record.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.IO;
using System.Data;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.ClientInterface.Misc;
using eSubjectStatus = SurveyToGo.ClientInterface.eSubjectStatus;
using ExecuteInfo = SurveyToGo.WebServices.Services.Assigner.ExecuteInfo;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// The first constructor takes no survey or instance, so SurveyImpl and Instance look them up
	/// from the record's SurveyID and InstanceID on first use. The second constructor receives both
	/// up front. Related objects such as answers, attachments, the subject and the surveyor are
	/// fetched lazily and cached in fields.
	/// </summary>
	class ResultImpl : BaseObject, IResult
	{
		/// <summary>
		/// Null when the first constructor was used; the SurveyImpl property fills it on first
		/// read.
		/// </summary>
		private SurveyImpl mSurveyImpl;

		/// <summary>
		/// The loaded record. Getters fall back to it, and every setter compares against it to
		/// decide whether a field stays staged.
		/// </summary>
		private Subject mSubjectLog;
		/// <summary>
		/// Built lazily by AnswersImpl over mSubjectLog.SubjectAnswers.
		/// </summary>
		private ResultAnswersImpl mResultAnswersImpl;
		/// <summary>
		/// Surveyor list used by the Surveyor and SurveyorUserID lookups; it is extended with rows
		/// fetched from the service when a surveyor is missing.
		/// </summary>
		private Surveyors mSurveyorsLog;
		/// <summary>
		/// Cached surveyor for the effective SurveyorID; SurveyorID's setter resets it so the next
		/// read looks it up again.
		/// </summary>
		private Surveyor mSurveyorLog;
		private InstanceImpl mInstanceImpl;
		private ISubject mSubjectInt;
		
		/// <summary>
		/// Pending field changes, null until a setter first stages a value; Mask always carries the
		/// SubjectID bit plus one bit per staged field.
		/// </summary>
		private SubjectInfo mSubjectInfo;

		/// <summary>
		/// mScoresAreDirty, mAnswersAreDirty, mAttachmentsAreDirty and mBucketsAreDirty each make
		/// GetSubjectUpdateInfo add that part to the outgoing SubjectInfo.
		/// </summary>
		private bool mScoresAreDirty;
        private bool mBucketsAreDirty;
		private bool mAnswersAreDirty;
		private bool mAttachmentsAreDirty;
		/// <summary>
		/// Not read by GetSubjectUpdateInfo; in Update it only triggers Resolve and RecalcQAScore,
		/// and RecalcQAScore resets it.
		/// </summary>
		private bool mQAAnswersAreDirty;
        
        private ResultAttachmentsImpl	mAttachments;
        /// <summary>
        /// Bucket subject IDs, null until read from the service or assigned; when assigned they are
        /// sent as NewBucketIDs.
        /// </summary>
        private int[] mBucketSubjects;
		
		public ResultImpl(Subject inSubject,
			Surveyors inSurveyors,
			BaseObject inBO) : base(inBO)
		{
			mSubjectLog = inSubject;
			mSurveyorsLog = inSurveyors;
		}

		public ResultImpl(Subject inSubject, 
			SurveyImpl inSurvey,
			Surveyors inSurveyors,
			InstanceImpl inInstance) : base(inSurvey) 
		{
			mSubjectLog = inSubject;
			mSurveyImpl = inSurvey;
			mSurveyorsLog = inSurveyors;
			mInstanceImpl = inInstance;
		}
        
		/// <summary>
		/// Lazy survey lookup; the "as" cast yields null if the provider returns some other ISurvey
		/// type.
		/// </summary>
		private SurveyImpl SurveyImpl
		{
			get
			{
				if(mSurveyImpl == null)
				{
					mSurveyImpl = Provider.GetSurveyByID(mSubjectLog.SurveyID) as SurveyImpl;
				}
				return mSurveyImpl;
			}
		}

		/// <summary>
		/// Runs after a successful UpdateSubjects. It resets every dirty flag, then copies each
		/// staged field into mSubjectLog so the getters keep showing what was sent.
		/// </summary>
		internal void ClearDirty()
		{
			mAnswersAreDirty = false;
			mScoresAreDirty = false;
			mQAAnswersAreDirty = false;
			mBucketsAreDirty = false;
            mAttachmentsAreDirty = false;
			// The sent fields become the loaded record, so the getters keep returning them.
			if(SubjectInfoHasValue(eSubjectInfoMask.SubjectData)) mSubjectLog.SubjectData = mSubjectInfo.SubjectData;
			if(SubjectInfoHasValue(eSubjectInfoMask.ExtRefNum)) mSubjectLog.ExtRefNum = mSubjectInfo.ExtRefNum;
			if(SubjectInfoHasValue(eSubjectInfoMask.Status)) mSubjectLog.Status = (SurveyToGo.Logic.eSubjectStatus)mSubjectInfo.SubjectStatus;
			if(SubjectInfoHasValue(eSubjectInfoMask.ReviewerComment)) mSubjectLog.ReviewerComment = mSubjectInfo.ReviewerComment;
			if(SubjectInfoHasValue(eSubjectInfoMask.InternalComment)) mSubjectLog.InternalComment = mSubjectInfo.InternalComment;
			if(SubjectInfoHasValue(eSubjectInfoMask.Test)) mSubjectLog.Test = mSubjectInfo.Test;
			if(SubjectInfoHasValue(eSubjectInfoMask.RoundID)) mSubjectLog.RoundID = mSubjectInfo.RoundID;
			if(SubjectInfoHasValue(eSubjectInfoMask.VisitStart)) mSubjectLog.VisitStart = mSubjectInfo.VisitStart;
			if(SubjectInfoHasValue(eSubjectInfoMask.VisitEnd)) mSubjectLog.VisitEnd = mSubjectInfo.VisitEnd;
			if(SubjectInfoHasValue(eSubjectInfoMask.LocationID)) mSubjectLog.LocationID = mSubjectInfo.LocationID;
			if(SubjectInfoHasValue(eSubjectInfoMask.QAScore)) mSubjectLog.QAScore = mSubjectInfo.QAScore;
			if(SubjectInfoHasValue(eSubjectInfoMask.FreeScenarioName)) mSubjectLog.FreeScenarioName = mSubjectInfo.FreeScenarioName;
			if(SubjectInfoHasValue(eSubjectInfoMask.SurveyorID)) mSubjectLog.mSurveyorID = mSubjectInfo.SurveyorID;
			if(SubjectInfoHasValue(eSubjectInfoMask.QAManualCalc)) mSubjectLog.QAManualCalc = mSubjectInfo.QAManualCalc;
			// This must stay after the copies, because SubjectInfoHasValue returns false once
			// mSubjectInfo is null, which would skip every copy.
			mSubjectInfo = null;
        } 
        
        internal void SetQAAnswersAreDirty()
		{
			mQAAnswersAreDirty = true;
		}

		internal void SetAnswersAreDirty()
		{
			mAnswersAreDirty = true;
		}

		/// <summary>
		/// Takes a flag rather than always setting it, so callers can also clear attachment
		/// dirtiness.
		/// </summary>
		internal void SetAttachmentsAreDirty(bool inIsDirty)
		{
			mAttachmentsAreDirty = inIsDirty;
		}

		#region IResult Members

        public int ID
        {
            get { return mSubjectLog.ID; }
        }

        /// <summary>
        /// The first read asks the service for the bucket summary of this survey and subject and
        /// caches it. The error text is discarded, and a null reply is fetched again on the next
        /// read.
        /// </summary>
        public int[] BucketSubjects
        {
            get
            {
                if (mBucketSubjects == null)
                {
                    string lError;
                    mBucketSubjects = this.Provider.DBMainService.GetSubjectBucketSummary(this.Survey.ID, this.ID, out lError);
                }
                return mBucketSubjects;
            }

            // Replacing the array marks buckets dirty even if the content is unchanged; Update
            // then sends the whole array.
            set 
            {
                mBucketsAreDirty = true;
                mBucketSubjects = value;
            }
        }

		/// <summary>
		/// Creates the pending record once, seeded with the SubjectID bit and this subject's ID so
		/// the update targets the right row. Later calls return the same instance, so all staged
		/// fields build up in one object.
		/// </summary>
		private SubjectInfo GetSubjectInfo()
		{
			if(mSubjectInfo == null)
			{
				mSubjectInfo = new SubjectInfo();
				mSubjectInfo.Mask = eSubjectInfoMask.SubjectID;
				mSubjectInfo.SubjectID = mSubjectLog.ID;
			}
			return mSubjectInfo;
		}

		/// <summary>
		/// Tests one Mask bit. For example, with Mask = SubjectID | Status, asking for Status gives
		/// a non-Empty AND and returns true, while asking for Test returns false. It is also false
		/// whenever nothing is staged.
		/// </summary>
		private bool SubjectInfoHasValue(eSubjectInfoMask inValue)
		{
			return mSubjectInfo != null && eSubjectInfoMask.Empty != (mSubjectInfo.Mask & inValue);
		}

		/// <summary>
		/// Only drops the bit; the object and its SubjectID bit remain, and the stale field value
		/// is simply ignored by the getters.
		/// </summary>
		private void ClearSubjectInfoValue(eSubjectInfoMask inValue)
		{
			if(mSubjectInfo != null)
			{
				mSubjectInfo.Mask &= ~inValue;
			}
		}

		/// <summary>
		/// Every staged field follows this pattern. For example, if the loaded value is "A" and the
		/// caller sets "B", the bit is set and the getter returns "B"; setting "A" again clears the
		/// bit and the getter falls back to "A".
		/// </summary>
		public string SubjectData
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.SubjectData) ? mSubjectInfo.SubjectData : mSubjectLog.SubjectData;
			}
			set
			{
				if(value == mSubjectLog.SubjectData)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.SubjectData);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.SubjectData;
					lSubjectInfo.SubjectData = value;
				}
			}
		}
		public string ExtRefNum
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.ExtRefNum) ? mSubjectInfo.ExtRefNum : mSubjectLog.ExtRefNum;
			}
			set
			{
				if(value == mSubjectLog.ExtRefNum)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.ExtRefNum);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.ExtRefNum;
					lSubjectInfo.ExtRefNum = value;
				}
			}
		}
		/// <summary>
		/// This goes straight through the survey-level bulk call, with a filter holding only this
		/// subject's ID, instead of staging into mSubjectInfo and waiting for Update.
		/// </summary>
		public void SetSubjectData(string inReason, string inData)
		{
			ResultFilterImpl lFilter = new ResultFilterImpl();
			lFilter.SubjectIDs = new int[]{ID};
			SurveyImpl.SetSubjectsData(lFilter, inData, inReason);
		}

		public void SetSubjectStatus(string inReason, eSubjectStatus inStatus)
		{
			ResultFilterImpl lFilter = new ResultFilterImpl();
			lFilter.SubjectIDs = new int[]{ID};
			SurveyImpl.SetSubjectStatus(lFilter, inStatus, inReason);
		}
		public void SetReviewerComment(string inReason, string inComment)
		{
			ResultFilterImpl lFilter = new ResultFilterImpl();
			lFilter.SubjectIDs = new int[]{ID};
			SurveyImpl.SetReviewerComment(lFilter, inComment, inReason);
		}

		/// <summary>
		/// For each question and iteration pair, it looks up the matching answer and skips pairs
		/// that have none. The flags are tested independently, so Clear | DoNotScore clears the
		/// response and also excludes it from scoring.
		/// </summary>
		public void MakeQuestionChanges(QuestionIterationInfo[] inQuestions, eQuestionChanges inChanges)
		{
			IResultAnswer lResultAnswer;
			foreach(QuestionIterationInfo lInfo in inQuestions)
			{
				lResultAnswer = AnswersImpl.GetByQuestionIDAndIterationId(lInfo.Question.ID, lInfo.IterationID);
				if(lResultAnswer != null)
				{
					if((eQuestionChanges.Clear & inChanges) != 0)
					{
						lResultAnswer.ClearResponse();
					}
					if((eQuestionChanges.SetNULL & inChanges) != 0)
					{
						lResultAnswer.Answered = false;
					}
					if((eQuestionChanges.DoNotScore & inChanges) != 0)
					{
						lResultAnswer.DoNotScore = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns null until the public ResultAttachments getter has loaded the list.
		/// </summary>
		internal ResultAttachmentsImpl ResultAttachmentsImpl
		{
			get{return mAttachments;}
		}

		/// <summary>
		/// The first read loads attachments through the survey with a filter on this subject's ID,
		/// passing this result as owner, and caches the collection.
		/// </summary>
		public IResultAttachments ResultAttachments
		{
			get
			{
				if(mAttachments == null)
				{
					ResultFilterImpl lFilter = new ResultFilterImpl();
					lFilter.SubjectIDs = new int[]{ID};
					mAttachments = (ResultAttachmentsImpl)SurveyImpl.DoGetAttachments(false, lFilter, false, this);
				}
				return mAttachments;
			}
		}

		/// <summary>
		/// Returns the first table of the score-details DataSet, or null when the service returns
		/// nothing. The error text is discarded.
		/// </summary>
		public DataTable GetScoresRawData()
		{
			DataTable lRetVal = null;
			DataSet lSet = null;
			string lError = string.Empty;

			lSet = Provider.DBMainService.GetSubjectScoreDetails(this.Survey.ID, this.ID, out lError);
			if(lSet != null)
			{
                lRetVal = lSet.Tables[0];
			}
			return lRetVal;
		}

		/// <summary>
		/// The table is returned only when the reply has exactly one table; any other shape gives
		/// null.
		/// </summary>
		public DataTable GetBucketSubjectsRawData()
		{
			DataTable lRetVal = null;
			string lError;
			DataSet lSet = this.Provider.DBMainService.GetSubjectBucketReport(this.Survey.ID, this.ID, out lError);
			if ((lSet != null) && (lSet.Tables.Count == 1))
			{
				lRetVal = lSet.Tables[0];
			}
			return lRetVal;
		}

		/// <summary>
		/// Computed locally from the survey definition and the loaded record, not from the service.
		/// </summary>
		public DataTable GetScoresAsMatrix()
		{
			return SurveyToGo.Logic.Subject.GetScoresAsMatrix(SurveyImpl.SurveyLog, mSubjectLog);
		}

		public string SubjectName
		{
			get
			{
				return mSubjectLog.mName;
			}
		}

		/// <summary>
		/// Statuses cross between the interface enum and the Logic enum through int casts, so the
		/// two enums must keep matching numeric values.
		/// </summary>
		public eSubjectStatus Status
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.Status) ? 
					(eSubjectStatus)mSubjectInfo.SubjectStatus : (eSubjectStatus)mSubjectLog.Status;
			}
			set
			{
				if(value == (eSubjectStatus)mSubjectLog.Status)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.Status);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.Status;
					lSubjectInfo.SubjectStatus = (int)value;
				}
			}
		}
		public bool Filtered
		{
			get
			{
				return (mSubjectLog.FilteredOut != -1);
			}
		}

		public double Latitude
		{
			get
			{
				return mSubjectLog.Latitude;
			}
		}
		public double Longitude
		{
			get
			{
				return mSubjectLog.Longitude;
			}
		}
		
		/// <summary>
		/// Builds the execute info from the record's instance, subject, store IDs, name and user
		/// key, asks the provider once, and caches the subject.
		/// </summary>
		public ISubject Subject
		{
			get
			{
				if(mSubjectInt == null)
				{
					ExecuteInfo lExecInfo = new ExecuteInfo();
					lExecInfo.InstanceID = mSubjectLog.InstanceID;
					lExecInfo.SubjectID = mSubjectLog.ID;
					lExecInfo.SubjStoreID = mSubjectLog.SubjStoreID;
					lExecInfo.UserName = mSubjectLog.mName;
					lExecInfo.SubSubjStoreID = mSubjectLog.SubSubjStoreID;
					lExecInfo.UserUnique = mSubjectLog.UserUnique;
					mSubjectInt = Provider.GetSubject(lExecInfo);
				}
				return mSubjectInt;
			}
		}

		public string UserUnique
		{
			get
			{
				return mSubjectLog.UserUnique;
			}
		}
		public string SubjStoreID
		{
			get
			{
				return mSubjectLog.SubjStoreID;
			}
		}
		public string SubSubjStoreID
		{
			get
			{
				return mSubjectLog.SubSubjStoreID;
			}
		}

		/// <summary>
		/// Cached after the first lookup, unless the second constructor already supplied the
		/// instance.
		/// </summary>
		public IInstance Instance
		{
			get
			{
				if(mInstanceImpl == null)
				{
					mInstanceImpl = (InstanceImpl)Provider.GetInstanceByID((int)mSubjectLog.InstanceID);
				}
				return mInstanceImpl;
			}
		}

		public IResultAnswers Answers
		{
			get 
			{
				return AnswersImpl;
			}
		}

		/// <summary>
		/// Delegates with -1 as the iteration ID.
		/// </summary>
		public IResultAnswer AddAnswer(IQuestion inQuestion)
		{
			return AddAnswer(inQuestion, -1);
		}

		/// <summary>
		/// The question must be a QuestionImpl, because its underlying Question record is taken by
		/// a cast.
		/// </summary>
		public IResultAnswer AddAnswer(IQuestion inQuestion, int inIterationID)
		{
			return AddAnswer(((QuestionImpl)inQuestion).QuestionLog, inIterationID);
		}

		/// <summary>
		/// Creates a raw SubjectAnswer carrying the question's scale and topic scale and links it
		/// to this subject. It then registers the wrapper in AnswersImpl and the raw answer in
		/// mSubjectLog.SubjectAnswers, so both views include it. The wrapper gets the question's
		/// index and ID.
		/// </summary>
		internal IResultAnswer AddAnswer(Question inQuestionLog, int inIterationID)
		{
			IResultAnswer lRetVal = null;
			
			SubjectAnswer lRAnswer = new SubjectAnswer(inQuestionLog.ID);
			lRAnswer.mSubjectID = mSubjectLog.ID;
			lRAnswer.ScaleID = inQuestionLog.ScaleID;
			lRAnswer.TopicScaleID = inQuestionLog.TopicScaleID;
			lRAnswer.IterationIdx = inIterationID;
			lRetVal = new ResultAnswerImpl(this, lRAnswer, inQuestionLog.mIdx, inQuestionLog.ID);
			AnswersImpl.AddResult(lRetVal);
			mSubjectLog.SubjectAnswers.Add(lRAnswer);
			return lRetVal;
		}

		/// <summary>
		/// Wraps the record's answer list with a back-reference to this result, created once on
		/// first access.
		/// </summary>
		public ResultAnswersImpl AnswersImpl
		{
			get
			{
				if(mResultAnswersImpl == null)
				{
					mResultAnswersImpl = new ResultAnswersImpl(mSubjectLog.SubjectAnswers, this);
				}
				return mResultAnswersImpl;
			}
		}

		public ISurvey Survey
		{
			get 
			{
				return SurveyImpl;
			}
		}

		public DateTime Created
		{
			get
			{
				return mSubjectLog.mTimeStamp;
			}
		}

		public DateTime Submitted
		{
			get
			{
				return mSubjectLog.SubmitTime;
			}
		}

		public DateTime Uploaded
		{
			get
			{
				return mSubjectLog.UploadTime;
			}
		}

		/// <summary>
		/// Goes through the Surveyor property, so it throws STGAPINotAvailableException when no
		/// surveyor list was supplied.
		/// </summary>
		public string SurveyorName
		{
			get 
			{
				return Surveyor.mName;
			}
		}

		/// <summary>
		/// Splits the stored text on '|'. Null or empty gives an empty array, "a|b" gives
		/// {"a","b"}, and "a||b" yields an empty middle entry.
		/// </summary>
		public string[] SelectedAnswersText
		{
			get
			{
				string[] lRetVal = new string[]{};
				if(mSubjectLog.SelectedAnswers != null && mSubjectLog.SelectedAnswers != string.Empty)
				{
					lRetVal = mSubjectLog.SelectedAnswers.Split('|');
				}
				return lRetVal;
			}
		}

		public string SurveyorComment
		{
			get
			{
				return mSubjectLog.SurveyorComment;
			}
		}

		public string ReviewerComment
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.ReviewerComment) ? mSubjectInfo.ReviewerComment : mSubjectLog.ReviewerComment;
			}
			set
			{
				if(value == mSubjectLog.ReviewerComment)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.ReviewerComment);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.ReviewerComment;
					lSubjectInfo.ReviewerComment = value;
				}
			}
		}

		public string InternalComment
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.InternalComment) ? mSubjectInfo.InternalComment : mSubjectLog.InternalComment;
			}
			set
			{
				if(value == mSubjectLog.InternalComment)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.InternalComment);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.InternalComment;
					lSubjectInfo.InternalComment = value;
				}
			}
		}

		public DateTime ReviewTime
		{
			get
			{
				return mSubjectLog.ReviewTime;
			}
		}

		public bool Test
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.Test) ? mSubjectInfo.Test : mSubjectLog.Test;
			}
			set
			{
				if(value == mSubjectLog.Test)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.Test);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.Test;
					lSubjectInfo.Test = value;
				}
			}
		}

		public int RoundID
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.RoundID) ? mSubjectInfo.RoundID : mSubjectLog.RoundID;
			}
			set
			{
				if(value == mSubjectLog.RoundID)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.RoundID);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.RoundID;
					lSubjectInfo.RoundID = value;
				}
			}
		}

		/// <summary>
		/// Returns one slot per selected survey question, in the same order, matched by question ID
		/// only, with no iteration.
		/// </summary>
		public IResultAnswer[] GetSelectedAnswers()
		{
			IResultAnswer[] lRetVal = new IResultAnswer[SurveyImpl.SelectedQuestions.Length];
			int ctr = 0;
			foreach(IQuestion lQ in SurveyImpl.SelectedQuestions)
			{
				lRetVal[ctr++] = this.Answers.GetByQuestionID(lQ.ID);
			}
			return lRetVal;
		}

		public DateTime VisitStart
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.VisitStart) ? mSubjectInfo.VisitStart : mSubjectLog.VisitStart;
			}
			set
			{
				if(value == mSubjectLog.VisitStart)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.VisitStart);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.VisitStart;
					lSubjectInfo.VisitStart = value;
				}
			}
		}

		public DateTime VisitEnd
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.VisitEnd) ? mSubjectInfo.VisitEnd : mSubjectLog.VisitEnd;
			}
			set
			{
				if(value == mSubjectLog.VisitEnd)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.VisitEnd);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.VisitEnd;
					lSubjectInfo.VisitEnd = value;
				}
			}
		}

		public int LocationID
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.LocationID) ? mSubjectInfo.LocationID : mSubjectLog.LocationID;
			}
			set
			{
				if(value == mSubjectLog.LocationID)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.LocationID);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.LocationID;
					lSubjectInfo.LocationID = value;
				}
			}
		}

		public double QAScore
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.QAScore) ? mSubjectInfo.QAScore : mSubjectLog.QAScore;
			}
			set
			{
				if(value == mSubjectLog.QAScore)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.QAScore);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.QAScore;
					lSubjectInfo.QAScore = value;
				}
			}
		}

		public short OrigUTCMins
		{
			get
			{
				return mSubjectLog.OrigUTCMins;
			}
		}

		public string FreeScenarioName
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.FreeScenarioName) ? mSubjectInfo.FreeScenarioName : mSubjectLog.FreeScenarioName;
			}
			set
			{
				if(value == mSubjectLog.FreeScenarioName)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.FreeScenarioName);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.FreeScenarioName;
					lSubjectInfo.FreeScenarioName = value;
				}
			}
		}

		/// <summary>
		/// The setter resolves the user ID against the local surveyor list and falls back to the
		/// service, loading any rows found into the list. It then stages the surveyor's ID through
		/// SurveyorID. It does nothing when no surveyor list was supplied.
		/// </summary>
		public string SurveyorUserID
		{
			get
			{
				return Surveyor.mUserID;
			}
			set
			{
				if(mSurveyorsLog != null)
				{
					mSurveyorLog = mSurveyorsLog.GetSurveyorByUserID(value);
					if(mSurveyorLog == null)
					{
						string lError = String.Empty;
						DataSet lSet;
						lSet = Provider.DBMainService.GetSurveyorByUserID(value, out lError);
						if(lSet != null && lSet.Tables[0].Rows.Count > 0)
						{
							mSurveyorsLog.LoadFromDataSet(lSet);
							mSurveyorLog = mSurveyorsLog.GetSurveyorByUserID(value);
						}
					}
					SurveyorID = mSurveyorLog.ID;
				}
			}
		}

		public Guid SurveyorID
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.SurveyorID) ? mSubjectInfo.SurveyorID : mSubjectLog.mSurveyorID;
			}
			// When a different ID is staged, the cached surveyor is dropped so the Surveyor
			// property resolves the new ID on its next read.
			set
			{
				if(value == mSubjectLog.mSurveyorID)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.SurveyorID);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.SurveyorID;
					lSubjectInfo.SurveyorID = value;
					mSurveyorLog = null;
				}
			}
		}

		/// <summary>
		/// True when any part flag is set or when a pending SubjectInfo exists with a non-Empty
		/// Mask.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return mScoresAreDirty || 
					mQAAnswersAreDirty || 
					mAttachmentsAreDirty || 
					mAnswersAreDirty || 
					mBucketsAreDirty ||
					(mSubjectInfo != null && mSubjectInfo.Mask != eSubjectInfoMask.Empty);
			}
		}
		
		/// <summary>
		/// Uses the effective Status, so a staged but unsent status already affects the answer.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return Provider.IsReadOnlyStatus(Status);
			}
		}

		/// <summary>
		/// The survey uploads the bytes and returns the new attachment ID, with -1 meaning nothing
		/// was added; only a non -1 ID updates the cached list.
		/// </summary>
		public bool AddAttachment(
			eResultAttachmentType inType, 
			byte[] inData, 
			string inName, 
			string inDescription,
			int inQuestionID,
			bool inDoNotReport,
			out bool outFileSizeLimit)
		{
			int lRetVal = SurveyImpl.AddAttachment(ID, inType, inData, inName, inDescription, inQuestionID, inDoNotReport, out outFileSizeLimit);
			DoAddAttachToList(lRetVal);
			return (lRetVal != -1);
		}

		/// <summary>
		/// Only an already loaded list is updated; if ResultAttachments was never read, its first
		/// load fetches from the server instead. The new attachment's wire is re-read by ID and
		/// added only when exactly one comes back.
		/// </summary>
		private void DoAddAttachToList(int attachID)
		{
			if(attachID != -1 && mAttachments != null)
			{
                ResultFilterImpl lFilter = new ResultFilterImpl();
                lFilter.SubjectIDs = new int[] { ID };
				ResultAttachmentWireEx[] lWires = SurveyImpl.GetWireAttach(false, lFilter, new int[]{attachID});
				if(lWires != null && lWires.Length == 1)
				{
					mAttachments.AddAttachment(new ResultAttachmentImpl(SurveyImpl, SurveyImpl, lWires[0], this));
				}
			}
		}
		
		public bool AddAttachment(
			eResultAttachmentType inType, 
			string inFilePath, 
			string inDescription,
			int inQuestionID,
			bool inDoNotReport,
			out bool outFileSizeLimit)
		{
			// Unlike the byte overload, the file-path and link overloads go through the ISurvey
			// interface rather than SurveyImpl.
			int lRetVal = Survey.AddAttachment(ID, inType, inFilePath, inDescription, inQuestionID, inDoNotReport, out outFileSizeLimit);
			DoAddAttachToList(lRetVal);
			return (lRetVal != -1);
		}

		public bool AddLinkAttachment(
			eResultAttachmentType inType,
			string inURL,
			string inName,
			string inDescription,
			int inQuestionID,
			bool inDoNotReport)
		{
			int lRetVal = Survey.AddLinkAttachment(ID, inType, inURL, inName, inDescription, inQuestionID, inDoNotReport);
			DoAddAttachToList(lRetVal);
			return (lRetVal != -1);
		}

		/// <summary>
		/// Reads the whole embedded resource as text. A missing resource name makes
		/// GetManifestResourceStream return null, so the StreamReader constructor throws; the HTML
		/// callers catch that and return an empty string.
		/// </summary>
		private string GetResourceString(Assembly inAssembly, string inResourceName)
		{
			string lRetVal = string.Empty;
			Stream lReader = inAssembly.GetManifestResourceStream(inResourceName);
			StreamReader lSReader = new StreamReader(lReader);
			lRetVal = lSReader.ReadToEnd();
			return lRetVal;
		}

		public string GetViewAsInnerHtml(bool inRTLLayout, bool inUseHebrew, bool inAddFooterLine)
		{
			return GetViewAsInnerHtml(inRTLLayout, inUseHebrew, inAddFooterLine, false);
		}

        /// <summary>
        /// HTML-encodes first, so the inserted break tags are not escaped themselves. "\r\n" is
        /// replaced before "\n", so "a\r\nb" becomes "a&lt;/br&gt;b" and not two breaks. Null or
        /// empty input is returned unchanged.
        /// </summary>
        private static string MyEncoder(string inString)
        {
            string lRetVal = inString;
            
            if (!string.IsNullOrEmpty(inString))
            {
                lRetVal = HttpUtility.HtmlEncode(lRetVal);
                lRetVal = lRetVal.Replace("\r\n", "</br>");
                lRetVal = lRetVal.Replace("\n", "</br>");
            }

            return lRetVal;
        }

		/// <summary>
		/// Loads the embedded templates, builds the observation format, and renders the loaded
		/// record through SurveyOutput. Any exception, including a missing resource or a malformed
		/// template, is caught, and the result is then an empty string.
		/// </summary>
		public string GetViewAsInnerHtml(bool inRTLLayout, bool inUseHebrew, bool inAddFooterLine, bool inOnlyRenderQuestionWithAnswers)
		{
			string lRetVal = string.Empty;
			string lObservationHtml = string.Empty;
			string lScoreTableFormat = string.Empty;
			string lObservationHeaderFormat = string.Empty;
			string lQuestionTableFormat = string.Empty;
			string lMainChaptersTableFormat = string.Empty;
			string lQAChaptersTableFormat = string.Empty;

			string lRTLString = inRTLLayout ? "rtl" : "ltr";
			string lFooterString =  inAddFooterLine ? "<hr />" : string.Empty;

			try
			{
				Assembly lAssembly = Assembly.GetExecutingAssembly();

				// Get the Observation html template
				lObservationHtml = GetResourceString(lAssembly, "ClientAPI.Resources.InnerObservationView.txt");

				lScoreTableFormat = GetResourceString(lAssembly, "ClientAPI.Resources.ScoreTable.txt");
				lQAChaptersTableFormat = GetResourceString(lAssembly, "ClientAPI.Resources.QAChaptersTable.txt");
				lMainChaptersTableFormat = GetResourceString(lAssembly, "ClientAPI.Resources.MainChaptersTable.txt");
				lQuestionTableFormat = GetResourceString(lAssembly, "ClientAPI.Resources.AnswerRows.txt");
				lObservationHeaderFormat = GetResourceString(lAssembly, "ClientAPI.Resources.ObservationHeaderTable.txt");

				SurveyOutput.ObservationFormat lOFormat = new SurveyOutput.ObservationFormat();
				// The answer-rows template holds three comma-separated formats in the order
				// chapter, topic, question; fewer pieces throw and lead to an empty result.
				string[] lFormats = lQuestionTableFormat.Split(',');
				lOFormat.QuestionTable = new SurveyOutput.QuestionTableFormat();
				lOFormat.QuestionTable.ChapterFormat = lFormats[0];
				lOFormat.QuestionTable.TopicFormat = lFormats[1];
				lOFormat.QuestionTable.QuestionFormat = lFormats[2];
				// Fills in the direction and writes "{0}" back into the second slot, so the table
				// keeps a placeholder for its body. For example, "<table dir='{0}'>{1}</table>"
				// becomes "<table dir='rtl'>{0}</table>".
				lOFormat.MainAnswerTable = string.Format(lMainChaptersTableFormat, lRTLString, "{0}");
				lOFormat.QAAnswerTable = string.Format(lQAChaptersTableFormat, lRTLString, "{0}");
				lOFormat.ScoresTable = new SurveyOutput.ScoresTableFormat();
				lOFormat.ScoresTable.HeaderColumn = "<td>{0}</td>";
				lOFormat.ScoresTable.LastBodyRowStart = "<tr style='font-weight:bold'>";
				lOFormat.ScoresTable.LastBodyRowEnd = "</tr>";
				lOFormat.ScoresTable.BodyRowStart = "<tr>";
				lOFormat.ScoresTable.BodyRowEnd = "</tr>";
				lOFormat.ScoresTable.LastBodyColumnStart = "<td style='font-weight:bold'>";
				lOFormat.ScoresTable.LastBodyColumnEnd = "</td>";
				lOFormat.ScoresTable.BodyColumnStart = "<td>";
				lOFormat.ScoresTable.BodyColumnEnd = "</td>";
				lOFormat.ScoresTable.CellFormat = "{0:F2}";
				lOFormat.ScoreTable = lScoreTableFormat;
				lOFormat.ObservationHeaderTable = lObservationHeaderFormat;
				lOFormat.Observation = lObservationHtml;
				lOFormat.Footer = lFooterString;
                // Every text SurveyOutput inserts passes through MyEncoder.
                lOFormat.StringEncoder = new SurveyOutput.EncodeString(MyEncoder);

                SurveyOutput.ResultOutputParams lParams = new SurveyOutput.ResultOutputParams();
                lParams.UseHebrew = inUseHebrew;
                lParams.ShowScores = true;
                lParams.ShowQASection = true;
                lParams.ShowDoNotReview = false;
                lParams.ShowDoNotShowSurveyor = true;
                lParams.OnlyRenderQuestionWithAnswers = inOnlyRenderQuestionWithAnswers;
				lParams.TextType = eTextType.Default;
				// It is given the loaded mSubjectLog, not the pending SubjectInfo.
				lRetVal = SurveyOutput.GetResultText(null, this.SurveyImpl.SurveyLog, mSubjectLog,
					lOFormat, lParams, this.SurveyorName);
			}
			catch(Exception e)
			{
				string err = e.ToString();
			}

			return lRetVal;
		}

		public string GetViewAsHtml(bool inRTLLayout, bool inUseHebrew)
		{
			return GetViewAsHtml(inRTLLayout, inUseHebrew, false);
		}

		/// <summary>
		/// Renders the inner view without a footer, then fills the page template with the title as
		/// {0} and the body as {1}. For example, ID 42 in a survey named "Audit" gives the title
		/// "Observation 42 - Survey Audit". Any exception yields an empty string.
		/// </summary>
		public string GetViewAsHtml(bool inRTLLayout, bool inUseHebrew, bool inOnlyRenderQuestionWithAnswers)
		{
			string lRetVal = string.Empty;
			string lScoresHtml = string.Empty;
			string lTempHtml = string.Empty;

			try
			{
				Assembly lAssembly = Assembly.GetExecutingAssembly();

				// Get the Observation html template
				lScoresHtml = GetResourceString(lAssembly, "ClientAPI.Resources.ObservationView.htm");
				lTempHtml = GetViewAsInnerHtml(inRTLLayout, inUseHebrew, false, inOnlyRenderQuestionWithAnswers);
				string lTitle = string.Format("Observation {0} - Survey {1}", this.ID, this.Survey.Name);
				lRetVal = string.Format(lScoresHtml, lTitle, lTempHtml);
			}
			catch(Exception e)
			{
				string err = e.ToString();
			}

			return lRetVal;
		}

		/// <summary>
		/// Uses the same page template as GetViewAsHtml, but with a caller-supplied title and body.
		/// </summary>
		public string WrapInnerHtml(string inTitle, string inInnerHtml)
		{
			string lRetVal = string.Empty;
			string lScoresHtml = string.Empty;

			try
			{
				Assembly lAssembly = Assembly.GetExecutingAssembly();

				// Get the Observation html template
				lScoresHtml = GetResourceString(lAssembly, "ClientAPI.Resources.ObservationView.htm");
				lRetVal = string.Format(lScoresHtml, inTitle, inInnerHtml);
			}
			catch(Exception e)
			{
				string err = e.ToString();
			}

			return lRetVal;
		}
		#endregion
		#region ISubject Members

		public int ParentSubjectID
		{
			get
			{
				return mSubjectLog.ParentSubjectID;
			}
		}

		#endregion

		/// <summary>
		/// While the effective value is true, RecalcQAScore leaves the QA score alone.
		/// </summary>
		public bool QAManualCalc
		{
			get
			{
				return SubjectInfoHasValue(eSubjectInfoMask.QAManualCalc) ? mSubjectInfo.QAManualCalc : mSubjectLog.QAManualCalc;
			}
			set
			{
				if(value == mSubjectLog.QAManualCalc)
				{
					ClearSubjectInfoValue(eSubjectInfoMask.QAManualCalc);
				}
				else
				{
					SubjectInfo lSubjectInfo = GetSubjectInfo();
					lSubjectInfo.Mask |= eSubjectInfoMask.QAManualCalc;
					lSubjectInfo.QAManualCalc = value;
				}
			}
		}

		public string DisplayDeviceIndex
		{
			get
			{
				return mSubjectLog.GetDisplayDeviceIndex();
			}
		}

		public string SurveyDisplayDeviceIndex
		{
			get
			{
				return mSubjectLog.GetSurveyDisplayDeviceIndex();
			}
		}

		public int TaskID
		{
			get{return mSubjectLog.TaskID;}
		}

		/// <summary>
		/// Does nothing unless the survey has scores. Otherwise it recomputes the scores on the
		/// loaded record and marks them dirty, so the next update saves SubjectScores into the
		/// DataSet.
		/// </summary>
		public void Recalc()
		{
			if(SurveyImpl.HasScores)
			{
				SurveyImpl.CalcScores(mSubjectLog);
				mScoresAreDirty = true;
			}
		}

		/// <summary>
		/// Defaults to recalculating when answers are dirty.
		/// </summary>
		public bool Update(string inReason, out string outError)
		{
			return Update(inReason, true, out outError);
		}
        
		/// <summary>
		/// Defaults to inNoAction = false, so the changes are sent.
		/// </summary>
		public bool Update(string inReason, bool inRecalcScoreIfAnswersDirty, out string outError)
		{
			return Update(inReason, inRecalcScoreIfAnswersDirty, false, out outError);
		}
        
        /// <summary>
        /// Any exception from evaluation is swallowed and reported as false.
        /// </summary>
        public bool Resolve()
        {
            bool lRetVal = false;
            ResultEvalImpl lResultValidate = new ResultEvalImpl();
            try
            {
                lRetVal = lResultValidate.ResolveSubject(this.SurveyImpl, this, this.SurveyImpl.SurveyLog.GetULClassName());
            }
            catch
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Exceptions are treated the same way as in Resolve, and the result is false.
        /// </summary>
        public bool RecalcQuotas()
        {
            bool lRetVal = false;
            ResultEvalImpl lResultValidate = new ResultEvalImpl();
            try
            {
                lRetVal = lResultValidate.RecalcSubjectQuotas(this.SurveyImpl, this, this.SurveyImpl.SurveyLog.GetULClassName());
            }
            catch
            {
            }
            return lRetVal;
        }
        
        /// <summary>
        /// Returns true when the survey has no QA chapters or the score is manual. Otherwise the
        /// result says whether a QA score ends up staged. For example, a computed 80 against a
        /// loaded 75 is staged and returns true, while a computed 75 clears the bit and returns
        /// false. A NaN leaves any earlier staged value unchanged. The QA dirty flag is reset in
        /// every case.
        /// </summary>
        public bool RecalcQAScore()
        {
			bool lRetVal = true;
			if(this.Survey.HasQAChapters && this.QAManualCalc == false)
			{
				lRetVal = false;
				double lScore = this.SurveyImpl.CalcQAScore(mSubjectLog);
				if(!double.IsNaN(lScore))
				{
					this.QAScore = lScore;
				}
				lRetVal = SubjectInfoHasValue(eSubjectInfoMask.QAScore);
			}
			mQAAnswersAreDirty = false;
			return lRetVal;
		}

		/// <summary>
		/// Steps run in this order: Resolve, then the QA score, then the main scores, then building
		/// and sending. With inRecalcScoreIfAnswersDirty false, the first three are skipped. With
		/// inNoAction true, the recalculations still run but nothing is sent, and true is returned.
		/// </summary>
		public bool Update(string inReason, bool inRecalcScoreIfAnswersDirty, bool inNoAction, out string outError)
		{
			bool lRetVal = true;
			outError = string.Empty;
			
			// Filled by GetSubjectUpdateInfo with the score rows and passed alongside the
			// SubjectInfo.
			DataSet lSet = new DataSet();

			// Resolve runs when either answer flag is set, but only if recalculation was
			// requested.
			if((mQAAnswersAreDirty && inRecalcScoreIfAnswersDirty != false) ||
				(mAnswersAreDirty && inRecalcScoreIfAnswersDirty != false))
			{
				Resolve();
			}

			if(mQAAnswersAreDirty)
			{
				if(inRecalcScoreIfAnswersDirty)
				{
					RecalcQAScore();
				}
			}

			if(mAnswersAreDirty)
			{
				if(inRecalcScoreIfAnswersDirty)
				{
					Recalc();
				}
			}

			if(!inNoAction)
			{
				// A null result means nothing is staged, so no call is made and true is returned.
				SubjectInfo lSubjectInfo = GetSubjectUpdateInfo(lSet);
				if(lSubjectInfo != null)
				{
					if(SurveyImpl.UpdateSubjects(new SubjectInfo[]{lSubjectInfo}, lSet, inReason, out outError))
					{
						ClearDirty();
						lRetVal = true;
					}
					else
					{
						// On failure the flags and pending fields are left intact, so the same
						// changes can be sent again.
						lRetVal = false;
					}
				}
			}

			return lRetVal;
		}
		
		/// <summary>
		/// Returns null when nothing is staged; otherwise it adds the part bits to the shared
		/// pending SubjectInfo. Scores are written into ioSet and not onto the SubjectInfo. Only
		/// answers that are dirty and produce a non-Empty update mask are sent.
		/// </summary>
		internal SubjectInfo GetSubjectUpdateInfo(DataSet ioSet)
		{
			SubjectInfo lRetVal = null;

			if(mScoresAreDirty || mAttachmentsAreDirty || mAnswersAreDirty || mBucketsAreDirty ||
				(mSubjectInfo != null && mSubjectInfo.Mask != eSubjectInfoMask.Empty))
			{
				// GetSubjectInfo reuses the same SubjectInfo that the property setters filled. The
				// Scores, Answers, Attachments and BucketSubjects bits are added on top of the
				// field bits already set. ClearDirty copies its fields into the loaded record and discards it.
				lRetVal = GetSubjectInfo();
				
				if(mScoresAreDirty)
				{
					// set the flag to say we have scores
					lRetVal.Mask |= eSubjectInfoMask.Scores;

					// save down the scores
					mSubjectLog.SubjectScores.SaveToDataSet(ref ioSet);
				}

				if(mAnswersAreDirty)
				{
					// set the flag to say we have answers
					lRetVal.Mask |= eSubjectInfoMask.Answers;
					List<SubjectAnswerUpdateWire> lAnswers
						= new List<SubjectAnswerUpdateWire>();

					ResultAnswerImpl	lAnswer;
					SubjectAnswerUpdateWire lAnsUpdWire;
					for(int ctr = 0; ctr < this.Answers.Count; ctr++)
					{
						if(this.Answers[ctr].IsDirty)
						{
							lAnswer = AnswersImpl.GetByIdx(ctr);
							lAnsUpdWire = lAnswer.GetAnswerUpdateWire();
							if(lAnsUpdWire != null && lAnsUpdWire.Mask != eSubjectAnswerUpdate.Empty)
							{
								lAnswers.Add(lAnsUpdWire);
							}
						}
					}
					lRetVal.Answers = lAnswers.ToArray();
				}

				// Attachment changes are sent only if the list was loaded; the flag alone, with
				// mAttachments null, adds nothing.
				if(mAttachmentsAreDirty && mAttachments != null)
				{
					List<ResultAttachmentUpdateWire> lAttachments
						= new List<ResultAttachmentUpdateWire>();

					lRetVal.Mask |= eSubjectInfoMask.Attachments;
					ResultAttachmentImpl	lAttach;
					ResultAttachmentUpdateWire lAttUpdWire;
					for(int ctr = 0; ctr < mAttachments.Count; ctr++)
					{
						if(mAttachments[ctr].IsDirty)
						{
							lAttach = mAttachments.GetAt(ctr);
							lAttUpdWire = lAttach.GetAttachmentUpdateWire();
							if(lAttUpdWire != null && lAttUpdWire.Mask != eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateNone)
							{
								lAttachments.Add(lAttUpdWire);
							}
						}
					}
					lRetVal.Attachments = lAttachments.ToArray();
				}

                if (mBucketsAreDirty)
                {
                    lRetVal.Mask |= eSubjectInfoMask.BucketSubjects;
                    lRetVal.NewBucketIDs = mBucketSubjects;
                }
			}

			return lRetVal;
		}
		
		/// <summary>
		/// Resolves the effective SurveyorID, staged or loaded, first in the local list and then
		/// through the service, loading any rows found. It throws STGAPINotAvailableException when
		/// no list exists, and it can return null when neither source finds the surveyor.
		/// </summary>
		private Surveyor Surveyor
		{
			get
			{
				if(mSurveyorLog == null)
				{
					if(mSurveyorsLog == null)
					{
						throw new STGAPINotAvailableException();
					}
					mSurveyorLog = mSurveyorsLog.GetSurveyorByID(SurveyorID);
					if(mSurveyorLog == null)
					{
						string lError = String.Empty;
						DataSet lSet;
						lSet = Provider.DBMainService.GetSurveyorByID(SurveyorID, out lError);
						if(lSet != null && lSet.Tables[0].Rows.Count > 0)
						{
							mSurveyorsLog.LoadFromDataSet(lSet);
							mSurveyorLog = mSurveyorsLog.GetSurveyorByID(SurveyorID);
						}
					}
				}
				return mSurveyorLog;
			}
		}
	}
}
