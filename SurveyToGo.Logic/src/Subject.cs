/*
 * Holds one subject record of a survey together with its answers, scores and locations, and
 * converts it to and from data rows and XML. Scalar values live in fields that GetColumnData and
 * SetColumnData expose by column index, with sNames and sTypes giving each index its name and
 * type. LoadFromCompressedRow and the XML loader feed values in through these overrides of the
 * SurveyObject members. The three nested collections are built lazily: LoadNestedCollections keeps
 * a DataSet, and the first read of a collection property runs Load, which fills all three and then
 * drops the DataSet. Static helpers turn a subject's scores into a flat table and a
 * score-by-category matrix.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.SqlClient;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// Extends SurveyObject and overrides its column, nested-collection and XML hooks for the
    /// subject record.
    /// </summary>
    public class Subject : SurveyObject
    {
        /// <summary>
        /// Stored as an int so it round-trips through the Deleted column, which sTypes lists as
        /// int. The Deleted property reads any nonzero value as true.
        /// </summary>
        internal int mDeleted ;
        /// <summary>
        /// Counter printed by WriteToFile. It starts at 1 and grows by one after each call, so both
        /// lines written by one call share the same number.
        /// </summary>
        protected int lineNum = 1;
        /// <summary>
        /// -1 until an ID is assigned. Collections made by Load or the Init methods take the value
        /// current at that moment, and the ID setter pushes later changes into their items.
        /// </summary>
        protected int mID = -1;
        public string mName = "";
        /// <summary>
        /// Set to the local time at construction, and used by VisitStartOrTimeStamp when no visit
        /// start is recorded; a loaded row overwrites it.
        /// </summary>
        public System.DateTime mTimeStamp = System.DateTime.Now;
        public System.Guid mSurveyID = System.Guid.Empty;
        public System.Guid mSurveyorID = System.Guid.Empty;
        protected bool mUpdated ;
        protected bool mCompleted ;

        /// <summary>
        /// -1 and empty strings mark values not yet set. For UploadTime and ReviewTime below, the
        /// DateTime.MaxValue default is written out as DBNull by GetColumnData.
        /// </summary>
        protected int mLastVisitedQuesIdx = -1;
        protected decimal mInstanceID = -1;
        protected string mUserUnique = string.Empty;
        protected string mSubSubjStoreID = string.Empty;
        protected string mSubjStoreID = string.Empty;
        /// <summary>
        /// DateTime.MaxValue means no submit time. Unlike UploadTime it is passed to GetColumnData
        /// as it is, and VisitEndOrSubmit can return it.
        /// </summary>
        protected System.DateTime mSubmitTime = System.DateTime.MaxValue;
        /// <summary>
        /// -1 means not filtered out. WasFilteredOut treats any value of 0 or more as filtered, and
        /// UIState then reports Filtered.
        /// </summary>
        protected int mFilteredOut = -1;
        protected string mQuestionIDsByOrder = string.Empty;
        protected string mSelectedAnswers = string.Empty;
        protected bool mExtraBool1;
        protected bool mExtraBool2;
        protected int mExtraInt1;
        protected int mExtraInt2 = -1;

        protected System.DateTime mUploadTime = System.DateTime.MaxValue;
        protected string mSubjectData;
        /// <summary>
        /// Bit set behind IsReturned, FirstTimeOpenedAfterReturned, KeepTest, SavedForSurveyor and
        /// QAManualCalc. It is stored as the single Flags column, so assigning Flags replaces all
        /// of those bits at once.
        /// </summary>
        protected int mFlags;
        protected int mSurveyVersion = -1;
        protected string mClientSTGVersion = string.Empty;
        protected string mSurveyorComment = string.Empty;
        protected string mReviewerComment= string.Empty;
        protected eSubjectStatus mStatus;
        protected System.DateTime mReviewTime = System.DateTime.MaxValue;

        protected int mLocationID = -1;
        protected int mLocationStoreID = -1;
        protected int mParentSubjectID = -1;
        protected int mRoundID = -1;
        /// <summary>
        /// Null and empty are both written as null by GetColumnData, and a non-string value on load
        /// sets it back to null.
        /// </summary>
        protected string mSerBag;
        protected int mVersion = -1;
        /// <summary>
        /// DateTime.MinValue means no visit time. Any value not after Utils.MinSQLTime is written
        /// as DBNull and is passed over by VisitStartOrTimeStamp and VisitEndOrSubmit.
        /// </summary>
        protected System.DateTime mVisitStart = System.DateTime.MinValue;
        protected System.DateTime mVisitEnd = System.DateTime.MinValue;
        protected string mExtRefNum = string.Empty;
        protected int mScenarioID = -1;
        protected bool mTest;
        /// <summary>
        /// -1 means no score. GetColumnData writes a negative or NaN value as DBNull, and
        /// SetColumnData sets -1 whenever the input is neither double nor decimal.
        /// </summary>
        protected double mQAScore = -1;
        /// <summary>
        /// NaN until a position is set. HasPosition needs both coordinates to be numbers, and NaN
        /// is written as DBNull.
        /// </summary>
        protected double mLatitude = double.NaN;
        protected double mLongitude = double.NaN;
        /// <summary>OrigUTCMins when no time zone was recorded.</summary>
        public enum eFreeSubjOrigUtcVal { kLongTimeZone = Int16.MaxValue }
        /// <summary>
        /// Starts at Int16.MaxValue, the value named kLongTimeZone above. SetColumnData accepts
        /// only a boxed Int16 here, so a value of another integer type leaves it unchanged.
        /// </summary>
        protected Int16 mOrigUTCMins = Int16.MaxValue;
        protected string mFreeScenarioName = string.Empty;
        protected int mServerID = -1;
        protected int mSubjectState = -1;
        /// <summary>
        /// Combined with mDeviceIndex and mSurveyDeviceIndex to build the display device strings,
        /// which need it above zero.
        /// </summary>
        protected int mSID = -1;
        protected Guid mUniqueNum = System.Guid.Empty;
        /// <summary>
        /// Null by default. GetColumnData writes null for both null and empty, and a non-string on
        /// load resets it to null.
        /// </summary>
        private string mInternalComment ;
        private int mRunningIndex = -1;
        private int mDeviceIndex = -1;
        private int mSurveyDeviceIndex = -1;
        private int mTaskID = -1;

        /// <summary>
        /// Not one of the indexed columns, so GetColumnData and SetColumnData neither write nor
        /// read it; it lives only on this instance.
        /// </summary>
        private bool mSavedByUser;

        public bool NODBSavedByUser
        {
            get { return mSavedByUser; }
            set { mSavedByUser = value; }
        }

        /// <summary>
        /// Leaves every field at its default: ID -1, empty survey and surveyor GUIDs, and no nested
        /// collections yet.
        /// </summary>
        public Subject()
        {
        }
        /// <summary>
        /// Goes through the ID property; on a new instance no collection or DataSet exists yet, so
        /// only mID changes.
        /// </summary>
        public Subject(int inSubjectID, Guid inSurveyID)
        {
            ID = inSubjectID;
            mSurveyID = inSurveyID;
        }

        public Subject(int inSubjectID, Guid inSurveyID, Guid inSurveyorID)
        {
            ID = inSubjectID;
            mSurveyID = inSurveyID;
            mSurveyorID = inSurveyorID;
        }

        /// <summary>
        /// SurveyID has only a getter, so this method, the loaders and GetInfoFromAssigning are the
        /// ways the survey GUID changes.
        /// </summary>
        public void SetSurveyID(Guid inSurveyID)
        {
            mSurveyID = inSurveyID;
        }

        public void SetSurveyorID(Guid inSurveyorID)
        {
            mSurveyorID = inSurveyorID;
        }
        /// <summary>
        /// Filtered takes precedence over the completion state: a filtered subject reports Filtered
        /// even when Completed is true. Otherwise an incomplete subject reports Partial and a
        /// complete one Completed. Example: FilteredOut 2 with Completed false gives Filtered, and
        /// FilteredOut -1 with Completed false gives Partial.
        /// </summary>
        [CodeGen]
        public eSubjectClientUIState UIState
        {
            get
            {
                eSubjectClientUIState ret = eSubjectClientUIState.Completed;
                if (WasFilteredOut)
                {
                    ret = eSubjectClientUIState.Filtered;
                }
                else if (!Completed)
                {
                    ret = eSubjectClientUIState.Partial;
                }
                return ret;
            }
        }

        string mSurveyorName;
        /// <summary>
        /// Not an indexed column. Only LoadFromCompressedRow and LoadFromSpecialXmlElement fill it,
        /// so a subject loaded any other way reads null here.
        /// </summary>
        [CodeGen]
        public string SurveyorName
        {
            get { return mSurveyorName; }
        }

        string mLocationName;
        /// <summary>
        /// LoadFromCompressedRow always resets it to empty; only the XML loader gives it a value,
        /// from a __LocationName element.
        /// </summary>
        [CodeGen]
        public string LocationName
        {
            get { return mLocationName; }
        }

        /// <summary>
        /// Copies the row's first GetNumOfCols values by position into SetColumnData. The row must
        /// therefore hold the columns in sTypes order and have at least that many of them, or the
        /// DataRow indexer throws. Early columns such as SubjectID, TimeStamp and the GUIDs are
        /// cast without type checks, so a DBNull there throws. The surveyor name comes from an
        /// optional extra column: pass -1 when the row has none, and a null cell gives an empty
        /// name.
        /// </summary>
        public void LoadFromCompressedRow(DataRow inRow, int inSurveyorNameCol)
        {
            int maxCol = System.Math.Max(GetNumOfCols(), inRow.ItemArray.Length);
            for (int i = 0; i < GetNumOfCols(); i++)
            {
                SetColumnData(i, inRow[i]);
            }
            if (inSurveyorNameCol != -1 && !inRow.IsNull(inSurveyorNameCol))
            {
                mSurveyorName = (string)inRow[inSurveyorNameCol];
            }
            else
            {
                mSurveyorName = string.Empty;
            }
            mLocationName = string.Empty;

        }

        public void LoadFromSpecialXmlElement(XmlReader inXmlReader)
        {
            // Walks the XML one node at a time, reading flat child elements as subject fields
            // until the first Answers or Scores element. There it stops, with the reader left on
            // that element. __SurveyorName and __LocationName fill the display names. Every other
            // element goes to SetFieldData with a running index that counts only those elements,
            // so the two special names do not shift the index. Any exception ends the walk
            // silently and keeps whatever fields were already set.
            try
            {
                inXmlReader.Read();
                int i = 0;
                while (!inXmlReader.EOF)
                {
                    if (inXmlReader.NodeType == XmlNodeType.Element)
                    {
                        string eltName = inXmlReader.Name;
                        if ((eltName == "Answers") ||
                            (eltName == "Scores"))
                        {
                            break;
                        }
                        else if (eltName == "Subject")
                        {
                            // Read steps into the Subject wrapper, so its children are then
                            // visited as field elements.
                            inXmlReader.Read();
                        }
                        else
                        {
                            // ReadElementContentAsString consumes the whole element and moves past
                            // it, which is why this branch does no extra Read. An element that has
                            // child elements makes it throw, which ends the walk through the outer
                            // catch.
                            string eltVal = inXmlReader.ReadElementContentAsString();
                            if (eltName == "__SurveyorName")
                            {
                                mSurveyorName = eltVal;
                            }
                            else if (eltName == "__LocationName")
                            {
                                mLocationName = eltVal;
                            }
                            else
                            {
                                // A field that fails to set is skipped and the walk goes on.
                                // Because i++ was evaluated before the call, the next element
                                // still gets the next index.
                                try
                                {
                                    SetFieldData(i++, eltName, eltVal);
                                }
                                catch (Exception)
                                { }
                            }
                        }
                    }
                    else
                        inXmlReader.Read();
                }

            }
            catch (Exception)
            {
                // dont rethrow, just exit gracefully
            }
        }

        /// <summary>
        /// With no target, a new Subject is made with the same ID and GUIDs. Fields are then copied
        /// by CopyFields, and by default the three collections are copied item by item.
        /// </summary>
        public Subject Clone()
        {
            return Clone(null);
        }
        public Subject Clone(Subject myCopy)
        {
            return Clone(myCopy, true);
        }
        /// <summary>
        /// When inWithNested is set, each of the target's collections is replaced with an empty one
        /// before the clones of this subject's items are added, so items already on a passed-in
        /// target are dropped. Reading this instance's collections may run the delayed Load first.
        /// </summary>
        public Subject Clone(Subject myCopy, bool inWithNested)
        {
            if (myCopy == null)
            {
                myCopy = new Subject(mID, mSurveyID, mSurveyorID);
            }
            CopyFields(myCopy);
            if (inWithNested)
            {
                myCopy.InitSubjectAnswers();
                foreach (SubjectAnswer ans in this.SubjectAnswers)
                {
                    myCopy.SubjectAnswers.Add(ans.Clone());
                }
                myCopy.InitSubjectScores();
                foreach (SubjectScore sco in this.SubjectScores)
                {
                    myCopy.SubjectScores.Add(sco.Clone());
                }
                myCopy.InitSubjectLocation();
                foreach (SubjectLocation loc in this.SubjectLocations)
                {
                    myCopy.SubjectLocations.Add(loc.Clone());
                }
            }
            return myCopy;
        }
        /// <summary>
        /// Each of these flag properties reads or writes one QFlags bit of mFlags through Utils,
        /// leaving the other bits as they are.
        /// </summary>
        [CodeGen]
        public bool IsReturned
        {
            get { return Utils.IsFlagSet(mFlags, (int)QFlags.IsReturned); }
            set { Utils.UpdateFlags(ref mFlags, (int)QFlags.IsReturned, value); }
        }

        [CodeGen]
        public bool FirstTimeOpenedAfterReturned
        {
            get { return Utils.IsFlagSet(mFlags, (int)QFlags.FirstTimeOpenedAfterReturned); }
            set { Utils.UpdateFlags(ref mFlags, (int)QFlags.FirstTimeOpenedAfterReturned, value); }
        }

        [CodeGen]
        public bool KeepTest
        {
            get { return Utils.IsFlagSet(mFlags, (int)QFlags.KeepTest); }
            set { Utils.UpdateFlags(ref mFlags, (int)QFlags.KeepTest, value); }
        }

        [CodeGen]
        public bool SavedForSurveyor
        {
            get { return Utils.IsFlagSet(mFlags, (int)QFlags.SavedForSurveyor); }
            set { Utils.UpdateFlags(ref mFlags, (int)QFlags.SavedForSurveyor, value); }
        }

        [CodeGen]
        public bool QAManualCalc
        {
            get { return Utils.IsFlagSet(mFlags, (int)QFlags.QAManualCalc); }
            set { Utils.UpdateFlags(ref mFlags, (int)QFlags.QAManualCalc, value); }
        }

        public bool Deleted
        {
            get { return Convert.ToBoolean(mDeleted); }
            // Convert.ToInt16 gives 1 for true and 0 for false, and the result is stored widened
            // into the int field.
            set { mDeleted = Convert.ToInt16(value); }
        }
        /// <summary>
        /// Shows "-" for a subject with no server ID, otherwise the number; for example, ServerID
        /// 4512 gives "4512".
        /// </summary>
        public string IDForClientText
        {
            get
            {
                if(IDForClient != -1)
                    return IDForClient.ToString();
                return "-";
            }
        } 
        /// <summary>
        /// Mirrors ServerID, which stays -1 until a value arrives through the column data or the
        /// setter.
        /// </summary>
        public int IDForClient
        {
            get
            {
                if (ServerID == -1)
                    return -1;
                return ServerID;
            }
        }
        /// <summary>
        /// Setting the ID also rewrites the subject ID on every answer, score and location, so the
        /// items stay keyed to their parent.
        /// </summary>
        public int ID
        {
            get { return mID; }
            set
            {
                mID = value;
                // The DataSet check matters. While a delayed load is pending, reading
                // SubjectAnswers here can run Load, which builds the collections under the new mID
                // because it was assigned just above; the loop then stamps each item with that ID.
                if ((mSubjectAnswers != null) || (mDataSet != null))
                {
                    foreach (SubjectAnswer sub in this.SubjectAnswers)
                    {
                        sub.mSubjectID = ID;
                    }
                }
                if ((mSubjectScores != null) || (mDataSet != null))
                {
                    foreach (SubjectScore subs in this.SubjectScores)
                    {
                        subs.SubjectID = ID;
                    }
                }
                if ((mSubjectLocations != null) || (mDataSet != null))
                {
                    foreach (SubjectLocation subl in this.SubjectLocations)
                    {
                        subl.SubjectID = ID;
                    }
                }
            }
        }
        public bool Updated
        {
            get { return mUpdated; }
            set { mUpdated = value; }
        }
        public bool Completed
        {
            get { return mCompleted; }
            set { mCompleted = value; }
        }

        public int LastVisitedQuesIdx
        {
            get { return mLastVisitedQuesIdx; }
            set { mLastVisitedQuesIdx = value; }
        }
        public decimal InstanceID
        {
            get { return mInstanceID; }
            set { mInstanceID = value; }
        }
        public string UserUnique
        {
            get { return mUserUnique; }
            set { mUserUnique = value; }
        }
        public string SubSubjStoreID
        {
            get { return mSubSubjStoreID; }
            set { mSubSubjStoreID = value; }
        }
        public string SubjStoreID
        {
            get { return mSubjStoreID; }
            set { mSubjStoreID = value; }
        }
        public DateTime SubmitTime
        {
            get { return mSubmitTime; }
            set { mSubmitTime = value; }
        }
        public int FilteredOut
        {
            get { return mFilteredOut; }
            set { mFilteredOut = value; }
        }
        public string QuestionIDsByOrder
        {
            get { return mQuestionIDsByOrder; }
            set { mQuestionIDsByOrder = value; }
        }
        public string SelectedAnswers
        {
            get { return mSelectedAnswers; }
            set { mSelectedAnswers = value; }
        }
        public bool ExtraBool1
        {
            get { return mExtraBool1; }
            set { mExtraBool1 = value; }
        }
        public bool ExtraBool2
        {
            get { return mExtraBool2; }
            set { mExtraBool2 = value; }
        }
        public int ExtraInt1
        {
            get { return mExtraInt1; }
            set { mExtraInt1= value; }
        }
        public int ExtraInt2
        {
            get { return mExtraInt2; }
            set { mExtraInt2 = value; }
        }

        public DateTime UploadTime
        {
            get { return mUploadTime; }
            set { mUploadTime = value; }
        }
        public string SubjectData
        {
            get { return mSubjectData; }
            set
            {
                if (value != null && value.Length > 64)//create manual limit to the subject data field because back end can not hold more than 64 chars in the subject Data colum in the DB
                {
                    // For example, a 70-character value keeps characters 0 to 63. Null and values
                    // of up to 64 characters pass through unchanged.
                    value = value.Substring(0, 64);
                }
                mSubjectData = value;
            }
        }

        public string FreeScenarioName
        {
            get { return mFreeScenarioName; }
            set
            {
                // The same trimming rule with a 128-character limit: a 130-character name loses
                // its last two characters.
                if (value!=null && value.Length > 128)
                {
                    value = value.Substring(0, 128);
                }
                mFreeScenarioName = value;
            }
        }
        /// <summary>
        /// not being used in the client side (only for backup)
        /// on the server side only for surveyor device but not being used
        /// </summary>
        public int SubjectState
        {
            get { return mSubjectState; }
            set { mSubjectState = value; }
        }

        public int SID
        {
            get { return mSID; }
            set { mSID = value; }
        }
        public Guid UniqueNum
        {
            get { return mUniqueNum; }
            set { mUniqueNum = value; }
        }
        public string InternalComment
        {
            get { return mInternalComment; }
            set { mInternalComment = value; }
        }
        public int RunningIndex
        {
            get { return mRunningIndex; }
            set { mRunningIndex = value; }
        }
        public int DeviceIndex
        {
            get { return mDeviceIndex; }
            set { mDeviceIndex = value; }
        }
        public int SurveyDeviceIndex
        {
            get { return mSurveyDeviceIndex; }
            set { mSurveyDeviceIndex = value; }
        }
        public int TaskID
        {
            get { return mTaskID; }
            set { mTaskID = value; }
        }
        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }
        public int SurveyVersion
        {
            get { return mSurveyVersion; }
            set { mSurveyVersion = value; }
        }
        public string ClientSTGVersion
        {
            get { return mClientSTGVersion; }
            set { mClientSTGVersion = value; }
        }
        public string SurveyorComment
        {
            get { return mSurveyorComment; }
            set { mSurveyorComment = value; }
        }
        public string ReviewerComment
        {
            get { return mReviewerComment; }
            set { mReviewerComment = value; }
        }
        public eSubjectStatus Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }
        public DateTime ReviewTime
        {
            get { return mReviewTime; }
            set { mReviewTime = value; }
        }

        public int LocationID
        {
            get { return mLocationID; }
            set { mLocationID = value; }
        }
        public int LocationStoreID
        {
            get { return mLocationStoreID; }
            set { mLocationStoreID = value; }
        }

        public bool WasFilteredOut
        {
            get { return mFilteredOut >= 0; }
        }
        // Disconnect polymorphic instances from the DataSets. Instances
        // will be reconnected when new collection is demanded.
        public void DisconnectFromAnswers()
        {
            // Clearing the loaded flags makes the next read of any collection run Load. If no
            // DataSet is pending at that point, Load yields empty collections, so the items held
            // now are dropped.
            mSubjectAnswers = null;
            mSubjectScores = null;
            mSubjectLocations = null;
            mAnswersLoaded = false;
            mLocationsLoaded = false;
            mScoresLoaded = false;
        }

        public bool SubjectAnswersLoaded
        {
            // Checks only that the answers object exists. LoadNestedCollections creates an empty
            // one before the delayed load runs, so this can be true while the answers are still
            // waiting in the DataSet.
            get { return (mSubjectAnswers != null); }
        }

        public bool InitAll()
        {
            // Each Init method always returns true, so all three run and the result is true. Each
            // one replaces its collection with an empty one and marks it loaded, so a pending
            // DataSet is not read for that collection.
            return InitSubjectAnswers() && InitSubjectScores() && InitSubjectLocation();
        }
        public bool InitSubjectAnswers()
        {
            bool ret = false;
            mSubjectAnswers = new SubjectAnswers(mID);
            mAnswersLoaded = true;
            ret = true;
            return ret;
        }
        public bool InitSubjectScores()
        {
            bool ret = false;
            mSubjectScores = new SubjectScores(mID);
            mScoresLoaded = true;
            ret = true;
            return ret;
        }
        public bool InitSubjectLocation()
        {
            bool ret = false;
            mSubjectLocations = new SubjectLocations(mID);
            mLocationsLoaded = true;
            ret = true;
            return ret;
        }

        public int ParentSubjectID
        {
            get { return mParentSubjectID; }
            set { mParentSubjectID = value; }
        }
        public int RoundID
        {
            get { return mRoundID; }
            set { mRoundID = value; }
        }
        public string SerBag
        {
            get { return mSerBag; }
            set { mSerBag = value; }
        }
        public DateTime VisitStart
        {
            get { return mVisitStart; }
            set { mVisitStart = value; }
        }
        /// <summary>
        /// Uses the recorded visit start only when it is later than Utils.MinSQLTime. The
        /// DateTime.MinValue default, or any time at or before that bound, falls back to the
        /// creation timestamp.
        /// </summary>
        [CodeGen]
        public DateTime VisitStartOrTimeStamp
        {
            get 
            {
                if (mVisitStart > Utils.MinSQLTime) 
                    return mVisitStart;
                return mTimeStamp;
            }
        }
        /// <summary>
        /// The same rule applies to the end. Without a visit end later than Utils.MinSQLTime it
        /// returns SubmitTime, which is DateTime.MaxValue for a subject never given one.
        /// </summary>
        [CodeGen]
        public DateTime VisitEndOrSubmit
        {
            get
            {
                if (mVisitEnd > Utils.MinSQLTime) 
                    return mVisitEnd;
                return SubmitTime;
            }
        }        public DateTime VisitEnd
        {
            get{ return mVisitEnd; }
            set{ mVisitEnd = value; }
        }
        public string ExtRefNum
        {
            get { return mExtRefNum; }
            set { mExtRefNum = value; }
        }
        public int ScenarioID
        {
            get { return mScenarioID; }
            set { mScenarioID = value; }
        }
        public bool Test
        {
            get { return mTest; }
            set { mTest = value; }
        }

        public double QAScore
        {
            get { return mQAScore; }
            set { mQAScore = value; }
        }

        /// <summary>
        /// False if either coordinate is NaN; a position of 0,0 counts as present.
        /// </summary>
        public bool HasPosition
        {
            get { return !double.IsNaN(mLongitude) && !double.IsNaN(mLatitude); }
        }

        public double Longitude
        {
            get { return mLongitude; }
            set { mLongitude = value; }
        }
        public double Latitude
        {
            get { return mLatitude; }
            set { mLatitude = value; }
        }

        /// <summary>
        /// represents the UTC minute in which this subject was opened, NOT valid for subjects from the server!!
        /// </summary>
        public Int16 OrigUTCMins
        {
            get { return mOrigUTCMins; }
            set { mOrigUTCMins = value; }
        }
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }
        public int ServerID
        {
            get { return mServerID; }
            set { mServerID = value; }
        }
        /// <summary>
        /// Appends inCount blank answers through AddNew, creating the collection first only if
        /// answers are not marked loaded. Existing answers are kept, and a count of zero or less
        /// adds nothing.
        /// </summary>
        public void InitSubjectAnswers(int inCount)
        {
            if (!mAnswersLoaded)
            {
                InitSubjectAnswers();
            }
            for (int i = 0; i < inCount; i++)
            {
                this.SubjectAnswers.AddNew();
            }
        }

        /// <summary>
        /// While a flag is false, reading the matching collection property runs Load. Once it is
        /// true, the property returns the held object as it is.
        /// </summary>
        private bool mAnswersLoaded = false;
        private bool mScoresLoaded = false;
        private bool mLocationsLoaded = false;

        private SubjectAnswers mSubjectAnswers = null;
        private SubjectScores mSubjectScores = null;
        private SubjectLocations mSubjectLocations = null;

        /// <summary>
        /// DataSet kept by LoadNestedCollections for the delayed load. Load clears it after a
        /// successful fill, so its data is read into the collections at most once.
        /// </summary>
        private DataSet mDataSet = null;

        /// <summary>
        /// Load fills all three collections and sets all three flags, so one property read loads
        /// answers, scores and locations together. It also replaces collections already marked
        /// loaded: answers made by InitSubjectAnswers are replaced if SubjectScores is read while
        /// scores are not yet loaded.
        /// </summary>
        public SubjectAnswers SubjectAnswers
        {
            get
            {
                if (!mAnswersLoaded)
                {
                    Load();
                }
                return mSubjectAnswers;
            }
        }

        public SubjectScores SubjectScores
        {
            get
            {
                if (!mScoresLoaded)
                {
                    Load();
                }
                return mSubjectScores;
            }
        }
        public SubjectLocations SubjectLocations
        {
            get
            {
                if (!mLocationsLoaded)
                {
                    Load();
                }
                return mSubjectLocations;
            }
        }
        protected void Load()
        {
            // Property-triggered loads always pass false for inFullLoad; only
            // LoadNestedCollections asks for a full load.
            Load(false);
        }
        /// <summary>
        /// Builds answers, then scores, then locations, each keyed by the current mID and filled
        /// from the DataSet when one is held. A failed fill throws with its flag still false and
        /// the DataSet still held, so the next property read runs the whole load again.
        /// </summary>
        protected void Load(bool inFullLoad)
        {
            mSubjectAnswers = new SubjectAnswers(mID);
            if (mDataSet != null && !mSubjectAnswers.LoadFromDataSet(mDataSet, inFullLoad))
                throw new Exception("Delay Load failed on SubjectAnswers");
            mAnswersLoaded = true;
            mSubjectScores = new SubjectScores(mID);
            if (mDataSet != null && !mSubjectScores.LoadFromDataSet(mDataSet, inFullLoad))
                throw new Exception("Delay Load failed on SubjectScores");
            mScoresLoaded = true;
            mSubjectLocations = new SubjectLocations(mID);
            if (mDataSet != null && !mSubjectLocations.LoadFromDataSet(mDataSet, inFullLoad))
                throw new Exception("Delay Load failed on SubjectLocations");
            mLocationsLoaded = true;
            // With the DataSet gone, any later Load produces empty collections.
            mDataSet = null;
        }

        /// <summary>
        /// Creates empty collections and keeps the DataSet. With inFullLoad the data is read at
        /// once; otherwise it is read when a collection property is next read while its flag is
        /// false. The loaded flags are not reset here, so the delayed load happens only while one
        /// of them is false. Every path that does not throw returns true.
        /// </summary>
        override public bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives)//inIgnoreInactives is ineffective as SubjectAnswers nor SubjectScores dont have valid/invalid lists but are ignored automatically by the survey that they are not part of
        {
            mSubjectAnswers = new SubjectAnswers(mID);
            mSubjectScores = new SubjectScores(mID);
            mSubjectLocations = new SubjectLocations(mID);
            mDataSet = inSet;
            if (inFullLoad)
            {
                Load(true);
            }
            return true;
        }

        /// <summary>
        /// Called once per nested element name. It marks all three collections as loaded whatever
        /// the name, so no delayed Load follows. A collection whose element never appears keeps its
        /// earlier object, which may be null. Unknown names are ignored.
        /// </summary>
        internal override void LoadNestedElementFromNestedXmlReader(XmlReader inReader, string inElementName)
        {
            mAnswersLoaded = true;
            mScoresLoaded = true;
            mLocationsLoaded = true;
            switch (inElementName)
            {
                case "Answers":
                    mSubjectAnswers = new SubjectAnswers(mID);
                    mSubjectAnswers.LoadFromNestedXmlReader(inReader);
                    break;
                case "Scores":
                    mSubjectScores = new SubjectScores(mID);
                    mSubjectScores.LoadFromNestedXmlReader(inReader);
                    break;
                case "Locations":
                    mSubjectLocations = new SubjectLocations(mID);
                    mSubjectLocations.LoadFromNestedXmlReader(inReader);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Element names handed out by GetNestedElements; they match the cases in
        /// LoadNestedElementFromNestedXmlReader.
        /// </summary>
        private static readonly string[] sNested =
        {
            "Answers",
            "Scores",
            "Locations"
        };

        /// <summary>
        /// Column types by index, parallel to sNames, and GetNumOfCols is this array's length.
        /// GetColumnData and SetColumnData switch on the index cast to eSubjFields, so this order
        /// and that enum's values have to stay in step when a column is added.
        /// </summary>
        private static System.Type[] sTypes =
        {
            typeof(int),            // SubjectID
            typeof(string),         // Name
            typeof(DateTime),       // TimeStamp
            typeof(Guid),           // SurveyID
            typeof(Guid),           // SurveyorID
            typeof(int),            // Deleted
            typeof(bool),           // Updated
            typeof(bool),           // Completed
            typeof(int),            // LastVisitedQuesIdx
            typeof(decimal),        // InstanceID
            typeof(string),         // UserUnique
            typeof(string),         // SubSubjStoreID
            typeof(string),         // SubjStoreID
            typeof(DateTime),       // SubmitTime
            typeof(int),            // FilteredOut
            typeof(string),         // SelectedAnswers
            typeof(bool),           // ExtraBool1
            typeof(bool),           // ExtraBool2
            typeof(int),            // ExtraInt1
            typeof(int),            // ExtraInt2
            typeof(string),         // QuestionIDsByOrder
            typeof(DateTime),       // UploadTime
            typeof(int),            // Flags
            typeof(string),         // SubjectData
            typeof(int),            // SurveyVersion
            typeof(string),         // ClientSTGVersion
            typeof(string),         // SurveyorComment
            typeof(string),         // ReviewerComment
            typeof(int),            // Status
            typeof(DateTime),       // ReviewTime
            typeof(int),            // LocationID
            typeof(int),            // LocationStoreID
            typeof(int),            // ParentSubjectID
            typeof(int),            // RoundID
            typeof(string),         // SerBag
            typeof(int),            // Version
            typeof(DateTime),       // VisitStart
            typeof(DateTime),       // VisitEnd
            typeof(string),         // ExtRefNum
            typeof(int),            // ScenarioID
            typeof(bool),           // Test
            typeof(double),         // QAScore
            typeof(double),         // Latitude
            typeof(double),         // Longitude
            typeof(short),          // OrigUTCMins
            typeof(string),         // FreeScenarioName
            typeof(int),            // SubjectState
            typeof(int),            // SID
            typeof(Guid),           // UniqueNum
            typeof(bool),           // InProgress
            typeof(bool),           // WaitingForParent
            typeof(int),            // ServerID
            typeof(string),         // InternalComment
            typeof(int),            // RunningIndex
            typeof(int),            // DeviceIndex
            typeof(int),            // SurveyDeviceIndex
            typeof(int)             // TaskID
        };

        /// <summary>
        /// Column names at the same indexes as sTypes. InProgress and WaitingForParent have slots,
        /// but SetColumnData ignores their values and GetColumnData has no case for them, so it
        /// returns null there.
        /// </summary>
        private static string[] sNames =
        {
            "SubjectID",
            "Name",
            "TimeStamp",
            "SurveyID",
            "SurveyorID",
            "Deleted",
            "Updated",
            "Completed",
            "LastVisitedQuesIdx",
            "InstanceID",
            "UserUnique",
            "SubSubjStoreID",
            "SubjStoreID",
            "SubmitTime",
            "FilteredOut",
            "SelectedAnswers",
            "ExtraBool1",
            "ExtraBool2",
            "ExtraInt1",
            "ExtraInt2",
            "QuestionIDsByOrder",
            "UploadTime",
            "Flags",
            "SubjectData",
            "SurveyVersion",
            "ClientSTGVersion",
            "SurveyorComment",
            "ReviewerComment",
            "Status",
            "ReviewTime",
            "LocationID",
            "LocationStoreID",
            "ParentSubjectID",
            "RoundID",
            "SerBag",
            "Version",
            "VisitStart",
            "VisitEnd",
            "ExtRefNum",
            "ScenarioID",
            "Test",
            "QAScore",
            "Latitude",
            "Longitude",
            "OrigUTCMins",
            "FreeScenarioName",
            "SubjectState",
            "SID",
            "UniqueNum",
            "InProgress",
            "WaitingForParent",
            "ServerID",
            "InternalComment",
            "RunningIndex",
            "DeviceIndex",
            "SurveyDeviceIndex",
            "TaskID"
        };

        /// <summary>
        /// The base class gets the nested element names from this shared array rather than a copy.
        /// </summary>
        internal override string[] GetNestedElements()
        {
            return sNested;
        }

        /// <summary>
        /// Reading the three properties may first run the delayed Load. The &amp;&amp; chain stops
        /// at the first save that returns false, so later collections are not written to ioSet in
        /// that case.
        /// </summary>
        override public bool SaveNestedCollections(ref DataSet ioSet)
        {
            return (this.SubjectAnswers.SaveToDataSet(ref ioSet) &&
                    this.SubjectScores.SaveToDataSet(ref ioSet) && 
                    this.SubjectLocations.SaveToDataSet(ref ioSet));
        }

        #region Debug Methods
        /// <summary>
        /// Appends two lines to a file named after the ID, such as 57.txt, in the process's current
        /// directory, creating the file if needed. The lines are "(1)  TimeStamp: &lt;time&gt;" and
        /// "(1)  SubmitTime: &lt;time&gt;", with times in the current culture's long time format.
        /// The counter then increments, so the next call writes (2).
        /// </summary>
        public void WriteToFile(bool inSubmitted)
        {
            string file = mID.ToString() + ".txt";
            string time = mTimeStamp.ToLongTimeString();
            string submit = this.SubmitTime.ToLongTimeString();
            string bucket = string.Format("({0})  {1}: {2}", lineNum.ToString(),
                "TimeStamp", time);
            string bucket_2 = string.Format("({0})  {1}: {2}", lineNum.ToString(),
                "SubmitTime", submit);

            using (StreamWriter sw = File.AppendText(file))
            {
                sw.WriteLine(bucket);
                sw.WriteLine(bucket_2);
                sw.Close();
            }

            lineNum++;
        }
        #endregion

        /// <summary>
        /// One-line summary, for example "Name: X ; ID: 12 ; Update: False ; Completed: True ;
        /// UserUnique: abc".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Name: {0} ; ID: {1} ; Update: {2} ; Completed: {3} ; UserUnique: {4}",
                mName, this.ID, this.Updated, this.Completed, this.UserUnique);
        }

        /// <summary>
        /// Copies the name, instance ID, both store IDs, the survey ID and UserUnique from the
        /// assigning, replacing the current values. A null assigning changes nothing.
        /// </summary>
        public void GetInfoFromAssigning(Assigning inAssigning)
        {
            if (inAssigning != null)
            {
                mName = inAssigning.SubjectName;
                mInstanceID = inAssigning.InstanceID;
                mSubjStoreID = inAssigning.SubjStoreID;
                mSubSubjStoreID = inAssigning.SubSubjStoreID;
                mSurveyID = inAssigning.SurveyID;
                mUserUnique = inAssigning.UserUnique;
            }
        }

        [CodeGen]
        public Guid SurveyID
        {
            get { return mSurveyID; }
        }

        /// <summary>
        /// Takes the location, scenario, round and task values from the task, writing the fields
        /// directly. A null task leaves the subject as it is.
        /// </summary>
        public void GetInfoFromTask(Task inTask)
        {
            if (inTask != null)
            {
                this.mLocationStoreID = inTask.LocationStoreID;
                this.mLocationID = inTask.LocationID;
                this.mScenarioID = inTask.ScenarioID;
                this.mFreeScenarioName = inTask.FreeScenarioName;
                this.mRoundID = inTask.RoundID;
                this.mTaskID = inTask.TaskID;
            }
        }

        /// <summary>
        /// Returns "D" + SID + "-" + DeviceIndex; for example, SID 12 and DeviceIndex 3 give
        /// "D12-3". An SID of zero or less, or a DeviceIndex of -1, gives an empty string.
        /// </summary>
        public String GetDisplayDeviceIndex()
        {
            String retVal = String.Empty;
            if (mSID > 0 && mDeviceIndex != -1)
                retVal = "D" + mSID.ToString() + "-" + mDeviceIndex.ToString();
                return retVal;
        }

        /// <summary>
        /// The same rule with SurveyDeviceIndex and no D prefix: SID 12 and SurveyDeviceIndex 7
        /// give "12-7".
        /// </summary>
        public String GetSurveyDisplayDeviceIndex()
        {
            String retVal = String.Empty;
            if (mSID > 0 && mSurveyDeviceIndex != -1)
                retVal = mSID.ToString() + "-" + mSurveyDeviceIndex.ToString();
            return retVal;
        }
        
        /// <summary>
        /// Returns the value for one column index, boxed as the type listed in sTypes, except
        /// Status, which comes back as the enum. Unset markers become DBNull for UploadTime,
        /// ReviewTime, VisitStart, VisitEnd, QAScore and the coordinates. An empty SerBag or
        /// InternalComment becomes null, and an index with no case returns null.
        /// </summary>
        internal override System.Object GetColumnData(int inIdx)
        {
            System.Object retVal = null;
            switch ((eSubjFields)inIdx)
            {
                case eSubjFields.ID:
                    retVal = this.ID;
                    break;
                case eSubjFields.Name:
                    retVal = this.mName;
                    break;
                case eSubjFields.TimeStamp:
                    retVal = this.mTimeStamp;
                    break;
                case eSubjFields.SurveyID:
                    retVal = this.mSurveyID;
                    break;
                case eSubjFields.SurveyorID:
                    retVal = this.mSurveyorID;
                    break;
                case eSubjFields.Deleted:
                    retVal = mDeleted;
                    break;
                case eSubjFields.Updated:
                    retVal = this.Updated;
                    break;
                case eSubjFields.Completed:
                    retVal = this.Completed;
                    break;
                case eSubjFields.LastVisitedQuesIdx:
                    retVal = this.LastVisitedQuesIdx;
                    break;
                case eSubjFields.InstanceID:
                    retVal = this.InstanceID;
                    break;
                case eSubjFields.UserUnique:
                    retVal = this.UserUnique;
                    break;
                case eSubjFields.SubSubjStoreID:
                    retVal = this.SubSubjStoreID;
                    break;
                case eSubjFields.SubjStoreID:
                    retVal = this.SubjStoreID;
                    break;
                case eSubjFields.SubmitTime:
                    retVal = this.SubmitTime;
                    break;
                case eSubjFields.FilteredOut:
                    retVal = this.FilteredOut;
                    break;
                case eSubjFields.SelectedAnswers:
                    retVal = this.SelectedAnswers;
                    break;
                case eSubjFields.ExtraBool1:
                    retVal = this.ExtraBool1;
                    break;
                case eSubjFields.ExtraBool2:
                    retVal = this.ExtraBool2;
                    break;
                case eSubjFields.ExtraInt1:
                    retVal = this.ExtraInt1;
                    break;
                case eSubjFields.ExtraInt2:
                    retVal = this.ExtraInt2;
                    break;
                case eSubjFields.QuestionIDsByOrder:
                    retVal = this.QuestionIDsByOrder;
                    break;
                case eSubjFields.UploadTime:
                    // DateTime.MaxValue means no upload, so it is written as DBNull rather than as
                    // a date.
                    retVal = (this.UploadTime == DateTime.MaxValue) ? (object)DBNull.Value : (object)this.UploadTime;
                    break;
                case eSubjFields.Flags:
                    retVal = Flags;
                    break;
                case eSubjFields.SubjectData:
                    retVal = this.SubjectData;
                    break;
                case eSubjFields.SurveyVersion:
                    retVal = SurveyVersion;
                    break;
                case eSubjFields.ClientSTGVersion:
                    retVal = ClientSTGVersion;
                    break;
                case eSubjFields.SurveyorComment:
                    retVal = SurveyorComment;
                    break;
                case eSubjFields.ReviewerComment:
                    retVal = ReviewerComment;
                    break;
                case eSubjFields.Status:
                    retVal = Status;
                    break;
                case eSubjFields.ReviewTime:
                    retVal = (ReviewTime == DateTime.MaxValue) ? (object)DBNull.Value : (object)ReviewTime;
                    break;
                case eSubjFields.LocationID:
                    retVal = LocationID;
                    break;
                case eSubjFields.LocationStoreID:
                    retVal = LocationStoreID;
                    break;
                case eSubjFields.ParentSubjectID:
                    retVal = this.mParentSubjectID;
                    break;
                case eSubjFields.RoundID:
                    retVal = this.mRoundID;
                    break;
                case eSubjFields.SerBag:
                    retVal = (this.mSerBag == null || this.mSerBag == string.Empty) ? null : this.mSerBag;
                    break;
                case eSubjFields.Version:
                    retVal = this.mVersion;
                    break;
                case eSubjFields.VisitStart:
                    // The bound is Utils.MinSQLTime: the MinValue default, or any date not after
                    // that bound, is written as DBNull.
                    retVal = (mVisitStart <= Utils.MinSQLTime) ? System.DBNull.Value : (object)mVisitStart;
                    break;
                case eSubjFields.VisitEnd:
                    retVal = (mVisitEnd <= Utils.MinSQLTime) ? System.DBNull.Value : (object)mVisitEnd;
                    break;
                case eSubjFields.ExtRefNum:
                    retVal = this.mExtRefNum;
                    break;
                case eSubjFields.ScenarioID:
                    retVal = this.mScenarioID;
                    break;
                case eSubjFields.Test:
                    retVal = this.mTest;
                    break;
                case eSubjFields.QAScore:
                    // Negative scores are the no-score marker: -1 writes DBNull, while 0 writes 0.
                    retVal = (double.IsNaN(mQAScore) || mQAScore < 0) ? System.DBNull.Value : (object)mQAScore;
                    break;
                case eSubjFields.Latitude:
                    retVal = (Double.IsNaN(mLatitude)) ? System.DBNull.Value : (object)mLatitude;
                    break;
                case eSubjFields.Longitude:
                    retVal = (Double.IsNaN(mLongitude)) ? System.DBNull.Value : (object)mLongitude;
                    break;
                case eSubjFields.OrigUTCMins:
                    retVal = this.mOrigUTCMins;
                    break;
                case eSubjFields.FreeScenarioName:
                    retVal = this.mFreeScenarioName;
                    break;
                case eSubjFields.SubjectState:
                    retVal = this.SubjectState;
                    break;
                case eSubjFields.SID:
                    retVal = this.SID;
                    break;
                case eSubjFields.UniqueNum:
                    retVal = this.UniqueNum;
                    break;
                case eSubjFields.ServerID:
                    retVal = this.ServerID;
                    break;
                case eSubjFields.InternalComment:
                    if (InternalComment != null && InternalComment.Length > 0)
                        retVal = this.InternalComment;
                    else
                        retVal = null;
                    break;
                case eSubjFields.RunningIndex:
                    retVal = this.RunningIndex;
                    break;
                case eSubjFields.DeviceIndex:
                    retVal = this.DeviceIndex;
                    break;
                case eSubjFields.SurveyDeviceIndex:
                    retVal = this.SurveyDeviceIndex;
                    break;
                case eSubjFields.TaskID:
                    retVal = this.TaskID;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Three patterns apply. ID through SubmitTime, and FilteredOut, are cast directly, so a
        /// value of the wrong type, DBNull included, throws. Most later columns ignore a null or
        /// wrongly typed value and keep the current one. Date, comment, SubjectData, SerBag,
        /// QAScore and coordinate columns instead reset to their unset marker; for example, DBNull
        /// for VisitStart gives DateTime.MinValue. The method returns false only for an index with
        /// no case.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool retVal = true;
            switch ((eSubjFields)inIdx)
            {
                case eSubjFields.ID:
                    // Goes through the ID property, so loaded items are renumbered too.
                    this.ID = (int)inData;
                    break;
                case eSubjFields.Name:
                    this.mName = (string)inData;
                    break;
                case eSubjFields.TimeStamp:
                    this.mTimeStamp = (DateTime)inData;
                    break;
                case eSubjFields.SurveyID:
                    this.mSurveyID = (Guid)inData;
                    break;
                case eSubjFields.SurveyorID:
                    this.mSurveyorID = (Guid)inData;
                    break;
                case eSubjFields.Deleted:
                    mDeleted = (int)inData;
                    break;
                case eSubjFields.Updated:
                    this.Updated = (bool)inData;
                    break;
                case eSubjFields.Completed:
                    this.Completed = (bool)inData;
                    break;
                case eSubjFields.LastVisitedQuesIdx:
                    LastVisitedQuesIdx = (int)inData;
                    break;
                case eSubjFields.InstanceID:
                    this.InstanceID = (decimal)inData;
                    break;
                case eSubjFields.UserUnique:
                    this.UserUnique = (string)inData;
                    break;
                case eSubjFields.SubSubjStoreID:
                    this.SubSubjStoreID = (string)inData;
                    break;
                case eSubjFields.SubjStoreID:
                    this.SubjStoreID = (string)inData;
                    break;
                case eSubjFields.SubmitTime:
                    this.SubmitTime = (DateTime)inData;
                    break;
                case eSubjFields.FilteredOut:
                    this.FilteredOut = (int)inData;
                    break;
                case eSubjFields.SelectedAnswers:
                    if (inData == null || !(inData is string))
                        break;
                    this.SelectedAnswers = (string)inData;
                    break;
                case eSubjFields.ExtraBool1:
                    if (inData == null || !(inData is bool))
                        break;
                    this.ExtraBool1 = (bool)inData;
                    break;
                case eSubjFields.ExtraBool2:
                    if (inData == null || !(inData is bool))
                        break;
                    this.ExtraBool2 = (bool)inData;
                    break;
                case eSubjFields.ExtraInt1:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.ExtraInt1 = (int)inData;
                    break;
                case eSubjFields.ExtraInt2:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.ExtraInt2 = (int)inData;
                    break;
                case eSubjFields.QuestionIDsByOrder:
                    if (inData== null || !(inData is string))
                        break;
                    this.QuestionIDsByOrder = (string)inData;
                    break;
                case eSubjFields.UploadTime:
                    // Anything Utils.IsValidDateTime rejects becomes DateTime.MaxValue, the
                    // no-upload marker that GetColumnData writes back as DBNull.
                    if (Utils.IsValidDateTime(inData))
                        this.UploadTime = (DateTime)inData;
                    else
                        this.UploadTime = DateTime.MaxValue;
                    break;
                case eSubjFields.Flags:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.Flags = (int)inData;
                    break;
                case eSubjFields.SubjectData:
                    // Goes through the property, so strings over 64 characters are cut; a
                    // non-string resets the value to null.
                    if (inData is string)
                        this.SubjectData = (string)inData;
                    else
                        this.SubjectData = null;
                    break;
                case eSubjFields.SurveyVersion:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.SurveyVersion = (int)inData;
                    break;
                case eSubjFields.ClientSTGVersion:
                    if (inData == null || !(inData is string))
                        break;
                    this.ClientSTGVersion = (string)inData;
                    break;
                case eSubjFields.SurveyorComment:
                    if (inData is string)
                        this.SurveyorComment = (string)inData;
                    else
                        this.SurveyorComment = null;
                    break;
                case eSubjFields.ReviewerComment:
                    if (inData is string)
                        this.ReviewerComment = (string)inData;
                    else
                        this.ReviewerComment = null;
                    break;
                case eSubjFields.Status:
                    // Accepts an Int32 or the enum itself. Other integer types, such as a boxed
                    // Int16, are ignored and the old status stays.
                    if (inData == null || !(inData is Int32 || inData is eSubjectStatus))
                        break;
                    this.Status = (eSubjectStatus)inData;
                    break;
                case eSubjFields.ReviewTime:
                    if (Utils.IsValidDateTime(inData))
                        ReviewTime = (DateTime)inData;
                    else
                        ReviewTime = DateTime.MaxValue;
                    break;
                case eSubjFields.LocationID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.LocationID = (int)inData;
                    break;
                case eSubjFields.LocationStoreID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.LocationStoreID = (int)inData;
                    break;
                case eSubjFields.ParentSubjectID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.mParentSubjectID = (int)inData;
                    break;
                case eSubjFields.RoundID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.mRoundID = (int)inData;
                    break;
                case eSubjFields.SerBag:
                    if (inData is string)
                        this.mSerBag = (string)inData;
                    else
                        this.mSerBag = null;
                    break;
                case eSubjFields.Version:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.mVersion = (int)inData;
                    break;
                case eSubjFields.VisitStart:
                    // Any non-DateTime, DBNull included, resets the value to DateTime.MinValue,
                    // the unset marker that VisitStartOrTimeStamp and GetColumnData check.
                    if (inData is DateTime)
                        this.mVisitStart = (DateTime)inData;
                    else
                        this.mVisitStart = DateTime.MinValue;
                    break;
                case eSubjFields.VisitEnd:
                    if (inData is DateTime)
                        this.mVisitEnd = (DateTime)inData;
                    else
                        this.mVisitEnd = DateTime.MinValue;
                    break;
                case eSubjFields.ExtRefNum:
                    if (inData == null || !(inData is string))
                        break;
                    this.mExtRefNum = (string)inData;
                    break;
                case eSubjFields.ScenarioID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.mScenarioID = (int)inData;
                    break;
                case eSubjFields.Test:
                    if (inData == null || !(inData is bool))
                        break;
                    this.mTest = (bool)inData;
                    break;
                case eSubjFields.QAScore:
                    // A decimal is converted to double. Anything else, DBNull included, resets the
                    // value to -1, the no-score marker.
                    if (inData != null && inData is double)
                        mQAScore = (double)inData;
                    else if (inData != null && inData is decimal)
                        mQAScore = (double)(decimal)inData;
                    else
                        mQAScore = -1;
                    break;
                case eSubjFields.Latitude:
                    // The same double-or-decimal rule. Anything else resets the value to NaN,
                    // which makes HasPosition false.
                    if (inData != null && inData is double)
                        mLatitude = (double)inData;
                    else if (inData != null && inData is decimal)
                        mLatitude = (double)(decimal)inData;
                    else
                        mLatitude = double.NaN;
                    break;
                case eSubjFields.Longitude:
                    if (inData != null && inData is double)
                        mLongitude = (double)inData;
                    else if (inData != null && inData is decimal)
                        mLongitude = (double)(decimal)inData;
                    else
                        mLongitude = double.NaN;
                    break;
                case eSubjFields.OrigUTCMins:
                    // Only a boxed Int16 is taken; an Int32 holding the same number is ignored and
                    // the old value stays.
                    if (inData == null || !(inData is Int16))
                        break;
                    this.mOrigUTCMins = (Int16)inData;
                    break;
                case eSubjFields.FreeScenarioName:
                    if (inData == null || !(inData is string))
                        break;
                    this.mFreeScenarioName = (string)inData;
                    break;
                case eSubjFields.SubjectState:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.SubjectState = (int)inData;
                    break;
                case eSubjFields.SID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.SID = (int)inData;
                    break;
                case eSubjFields.UniqueNum:
                    if (inData == null || !(inData is Guid))
                        break;
                    this.UniqueNum = (Guid)inData;
                    break;
                // Both columns have slots in the name and type tables, but nothing on this class
                // holds them, so the value is dropped and true is returned.
                case eSubjFields.InProgress:
                    break;
                case eSubjFields.WaitingForParent:
                    break;
                case eSubjFields.ServerID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.ServerID = (int)inData;
                    break;
                case eSubjFields.InternalComment:
                    if (inData is string)
                        this.InternalComment = (string)inData;
                    else
                        this.InternalComment = null;
                    break;
                case eSubjFields.RunningIndex:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.RunningIndex = (int)inData;
                    break;
                case eSubjFields.DeviceIndex:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.DeviceIndex = (int)inData;
                    break;
                case eSubjFields.SurveyDeviceIndex:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.SurveyDeviceIndex = (int)inData;
                    break;
                case eSubjFields.TaskID:
                    if (inData == null || !(inData is Int32))
                        break;
                    this.TaskID = (int)inData;
                    break;
                default:
                    retVal = false;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Length of sTypes; LoadFromCompressedRow reads exactly this many leading row values.
        /// </summary>
        internal override int GetNumOfCols()
        {
            return sTypes.Length;
        }
        internal override string GetColumnName(int inIdx)
        {
            // The index must be below GetNumOfCols, or the array access throws
            // IndexOutOfRangeException.
            return sNames[inIdx];
        }
        internal override System.Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }
        //status text methods
        public static string GetSubjectStatusTextHeb(int inStatus)
        {
            // Returns the entry at the status number, or "Unknown" for a number outside
            // SubjectStatusTextHeb; status 0 gives an empty string.
            string retVal = "Unknown";
            if (inStatus >= 0 && inStatus < SubjectStatusTextHeb.Length)
                retVal = SubjectStatusTextHeb[inStatus];
            return retVal;
        }
        public static string GetSubjectStatusTextEng(int inStatus)
        {
            // The same bounds rule on the English array: 9 gives "Returned To Surveyor", and 14 or
            // -1 gives "Unknown".
            string retVal = "Unknown";
            if (inStatus >= 0 && inStatus < SubjectStatusTextEng.Length)
                retVal = SubjectStatusTextEng[inStatus];
            return retVal;
        }

        //String array contains all the status text in HEB index order
        public static string[] SubjectStatusTextHeb =
        {
            string.Empty,//0
            "אושרה",//1
            "בקרה בתהליך פנימי",//2
            "בקרה בתהליך פנימי",//3
            "מופיעה בדוחות",//4
            "התקבלה",//5
            "בטיפול",//6
            "בוטלה",//7
            "עברה תקציבאית",//8
            "הוחזרה לבקר",//9
            "פג תוקף",//10
            "עברה תפעול",//11
            "בטיפול הבקר",//12
            "בקר לא משוייך"//13
        };

        //String array contains all the status text in ENG index order
        public static string[] SubjectStatusTextEng =
        {
            string.Empty,//0
            "Approved",//1
            "Internal Process",//2
            "Internal Process",//3
            "Visible In Reports",//4
            "Requires Approval",//5
            "In Progress (Other)",//6
            "Canceled",//7
            "In progress (Office)",//8
            "Returned To Surveyor",//9
            "Expired",//10
            "Initially Approved",//11
            "Surveyor Handling",//12
            "Unassigned Surveyor"//13
        };

        //indexes for the subject scores details table
        public enum eScoresDetailsColumns
        {
            /// <summary>
            /// Values match the order in which GetSubjectScoresRawData adds its columns and the
            /// positions 0 to 11 it writes. GetScoresAsMatrix looks columns up by these names.
            /// </summary>
            subjectid = 0,
            SurveyID = 1,
            ScoreName = 2,
            Score = 3,
            IsValid = 4,
            QuestionID = 5,
            ChapterID = 6,
            Deleted = 7,
            ScoreID = 8,
            CategoryName = 9,
            CategoryReportName = 10,
            IsRoot = 11,
        }

        /// <summary>
        /// returns a table with the following struct: subjectid, surveyid, scorename, score, isvalid, qid, cid, deleted, scoreid, catname, repname, isroot.
        /// </summary>
        public static DataTable GetSubjectScoresRawData(Survey inSurvey, Subject inSubject)
        {
            // Produces one row per score of the subject, with its category name, report name and
            // root flag looked up in the survey by ScoreID. Reading SubjectScores may run the
            // subject's delayed Load. Any exception discards the partial table and returns null;
            // for example, if GetScoreByID returns null, reading Name throws. A subject with no
            // scores gives an empty table.
            DataTable retVal = null;
            try
            {
                retVal = new DataTable();
                retVal.Columns.Add(eScoresDetailsColumns.subjectid.ToString(), typeof(int));
                retVal.Columns.Add(eScoresDetailsColumns.SurveyID.ToString(), typeof(Guid));
                retVal.Columns.Add(eScoresDetailsColumns.ScoreName.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.Score.ToString(), typeof(decimal));
                retVal.Columns.Add(eScoresDetailsColumns.IsValid.ToString(), typeof(bool));
                retVal.Columns.Add(eScoresDetailsColumns.QuestionID.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.ChapterID.ToString(), typeof(string));
                // Deleted, IsRoot and the ID columns are typed as string, so their values are
                // stored as text; GetScoresAsMatrix later sorts on IsRoot and ScoreID as text.
                retVal.Columns.Add(eScoresDetailsColumns.Deleted.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.ScoreID.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.CategoryName.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.CategoryReportName.ToString(), typeof(string));
                retVal.Columns.Add(eScoresDetailsColumns.IsRoot.ToString(), typeof(string));
                DataRow row;

                foreach (SubjectScore sc in inSubject.SubjectScores)
                {
                    row = retVal.NewRow();

                    // Positions 0 to 11 follow eScoresDetailsColumns, so adding a column means
                    // changing both the enum and these assignments.
                    row[0] = inSubject.ID;
                    row[1] = inSubject.mSurveyID;
                    row[2] = sc.ScoreName;
                    row[3] = sc.Score;
                    row[4] = sc.IsValid;
                    row[5] = sc.QuestionID;
                    row[6] = sc.ChapterID;
                    row[7] = sc.Deleted;
                    row[8] = sc.ScoreID;

                    Score curScore = inSurvey.Scores.GetScoreByID(sc.ScoreID);
                    row[9] = curScore.Name;
                    row[10] = curScore.ReportName;
                    row[11] = curScore.IsRoot;

                    retVal.Rows.Add(row);
                }
            }
            catch (Exception)
            {
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// returns a table with
        /// 1st column = score names
        /// other columns = category scores
        /// </summary>
        public static DataTable GetScoresAsMatrix(Survey inSurvey, Subject inSubject)
        {
            // Builds a matrix from the raw table: one column per category, one row per non-root
            // score name, and a last unnamed row holding the root scores. Invalid scores appear as
            // empty cells. Example: raw rows (Speed, A, 80, valid), (Speed, B, 70, invalid) and
            // (Taste, A, 90, valid) give a Speed row with A=80 and B empty, and a Taste row with
            // A=90. Returns null when the raw table is null or has no rows.
            DataTable retVal = null;
            DataTable scoreData = GetSubjectScoresRawData(inSurvey, inSubject);
            if (scoreData != null && scoreData.Rows.Count > 0)
            {
                retVal = new DataTable();

                DataView dataViewSS = scoreData.DefaultView;

                // Column positions are looked up once by name, so the loops below can index view
                // rows by ordinal.
                Int32 indSSScoreName = scoreData.Columns[eScoresDetailsColumns.ScoreName.ToString()].Ordinal;
                Int32 indSSCatName = scoreData.Columns[eScoresDetailsColumns.CategoryName.ToString()].Ordinal;
                Int32 indSSScore = scoreData.Columns[eScoresDetailsColumns.Score.ToString()].Ordinal;
                Int32 indSSIsValid = scoreData.Columns[eScoresDetailsColumns.IsValid.ToString()].Ordinal;


                bool scoreIsValid = true;


                // The first column, Scores, holds each row's score name; category columns follow
                // it.
                retVal.Columns.Add(new DataColumn("Scores"));


                // Category columns are added in IsRoot, then ScoreID, order. A new column is added
                // only when the category name has no column yet. For example,
                // categories ordered A, A, B, A give columns A, B.
                dataViewSS.RowFilter = string.Empty;
                // Sorting on IsRoot then ScoreID fixes the left-to-right category order. Both
                // columns hold text, so the IDs compare as strings.
                dataViewSS.Sort = string.Format("{0}, {1}", eScoresDetailsColumns.IsRoot.ToString(),
                    eScoresDetailsColumns.ScoreID.ToString());

                if (dataViewSS.Count > 0)
                {
                    string actualScoreCatName = dataViewSS[0][indSSCatName].ToString();
                    retVal.Columns.Add(new DataColumn(actualScoreCatName));

                    int j;
                    for (j = 0; j < dataViewSS.Count; j++)
                    {
                        // The Contains check is what stops a repeat; comparing with the last name
                        // added only skips that lookup for a run of equal names.
                        if (string.Compare(actualScoreCatName, dataViewSS[j][indSSCatName].ToString()) != 0 &&
                            !retVal.Columns.Contains(dataViewSS[j][indSSCatName].ToString()))
                        {
                            retVal.Columns.Add(dataViewSS[j][indSSCatName].ToString());
                            actualScoreCatName = dataViewSS[j][indSSCatName].ToString();
                        }
                    }
                }


                //non-root scores
                dataViewSS.RowFilter = string.Format("{0} <> -1 ",
                    eScoresDetailsColumns.ChapterID.ToString());
                // Rows whose ChapterID is not -1 are the non-root scores. Sorting by ScoreName
                // puts each name's entries next to each other, so one matrix row can be filled per
                // name.
                dataViewSS.Sort = eScoresDetailsColumns.ScoreName.ToString();

                if (dataViewSS.Count > 0)
                {
                    string actualScoreName = dataViewSS[0][indSSScoreName].ToString();
                    string actualScoreCatName = dataViewSS[0][indSSCatName].ToString();

                    DataRow sRow = retVal.NewRow();

                    sRow["Scores"] = actualScoreName;
                    int j;
                    for (j = 0; j < dataViewSS.Count; j++)
                    {
                        // A new score name closes the current row and starts the next; the last
                        // row is added after the loop. If one name has two entries in the same
                        // category, the later entry overwrites the earlier cell.
                        if (string.Compare(actualScoreName, dataViewSS[j][indSSScoreName].ToString()) != 0)
                        {
                            retVal.Rows.Add(sRow);
                            sRow = retVal.NewRow();
                            actualScoreName = dataViewSS[j][indSSScoreName].ToString();
                            sRow["Scores"] = actualScoreName;
                        }

                        scoreIsValid = (bool)dataViewSS[j][indSSIsValid];
                        if (scoreIsValid)
                        {
                            // The column pass above ran over all rows with no filter, so every
                            // category name here already has a column to write into.
                            sRow[dataViewSS[j][indSSCatName].ToString()] = dataViewSS[j][indSSScore];
                        }
                        else
                        {
                            sRow[dataViewSS[j][indSSCatName].ToString()] = string.Empty;
                        }
                    }

                    retVal.Rows.Add(sRow);
                }

                //root scores
                dataViewSS.RowFilter = string.Format("{0} = -1 ",
                    eScoresDetailsColumns.ChapterID.ToString());

                // ChapterID -1 marks the root scores. They share one row whose Scores cell stays
                // empty, and each category takes the value of its last root entry in view order.
                if (dataViewSS.Count > 0)
                {
                    DataRow sRow1Only = retVal.NewRow();

                    int j;
                    for (j = 0; j < dataViewSS.Count; j++)
                    {
                        scoreIsValid = (bool)dataViewSS[j][indSSIsValid];
                        if (scoreIsValid)
                        {
                            sRow1Only[dataViewSS[j][indSSCatName].ToString()] = dataViewSS[j][indSSScore];
                        }
                        else
                        {
                            sRow1Only[dataViewSS[j][indSSCatName].ToString()] = string.Empty;
                        }
                    }
                    retVal.Rows.Add(sRow1Only);
                }
            }

            return retVal;
        }
    }
}
