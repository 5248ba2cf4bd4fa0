/*
 * Holds an answer tied to a question ID and a subject ID, and keeps its value as one text field,
 * _mData, which the column methods read and write. Typed views are parsed from that text on demand
 * and cached in arrays: integer, decimal and string choice lists, additional choices and comment
 * items. After a parse, the array and the text both hold the list. A list setter empties the text;
 * the next read through the private mData property, Clone or ToString joins the array back into
 * text and drops the array. GetColumnData and SetColumnData map indexes 0 to 20 onto the fields in
 * the order of sNames and sTypes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// An instance starts with question and subject IDs of -1, no text and IsNullAnswer true. Init
    /// then overwrites the identity and all text fields in one call and discards any cached choice
    /// arrays.
    /// </summary>
    public class SubjectAnswer : SurveyObject
    {
     
        /// <summary>
        /// Bits kept in mFlags and read or set through DoNotUseForScore, DoNotReportComment and
        /// DoNotReportOtherSpec. Values combine, so 0x3 means the first two bits are set, while
        /// None means no bit is set.
        /// </summary>
        [Flags]
        public enum eAnswerFlags
        {
            None = 0x0,
            DoNotUseForScore = 1<<0,
            DoNotReportComment = 1<<1,
            DoNotReportOtherSpec = 1 << 2
        }

        /// <summary>
        /// Separator written after every integer or decimal choice, so [3, 5] is stored as "3,5,".
        /// The split methods skip the empty piece that follows the last comma.
        /// </summary>
        protected const char kChoicesDelim = ',';
        /// <summary>
        /// Separator written between text items in string choices, additional choices and comments.
        /// Because it is several characters long, a plain comma inside an item stays part of that
        /// item.
        /// </summary>
        protected const string kAdditionalChoicesDelim = "_*%*_";

        public static readonly decimal kMissingDecimal = -99999;

        /// <summary>
        /// Public field read and written directly by column 0 of GetColumnData and SetColumnData;
        /// it stays -1 until set by Init or a load.
        /// </summary>
        public int mSubjectID = -1;
        protected int mAnswerIdx = -1;
        /// <summary>
        /// Backing text of the answer. Code that must see edits still held in an array reads it
        /// through the mData property instead, which rebuilds it from a cached choice array when it
        /// is empty.
        /// </summary>
        protected string _mData = string.Empty;

        // Number of choices values in mChoices
        protected int mNumOfChoices;
        /// <summary>
        /// Item counts are cached per list form, and mNumOfChoices is shared by the integer and
        /// decimal lists. The NumOf properties treat a value of 0 as not yet counted and parse
        /// again.
        /// </summary>
        protected int mNumOfAdditionalChoices;
        protected int mNumOfAdditionalComments;
        protected int mNumOfStringChoices;
        private int mQuestionID = -1;
        /// <summary>
        /// Starts true. Only Init, the IsNullAnswer setter, column 4 and a full Reset change it, so
        /// writing an answer value through a typed setter leaves it as it was.
        /// </summary>
        private bool mIsNullAnswer = true;
        /// <summary>
        /// Stored as an int and written out as such by column 5. The Deleted property converts in
        /// both directions, so any nonzero value loaded from storage reads as true.
        /// </summary>
        private int mDeleted;
        private int mPrevQuesIdx = -1;
        private bool mVisited;
        /// <summary>
        /// Each typed setter (TextAnswer, NumAnswer, the list setters and the Add methods) sets
        /// this to name the form of the last value written. The text itself is never checked
        /// against it.
        /// </summary>
        private eAnswerType mAnswerType;
        /// <summary>
        /// string for additional specification "other" and "options"
        /// </summary>
        private string mAdditionalText = string.Empty;
        // Store the choices in an array
        // Note: we need to generate it when reading and store
        //       it back when writing to SD card.
        private int[] mChoices;
        // Store the choices in an decimal array
        // Note: we need to generate it when reading and store
        //       it back when writing to SD card.
        private decimal[] mDecChoices;
        // Store the string choices in an array
        // Note: we need to generate it when reading and store
        //       it back when writing to SD card.
        private string[] mStringChoices;
        // Store the choices in an array
        // Note: we need to generate it when reading and store
        //       it back when writing to SD card.
        private string[] mAdditonalChoices;
        /// <summary>
        /// Comment items split from mAnswerComment. As with the other cached arrays, null means not
        /// yet parsed, while an empty array means parsed and found empty.
        /// </summary>
        private string[] mAdditonalComments;
        // What is the date/time the survey was completed
        protected DateTime mTimeStamp = DateTime.MinValue;
        // Survey company flags for answer.
        private UInt32 mFlags;
        /// <summary>
        /// Iteration fields. GetColumnData writes an IterationID of -1 and an empty iteration value
        /// or name as null, but IterationIdx goes out as -1.
        /// </summary>
        protected int mIterationIdx = -1;
        protected int mIterationID = -1;
        protected string mIterationValue = string.Empty;
        protected string mIterationName = string.Empty;

        protected string mAnswerComment = string.Empty;

        /// <summary>
        /// order of the topics
        /// string that has all the TopicIDs in order of appearance
        /// </summary>
        protected string mTopicsOrder = string.Empty;

        /// <summary>
        /// Hold the old data for replacement.
        /// </summary>
        protected string mOldData = null;

        /// <summary>
        /// Hold the Scale information.
        /// </summary>
        protected int mScaleID = -1;
        /// <summary>
        /// Both scale IDs default to -1, and a full Reset puts them back to -1.
        /// </summary>
        protected int mTopicScaleID = -1;

        public static readonly DateTime kMinAnswerDate = new DateTime(1602, 1, 1);

        /// <summary>
        /// Copies into a new instance that has the same question ID; see the overload for what is
        /// carried over.
        /// </summary>
        public SubjectAnswer Clone()
        {

            return Clone(null);

        }

        /// <summary>
        /// Copies identity, state and iteration fields, then the answer text, additional text and
        /// comment into myCopy, or into a new instance with the same question ID when myCopy is
        /// null. Any list still held only as an array on this instance is first joined into text,
        /// which also drops that array here. The copy therefore receives text only and parses its
        /// own arrays when they are read.
        /// </summary>
        public SubjectAnswer Clone(SubjectAnswer myCopy)
        {
            if (myCopy == null)
            {
                myCopy = new SubjectAnswer(mQuestionID);
            }
            myCopy.mNumOfChoices = mNumOfChoices;
            myCopy.mNumOfAdditionalChoices = mNumOfAdditionalChoices;
            myCopy.mNumOfAdditionalComments = mNumOfAdditionalComments;
            myCopy.mSubjectID = mSubjectID;
            myCopy.mAnswerIdx = mAnswerIdx;
            myCopy.mQuestionID = mQuestionID;
            myCopy.mIsNullAnswer = mIsNullAnswer;
            myCopy.mDeleted = mDeleted;
            myCopy.mPrevQuesIdx = mPrevQuesIdx;
            myCopy.mVisited = mVisited;
            myCopy.mAnswerType = mAnswerType;
            myCopy.mFlags = mFlags;
            myCopy.mTimeStamp = mTimeStamp;
            myCopy.mOldData = mOldData == null ? null : mOldData;
            myCopy.mIterationIdx = mIterationIdx;
            myCopy.mIterationID = mIterationID;
            myCopy.mIterationValue = mIterationValue;
            myCopy.mIterationName = mIterationName;
            myCopy.mTopicsOrder = mTopicsOrder;
            myCopy.mScaleID = mScaleID;
            myCopy.mTopicScaleID = mTopicScaleID;

            // Each helper runs only while _mData is still empty. Once one of them produces text,
            // the later checks are skipped, so at most one array form supplies the copied text.
            if (_mData == string.Empty && mChoices != null)
            {
                GenerateDataFromChoices();
            }
            if (_mData == string.Empty && mDecChoices != null)
            {
                GenerateDataFromDecChoices();
            }
            if (_mData == string.Empty && mStringChoices != null)
            {
                GenerateDataFromStringChoices();
            }
            // string.Copy gives the copy a separate string instance holding the same characters.
            myCopy._mData = (_mData == null) ? null : string.Copy(_mData);

            // The same flush is applied to additional choices and comment items, so the copy gets
            // their joined text rather than their arrays.
            if (mAdditionalText == string.Empty && mAdditonalChoices != null)
			{
                GenerateAdditionalTextFromAdditionalChoices();
			}
            if (mAnswerComment == string.Empty && mAdditonalComments != null)
            {
                GenerateAnswerCommentFromAdditionalComments();
            }   

            // A null source field leaves the copy's own value in place, which is the empty string
            // for a freshly made instance.
            if (mAdditionalText != null)
            {
                myCopy.mAdditionalText = string.Copy(mAdditionalText);
            }

            if (mAnswerComment != null)
            {
                myCopy.mAnswerComment = mAnswerComment;
            }

            return myCopy;
        }

        /// <summary>
        /// Calls the full Init with an iteration ID of -1.
        /// </summary>
        public void Init(int inQuestionID, // The ID of the parent Question
                                           int inSubjectID, // The ID of the parent subject
                                           string inData, // Answer data
                                           string inAdditionalData, // Additional (options or other) data 
                                           string inAnswerComment,
                                           bool inIsNullAns,
                                           int inScaleID,
                                           int inTopicScaleID)
        {
            Init(inQuestionID, inSubjectID, inData, inAdditionalData, inAnswerComment, inIsNullAns, inScaleID, inTopicScaleID, -1);
        }

        /// <summary>
        /// Replaces question, subject, data, additional text, comment, null flag, scale IDs and
        /// iteration ID. Fields outside the argument list keep their previous values, including the
        /// cached item counts, flags, answer type, timestamp and iteration index, value and name.
        /// </summary>
        public void Init(int inQuestionID, // The ID of the parent Question
                                    int inSubjectID, // The ID of the parent subject
                                    string inData, // Answer data
                                    string inAdditionalData, // Additional (options or other) data 
                                    string inAnswerComment,
                                    bool inIsNullAns,
                                    int inScaleID,
                                    int inTopicScaleID,
                                    int iterationId)
        {
            mQuestionID = inQuestionID;
            mSubjectID = inSubjectID;
            _mData = inData;
            mAdditionalText = inAdditionalData;
            mIsNullAnswer = inIsNullAns;
            // Clearing the arrays matters when inData is empty. Without it, the mData getter would
            // rebuild the text from the previous answer's arrays.
            mChoices = null;
            mDecChoices = null;
            mStringChoices = null;
            mAdditonalChoices = null;
            mAdditonalComments = null;
            mAnswerComment = inAnswerComment;
            ScaleID = inScaleID;
            TopicScaleID = inTopicScaleID;
            mIterationID = iterationId;
        }

        //---------------------------------------------------------------
        //  Public Property: AnswerIdx
        // 
        //  Purpose: We need to know what is the answer index if we 
        //           add or remove an answer from the list do to scale.
        //---------------------------------------------------------------
        public int AnswerIdx
        {
            get { return mAnswerIdx; }
            set { mAnswerIdx = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: Deleted
        // 
        //  Purpose: To allow outside source to mark this item as deleted
        //            without deleting it.
        //---------------------------------------------------------------
        public bool Deleted
        {
            // Any nonzero stored value reads as true; setting writes 1 or 0.
            get { return Convert.ToBoolean(mDeleted); }
            set { mDeleted = Convert.ToInt16(value); }
        }

        //---------------------------------------------------------------
        //  Public Property: NullAnswer
        // 
        //  Purpose: To allow outside source to mark this item as null
        //            or for it to query if it is.
        //---------------------------------------------------------------
        public bool IsNullAnswer
        {
            get { return mIsNullAnswer; }
            set { mIsNullAnswer = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: PrevQuesIdx
        // 
        //  Purpose: Holds the index of the previouse question. Required
        //           for skip to logic saving the back path. On stored
        //           answers this is -1.
        //---------------------------------------------------------------
        public int PrevQuesIdx
        {
            get { return mPrevQuesIdx; }
            set { mPrevQuesIdx = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: QuestionID
        // 
        //  Purpose: Identify the question this answer relates to.
        //---------------------------------------------------------------
        public int QuestionID
        {
            get { return mQuestionID; }
            set { mQuestionID = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: Visited
        // 
        //  Purpose: Identifies if the question has been visited.
        //---------------------------------------------------------------
        public bool Visited
        {
            get { return mVisited; }
            set { mVisited = value; }
        }


        //---------------------------------------------------------------
        //  Public Property: TimeStamp
        // 
        //  Purpose: Determine the time the survey was answered.
        //---------------------------------------------------------------
        public DateTime TimeStamp
        {
            get { return mTimeStamp; }
            set { mTimeStamp = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: OldData
        // 
        //  Purpose: Where the old data is held for the answer. This
        //      handle the answer after its been updated.
        //---------------------------------------------------------------
        public String OldData
        {
            get { return mOldData; }
            set { mOldData = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: Flags
        // 
        //  Purpose: To allow outside source to get flags for this answer.
        //---------------------------------------------------------------
        public int Flags
        {
            // Read-only here. Single bits are changed through the flag properties below, and the
            // whole value through column 10 of SetColumnData.
            get { return (int)mFlags; }
        }

        //---------------------------------------------------------------
        //  Public Property: IterationIdx
        // 
        //  Purpose: Public accessor to the Iteration Index for this answer.
        //---------------------------------------------------------------
        public int IterationIdx
        {
            get { return mIterationIdx; }
            set { mIterationIdx = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: IterationID
        // 
        //  Purpose: Public accessor to the Iteration ID for this answer.
        //---------------------------------------------------------------
        public int IterationID
        {
            get { return mIterationID; }
            set { mIterationID = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: IterationValue
        // 
        //  Purpose: Public accessor to the Iteration value for this answer.
        //---------------------------------------------------------------
        public string IterationValue
        {
            get { return mIterationValue; }
            set { mIterationValue = value; }
        }

        //---------------------------------------------------------------
        //  Public Property: IterationName
        // 
        //  Purpose: Public accessor to the Iteration name for this answer.
        //---------------------------------------------------------------
        public string IterationName
        {
            get { return mIterationName; }
            set { mIterationName = value; }
        }

        public string TopicsOrder
        {
            get { return mTopicsOrder; }
            set { mTopicsOrder = value; }
        }

        public int ScaleID
        {
            get { return mScaleID; }
            set { mScaleID = value; }
        }

        public int TopicScaleID
        {
            get { return mTopicScaleID; }
            set { mTopicScaleID = value; }
        }

        /// <summary>
        /// Each of the three flag properties tests or updates one eAnswerFlags bit of mFlags
        /// through the Utils helpers.
        /// </summary>
        [CodeGen]
        public bool DoNotUseForScore
        {
            get { return Utils.IsFlagSet(mFlags, (uint)eAnswerFlags.DoNotUseForScore); }
            set { Utils.UpdateFlags(ref mFlags, (uint)eAnswerFlags.DoNotUseForScore, value); }
        }

        [CodeGen]
        public bool DoNotReportComment
        {
            get { return Utils.IsFlagSet(mFlags, (uint)eAnswerFlags.DoNotReportComment); }
            set { Utils.UpdateFlags(ref mFlags, (uint)eAnswerFlags.DoNotReportComment, value); }
        }

        [CodeGen]
        public bool DoNotReportOtherSpec
        {
            get { return Utils.IsFlagSet(mFlags, (uint)eAnswerFlags.DoNotReportOtherSpec); }
            set { Utils.UpdateFlags(ref mFlags, (uint)eAnswerFlags.DoNotReportOtherSpec, value); }
        }

        /// <summary>
        /// Main accessor for the answer text. The getter turns a pending array into text when
        /// _mData is empty, trying the integer list, then the decimal list, then the string list;
        /// that conversion drops the array. The setter stores the text and discards all three
        /// parsed arrays, so later list reads parse the new text. For example, after ChoicesNums =
        /// [3, 5], reading mData yields "3,5,".
        /// </summary>
        private string mData
        {
            get
            {

                if (_mData == string.Empty && mChoices != null)
                {
                    GenerateDataFromChoices();
                }
                if (_mData == string.Empty && mDecChoices != null)
                {
                    GenerateDataFromDecChoices();
                }
                if (_mData == string.Empty && mStringChoices != null)
                {
                    GenerateDataFromStringChoices();
                }
                return _mData;
            }
            set
            {
                _mData = value;
                mChoices = null;
                mDecChoices = null;
                mStringChoices = null;
            }
        }

        public bool HasData
        {
            get
            {
                // IsEmpty reads through mData and so counts a pending choice array. The additional
                // text and the comment are read from their fields, so items held only as arrays
                // count once they have been joined.
                return (!this.IsEmpty() ||
                        (mOldData != null && mOldData != string.Empty) ||
                        (mAdditionalText != null && mAdditionalText != string.Empty) ||
                        (mAnswerComment != null && mAnswerComment != string.Empty)
                        );
            }
        }

        // This property is for code generation purposes.
        public string AnsForCodeGen
        {
            // Plain pass-through to mData; unlike TextAnswer, it leaves AnswerType unchanged.
            get
            {
                return mData;
            }
            set
            {
                mData = value;
            }
        }

        // Access property TextAnswer - typed as STRING
        [CodeGen]
        public string TextAnswer
        {
            get
            {
                return mData;
            }
            set
            {
                // Marks the answer as a string, then replaces the whole text and with it any
                // cached arrays.
                AnswerType = eAnswerType.String;
                mData = value;
            }
        }

        /// <summary>
        /// Reads through mData, so a pending non-empty choice array is joined first and the answer
        /// counts as not empty. An empty array joins to empty text and counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return (mData == string.Empty || mData == null);
        }

        // Access property DateTimeAnswer - typed as DATETIME
        [CodeGen]
        public DateTime DateTimeAnswer
        {
            get
            {
                // Decoded by GetDateTime, which returns DateTime.MinValue when the text is empty
                // or cannot be parsed.
                return GetDateTime();
            }
            set
            {
                AnswerType = eAnswerType.DateTime;
                // Stored as the UTC file time in decimal digits, the form that GetDateTime's last
                // branch reads back with FromFileTimeUtc. ToFileTimeUtc throws for dates before
                // the year 1601.
                mData = value.ToFileTimeUtc().ToString();
            }
        }

        // Access property DecAnswer - typed as DECIMAL
        [CodeGen]
        public decimal DecAnswer
        {
            get
            {
                // XmlConvert uses the invariant format, so text is read and written with a '.'
                // decimal point and never a comma, which lets a value such as "1.5" sit inside a
                // comma-separated list. Empty text or list text such as "1.5," throws
                // FormatException.
                return System.Xml.XmlConvert.ToDecimal(mData);
            }
            set
            {
                AnswerType = eAnswerType.Deimal;
                mData = System.Xml.XmlConvert.ToString(value);
            }
        }

        // Access property NumAnswer - typed as NUMERIC
        [CodeGen]
        public int NumAnswer
        {
            get
            {
                // int.Parse throws FormatException on empty text or on a list such as "3,5,", so
                // this only reads answers that hold a single integer.
                return int.Parse(mData);
            }
            set
            {
                AnswerType = eAnswerType.Int;
                mData = value.ToString();
            }
        }

        // Access property IDAnswer - typed as ID
        [CodeGen]
        public int IDAnswer
        {
            get
            {
                return NumAnswer;
            }
            set
            {
                // NumAnswer sets AnswerType to Int, so Answer has to be assigned after that call
                // for it to stick.
                NumAnswer = value;
                AnswerType = eAnswerType.Answer;
            }
        }

        public eAnswerType AnswerType
        {
            get { return mAnswerType; }
            set { mAnswerType = value; }
        }

        public string AdditionalText
        {
            get
            {
                // The first read while the text is empty joins any pending additional choices into
                // it; the join drops the array.
                if (mAdditionalText == string.Empty && mAdditonalChoices != null)
                {
                    GenerateAdditionalTextFromAdditionalChoices();
                }
                return mAdditionalText;
            }

            set
            {
                // Setting the text discards the split array, so the next AdditionalChoices read
                // splits the new text.
                mAdditionalText = value;
                mAdditonalChoices = null;
            }
        }

        public string AnswerComment
        {
            get
            {
                // The same lazy join as AdditionalText, applied to comment items.
                if (mAnswerComment == string.Empty && mAdditonalComments != null)
                {
                    GenerateAnswerCommentFromAdditionalComments();
                }
                return mAnswerComment;
            }

            set
            {
                // Discards the split comment items so they are re-split from the new text when
                // next read.
                mAnswerComment = value;
                mAdditonalComments = null;
            }
        }


        public SubjectAnswer(string inInitValue,
                             int inQuesID)
        {
            // Stored through the mData setter, so the answer starts with no parsed arrays.
            // IsNullAnswer stays true whatever the text holds.
            mData = inInitValue;
            mQuestionID = inQuesID;
        }

        public SubjectAnswer(int inQuesID)
        {
            mQuestionID = inQuesID;
        }

        /// <summary>
        /// Keeps only the question's ID, not the Question itself; a null argument throws
        /// NullReferenceException when ID is read.
        /// </summary>
        public SubjectAnswer(Question inQuestion) : this(inQuestion.ID)
        {
        }

        public SubjectAnswer()
        {
        }

        public int NumOfChoices
        {
            get
            {
                // A count of 0 is taken as not yet counted. If text is present, the list is parsed
                // through ChoicesNums and its length stored, so "3,5," yields 2. A list that truly
                // has no items is parsed again on every call.
                if (mNumOfChoices == 0 &&
                    mData != string.Empty)
                {
                    mNumOfChoices = ChoicesNums.Length;
                }
                return mNumOfChoices;
            }
        }

        public int NumOfStringChoices
        {
            get
            {
                // Same caching rule as NumOfChoices, counting the items split from the text by the
                // string separator.
                if (mNumOfStringChoices == 0 &&
                    mData != string.Empty)
                {
                    mNumOfStringChoices = StringChoices.Length;
                }
                return mNumOfStringChoices;
            }
        }

        public int NumOfAdditonalChoices
        {
            get
            {
                // Tests the mAdditionalText field rather than the property. While that field is
                // empty, the cached count is returned as it stands, and InitAdditionalChoices sets
                // that count for items held only in the array.
                if (mNumOfAdditionalChoices == 0 &&
                    mAdditionalText != string.Empty)
                {
                    mNumOfAdditionalChoices = AdditionalChoices.Length;
                }
                return mNumOfAdditionalChoices;
            }
        }

        public int NumOfAdditionalComments
        {
            get
            {
                // Same rule as NumOfAdditonalChoices, applied to comment items and the
                // mAnswerComment field.
                if (mNumOfAdditionalComments == 0 &&
                    mAnswerComment != string.Empty)
                {
                    mNumOfAdditionalComments = AdditonalComments.Length;
                }
                return mNumOfAdditionalComments;
            }
        }

        public void Reset()
        {
            // Partial reset: clears the answer text, the additional text, their arrays and the
            // counts. Flags, identity, comment and iteration data are kept.
            Reset(false);
        }

        public void Reset(bool inFullReset)
        {
            mNumOfChoices = 0;
            mNumOfStringChoices = 0;
            mNumOfAdditionalChoices = 0;
            mNumOfAdditionalComments = 0;
            // Goes through the mData setter, which also drops the three choice arrays. The
            // additional text is set on its field, so its array is dropped separately below.
            mData = string.Empty;
            mAdditionalText = string.Empty;
            mChoices = null;
            mDecChoices = null;
            mStringChoices = null;
            mAdditonalChoices = null;
            // A full reset also puts every other per-answer field back to its constructor default,
            // except the subject ID, the question ID and the deleted mark.
            if (inFullReset == true)
            {
                mFlags = 0;
                mScaleID = -1;
                mTopicScaleID = -1;
                mTimeStamp = DateTime.MinValue;
                mTopicsOrder = string.Empty;
                mAnswerIdx = -1;
                mAnswerType = eAnswerType.None;
                IterationIdx = IterationID = -1;
                IterationValue = string.Empty;
                IterationName = string.Empty;
                IsNullAnswer = true;
                Visited = false;
                PrevQuesIdx = -1;
                mAnswerComment = string.Empty;
                mOldData = null;
                mAdditonalComments = null;
            }
        }

        public bool ExistChoiceID(int inChoiceID)
        {
            // IDs and numbers share one array, so ExistChoiceID and ExistChoiceNum always give the
            // same result.
            int[] zChoices = ChoicesIDs;
            int zIdx = Array.IndexOf<int>(zChoices, inChoiceID, 0, zChoices.Length);
            return  (zIdx == -1) ? false : true;
        }

        public bool ExistChoiceDec(decimal inChoice)
        {
            // Compares with decimal equality, so a stored 1.50 matches a search for 1.5.
            decimal[] zChoices = ChoicesDec;
            int zIdx = Array.IndexOf<decimal>(zChoices, inChoice, 0, zChoices.Length);
            return (zIdx == -1) ? false : true;
        }

        public bool ExistChoiceString(string inChoice)
        {
            // Exact, case-sensitive match against the split string list.
            string[] zChoices = StringChoices;
            int zIdx = Array.IndexOf<string>(zChoices, inChoice, 0, zChoices.Length);
            return (zIdx == -1) ? false : true;
        }

        public bool ExistChoiceNum(int inChoice)
        {
            int[] zChoices = ChoicesNums;
            int zIdx = Array.IndexOf<int>(zChoices, inChoice, 0, zChoices.Length);
            return (zIdx == -1) ? false : true;
        }

        public bool ExistAdditionalChoice(string inChoice)
        {
            string[] zChoices = AdditionalChoices;
            int zIdx = Array.IndexOf<string>(zChoices, inChoice, 0, zChoices.Length);
            return (zIdx == -1) ? false : true;
        }

        /// <summary>
        /// The getter parses _mData only when no decimal array is cached. The setter keeps the
        /// caller's array itself rather than a copy, marks the type MultiDeimal, drops the integer
        /// array and empties the text, so the mData getter rebuilds the text from this array.
        /// </summary>
        public decimal[] ChoicesDec
        {
            get
            {
                GenerateDecChoicesFromData();
                return mDecChoices;
            }

            set
            {
                AnswerType = eAnswerType.MultiDeimal;
                mDecChoices = value;
                mChoices = null;
                mNumOfChoices = (value != null) ? value.Length : 0;
                _mData = string.Empty;
            }
        }

        /// <summary>
        /// The getter parses _mData only when no integer array is cached. The setter keeps the
        /// caller's array itself, marks the type MultiInt, sets the shared count and empties the
        /// text for a later rebuild.
        /// </summary>
        public int[] ChoicesNums
        {
            get
            {
                GenerateChoicesFromData();
                return mChoices;
            }

            set
            {
                AnswerType = eAnswerType.MultiInt;
                mChoices = value;
                mNumOfChoices = (value!=null) ? value.Length : 0;
                _mData = string.Empty;
            }
        }

        /// <summary>
        /// Shares the integer array with ChoicesNums. The setter goes through ChoicesNums, which
        /// sets MultiInt, and only then sets MultiAnswer, so that order decides the final type.
        /// </summary>
        public int[] ChoicesIDs
        {
            get
            {
                return ChoicesNums;
            }

            set
            {
                ChoicesNums = value;
                AnswerType = eAnswerType.MultiAnswer;
            }
        }

        /// <summary>
        /// The getter splits _mData only when no string array is cached. The setter keeps the
        /// caller's array, marks the type MutliString and empties the text; it does not touch the
        /// string count.
        /// </summary>
        public string[] StringChoices
        {

            get
            {
                GenerateStringChoicesFromData();
                return mStringChoices;
            }

            set
            {
                AnswerType = eAnswerType.MutliString;
                mStringChoices = value;
                _mData = string.Empty;
            }
        }

        /// <summary>
        /// Unlike the choice list setters, this copies the given array element by element, so later
        /// edits to the caller's array do not reach this answer. The text is emptied so that a join
        /// rebuilds it on the next AdditionalText read.
        /// </summary>
        public string[] AdditionalChoices
        {
            get
            {
                GenerateAdditionalChoicesFromAdditionalText();
                return mAdditonalChoices;
            }

            set
            {
                if (value != null)
                {
                    mAdditonalChoices = new string[value.Length];
                    for (int x = 0; x < value.Length; x++)
                    {
                        mAdditonalChoices[x] = value[x];
                    }
                }
                else
                {
                    mAdditonalChoices = value;
                }

                mAdditionalText = string.Empty;
            }
        }

        /// <summary>
        /// Copies the given comment items the same way and empties mAnswerComment so the next
        /// AnswerComment read joins them.
        /// </summary>
        public string[] AdditonalComments
        {
            get
            {
                GenerateAdditionalCommetsFromAnswerComment();
                return mAdditonalComments;
            }

            set
            {
                if (value != null)
                {
                    mAdditonalComments = new string[value.Length];
                    for (int x = 0; x < value.Length; x++)
                    {
                        mAdditonalComments[x] = value[x];
                    }
                }
                else
                {
                    mAdditonalComments = value;
                }

                mAnswerComment = string.Empty;
            }
        }

        /// <summary>
        /// Splits on ',' and parses each piece with XmlConvert in invariant format. Empty pieces
        /// and pieces that fail to parse are skipped without notice, so "1.5,x,2," gives [1.5, 2]
        /// and a count of 2. Null or empty input gives an empty array and 0.
        /// </summary>
        public static decimal[] SplitDecChoices(string inData, out int outNumOfChoices)
        {
            decimal[] zData = null;

            if (inData == null || inData == string.Empty)
            {
                outNumOfChoices = 0;
                zData = new decimal[0];
            }
            else
            {

                char[] zDelim = new char[1] { ',' };
                string[] zChoices = inData.Split(zDelim);
                List<decimal> zDClist = new List<decimal>();
                foreach (string sChoice in zChoices)
                {
                    try
                    {
                        if (sChoice != string.Empty)
                        {
                            decimal zChoice = System.Xml.XmlConvert.ToDecimal(sChoice);
                            zDClist.Add(zChoice);
                        }
                    }
                    catch
                    {
                    }
                }
                zData = zDClist.ToArray();
                outNumOfChoices = zData.Length;
            }
            return zData;
        }

        /// <summary>
        /// Null or empty input gives an empty array and 0. Any other input is split by
        /// Utils.SplitString on the text separator, and the count is the length it returns.
        /// </summary>
        public static string[] SplitStrChoices(string inData, out int outNumOfChoices)
        {
            string[] zData = null;
            if (inData == null || inData == string.Empty)
            {
                outNumOfChoices = 0;
                zData = new string[0];
            }
            else
            {
                zData = Utils.SplitString(inData, kAdditionalChoicesDelim);
                outNumOfChoices = zData.Length;
            }
            return zData;
        }

        /// <summary>
        /// Works like SplitDecChoices but uses Int32.Parse in the current culture. That parser
        /// accepts surrounding spaces, so the " 7," form written by AddChoiceNum reads back;
        /// non-numeric or out-of-range pieces are dropped. For example, " 3, 5,x," gives [3, 5].
        /// </summary>
        public static int[] SplitChoices(string inData, out int outNumOfChoices)
        {
            int[] zData = null;

            if (inData == null || inData == string.Empty)
            {
                outNumOfChoices = 0;
                zData = new int[0];
            }
            else
            {
                char[] zDelim = new char[1] { ',' };
                string[] zChoices = inData.Split(zDelim);
                List<int> zDClist = new List<int>();
                foreach (string sChoice in zChoices)
                {
                    try
                    {
                        if (sChoice != string.Empty)
                        {
                            int zChoice = Int32.Parse(sChoice);
                            zDClist.Add(zChoice);
                        }
                    }
                    catch
                    {
                    }
                }
                zData = zDClist.ToArray();
                outNumOfChoices = zData.Length;
            }
            return zData;
        }

        /// <summary>
        /// Parses only when no decimal array is cached, and writes the length into the shared
        /// mNumOfChoices.
        /// </summary>
        protected void GenerateDecChoicesFromData()
        {
            if (mDecChoices == null)
            {
                mDecChoices = SplitDecChoices(_mData, out mNumOfChoices);
            }
        }

        /// <summary>
        /// Parses only when no integer array is cached. It reads the _mData field, not mData, so it
        /// sees only text that has already been written.
        /// </summary>
        protected void GenerateChoicesFromData()
        {
            if (mChoices == null)
            {
                mChoices = SplitChoices(_mData, out mNumOfChoices);
            }
        }
        
        protected void GenerateStringChoicesFromData()
        {
            if (mStringChoices == null)
            {
                // Empty text yields an empty array rather than null, so the cache counts as filled
                // and later reads do not split again.
                if (_mData == string.Empty)
                {
                    mNumOfStringChoices = 0;
                    mStringChoices = new string[0];
                }
                else
                {
                    mStringChoices = Utils.SplitString(_mData, kAdditionalChoicesDelim);
                    mNumOfStringChoices = mStringChoices.Length;
                }
            }
        }

        protected void GenerateAdditionalChoicesFromAdditionalText()
        {
            // Same caching rule for additional choices: an empty text gives an empty, non-null
            // array.
            if (mAdditonalChoices == null)
            {
                if (mAdditionalText == string.Empty)
                {
                    mNumOfAdditionalChoices = 0;
                    mAdditonalChoices = new string[0];
                }
                else
                {
                    mAdditonalChoices = Utils.SplitString(mAdditionalText, kAdditionalChoicesDelim);
                    mNumOfAdditionalChoices = mAdditonalChoices.Length;
                }
            }
        }

        protected void GenerateAdditionalCommetsFromAnswerComment()
        {
            // Same caching rule for comment items split from mAnswerComment.
            if (mAdditonalComments == null)
            {
                if (mAnswerComment == string.Empty)
                {
                    mNumOfAdditionalComments = 0;
                    mAdditonalComments = new string[0];
                }
                else
                {
                    mAdditonalComments = Utils.SplitString(mAnswerComment, kAdditionalChoicesDelim);
                    mNumOfAdditionalComments = mAdditonalComments.Length;
                }
            }
        }

        /// <summary>
        /// Joins the integer array into _mData only while _mData is empty, then drops the array so
        /// the text is the only copy, and the next ChoicesNums read parses it again. An empty array
        /// leaves _mData empty and the count at 0.
        /// </summary>
        protected void GenerateDataFromChoices()
        {
            if (_mData == string.Empty)
            {
                mNumOfChoices = 0;
                if (mChoices != null)
                {
                    _mData = BuildString(mChoices);
                    mNumOfChoices = mChoices.Length;
                }
                mChoices = null;
            }
        }

        /// <summary>
        /// Same as the integer join, written with XmlConvert, so [1.5, 2] becomes "1.5,2,".
        /// </summary>
        protected void GenerateDataFromDecChoices()
        {
            if (_mData == string.Empty)
            {
                mNumOfChoices = 0;
                if (mDecChoices != null)
                {
                    _mData = BuildString(mDecChoices);
                    mNumOfChoices = mDecChoices.Length;
                }
                mDecChoices = null;
            }
        }

        public static string BuildString(decimal[] inData)
        {
            // The capacity of three characters per item is only a starting size; the builder grows
            // as needed.
            StringBuilder zData = new StringBuilder(inData.Length * 3);
            foreach (decimal zNum in inData)
            {
                zData.Append(System.Xml.XmlConvert.ToString(zNum));
                zData.Append(Logic.SubjectAnswer.kChoicesDelim);
            }
            return zData.ToString();
        }

        public static string BuildString(int[] inData)
        {
            // Writes each integer followed by ',', so [3, 5] gives "3,5,".
            StringBuilder zData = new StringBuilder(inData.Length * 3);
            foreach (int zNum in inData)
            {
                zData.Append(zNum);
                zData.Append(Logic.SubjectAnswer.kChoicesDelim);
            }
            return zData.ToString();
        }

        /// <summary>
        /// Writes each item followed by the separator, even when there is only one, so ["a", "b"]
        /// becomes "a_*%*_b_*%*_". The array is dropped afterwards.
        /// </summary>
        protected void GenerateDataFromStringChoices()
        {
            if (_mData == string.Empty)
            {
                mNumOfStringChoices = 0;
                if (mStringChoices != null)
                {
                    StringBuilder zData = new StringBuilder();

                    foreach (string zStr in mStringChoices)
                    {
                        zData.AppendFormat("{0}{1}", zStr, kAdditionalChoicesDelim);
                    }

                    _mData = zData.ToString();
                    mNumOfStringChoices = mStringChoices.Length;
                }
                mStringChoices = null;
            }
        }

        protected void GenerateAdditionalTextFromAdditionalChoices()
        {
            // Unlike the string choice join, the trailing separator is added only for two or more
            // items: ["x"] becomes "x", and ["x", "y"] becomes "x_*%*_y_*%*_". A null or empty
            // array leaves the text empty and the count at 0, and the array is dropped either way.
            if (mAdditionalText == string.Empty)
            {
                mAdditionalText = string.Empty;
                mNumOfAdditionalChoices = 0;
                if (mAdditonalChoices != null && mAdditonalChoices.Length > 0)
                {
                    mNumOfAdditionalChoices = mAdditonalChoices.Length;
                    mAdditionalText = string.Join(kAdditionalChoicesDelim, mAdditonalChoices, 0, mNumOfAdditionalChoices);
                    if (mNumOfAdditionalChoices > 1)
                    {
                        mAdditionalText += kAdditionalChoicesDelim;
                    }
                }
                mAdditonalChoices = null;
            }
        }

        protected void GenerateAnswerCommentFromAdditionalComments()
        {
            // Same join and trailing-separator rule as for additional choices, applied to comment
            // items.
            if (mAnswerComment == string.Empty)
            {
                mNumOfAdditionalComments = 0;
                if (mAdditonalComments != null && mAdditonalComments.Length > 0)
                {
                    mNumOfAdditionalComments = mAdditonalComments.Length;
                    mAnswerComment = string.Join(kAdditionalChoicesDelim, mAdditonalComments, 0, mNumOfAdditionalComments);
                    if (mNumOfAdditionalComments > 1)
                    {
                        mAnswerComment += kAdditionalChoicesDelim;
                    }
                }
                mAdditonalComments = null;
            }
        }

        /// <summary>
        /// Parses the text without using the cached array. The slot count is the number of
        /// ','-separated pieces minus one, which assumes a trailing comma. An empty piece leaves 0
        /// in its slot and still advances the index. A piece that fails to parse does not advance
        /// it, so "3,x,5," gives [3, 5, 0]. A write past the end is swallowed by the catch, so
        /// "3,5" gives [3].
        /// </summary>
        public int[] ChoicesOld
        {
            get
            {
                int[] zChoices;

                if (mData == string.Empty)
                {
                    mNumOfChoices = 0;
                    zChoices = new int[0];
                }
                else
                {
                    char[] zDelim = new char[1] {','};
                    mNumOfChoices = mData.Split(zDelim).Length - 1;
                    zChoices = new int[mNumOfChoices];
                    if (mNumOfChoices > 0)
                    {
                        int n = 0;
                        foreach (string sChoice in mData.Split(zDelim))
                        {
                            try
                            {
                                if (sChoice != string.Empty)
                                {
                                    zChoices[n] = Int32.Parse(sChoice);
                                }
                                n++;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                return zChoices;
            }

            set
            {
                mData = string.Empty;
                StringBuilder zData = new StringBuilder(value.Length * 3);
                foreach (int zNum in value)
                {
                    // Writes each value as " n," with a leading space, so [3, 5] gives " 3, 5,". A
                    // null array throws when value.Length is read.
                    zData.AppendFormat(" {0}{1}", zNum, ',');
                }
                mData = zData.ToString();
                mNumOfChoices = value.Length;
            }
        }

        public double GetStopperTime(int inStopperIndex)
        {
            // Divides the stored integer at the index by 1000, so 2500 gives 2.5. An index outside
            // the list throws IndexOutOfRangeException.
            return ((double)ChoicesNums[inStopperIndex] / 1000.0);
        }

        //--------------------------------------------------------------------------
        public void SetChoiceNum(int inChoiceIdx, int inChoice)
        {
            // Each ChoicesNums read returns the same cached array, so the element is changed in
            // place. Assigning the array back to itself runs the setter, which empties _mData and
            // sets MultiInt, so the next mData read rebuilds the text from the edited array;
            // without that step the old text would still be returned. Indexes at or past the end
            // are ignored, and negative ones throw.
            if (ChoicesNums.Length > inChoiceIdx)
            {
                ChoicesNums[inChoiceIdx] = inChoice;
                ChoicesNums = ChoicesNums;
            }
        }

        public void SetChoiceDec(int inChoiceIdx, decimal inChoice)
        {
            // Same in-place edit and self-assignment for the decimal list, which also sets
            // MultiDeimal.
            if (ChoicesDec.Length > inChoiceIdx)
            {
                ChoicesDec[inChoiceIdx] = inChoice;
                ChoicesDec = ChoicesDec;
            }
        }

        public void SetChoiceID(int inChoiceIdx, int inChoiceID)
        {
            // Same for the shared integer array, with the ChoicesIDs setter leaving the type as
            // MultiAnswer.
            if (ChoicesIDs.Length > inChoiceIdx)
            {
                ChoicesIDs[inChoiceIdx] = inChoiceID;
                ChoicesIDs = ChoicesIDs;
            }
        }

        public void SetStringChoice(int inChoiceIdx, string inStringChoice)
        {
            // Same for the string list; the setter empties the text so it is rejoined from the
            // edited array.
            if (StringChoices.Length > inChoiceIdx)
            {
                StringChoices[inChoiceIdx] = inStringChoice;
                StringChoices = StringChoices;
            }
        }

        public void SetAdditionalChoice(int inChoiceIdx, string inChoice)
        {
            // The setter copies the array into a new one and empties mAdditionalText, so the edit
            // is kept and the text is joined again on the next AdditionalText read.
            if (AdditionalChoices.Length > inChoiceIdx)
            {
                AdditionalChoices[inChoiceIdx] = inChoice;
                AdditionalChoices = AdditionalChoices;
            }
        }

        public void AddStringChoice(string inStringChoice)
        {
            AnswerType = eAnswerType.MutliString;
            // Appends through mData: its getter first joins any pending list into text, and its
            // setter then drops the parsed arrays. For example, "a_*%*_" plus "b" gives
            // "a_*%*_b_*%*_". The cached count goes up by one from whatever it held.
            mData += string.Format("{0}{1}", inStringChoice, kAdditionalChoicesDelim);
            mNumOfStringChoices++;
        }

        public void AddChoiceNum(int inChoice)
        {
            AnswerType = eAnswerType.MultiInt;
            // Appends " n," with a leading space, which SplitChoices accepts, so "3,5," plus 7
            // gives "3,5, 7,".
            mData += string.Format(" {0}{1}", inChoice, kChoicesDelim);
            mNumOfChoices++;
        }

        public void AddChoiceID(int inChoice)
        {
            AnswerType = eAnswerType.MultiAnswer;
            // Writes the same text as AddChoiceNum; only the answer type differs.
            mData += string.Format(" {0}{1}", inChoice, kChoicesDelim);
            mNumOfChoices++;
        }

        public void InitChoicesIds(int inNumOfChoices, string inTopicsOrder)
        {
            // The topic order is replaced only by a non-empty value; otherwise the stored order
            // stays.
            if (!string.IsNullOrEmpty(inTopicsOrder))
            {
                mTopicsOrder = inTopicsOrder;
            }

            // Replaces the integer list with inNumOfChoices slots, each set to -1, through the
            // ChoicesIDs setter. A negative count throws at allocation.
            int[] zChoices = new int[inNumOfChoices];

            for (int n = 0; n < inNumOfChoices; n++)
            {
                zChoices[n] = -1;
            }
            ChoicesIDs = zChoices;
        }

        public void InitChoicesNums(int inNumOfChoices, int inValue, string inTopicsOrder)
        {
            if (!string.IsNullOrEmpty(inTopicsOrder))
            {
                mTopicsOrder = inTopicsOrder;
            }

            // Every slot gets inValue, and the ChoicesNums setter marks the type MultiInt and sets
            // the count.
            int[] zChoices = new int[inNumOfChoices];

            for (int n = 0; n < inNumOfChoices; n++)
            {
                zChoices[n] = inValue;
            }
            ChoicesNums = zChoices;
        }

        public void InitChoicesDec(int inNumOfChoices, decimal inValue, string inTopicsOrder)
        {
            if (!string.IsNullOrEmpty(inTopicsOrder))
            {
                mTopicsOrder = inTopicsOrder;
            }

            // Every slot gets inValue, and the ChoicesDec setter marks the type MultiDeimal and
            // sets the count.
            decimal[] zChoices = new decimal[inNumOfChoices];

            for (int n = 0; n < inNumOfChoices; n++)
            {
                zChoices[n] = inValue;
            }
            ChoicesDec = zChoices;
        }

        public void InitStringChoices(int inNumOfChoices, string inValue, string inTopicsOrder)
        {
            if (!string.IsNullOrEmpty(inTopicsOrder))
            {
                mTopicsOrder = inTopicsOrder;
            }

            // Assigns a new array through the setter. The getter then returns that same array
            // because it is already cached, so the loop fills it in place; the count and type are
            // then set directly.
            StringChoices = new string[inNumOfChoices];

            for (int n = 0; n < inNumOfChoices; n++)
            {
                StringChoices[n] = inValue;
            }
            mNumOfStringChoices = inNumOfChoices;

            AnswerType = eAnswerType.MutliString;
        }

        public void InitAdditionalChoices(int inNumOfChoices, string inValue)
        {
            // The setter stores a copy of the new array, and the getter then returns that stored
            // copy, so the fill lands in the answer's own array. The count is set directly
            // afterwards.
            AdditionalChoices = new string[inNumOfChoices];

            for (int n = 0; n < inNumOfChoices; n++)
            {
                AdditionalChoices[n] = inValue;
            }
            mNumOfAdditionalChoices = inNumOfChoices;
        }

        public override string ToString()
        {
            // Both this and ToFormatedString return mData, so a pending list is joined into text
            // by the call.
            return mData;
        }

        public string ToFormatedString()
        {
            return (mData);
        }

        public string GetDateTime(eDateTimeFormat inFormat)
        {
            // An empty or unreadable answer comes back as DateTime.MinValue and gives an empty
            // string, as does any format value not handled below. Formatting follows the current
            // culture.
            DateTime zDateTime = GetDateTime();
            string zAnswer = string.Empty;

            if (zDateTime != DateTime.MinValue)
            {
                switch (inFormat)
                {
                    case eDateTimeFormat.OnlyDate:
                        zAnswer = zDateTime.ToShortDateString();
                        break;

                    case eDateTimeFormat.OnlyTime:
                        zAnswer = zDateTime.ToLongTimeString();
                        break;

                    case eDateTimeFormat.DateAndTime:
                        zAnswer = zDateTime.ToString();
                        break;
                }
            }
            return zAnswer;
        }

        /// <summary>
        /// Chooses a parser by the shape of the text. Text with '/' is read as a date; text with
        /// ':' is read by DateTime.Parse. Anything else is read as a UTC file time, the form
        /// written by DateTimeAnswer. Any failure is caught and returns DateTime.MinValue,
        /// including a '/' text with fewer than three parts.
        /// </summary>
        internal DateTime GetDateTime()
        {
            DateTime zDateTime = DateTime.MinValue;
            if (!this.IsEmpty())
            {
                string[] zTimeSegs;
                 
                try
                {
                    if (mData.IndexOf('/') != -1)
                    { // Its a date
                        // Text containing '/' is split into three parts read in the order of the
                        // culture's short date, the form that GetDateTime(eDateTimeFormat) shows:
                        // month/day/year where it starts with the month, day/month/year otherwise.
                        // So "8/15/2020" under en-US and "15/8/2020" under en-GB both give
                        // 15 August 2020.
                        zTimeSegs = mData.Split('/');
                        if (System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.StartsWith("M"))
                        {
                            zDateTime = new DateTime(int.Parse(zTimeSegs[2]),//year
                                                     int.Parse(zTimeSegs[0]),  //month
                                                     int.Parse(zTimeSegs[1])); //day
                        }
                        else
                        { 
                           zDateTime = new DateTime(int.Parse(zTimeSegs[2]),//year
                                                     int.Parse(zTimeSegs[1]),  //month
                                                    int.Parse(zTimeSegs[0])); //day
                        }
                    }
                    else if (mData.IndexOf(':') != -1)
                    { // Its a timespan
                        // DateTime.Parse uses the current culture, and a time alone such as
                        // "14:30" is given today's date.
                        zDateTime = DateTime.Parse(mData);
                    }
                    else //its DateTime
                    {
                        // Reads back the digits written by the DateTimeAnswer setter; the result
                        // has UTC kind.
                        zDateTime = DateTime.FromFileTimeUtc(long.Parse(mData));
                    }
                }
                catch (Exception ex)
                {
                    // The exception is discarded, so zDateTime keeps MinValue whenever parsing
                    // fails.
                    ex.ToString();
                }
            }
            return zDateTime;
        }

        internal override string GetXMLObjectName()
        {
            // This object's XML element name; the collection name follows below.
            return "Answer";
        }

        internal override string GetXMLObjectCollectionName()
        {
            return "Answers";
        }

        /// <summary>
        /// Returns the value for column inIdx in sNames order. Columns 2, 9 and 17 go through
        /// mData, AdditionalText and AnswerComment, so pending arrays are joined into text first. A
        /// MinValue timestamp, an IterationID of -1, and an empty iteration value, iteration name,
        /// comment or topic order are returned as null. Other columns return -1 or empty text
        /// unchanged, and indexes outside 0 to 20 return null.
        /// </summary>
        internal override object GetColumnData(int inIdx)
        {
            object zData = null;

            switch (inIdx)
            {
                case 0:
                    zData = mSubjectID;
                    break;
                case 1:
                    zData = AnswerIdx;
                    break;
                case 2:
                    zData = mData;
                    break;
                case 3:
                    zData = mQuestionID;
                    break;
                case 4:
                    zData = IsNullAnswer;
                    break;
                case 5:
                    zData = mDeleted;
                    break;
                case 6:
                    zData = PrevQuesIdx;
                    break;
                case 7:
                    zData = Visited;
                    break;
                case 8:
                    zData = (int)AnswerType;
                    break;
                case 9:
                    zData = AdditionalText;
                    break;
                case 10:
                    zData = mFlags;
                    break;
                case 11:
                    if (mTimeStamp == DateTime.MinValue)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = mTimeStamp;
                    }
                    break;
                case 12:
                    zData = mOldData;
                    break;
                case 13:
                    zData = IterationIdx;
                    break;
                case 14:
                    if (IterationID == -1)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = IterationID;
                    }
                    break;
                case 15:
                    if (IterationValue == string.Empty)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = IterationValue;
                    }
                    break;
                case 16:
                    if (IterationName == string.Empty)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = IterationName;
                    }
                    break;
                case 17:
                    if (AnswerComment == string.Empty)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = this.AnswerComment;
                    }
                    break;
                case 18:
                    if (TopicsOrder == string.Empty)
                    {
                        zData = null;
                    }
                    else
                    {
                        zData = TopicsOrder;
                    }
                    break;
                case 19:
                    zData = ScaleID;
                    break;
                case 20:
                    zData = TopicScaleID;
                    break;
            }

            return zData;
        }

        /// <summary>
        /// Columns 0 to 9 cast inData directly: a value of another type throws
        /// InvalidCastException, and null throws for the int and bool columns. Column 10 goes
        /// through Convert.ToUInt32, which accepts any numeric type. Columns 11 to 20 check the
        /// type first and otherwise leave the field unchanged, so a null there keeps the current
        /// value. Returns false only for an unknown index.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool zFound = true;

            switch (inIdx)
            {
                case 0:
                    mSubjectID = (int)inData;
                    break;
                case 1:
                    AnswerIdx = (int)inData;
                    break;
                case 2:
                    // Goes through the mData setter, so parsed arrays from earlier text are
                    // dropped.
                    mData = (string)inData;
                    break;
                case 3:
                    mQuestionID = (int)inData;
                    break;
                case 4:
                    IsNullAnswer = (bool)inData;
                    break;
                case 5:
                    mDeleted = (int)inData;
                    break;
                case 6:
                    PrevQuesIdx = (int)inData;
                    break;
                case 7:
                    Visited = (bool)inData;
                    break;
                case 8:
                    AnswerType = (eAnswerType)inData;
                    break;
                case 9:
                    // Goes through the property, which also drops the split additional choices.
                    AdditionalText = (string)inData;
                    break;
                case 10:
                    mFlags = Convert.ToUInt32(inData);
                    break;
                case 11:
                    if (inData is DateTime)
                    {
                        mTimeStamp = (DateTime)inData;
                    }
                    break;
                case 12:
                    if (inData is string)
                    {
                        mOldData = (string)inData;
                    }
                    break;
                case 13:
                    if (inData is int)
                    {
                        mIterationIdx = (int)inData;
                    }
                    break;
                case 14:
                    if (inData is int)
                    {
                        IterationID = (int)inData;
                    }
                    break;
                case 15:
                    if (inData is string)
                    {
                        IterationValue = (string)inData;
                    }
                    break;
                case 16:
                    if (inData is string)
                    {
                        IterationName = (string)inData;
                    }
                    break;
                case 17:
                    if (inData is string)
                    {
                        // Goes through the property, which also drops the split comment items.
                        this.AnswerComment = (string)inData;
                    }
                    break;
                case 18:
                    if (inData is string)
                    {
                        TopicsOrder = (string)inData;
                    }
                    break;
                case 19:
                    if (inData is int)
                    {            
                        ScaleID = (int)inData;
                    }
                    break;
                case 20:
                    if (inData is int)
                    {
                        TopicScaleID = (int)inData;
                    }
                    break;

                default:
                    zFound = false;
                    break;
            }

            return zFound;
        }

        internal override int GetNumOfCols()
        {
            // Both column arrays hold 21 entries, matching the indexes 0 to 20 handled by
            // GetColumnData and SetColumnData.
            return sNames.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            // Has no range check, so an index outside 0 to 20 throws IndexOutOfRangeException; the
            // same holds for GetColumnType.
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }

        //---------------------------------------------------------------
        //
        //  These values are all static they define the structure of the
        //  Subject Answer and that holds for every instance of the 
        //  object.
        //
        //---------------------------------------------------------------

        private static Type[] sTypes = {
                                      typeof(Int32),     // SubjectID
                                      typeof(Int32),     // AnswerIdx
                                      typeof(String),     // Data
                                      typeof(Int32),     // QuestionID
                                      typeof(Boolean),    // IsNullAnswer
                                      typeof(Int32),     // Deleted
                                      typeof(Int32),    // PrevQuesIdx
                                      typeof(Boolean),    // Visited
                                      typeof(Int32),     // AnswerType
                                      typeof(String),     // Additional Text
                                      typeof(Int32),     // Flags
                                      typeof(DateTime),   // TimeStamp
                                      typeof(String),     // Old Data
                                      typeof(Int32),      // Iteration Index
                                      typeof(Int32),      // Iteration Id
                                      typeof(String),     // Interation Value
                                      typeof(String),     // Iteration Name
                                      typeof(String),     // Answer Comment
                                      typeof(String),      // TopicsOrder
                                      typeof(Int32),      // ScaleID
                                      typeof(Int32)      // TopicScaleID
                                  };

        /// <summary>
        /// Column names, in the same order as sTypes and the indexes used by GetColumnData and
        /// SetColumnData. A new column needs an entry in both arrays and a case in both switches at
        /// the same position.
        /// </summary>
        private static string[] sNames = {
                                      "SubjectID",
                                      "AnswerIdx",
                                      "Data",
                                      "QuestionID",
                                      "IsNullAnswer",
                                      "Deleted",
                                      "PrevQuesIdx",
                                      "Visited",
                                      "AnswerType",
                                      "AdditionalText",
                                      "Flags",
                                      "TimeStamp",
                                      "OldData",
                                      "IterationIdx",
                                      "IterationID",
                                      "IterationValue",
                                      "IterationName",
                                      "AnswerComment",
                                      "TopicsOrder",
                                      "ScaleID",
                                      "TopicScaleID"
                                  };

    };
}
