/*
 * Holds XML-serializable settings for building group summary tables. A root collection carries
 * project-wide UTC offset, count, visit-date and empty-row settings plus an array of per-table
 * format infos. Each format info gathers marking fields, grouping fields, a calculation mode and
 * answer format strings through its Add* and SetCalcMode* methods. InitAfterManualFill must then
 * copy the private working lists into the public arrays the serializer writes. The two static
 * methods turn a collection into a UTF-8 XML string and back, reporting failure through a bool
 * result and an out message rather than by throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GSFXMLClasses
{
    /// <summary>
    /// Holds no state or behaviour; its only member is a parameterless constructor.
    /// </summary>
    public class Class1
    {
        public Class1()
        {
        }
    }
}

namespace SurveyToGo.Plugins
{
    /// <summary>
    /// Root of the settings document. XmlSerializer writes its public fields as child elements
    /// named by their attributes, in an empty namespace. The private UTC offset cache at the end of
    /// the class is skipped by the serializer, so a freshly deserialized instance starts with no
    /// cached offset.
    /// </summary>
    [Serializable]
    [XmlRoot("GroupSummaryFormatInfoCollection", Namespace = "", IsNullable = false)]
    public class GroupSummaryFormatInfoCollection
    {
        #region  - Members -

        /// <summary>
        /// UTC Offset settings from the project's properties.
        /// </summary>
        [XmlElement("UseProjectUTCOffset")]
        public bool mUseProjectUTCOffset;
        /// <summary>
        /// Read by GetUTCOffset only when mUseProjectUTCOffset is true; otherwise it has no effect
        /// on the offset returned.
        /// </summary>
        [XmlElement("ProjectUTCOffset")]
        public int mProjectUTCOffset;
        [XmlElement("CountUDF")]
        public string mCountUDF = string.Empty;
        [XmlElement("MarkUDF")]
        public string mMarkUDF = string.Empty;

        [XmlElement("UseVisitDate")]
        public bool mUseVisitDate;
        /// <summary>
        /// If the element is absent from the XML, this keeps the enum's first member, Default.
        /// </summary>
        [XmlElement("EmptyRowBehavior")]
        public eEmptyRowBehavior mEmptyRowBehavior;
        /// <summary>
        /// Serialized as a GroupSummaryFormatInfos wrapper element with one GroupSummaryFormatInfo
        /// child per entry. DeSerializeDataFormatter reports failure when this array comes back
        /// with zero entries.
        /// </summary>
        [XmlArray("GroupSummaryFormatInfos"), XmlArrayItem("GroupSummaryFormatInfo")]
        public GroupSummaryFormatInfo[] mFormatInfos;

        #endregion

        /// <summary>
        /// Calculate any offsets required as per settings and the project settings
        /// </summary>
        /// <returns></returns>
        public Nullable<int> GetUTCOffset()
        {
            // The offset is worked out once and then cached, so later changes to
            // mUseProjectUTCOffset or mProjectUTCOffset are not seen. For example, with the flag
            // true and mProjectUTCOffset 120 the first call caches and returns 120. If the field
            // is then set to 60, later calls still return 120. With the flag false the result
            // stays null.
            if (!mUTCOffsetSet)
            {
                if (mUseProjectUTCOffset)
                {
                    mUTCOffset = mProjectUTCOffset;
                }

                // Set even when no offset was taken, so a null result is cached too and the
                // settings are not re-read on later calls.
                mUTCOffsetSet = true;
            }

            return mUTCOffset;
        }

        public GroupSummaryFormatInfoCollection()
        {
        }

        #region - (De)Serialization Functions -

        /// <summary>
        /// Converts an object of type GroupSummaryFormatInfoCollection to a string of XML representing that object.
        /// </summary>
        /// <param name="inGroupSummaryFormatInfoCollection">A reference to the GroupSummaryFormatInfoCollection object you want to convert to XML.</param>
        /// <param name="outXMLProperties">When this funtion returns, will be a reference to the XML, if the method was successful.</param>
        /// <param name="outErrorMessage">When this funtion returns, if an exception was caught, will be a reference to the exception message.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        public static bool SerializeDataFormatter(GroupSummaryFormatInfoCollection inGroupSummaryFormatInfoCollection,
            out string outXMLProperties, out string outErrorMessage)
        {
            bool lReturnValue = false;
            System.IO.MemoryStream lStream = null;
            XmlSerializer lSer = null;
            XmlTextWriter lXmlWriter = null;
            // UTF8Encoding(false) emits no byte-order mark, so the string decoded below does not
            // begin with a BOM character.
            System.Text.Encoding lEnc = new System.Text.UTF8Encoding(false);

            outErrorMessage = string.Empty;
            outXMLProperties = null;

            try
            {
                lStream = new MemoryStream();
                // A serializer is created on every call; the same type is passed to it in
                // DeSerializeDataFormatter, so both methods agree on element names.
                lSer = new XmlSerializer(typeof(GroupSummaryFormatInfoCollection));
                lXmlWriter = new XmlTextWriter(lStream, lEnc);

                // Indented output makes the XML multi-line; deserialization does not depend on the
                // whitespace.
                lXmlWriter.Formatting = Formatting.Indented;
                lSer.Serialize(lXmlWriter, inGroupSummaryFormatInfoCollection);
                // BaseStream is the same MemoryStream passed to the writer, so this reassignment
                // still points at the bytes just written.
                lStream = (MemoryStream)lXmlWriter.BaseStream;
                // ToArray copies only the written bytes, not the stream's whole internal buffer,
                // so the decoded string has no trailing padding.
                outXMLProperties = lEnc.GetString(lStream.ToArray());
                lStream.Flush();

                lReturnValue = true;
            }
            catch (Exception exc)
            {
                // On any exception the method returns false, and outXMLProperties stays null
                // because it is assigned only after serialization succeeds.
                outErrorMessage = outErrorMessage + "DeSerializeDataFormatter::Exception::" + exc.ToString( );
            }
            finally
            {
                // Closing the MemoryStream in finally runs on both the success and the exception
                // path.
                if (lStream != null)
                {
                    lStream.Close();
                }
            }

            return lReturnValue;
        }

        /// <summary>
        /// Converts a string of XML into an object of type GroupSummaryFormatInfoCollection.
        /// </summary>
        /// <param name="inXMLProperties">String of XML to deserialize into an object of type GroupSummaryFormatInfoCollection.</param>
        /// <param name="outGroupSummaryFormatInfoCollection">When this funtion returns, will be a reference to the GroupSummaryFormatInfoCollection object that was created, if the method was successful.</param>
        /// <param name="outErrorMessage">When this funtion returns, if an exception was caught, will be a reference to the exception message.</param>
        /// <returns>True if the operation was successful, false otherwise.</returns>
        public static bool DeSerializeDataFormatter(string inXMLProperties, out GroupSummaryFormatInfoCollection outGroupSummaryFormatInfoCollection,
            out string outErrorMessage)
        {
            bool lReturnValue = false;
            System.IO.MemoryStream lStream = null;

            outErrorMessage = string.Empty;
            outGroupSummaryFormatInfoCollection = null;

            try
            {
                // Each numbered marker overwrites outErrorMessage as a step is reached. If an
                // exception is thrown, the catch block appends its text to the last marker, so the
                // message shows how far the method got.
                outErrorMessage = "**** 1 ****";
                GroupSummaryFormatInfoCollection lCollection = null;
                XmlSerializer lSer = new XmlSerializer(typeof(GroupSummaryFormatInfoCollection));
                outErrorMessage = "**** 2 ****";
                System.Text.Encoding lEnc = new System.Text.UTF8Encoding(false);
                outErrorMessage = "**** 3 ****";
                // The XML text is re-encoded as UTF-8 without a BOM so the serializer can read it
                // from a stream. A null inXMLProperties makes GetBytes throw, which lands in the
                // catch block and returns false.
                byte[] lBytes = lEnc.GetBytes(inXMLProperties);
                outErrorMessage = "**** 4 ****";
                lStream = new MemoryStream(lBytes);
                outErrorMessage = "**** 5 ****";
                System.Xml.XmlTextWriter lXmlWriter = new XmlTextWriter(lStream, lEnc);
                outErrorMessage = "**** 6 ****";

                // Throws, and so takes the catch path, when the text is not well-formed XML or its
                // root element is not GroupSummaryFormatInfoCollection.
                lCollection = (GroupSummaryFormatInfoCollection)lSer.Deserialize(lStream);
                outErrorMessage = "**** 7 ****";

                if (lCollection != null)
                {
                    outErrorMessage = "**** 8 ****";
                    // The out parameter is assigned before the emptiness check, so a caller can
                    // receive a collection even when the method returns false.
                    outGroupSummaryFormatInfoCollection = lCollection;
                    outErrorMessage = "**** 9 ****";

                    // A document whose format info array has zero entries is treated as a failure.
                    // The method returns false with the message below while still handing back the
                    // parsed collection.
                    if (outGroupSummaryFormatInfoCollection.mFormatInfos.Length == 0)
                    {
                        outErrorMessage = "**** 10 ****";
                        outErrorMessage = "DeSerializeDataFormatter::Could not read any elements";
                    }
                    else
                    {
                        // On success the marker text is cleared, so an empty outErrorMessage goes
                        // with a true result.
                        outErrorMessage = string.Empty;
                        lReturnValue = true;
                    }
                }
                else
                {
                    outErrorMessage = "**** 12 ****";
                    outErrorMessage = "DeSerializeDataFormatter::Failed to deserialize xml file.";
                }

            }
            catch (Exception exc)
            {
                // The exception text is appended to the last marker reached rather than replacing
                // it.
                outErrorMessage = outErrorMessage + "DeSerializeDataFormatter::Exception: \r\n" + exc.ToString();
            }
            finally
            {
                if (lStream != null)
                {
                    lStream.Close();
                }
            }

            return lReturnValue;
        }

        /// <summary>
        /// UTC Offset read/write flags.
        /// </summary>
        private bool mUTCOffsetSet;
        /// <summary>
        /// Private, so XmlSerializer neither writes nor reads it; null means no offset applies.
        /// GetUTCOffset fills it in together with mUTCOffsetSet.
        /// </summary>
        private Nullable<int> mUTCOffset;

        #endregion
    }

    /// <summary>
    /// Selects a computed value for a marking column in place of a question or UDF value.
    /// ListFieldDesc writes this as a SpecialValue attribute, and XmlSerializer stores enum members
    /// by name, so renaming a member breaks existing XML while reordering members does not.
    /// </summary>
    public enum eSpecialValue
    {
        None,
        SubjectID,
        SurveyorName,
        SurveyorComments,
        ReviewerComments,
        Day,
        DOW,
        DayOnly,
        Month,
        MonthOnly,
        Year,
        Quarter,
        FmtDate,
        StartTime,
        EndTime,
        LocationID,
        LocationStoreID,
        LocationName,
        LocationNum,
        LocationItemString,
        LocationItemInt,
        RootScore,
        SurveyID,
        SurveyVersion,
        SubjectName,
        SubjectUnique,
        RoundID,
        RoundName,
        VisitDay,
        VisitDOW,
        VisitDayOnly,
        VisitMonth,
        VisitMonthOnly,
        VisitYear,
        VisitQuarter,
        VisitFmtDate,
        VisitStartTime,
        VisitEndTime,
        ScenarioID,
        ScenarioName,
        ScenarioSharedID,
        ExtRefNum,
        GSFDate,
        ClientData,
        SurveyName,
        ConstString,
        ConstInt,
        ConstDec,
        IsTest,
        aspvSyncDate
    }

    /// <summary>
    /// Chosen per format info through SetDateFormat; None is the default there. Stored in XML by
    /// member name.
    /// </summary>
    public enum eDateType
    {
        Year,
        Month,
        Day,
        VisitYear,
        VisitMonth,
        VisitDay,
        None
    }

    /// <summary>
    /// Selects a computed value for a grouping column through GroupUDFDesc.SpecialValue, where None
    /// means the column is taken from mUDFName. Stored in XML by member name.
    /// </summary>
    public enum eSpecialQuestionValue
    {
        None,
        ChapterName,
        ChapterText,
        ChapterDesc,
        ChapterHierarchy,
        FullChapterHierarchy,
        ChapterDepth,
        QuestionTopicText,// the text of the question topic
        QuestionTopicShortID,
        QuestionTopicVariableName,
        SurveyName,
        SurveyDesc,
        SurveyID,
        SurveyClientData,
        QuestionIdx,
        QuestionTopicIdx,
        QuestionTopicCombinedIdx,
        QuestionText,
        QuestionShortID,
        QuestionVariableName,
        QuestionReportText,
        QuestionReviewText,
        QuestionTopicReportText,
        QuestionTopicReviewText,
        QuestionHasGood,
        QuestionDisplayIndex,
        ReportChapterName,
        ReportChapterText,
        ReportChapterDesc,
        ReportChapterTitle,
        ChapterTitle,
        ReportChapterHierarchy,
        FullReportChapterHierarchy,
        ReportChapterDepth,
        QuestionTopicCombinedText, //either question text or topic text
        QuestionTopicCombinedReviewText,
        QuestionTopicCombinedReportText,
        QuestionReportTitle,
        QuestionID,
        ChapterIndex,
        ReportChapterIndex,
		ChapterID,
		ReportChapterID,
        TopicText,
        TopicShortID,
        TopicVariableName,
        TopicIdx,
        TopicReportText,
        TopicReviewText,
        ScoreChapterName,
        ScoreChapterText,
        ScoreChapterDesc,
        ScoreChapterTitle,
        ScoreChapterIndex,
        ScoreChapterID,
        DoNotIncludeInPerf,
        QuestionTopicReportIndex,
        QuestionReportIndex,
        TopicReportIndex,
        QuestionGoodAnswers,
        QuestionLongAnswers,
        QuestionType,
        HasScore,
        QuestionPerfText,
        QuestionColor,
        MaxScore,
        QuestionReportFlags,
        aspqvLookupBind,
        aspqvQuestionLanguageName,
        aspqvQuestBindExpand,
        aspqvAnswerValue,
        aspqvAnswerCode,
        aspqvClarification,
        aspqvClarification3,
        aspqvClarificationOption,
        aspqvAttribName,
        aspqvAttribValue,
        aspqvSkipped,
        aspqvRoutingReason,
        aspqvPercentageMin,
        aspqvPercentageMax,
        aspqvLookupRespectOrder,
        aspqvPoints,
        aspqvPageMandCompleted,
        aspqvFormNotCompletedReason,
        aspqvPasswordPageText,
        aspqvFormIncompleteExitQuestion,
        aspqvVisitedID,
        aspqvResultID
    }

    /// <summary>
    /// Bit values combine with bitwise OR; for example 3 means DoNotUseForScore together with
    /// DoNotReportComment, and 7 sets all three flags.
    /// </summary>
    [Flags]
    public enum eSubjectAnswerFlags
    {
        DoNotUseForScore = 1,
        DoNotReportComment = 2,
        DoNotReportOtherSpec = 4
    }

    /// <summary>
    /// Describes one marking column. The value comes from a special value when SpecialValue is not
    /// None; otherwise it comes from a question short ID or a UDF value. ColumnName is the
    /// element's text, and the other settings are attributes.
    /// </summary>
    public class ListFieldDesc
    {
        /// <summary>
        /// Derived from SpecialValue and so left out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool IsSpecial
        {
            get { return (SpecialValue != eSpecialValue.None); }
        }

        /// <summary>
        /// Written as the text content of the MarkingUDF element rather than as an attribute.
        /// </summary>
        [XmlText]
        public string ColumnName = string.Empty;
        [XmlAttribute("SpecialValue")]
        public eSpecialValue SpecialValue = eSpecialValue.None;
        /// <summary>
        /// Not serialized, so after deserialization it is always -1, whatever value it held before
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public int QID = -1;
        [XmlAttribute("Param")]
        public string Param = string.Empty;
        [XmlAttribute("Value")]
        public string MarkingUDFValue = string.Empty;
        /// <summary>
        /// Null by default, and XmlSerializer omits null attributes, so entries built from UDF
        /// values carry no QShortID attribute.
        /// </summary>
        [XmlAttribute("QShortID")]
        public string QShortID = null;
        [XmlAttribute("UseQuestionText")]
        public bool UseQuestionText = false;
        [XmlAttribute("UseColor")]
        public bool UseColor = false;
        [XmlAttribute("DefaultValue")]
        public string DefaultValue = null;

        public ListFieldDesc()
        {
        }

        /// <summary>
        /// The leading int only separates this overload from the marking-value constructor below,
        /// whose remaining parameters have the same types; the Add* methods in this document pass
        /// 1.
        /// </summary>
        public ListFieldDesc(int inDummy, string inShortID, string inColumnName, string inDefaultValue, bool inUseQuestionText, bool inUseColor)
        {
            QShortID = inShortID;
            ColumnName = inColumnName;
            DefaultValue = inDefaultValue;
            UseQuestionText = inUseQuestionText;
            UseColor = inUseColor;
        }

        public ListFieldDesc(string inMarkingUDFValue, string inColumnName, string inDefaultValue, bool inUseQuestionText, bool inUseColor)
        {
            MarkingUDFValue = inMarkingUDFValue;
            ColumnName = inColumnName;
            DefaultValue = inDefaultValue;
            UseQuestionText = inUseQuestionText;
            UseColor = inUseColor;
        }

        /// <summary>
        /// Chains to the four-argument constructor with an empty Param.
        /// </summary>
        public ListFieldDesc(eSpecialValue inValue, string inColumnName, string inDefaultValue)
            : this(inValue, inColumnName, string.Empty, inDefaultValue)
        {
        }

        public ListFieldDesc(eSpecialValue inValue, string inColumnName, string inParam, string inDefaultValue)
        {
            ColumnName = inColumnName;
            SpecialValue = inValue;
            Param = inParam;
            DefaultValue = inDefaultValue;
        }

        /// <summary>
        /// Compares only against a string; any other argument, including another ListFieldDesc,
        /// gives false. The string is matched to QShortID when that is set and otherwise to
        /// MarkingUDFValue. For example, with QShortID "Q5", Equals("Q5") is true; with QShortID
        /// null and MarkingUDFValue "Store", Equals("Store") is true.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool lReturnValue = false;

            if (obj is string)
            {
                // An empty QShortID is treated the same as null here, so a short ID of "" falls
                // back to comparing MarkingUDFValue.
                if (string.IsNullOrEmpty(QShortID))
                {
                    lReturnValue = obj.Equals(MarkingUDFValue);
                }
                else
                {
                    lReturnValue = obj.Equals(QShortID);
                }
            }

            return lReturnValue;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Describes one grouping column. It is taken either from a UDF named by mUDFName or, when
    /// SpecialValue is not None, from a computed question value with an optional Param. ColumnName
    /// is the element text.
    /// </summary>
    public class GroupUDFDesc
    {
        [XmlAttribute("SpecialValue")]
        public eSpecialQuestionValue SpecialValue = eSpecialQuestionValue.None;
        [XmlAttribute("HasIterations")]
        public bool mHasIterations = false;
        [XmlAttribute("Param")]
        public string Param = null;
        [XmlText]
        public string mColumnName = string.Empty;
        /// <summary>
        /// Defaults to true, so grouping columns added without an explicit flag are marked ISPK.
        /// </summary>
        [XmlAttribute("ISPK")]
        public bool mISPK = true;
        [XmlAttribute("UDF")]
        public string mUDFName = string.Empty;

        public GroupUDFDesc()
        {
        }

        [XmlIgnore]
        public bool IsSpecial
        {
            get { return (SpecialValue != eSpecialQuestionValue.None); }
        }
    }

    /// <summary>
    /// Selects how CalcInfo.FieldNames is laid out. Each SetCalcMode* method on
    /// GroupSummaryFormatInfo fixes both the type and the order of column names, for example YesNo
    /// puts the yes column first and the no column second.
    /// </summary>
    public enum eCalcType
    {
        SimpleSum,
        YesNo,
        Factor,
        ExecutionCount,
        SimpleSumDecimal,
        FactorDecimal,
        YesNoTotal,
        YesTotal,
        ImageURL,
        Score,
        Simple,
        Scores,
        SimpleText,
        ScoresEx,
        ScoresInfo,
        ImageURLEx

    }

    public enum eSubjectAnswerColumns
    {
        SubjectID,
        QuestionID,
        Data,
        AdditionalText,
        IsNull,
        Visted,
        TimeStamp,
        OldData,
        IterationIdx,
        Flags,
        AnswerComment
    }

    public enum eSubjectAttachmentColumns
    {
        AttachID,
        SubjectID,
        Type,
        SurveyID,
        Idx,
        Name,
        QuestionID,
        TimeStamp,
        SubjectData,
        Description,
        URL,
        Size,
        MimeType,
        Flags
    }

    /// <summary>
    /// The calculation mode of one format info. FieldNames is written as Columns/Column elements
    /// and Scores as ScoreNames/ScoreName elements; the type and mHasIterations are attributes.
    /// </summary>
    public class CalcInfo
    {
        [XmlAttribute("CalcType")]
        public eCalcType Type;
        /// <summary>
        /// Position in this array carries meaning, and it depends on Type as set by the
        /// SetCalcMode* methods, so the order must be kept when changing those methods.
        /// </summary>
        [XmlArray("Columns"), XmlArrayItem("Column")]
        public string[] FieldNames;
        [XmlArray("ScoreNames"), XmlArrayItem("ScoreName")]
        public string[] Scores;
        [XmlAttribute("HasIterations")]
        public bool mHasIterations = false;
        /// <summary>
        /// Written as a FactorColumn element; the factor modes fill it, and the other modes leave
        /// it empty.
        /// </summary>
        [XmlElement("FactorColumn")]
        public string FactorUDF = string.Empty;

        public CalcInfo()
        {

        }
    }

    /// <summary>
    /// Root-level setting stored by name in the EmptyRowBehavior element; Default is what a missing
    /// element yields.
    /// </summary>
    public enum eEmptyRowBehavior
    {        
        Default,
        Delete,
        Keep
    }
    
    /// <summary>
    /// One output table's definition. Callers fill it through the Add* and SetCalcMode* methods,
    /// which write to private lists and to mCalcInfo. They then call InitAfterManualFill so the
    /// public arrays hold the entries before serialization. After deserialization, FixArrays turns
    /// missing arrays into empty ones.
    /// </summary>
    public class GroupSummaryFormatInfo
    {
        #region - Members -

        [XmlElement("TableName")]
        public string mTableName = string.Empty;
        [XmlElement("IgnoreNulls")]	
        public bool mIgnoreNulls = false;	
        [XmlElement("CountUDFValue")]	
        public string mCountUDFValue = string.Empty;
        [XmlElement("CalcInfo")]	
        public CalcInfo mCalcInfo = null;
        [XmlArray("MarkingUDFs"), XmlArrayItem("MarkingUDF")]
        public ListFieldDesc[] mMarkingUDFs = null;
        [XmlArray("GroupingUDFs"), XmlArrayItem("GroupingUDF")]
        public GroupUDFDesc[] mGroupingUDFs = null;
        /// <summary>
        /// Stored in XML as a DateFormat element holding the member name.
        /// </summary>
        [XmlElement("DateFormat")]
        public eDateType mDateType = eDateType.None;
        /// <summary>
        /// These are standard .NET date and time format strings. "HH" is the 24-hour clock; for
        /// example, 14:05 prints as "14:05".
        /// </summary>
        [XmlElement("AnswerDateFormat")]
        public string mAnswerDateFormat = "yyyy-MM-dd";
        [XmlElement("AnswerTimeFormat")]
        public string mAnswerTimeFormat = "HH:mm";
        [XmlElement("AnswerSpanSecondsFormat")]
        public string mAnswerSpanSecondsFormat = "HH:mm:ss";
        [XmlElement("AnswerSpanFormat")]
        public string mAnswerSpanFormat = "HH:mm";
        [XmlElement("UseVisitDate")]
        public bool mUseVisitDate = false;
        [XmlElement("RespectDoNotReport")]
        public bool mRespectDoNotReport;

        /// <summary>
        /// Working lists for the Add* methods. They are private, so XmlSerializer ignores them;
        /// entries reach the XML only through InitAfterManualFill. On a deserialized instance they
        /// start out empty.
        /// </summary>
        private ArrayList mInnerMarkingUDFs = new ArrayList();
        private ArrayList mInnerGroupingUDFs = new ArrayList();

        public GroupSummaryFormatInfo()
        {
        }

        public void SetTableName(string inTableName)
        {
            mTableName = inTableName;
        }

        /// <summary>
        /// Constants are stored as special-value marking columns, with the value placed in both
        /// Param and DefaultValue.
        /// </summary>
        public void AddConst(string inColumnName, string inConstValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(eSpecialValue.ConstString, inColumnName, inConstValue, inConstValue));
        }

        public void AddConst(string inColumnName, int inConstValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(eSpecialValue.ConstInt, inColumnName, inConstValue.ToString(), inConstValue.ToString()));
        }

        /// <summary>
        /// decimal.ToString() uses the current culture, so 1.5 may be stored as "1,5" on a machine
        /// whose culture uses a decimal comma.
        /// </summary>
        public void AddConst(string inColumnName, decimal inConstValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(eSpecialValue.ConstDec, inColumnName, inConstValue.ToString(), inConstValue.ToString()));
        }

        /// <summary>
        /// Adds a column read from the question with the given short ID, with no default value.
        /// </summary>
        public void AddMarkingQIDValue(string inQIDValue, string inColumnName, bool inUseQuestionText)
        {
            AddMarkingQIDValue(inQIDValue, inColumnName, null, inUseQuestionText);
        }

        public void AddMarkingQIDValue(string inQIDValue, string inColumnName, string inDefaultValue, bool inUseQuestionText)
        {
            // Passes false for UseColor, so the column carries the answer value; the Color
            // variants below pass true instead.
            mInnerMarkingUDFs.Add(new ListFieldDesc(1, inQIDValue, inColumnName, inDefaultValue, inUseQuestionText, false));
        }

        public void AddMarkingQIDValueColor(string inQIDValue, string inColumnName)
        {
            AddMarkingQIDValueColor(inQIDValue, inColumnName, null);
        }

        /// <summary>
        /// this function will add a question that contains color values instead of answer values. (for use with question reports)
        /// </summary>
        /// <param name="inQIDValue"></param>
        /// <param name="inColumnName"></param>
        /// <param name="inDefaultValue"></param>
        public void AddMarkingQIDValueColor(string inQIDValue, string inColumnName, string inDefaultValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(1, inQIDValue, inColumnName, inDefaultValue, false, true));            
        }

        /// <summary>
        /// Adds a column read from a UDF value with no default and without question text.
        /// </summary>
        public void AddMarkingUDFValue(string inUDFValue, string inColumnName)
        {
            AddMarkingUDFValue(inUDFValue, inColumnName, null, false);
        }

        public void AddMarkingUDFValue(string inUDFValue, string inColumnName, string inDefaultValue)
        {
            // Builds the entry through the UDF-value constructor, so QShortID stays null and
            // Equals matches on the UDF value.
            mInnerMarkingUDFs.Add(new ListFieldDesc(inUDFValue, inColumnName, inDefaultValue, false, false));
        }

        public void AddMarkingUDFValue(string inUDFValue, string inColumnName, bool inUseQuestionText)
        {
            AddMarkingUDFValue(inUDFValue, inColumnName, null, inUseQuestionText);
        }

        public void AddMarkingUDFValue(string inUDFValue, string inColumnName, string inDefaultValue, bool inUseQuestionText)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(inUDFValue, inColumnName, inDefaultValue, inUseQuestionText, false));
        }

        public void AddMarkingUDFValueColor(string inUDFValue, string inColumnName)
        {
            AddMarkingUDFValueColor(inUDFValue, inColumnName, null);
        }

        public void AddMarkingUDFValueColor(string inUDFValue, string inColumnName, string inDefaultValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(inUDFValue, inColumnName, inDefaultValue, false, true));
        }

        /// <summary>
        /// Adds a computed column with no Param and no default value.
        /// </summary>
        public void AddMarkingUDFValue(eSpecialValue inValue, string inColumnName)
        {
            AddMarkingUDFValue(inValue, inColumnName, null);
        }

        public void AddMarkingUDFValue(eSpecialValue inValue, string inColumnName, string inParam)
        {
            AddMarkingUDFValue(inValue, inColumnName, inParam, null);
        }

        public void AddMarkingUDFValue(eSpecialValue inValue, string inColumnName, string inParam, string inDefaultValue)
        {
            mInnerMarkingUDFs.Add(new ListFieldDesc(inValue, inColumnName, inParam, inDefaultValue));
        }

        /// <summary>
        /// Adds a grouping column taken from a named UDF. SpecialValue stays None, Param stays null
        /// and mISPK keeps its default of true.
        /// </summary>
        public void AddGroupingUDF(string inUDF, string inColumnName)
        {
            GroupUDFDesc lInfo = new GroupUDFDesc();
            lInfo.mColumnName = inColumnName;
            lInfo.mUDFName = inUDF;
            mInnerGroupingUDFs.Add(lInfo);
        }

        public void AddGroupingUDF(eSpecialQuestionValue inSpecial, string inColumnName)
        {
            AddGroupingUDF(inSpecial, inColumnName, null, true);
        }

        public void AddGroupingUDF(eSpecialQuestionValue inSpecial, string inColumnName, bool inISPK)
        {
            AddGroupingUDF(inSpecial, inColumnName, null, inISPK);
        }

        public void AddGroupingUDF(eSpecialQuestionValue inSpecial, string inColumnName, string inParam)
        {
            AddGroupingUDF(inSpecial, inColumnName, inParam, true);
        }

        /// <summary>
        /// All the special-value overloads end here; those without an inISPK argument pass true,
        /// and those without an inParam argument pass null.
        /// </summary>
        public void AddGroupingUDF(eSpecialQuestionValue inSpecial, string inColumnName, string inParam, bool inISPK)
        {
            GroupUDFDesc lInfo = new GroupUDFDesc();
            lInfo.mColumnName = inColumnName;
            lInfo.SpecialValue = inSpecial;
            lInfo.Param = inParam;
            lInfo.mISPK = inISPK;
            mInnerGroupingUDFs.Add(lInfo);
        }

        public void SetDateFormat(eDateType inDateType)
        {
            mDateType = inDateType;
        }

        public void SetAnswerDateFormat(string inFormat)
        {
            mAnswerDateFormat = inFormat;
        }

        public void SetAnswerTimeFormat(string inFormat)
        {
            mAnswerTimeFormat = inFormat;
        }

        /// <summary>
        /// The parameter order is crossed: the first argument becomes the seconds format and the
        /// second the format without seconds.
        /// </summary>
        public void SetAnswerSpanFormat(string inFormat, string inNoSecondsForamt)
        {
            mAnswerSpanFormat = inNoSecondsForamt;
            mAnswerSpanSecondsFormat = inFormat;
        }

        public void SetUseVisitDate(bool inUse)
        {
            mUseVisitDate = inUse;
        }

        public void SetCountUDFValue(string inCountUDFValue)
        {
            mCountUDFValue = inCountUDFValue;
        }

        /// <summary>
        /// Stored as the integer's decimal text, for example 5 becomes "5".
        /// </summary>
        public void SetCountUDFValue(int inCountUDFValue)
        {
            mCountUDFValue = inCountUDFValue.ToString();
        }

        /// <summary>
        /// Clears the count value to null; XmlSerializer then omits the CountUDFValue element.
        /// </summary>
        public void SetCountAll()
        {
            mCountUDFValue = null;
        }

        /// <summary>
        /// Each SetCalcMode* call replaces mCalcInfo with a new object, so only the last call
        /// counts and mHasIterations and FactorUDF fall back to their defaults.
        /// </summary>
        public void SetCalcModeSingle(string inColumntName)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.SimpleSum;
            mCalcInfo.FieldNames = new string[] { inColumntName };
        }

        public void SetCalcModeAnswer(string inColumntName)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.Simple;
            mCalcInfo.FieldNames = new string[] { inColumntName };
        }

        /// <summary>
        /// Six column names in a fixed order: answer code, answer text, is-good, good/bad total,
        /// good total and long text.
        /// </summary>
        public void SetCalcModeAnswerText(string inAnswerCodeColumnName, string inAnswerTextColumnName, string inIsGoodColumnName, string inTotalGoodBadColumnName, string inTotalGoodColumnName, string inAnswerLongText)
        {
            mCalcInfo = new CalcInfo( );
            mCalcInfo.Type = eCalcType.SimpleText;
            mCalcInfo.FieldNames = new string[] { inAnswerCodeColumnName, inAnswerTextColumnName, inIsGoodColumnName, inTotalGoodBadColumnName, inTotalGoodColumnName, inAnswerLongText };
        }


        /// <summary>
        /// Extends the six-column layout above with five more names in order; both overloads use
        /// SimpleText, so an entry has either six or eleven column names.
        /// </summary>
        public void SetCalcModeAnswerText(string inAnswerCodeColumnName,string inAnswerTextColumnName, string inIsGoodColumnName, string inTotalGoodBadColumnName, string inTotalGoodColumnName, string inAnswerLongText, string inIsGoodNotRelevant, string inAnswerScore, string inAnswerColor, string inAnsPerfText, string inComment )
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.SimpleText;
            mCalcInfo.FieldNames = new string[] { inAnswerCodeColumnName, inAnswerTextColumnName, inIsGoodColumnName, inTotalGoodBadColumnName, inTotalGoodColumnName, inAnswerLongText, inIsGoodNotRelevant, inAnswerScore , inAnswerColor , inAnsPerfText , inComment};
        }

        public void SetCalcModeSingleDecimal(string inColumntName)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.SimpleSumDecimal;
            mCalcInfo.FieldNames = new string[] { inColumntName };
        }

        public void SetCalcModeExecute(string inColumntName)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ExecutionCount;
            mCalcInfo.FieldNames = new string[] { inColumntName };
        }

        public void SetCalcModeYesNo(string inYes, string inNo)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.YesNo;
            mCalcInfo.FieldNames = new string[] { inYes, inNo };
        }

        public void SetCalcModeYesNoTotal(string inYes, string inNo, string inTotal)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.YesNoTotal;
            mCalcInfo.FieldNames = new string[] { inYes, inNo, inTotal };
        }

        public void SetCalcModeYesTotal(string inYes, string inTotal)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.YesTotal;
            mCalcInfo.FieldNames = new string[] { inYes, inTotal };
        }
        
        public void SetCalcModeImageURL(string inURL, string inIdx)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ImageURL;
            mCalcInfo.FieldNames = new string[] { inURL, inIdx };
        }

        public void SetCalcModeImageURLEx(string inURL, string inIdx, string inType, string inTypeName, string inQuestionID, string inQuestionInternalID, string inQuestionText, string inName, string inDescription, string inAttachID)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ImageURLEx;
            mCalcInfo.FieldNames = new string[] { inURL, inIdx, inType, inTypeName, inQuestionID, inQuestionInternalID, inQuestionText, inName, inDescription, inAttachID };
        }

        public void SetCalcModeScore(string inScoreName, string inScore, string inIsValid)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.Score;
            mCalcInfo.FieldNames = new string[] { inScoreName, inScore, inIsValid };
        }

        public void SetCalcModeScoresEx(string inScoreName, string inScoreID, string inScore, string inIsValid,
            string inIsRoot, string inGroupName, string inGroupDepth, string inCatagoryName, string inIsCatagoryScore, string inCatID)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ScoresEx;
            mCalcInfo.FieldNames = new string[] { inScoreName, inScoreID, inScore, inIsValid, inIsRoot, inGroupName, inGroupDepth, inCatagoryName, inIsCatagoryScore, inCatID };          
        }

        public void SetCalcModeScoresEx(string inScoreName, string inScoreID, string inScore, string inIsValid, 
            string inIsRoot, string inGroupName, string inGroupDepth, string inCatagoryName, string inIsCatagoryScore, string inCatID, string inOrder)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ScoresEx;
            mCalcInfo.FieldNames = new string[] { inScoreName, inScoreID, inScore, inIsValid, inIsRoot, inGroupName, inGroupDepth, inCatagoryName, inIsCatagoryScore, inCatID, inOrder };
        }
        
        /// <summary>
        /// Sets the type only; FieldNames and Scores stay null.
        /// </summary>
        public void SetCalcModeScoresInfo()
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.ScoresInfo;
        }
        

        /// <summary>
        /// Uses the given array as it is rather than copying it, so later changes to the caller's
        /// array show up here.
        /// </summary>
        public void SetCalcModeScores(string[] inFieldNames, string[] inScoreNames)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.Scores;
            mCalcInfo.FieldNames = inFieldNames;
            if (inScoreNames != null)
            {               
                mCalcInfo.Scores = inScoreNames;
            }
            else
            {
                // With no score names, Scores points at the same array as FieldNames, so the
                // ScoreNames element repeats the Columns names.
                mCalcInfo.Scores = inFieldNames;
            }
        }

        /// <summary>
        /// FieldNames holds the value column first and the factor column second; the UDF the factor
        /// is read from goes to FactorUDF.
        /// </summary>
        public void SetCalcModeFactor(string inColumntName, string inFactorColumnName, string inFactorUDF)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.Factor;
            mCalcInfo.FieldNames = new string[] { inColumntName, inFactorColumnName };
            mCalcInfo.FactorUDF = inFactorUDF;
        }

        public void SetCalcModeFactorDecimal(string inColumntName, string inFactorColumnName, string inFactorUDF)
        {
            mCalcInfo = new CalcInfo();
            mCalcInfo.Type = eCalcType.FactorDecimal;
            mCalcInfo.FieldNames = new string[] { inColumntName, inFactorColumnName };
            mCalcInfo.FactorUDF = inFactorUDF;
        }

        /// <summary>
        /// Replaces both public arrays with the contents of the working lists. On a deserialized
        /// instance the lists are empty, so calling this would replace the loaded entries with
        /// empty arrays.
        /// </summary>
        public void InitAfterManualFill()
        {
            mMarkingUDFs = (ListFieldDesc[])mInnerMarkingUDFs.ToArray(typeof(ListFieldDesc));
            mGroupingUDFs = (GroupUDFDesc[])mInnerGroupingUDFs.ToArray(typeof(GroupUDFDesc));
        }

        /// <summary>
        /// Replaces only null arrays with empty ones and leaves existing arrays untouched, so code
        /// can read Length without a null check.
        /// </summary>
        public void FixArrays()
        {
            if (mMarkingUDFs == null)
            {
                mMarkingUDFs = new ListFieldDesc[0];
            }
            if (mGroupingUDFs == null)
            {
                mGroupingUDFs = new GroupUDFDesc[0];
            }

        }

        #endregion
    }
}
