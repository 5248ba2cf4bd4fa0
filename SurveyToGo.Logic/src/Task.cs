/*
 * Holds one task as 32 numbered columns, which GetColumnData, SetColumnData, GetColumnName,
 * GetColumnType and GetNumOfCols expose to the SurveyObject base class using the same index
 * layout. For text round trips, ToXmlString places the base class's SaveToXmlWriter output inside
 * a Task element under a Root element. LoadFromXml finds the first Task element and hands its
 * subtree to the base class's LoadFromXmlReader. Comments are kept in two strings of XML
 * fragments: CommentText holds the stored history and AppendCommentText holds entries added
 * through AddNewUserComment, and GetTaskCommentsText merges both into readable lines. Static
 * arrays turn a status value into English or Hebrew text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// Task record backed by a numbered column layout: index N in GetColumnData, SetColumnData,
    /// sTypes and sNames must all describe the same field, so adding or reordering a column means
    /// changing all four together.
    /// </summary>
    public class Task : SurveyObject
    {
        /// <summary>
        /// ToXmlString writes this name and LoadFromXmlElement searches for it, so changing it
        /// stops text written earlier from loading.
        /// </summary>
        public const string kTaskElemName = "Task";

        #region SQL columns data

        /// <summary>
        /// Defaults matter: -1 ids, MaxValue due and complete dates and MinValue start date are
        /// what a freshly constructed task reports before any column is loaded.
        /// </summary>
        int mTaskID = -1;
        /// <summary>
        /// Unlike the -1 ids below, this and the other int fields without an initializer start at
        /// 0.
        /// </summary>
        int mBatchID;
        string mUserID = string.Empty;
        string mOrgID = string.Empty;
        DateTime mCompleteDate = DateTime.MaxValue;
        /// <summary>
        /// Column 5 reads and writes this int directly and bypasses the eTaskStatus cast in the
        /// Status property.
        /// </summary>
        int mStatus;
        string mName = string.Empty;
        string mLocationText = string.Empty;
        int mLocationStoreID;
        /// <summary>
        /// This is the only string field with no initializer, so LocationUnique stays null until it
        /// is set, while the other strings start empty.
        /// </summary>
        string mLocationUnique;
        int mInstanceID;
        int mCancelInstanceID;
        int mCancelCode;
        string mCancelText = string.Empty;
        DateTime mDueDate = DateTime.MaxValue;
        int mDayOrder;
        int mLinkedTaskID;
        /// <summary>
        /// Kept as a plain int like mStatus, so column 17 accepts any number.
        /// </summary>
        int mType;
        int mSearchPatternCollectionID;
        int mFlags;
        int mSubjectID;
        DateTime mRecordUpdateDate = DateTime.MinValue;
        int mLocationID = -1;
        int mScenarioID = -1;
        string mExtRefNum = string.Empty;
        string mFreeScenarioName = string.Empty;
        /// <summary>
        /// With MinValue here, column 26 reports null until a real start date is loaded or set.
        /// </summary>
        DateTime mStartDate = DateTime.MinValue;
        int mRoundID = -1;
        Guid mSurveyID = Guid.Empty;
        /// <summary>
        /// Holds a run of comment elements with no root element; GetCommentItems wraps it in one
        /// before parsing.
        /// </summary>
        string mCommentText = string.Empty;
        int mExtRefID = -1;
        /// <summary>
        /// Same format as mCommentText; AddNewUserComment puts new markup at its front.
        /// </summary>
        string mAppendCommentText = string.Empty;


        public int SubjectID
        {
            get { return mSubjectID; }
            set { mSubjectID = value; }
        }


        public int TaskID
        {
            get { return mTaskID; }
            set { mTaskID = value; }
        }

        public int BatchID
        {
            get { return mBatchID; }
            set { mBatchID = value; }
        }



        public string UserID
        {
            get { return mUserID; }
            // Null is stored as an empty string so UserID is never null through this setter;
            // SetColumnData writes the field directly and bypasses this.
            set { mUserID = value == null ? string.Empty : value; }
        }

        public string OrgID
        {
            get { return mOrgID; }
            set { mOrgID = value; }
        }


        public DateTime CompleteDate
        {
            get { return mCompleteDate; }
            set { mCompleteDate = value; }
        }

        /// <summary>
        /// The cast is unchecked in both directions, so an int with no named eTaskStatus member
        /// comes back as that raw number.
        /// </summary>
        public eTaskStatus Status
        {
            get { return (eTaskStatus)mStatus; }
            set { mStatus = (int)value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string LocationText
        {
            get { return mLocationText; }
            set { mLocationText = value; }
        }

        public int LocationStoreID
        {
            get { return mLocationStoreID; }
            set { mLocationStoreID = value; }
        }

        public string LocationUnique
        {
            get { return mLocationUnique; }
            set { mLocationUnique = value; }
        }

        public int InstanceID
        {
            get { return mInstanceID; }
            set { mInstanceID = value; }
        }

        public int CancelInstanceID
        {
            get { return mCancelInstanceID; }
            set { mCancelInstanceID = value; }
        }

        public int CancelCode
        {
            get { return mCancelCode; }
            set { mCancelCode = value; }
        }

        public string CancelText
        {
            get { return mCancelText; }
            set { mCancelText = value; }
        }

        public DateTime DueDate
        {
            get { return mDueDate; }
            set { mDueDate = value; }
        }

        public int DayOrder
        {
            get { return mDayOrder; }
            set { mDayOrder = value; }
        }

        public int LinkedTaskID
        {
            get { return mLinkedTaskID; }
            set { mLinkedTaskID = value; }
        }

        /// <summary>
        /// Same unchecked cast as Status, over the int held in column 17.
        /// </summary>
        public eTaskType Type
        {
            get { return (eTaskType)mType; }
            set { mType = (int)value; }
        }

        public int SearchPatternCollectionID
        {
            get { return mSearchPatternCollectionID; }
            set { mSearchPatternCollectionID = value; }
        }

        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }


        public DateTime RecordUpdateDate
        {
            get { return mRecordUpdateDate; }
            set { mRecordUpdateDate = value; }
        }


        /// <summary>
        /// Column 22 overwrites this only when the incoming value is a boxed int, so -1 remains
        /// after a null is loaded.
        /// </summary>
        public int LocationID
        {
            get { return mLocationID; }
            set { mLocationID = value; }
        }


        public int ScenarioID
        {
            get { return mScenarioID; }
            set { mScenarioID = value; }
        }

        public string ExtRefNum
        {
            get { return mExtRefNum; }
            set { mExtRefNum = value; }
        }

        public string FreeScenarioName
        {
            get { return mFreeScenarioName; }
            set { mFreeScenarioName = value; }
        }

        /// <summary>
        /// The setter accepts any date; a value at or below Utils.MinSQLTime is still held here but
        /// reads back as null through column 26.
        /// </summary>
        public DateTime StartDate
        {
            get { return mStartDate; }
            set { mStartDate = value; }
        }

        public int RoundID
        {
            get { return mRoundID; }
            set { mRoundID = value; }
        }

        public Guid SurveyID
        {
            get { return mSurveyID; }
            set { mSurveyID = value; }
        }

        /// <summary>
        /// The setter does no validation; markup that does not parse makes GetCommentItems return
        /// an empty array, and GetTaskCommentsText then omits the stored history.
        /// </summary>
        public string CommentText
        {
            get { return mCommentText; }
            set { mCommentText = value; }
        }
        public string AppendCommentText
        {
            get { return mAppendCommentText; }
            set { mAppendCommentText = value; }
        }

        public int ExtRefID
        {
            get { return mExtRefID; }
            set { mExtRefID = value; }
        }



        #endregion

        #region constractors
        /// <summary>
        /// Leaves every field at its declared default; Clone starts from such an instance before
        /// CopyFields runs.
        /// </summary>
        public Task()
        {
        }
        #endregion

        /// <summary>
        /// Copies fields through the base class's CopyFields, so a field kept outside the column
        /// layout would need to be copied there as well.
        /// </summary>
        public Task Clone()
        {
            Task t = new Task();
            CopyFields(t);
            return t;
        }

        public void LoadFromXml(string inXML, bool inUseNames)
        {
            // The nested using blocks dispose both readers even when loading throws.
            using (StringReader sr = new StringReader(inXML))
            {
                using (XmlTextReader xtr = new XmlTextReader(sr))
                {
                    // Clearing the resolver stops the reader from fetching external DTDs or
                    // entities referenced by the incoming text.
                    xtr.XmlResolver = null;
                    // Only the first Task element in the text is read; any later ones are ignored.
                    LoadFromXmlElement(xtr, inUseNames);
                }
            }
        }

        /// <summary>
        /// convert object to xml sting
        /// </summary>
        /// <returns></returns>
        public string ToXmlString()
        {
            // Wraps the task in a Root element so the output is a full document; LoadFromXml finds
            // the Task element by name wherever it sits.
            string retVal = string.Empty;

            // Output is collected in memory and decoded only after the writer is closed.
            MemoryStream ms = new MemoryStream();

            // Passing false leaves out the UTF-8 byte order mark, so the decoded string begins at
            // the XML declaration written by WriteStartDocument.
            XmlWriter writer = System.Xml.XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });

            writer.WriteStartDocument();
            writer.WriteStartElement("Root");

            writer.WriteStartElement(kTaskElemName);
            // The base class writes the column values between this start tag and the matching
            // WriteEndElement, so the Task element must stay open around this call.
            SaveToXmlWriter(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();

            // Flushing and closing before ms.ToArray ensures every buffered byte has reached the
            // stream; reading earlier could return a truncated document.
            writer.Flush();
            writer.Close();

            //convert result stream to string 
            byte[] buffer = ms.ToArray();
            // Decodes with UTF-8 to match the encoding given in the writer settings.
            retVal = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            // Trim guards against stray whitespace around the decoded document text.
            retVal = retVal.Trim();
            return retVal;
        }

        private void LoadFromXmlElement(XmlReader inXmlReader, bool inUseNames)
        {
            // Skips forward to the first Task element; ReadSubtree then limits the load to that
            // element's contents.
            inXmlReader.ReadToFollowing(kTaskElemName);
            // ReadSubtree needs the reader positioned on an element; when the text has no Task
            // element, ReadToFollowing leaves it at the end and this call throws
            // InvalidOperationException.
            XmlReader dataReader = inXmlReader.ReadSubtree();
            // The element name and the inUseNames flag are passed unchanged to the base class
            // loader.
            LoadFromXmlReader(dataReader, kTaskElemName, inUseNames);
        }


        /// <summary>
        /// Maps an index to a boxed value, with the switch order defining the column order; any
        /// index outside 0 to 31 yields null.
        /// </summary>
        internal override object GetColumnData(int inIdx)
        {
            object retVal = null;

            switch (inIdx)
            {
                case 0:
                    retVal = mTaskID;
                    break;
                case 1:
                    retVal = mBatchID;
                    break;
                case 2:
                    retVal = mUserID;
                    break;
                case 3:
                    retVal = mOrgID;
                    break;
                case 4:
                    retVal = mCompleteDate;
                    break;
                case 5:
                    retVal = mStatus;
                    break;
                case 6:
                    retVal = mName;
                    break;
                case 7:
                    retVal = mLocationText;
                    break;
                case 8:
                    retVal = mLocationStoreID;
                    break;
                case 9:
                    retVal = mLocationUnique;
                    break;
                case 10:
                    retVal = mInstanceID;
                    break;
                case 11:
                    retVal = mCancelInstanceID;
                    break;
                case 12:
                    retVal = mCancelCode;
                    break;
                case 13:
                    retVal = mCancelText;
                    break;
                case 14:
                    retVal = mDueDate;
                    break;
                case 15:
                    retVal = mDayOrder;
                    break;
                case 16:
                    retVal = mLinkedTaskID;
                    break;
                case 17:
                    retVal = mType;
                    break;
                case 18:
                    retVal = mSearchPatternCollectionID;
                    break;
                case 19:
                    retVal = mFlags;
                    break;
                case 20:
                    retVal = mSubjectID;
                    break;
                case 21:
                    retVal = mRecordUpdateDate;
                    break;

                // From column 22 onward values are read through the properties rather than the
                // fields, which gives the same values because those getters only return their
                // field.
                case 22:
                    retVal = LocationID;
                    break;
                case 23:
                    retVal = ScenarioID;
                    break;
                case 24:
                    retVal = ExtRefNum;
                    break;
                case 25:
                    retVal = FreeScenarioName;
                    break;
                case 26:
                    // A start date at or before the SQL minimum is written as null, because the
                    // default DateTime.MinValue lies outside the SQL datetime range.
                    retVal = (StartDate <= Utils.MinSQLTime) ? null : (object)StartDate;
                    break;
                case 27:
                    retVal = RoundID;
                    break;
                case 28:
                    retVal = SurveyID;
                    break;
                case 29:
                    retVal = CommentText;
                    break;
                case 30:
                    retVal = AppendCommentText;
                    break;
                case 31:
                    retVal = ExtRefID;
                    break;

                // A null from here looks the same as the null written for an unset StartDate, so
                // callers cannot tell the two apart by value.
                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Columns 0 to 21 cast directly and throw on a null or DBNull value; columns 22 to 31
        /// check the type first and leave the field unchanged otherwise, so nullable columns load
        /// without error. Unknown indexes still return true.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            // Nothing below assigns false, so a caller cannot use the result to detect a value
            // that was skipped or rejected.
            bool retVal = true;

            switch (inIdx)
            {
                case 0:
                    // Unboxing needs the exact type: a boxed long or short holding 5 throws
                    // InvalidCastException here even though the number fits in an int.
                    mTaskID = (int)inData;
                    break;
                case 1:
                    mBatchID = (int)inData;
                    break;
                case 2:
                    mUserID = (string)inData;
                    break;
                case 3:
                    mOrgID = (string)inData;
                    break;
                case 4:
                    mCompleteDate = (DateTime)inData;
                    break;
                case 5:
                    mStatus = (int)inData;
                    break;
                case 6:
                    mName = (string)inData;
                    break;
                case 7:
                    mLocationText = (string)inData;
                    break;
                case 8:
                    mLocationStoreID = (int)inData;
                    break;
                case 9:
                    mLocationUnique = (string)inData;
                    break;
                case 10:
                    mInstanceID = (int)inData;
                    break;
                case 11:
                    mCancelInstanceID = (int)inData;
                    break;
                case 12:
                    mCancelCode = (int)inData;
                    break;
                case 13:
                    mCancelText = (string)inData;
                    break;
                case 14:
                    mDueDate = (DateTime)inData;
                    break;
                case 15:
                    mDayOrder = (int)inData;
                    break;
                case 16:
                    mLinkedTaskID = (int)inData;
                    break;
                case 17:
                    mType = (int)inData;
                    break;
                case 18:
                    mSearchPatternCollectionID = (int)inData;
                    break;
                case 19:
                    mFlags = (int)inData;
                    break;
                case 20:
                    mSubjectID = (int)inData;
                    break;
                case 21:
                    mRecordUpdateDate = (DateTime)inData;
                    break;

                case 22:
                    // Example: DBNull.Value fails the int test, so LocationID keeps its previous
                    // value, which is -1 on a fresh task; a boxed long is skipped the same way.
                    if (inData is int)
                        LocationID = (int)inData;

                    break;
                case 23:
                    if (inData is int)
                        ScenarioID = (int)inData;
                    break;
                case 24:
                    if (inData is string)
                        ExtRefNum = (string)inData;
                    break;
                case 25:
                    if (inData is string)
                        FreeScenarioName = (string)inData;
                    break;
                case 26:
                    // A null start date leaves DateTime.MinValue in place, and column 26 writes
                    // that back as null, so a missing value round-trips as missing.
                    if (inData is DateTime)
                        StartDate = (DateTime)inData;
                    break;
                case 27:
                    if (inData is int)
                        RoundID = (int)inData;
                    break;
                case 28:
                    if (inData is Guid)
                        SurveyID = (Guid)inData;
                    break;
                case 29:
                    if (inData is string)
                        CommentText = (string)inData;
                    break;
                case 30:
                    if (inData is string)
                        AppendCommentText = (string)inData;
                    break;
                case 31:
                    if (inData is int)
                        ExtRefID = (int)inData;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Must stay parallel to sNames and the column switch cases: 32 entries, index 0 TaskID
        /// through 31 ExtRefID.
        /// </summary>
        static Type[] sTypes = 
        {typeof(int), typeof(int), typeof(string), typeof(string), typeof(DateTime),
        typeof(int), typeof(string), typeof(string), typeof(int), typeof(string),
        typeof(int), typeof(int), typeof(int), typeof(string), typeof(DateTime),
        typeof(int), typeof(int), typeof(int), typeof(int), typeof(int), typeof(int),
         typeof(DateTime), typeof(int), typeof(int),typeof(string), typeof(string),typeof(DateTime), 
         typeof(int), typeof(Guid),typeof(string), typeof(string), typeof(int) };

        /// <summary>
        /// GetColumnName returns these entries by index, so renaming one changes the name reported
        /// for that column without changing which field it maps to.
        /// </summary>
        static string []sNames = 
        {
        "TaskID",
        "BatchID",
        "UserID" ,
        "OrgID",
        "CompleteDate",
        "Status" ,
        "Name",
        "LocationText",
        "LocationStoreID" ,
        "LocationUnique",
        "InstanceID",
        "CancelInstanceID" ,
        "CancelCode" ,
        "CancelText" ,
        "DueDate",
        "DayOrder" ,
        "LinkedTaskID" ,
        "Type" ,
        "SearchPatternCollectionID",
        "Flags" ,
        "SubjectID" ,
        "RecordUpdateDate",
        "LocationID" ,
        "ScenarioID" ,
        "ExtRefNum" ,
        "FreeScenarioName" ,
        "StartDate" ,
        "RoundID",
        "SurveyID",
        "CommentText",
        "AppendCommentText",
        "ExtRefID" 
        };


        /// <summary>
        /// Example: 32 names give 32 columns, indexes 0 to 31.
        /// </summary>
        internal override int GetNumOfCols()
        {
            // The column count is taken from sNames, so sTypes and the switches must grow with it.
            return sNames.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            // Unlike GetColumnData, this has no range check: an index of 32 or below 0 throws
            // IndexOutOfRangeException from the array access.
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            // Same unchecked lookup as GetColumnName, against sTypes.
            return sTypes[inIdx];
        }


        /// <summary>
        /// translated representation of the task status
        /// </summary>
        public static string GetTaskStatusText(bool inHebrew, eTaskStatus inStatus)
        {
            string retVal = string.Empty;
            // Example: status 4 gives "Completed" in English; a value of 7 or a negative one
            // throws inside the try, and the method returns the empty string.
            try
            {
                // Indexes by the enum's numeric value, so both arrays must list statuses in enum
                // order; an out-of-range status is caught and gives an empty string.
                retVal = inHebrew ? TaskStatusTextHeb[(int)inStatus] : TaskStatusTextEng[(int)inStatus];
            }
            catch
            {
            }
            return retVal;
        }
        /// <summary>
        /// Keep both arrays the same length and in the same order as eTaskStatus.
        /// </summary>
        public static string[] TaskStatusTextEng = { "New", "InProgress", "Assigned", "Cancel Request", "Completed", "Canceled" , "Returned To Surveyor"};
        /// <summary>
        /// Seven entries, each at the same position as its status in TaskStatusTextEng.
        /// </summary>
        public static string[] TaskStatusTextHeb = { "חדשה", "בתהליך", "שובצה", "בקשה לביטול", "בוצעה", "בוטלה", "הוחזרה לבקר" };

        public string GetTaskCommentsText()
        {
            // Builds one line per comment: the local time in brackets, the user name in brackets,
            // a colon and the text, each line ending in CR LF.
            StringBuilder retVal = new StringBuilder();
            TaskCommentElemt[] items = GetCommentItems();
            // Appended comments are listed before stored ones, and since AddNewUserComment
            // prepends, the newest added comment is printed first.
            TaskCommentElemt[] additems = GetAppendCommentItems();
            if (additems != null)
            {
                foreach (TaskCommentElemt item in additems)
                {
                    // The stored UTC time is converted to the machine's local time zone before
                    // formatting.
                    retVal.AppendFormat("[{0}][{1}]: {2}\r\n", item.DateUTC.ToLocalTime().ToString(""), item.UserName, item.CommentText);
                }
            }
            if (items != null)
            {
                foreach (TaskCommentElemt item in items)
                {
                    retVal.AppendFormat("[{0}][{1}]: {2}\r\n", item.DateUTC.ToLocalTime().ToString(""), item.UserName, item.CommentText);
                }


            }
            return retVal.ToString();
        }

        /// <summary>
        /// Parses the stored comment history, a sequence of C elements with no root, by wrapping it
        /// in a Root element. Any parse failure returns an empty array rather than a partial list.
        /// </summary>
        public TaskCommentElemt[] GetCommentItems()
        {
            List<TaskCommentElemt> retVal = new List<TaskCommentElemt>();
            try
            {
                if (!string.IsNullOrEmpty(mCommentText))
                {
                    TaskCommentElemt elem;
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("Root");
                    // Assigning InnerXml parses the fragment; malformed markup throws and lands in
                    // the catch below.
                    root.InnerXml = mCommentText;
                    // Each child node becomes an entry; a child that is not an element, such as
                    // text between elements, reaches FromXmlElement as null.
                    XmlNodeList list = root.ChildNodes;
                    for (int i = 0; i < list.Count; i++)
                    {
                        elem = new TaskCommentElemt();
                        elem.FromXmlElement(list[i] as XmlElement);
                        retVal.Add(elem);
                    }
                }
            }
            catch
            {
                // Clearing makes the result all or nothing: entries parsed before the failure are
                // discarded.
                retVal.Clear();
            }
            return retVal.ToArray();
        }
        /// <summary>
        /// Same parsing as GetCommentItems, applied to comments added on this side and not yet
        /// merged into CommentText.
        /// </summary>
        public TaskCommentElemt[] GetAppendCommentItems()
        {
            List<TaskCommentElemt> retVal = new List<TaskCommentElemt>();
            try
            {
                if (!string.IsNullOrEmpty(mAppendCommentText))
                {
                    TaskCommentElemt elem;
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = doc.CreateElement("Root");
                    // Parsing and failure handling match GetCommentItems, so one bad fragment here
                    // hides every comment in AppendCommentText from GetTaskCommentsText.
                    root.InnerXml = mAppendCommentText;
                    XmlNodeList list = root.ChildNodes;
                    for (int i = 0; i < list.Count; i++)
                    {
                        elem = new TaskCommentElemt();
                        elem.FromXmlElement(list[i] as XmlElement);
                        retVal.Add(elem);
                    }
                }
            }
            catch
            {
                retVal.Clear();
            }
            return retVal.ToArray();

        }
        /// <summary>
        /// Returns false instead of throwing when the comment cannot be turned into XML, for
        /// example when inCommentElemet is null and the call on it throws.
        /// </summary>
        public bool AddNewUserComment(TaskCommentElemt inCommentElemet)
        {
            bool retVal = false;
            try
            {
                // The scratch Root element only collects the markup; it is never added to the
                // document, and its own tag is not kept.
                XmlDocument doc = new XmlDocument();
                XmlElement item = doc.CreateElement("Root");
                // Only item.InnerXml is copied afterwards, so whatever ToXmlElement adds under
                // item is exactly what gets prepended.
                inCommentElemet.ToXmlElement(doc, item);
                // Prepends, so the newest comment comes first; an existing string of C elements
                // stays valid XML content after the join.
                mAppendCommentText = item.InnerXml + mAppendCommentText;
                // This is set only after the string has been updated, so a false result means
                // mAppendCommentText was left untouched.
                retVal = true;
            }
            catch
            {
            }
            return retVal;
        }
    }

}
