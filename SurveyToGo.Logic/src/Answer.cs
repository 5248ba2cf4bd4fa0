/*
 * Models one answer option that belongs either to a survey question or to a reusable scale, and
 * maps it onto a 39-column storage row through GetColumnData, SetColumnData and the parallel
 * sNames and sTypes arrays. Setting the owner through Question or Scale copies the owner's ID and
 * survey ID onto the answer, and IsScale then decides which owner's Survey resolves translated
 * text and cloned translations. The default identifiers ShortID, VariableName, OtherSpecVarName
 * and Coding are built from the question ID, the question index and the answer index. The ID,
 * QuestionID, QuestionIdx and Index setters regenerate each default only while it is unset or
 * still equals the default for the old values, so customised values survive renumbering. Many
 * boolean options are single bits packed into mAnswerFlags and mReportFlags, and the image and
 * text layout settings share bit ranges of mImageTextProps.
 */
using System;

namespace SurveyToGo.Logic
{
    public class Answer : SurveyObject, IAnswer
    {
        #region Properties

        #region meta

        public bool IsAnswer
        {
            get
            {
                return true;
            }
        }

        public bool EffectiveShowLabel
        {
            get { return EffectiveShowAnswerLabel; }
        }

        /// <summary>
        /// True when FinalText has at least one non-whitespace character after trimming. FinalText
        /// may come from a translation or from a programmatic override, so the result can change
        /// when the active translation changes. A label made only of spaces counts as empty.
        /// </summary>
        public bool EffectiveShowAnswerLabel
        {
            get
            {
                return !String.IsNullOrEmpty(FinalText.Trim());
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Two sentinel codings that IsSpecialCoding compares Coding against. Both are parsed once,
        /// when the type is initialised.
        /// </summary>
        public static decimal sCodingEmptyValue = decimal.Parse("100000000000000000");
        public static decimal sCodingAnswerTextValue = decimal.Parse("99999999999999998");

        protected const string kCodingSeparator     = " __===__ ";
        /// <summary>
        /// Joins two values around the same separator text that kCodingSeparator holds.
        /// </summary>
        protected const string kCodingFormat        = "{0} __===__ {1}";
        /// <summary>
        /// Default names: A_ for the answer itself and S_ for its other-specify field. Each takes
        /// the question index and the answer index, both plus Question.AutoVarNameOffset. For
        /// example, offset 1, question index 2 and answer index 0 give A_3_1 and S_3_1.
        /// </summary>
        protected const string kVarNameFormat       = "A_{0}_{1}";
        protected const string kOtherSpecVarNameFormat = "S_{0}_{1}";
        /// <summary>
        /// Default short ID: the question or scale ID, then the answer ID plus one, each
        /// zero-padded to at least three digits.
        /// </summary>
        protected const string kShortIdFormat       = "an_{0:D3}_{1:D3}";

        /// <summary>
        /// Column types, listed in the same positions as sNames and the case numbers in
        /// GetColumnData and SetColumnData. All of them cover indices 0 to 38, so a new column must
        /// be added at the same position in every one of them.
        /// </summary>
        static System.Type[] sTypes = { typeof(Int32), typeof(Int32), typeof(Int32), typeof(String), typeof(String), typeof(Int32), typeof(String), 
                                          typeof(decimal), typeof(Guid), typeof(Int32), typeof(Int32), typeof(String), typeof(bool), typeof(Int32), typeof(decimal), 
                                          typeof(decimal), typeof(String), typeof(Int32), typeof(String), typeof(string), typeof(Int32), typeof(decimal),
                                          typeof(bool), typeof(string), typeof(String), typeof(Int32), typeof(string), typeof(Int32), typeof(Int32), typeof(bool),
                                          typeof(Int32), typeof(Int32), typeof(Int32), typeof(string), typeof(string), typeof(Int32), typeof(decimal), typeof(Int32), 
                                          typeof(Int32) };

        static string[] sNames = { "AnswerID", "QuestionID", "Idx", "Text", "ShortID", "QuestionIdx", "VariableName", "Coding", "SurveyID",
                                 "Deleted", "JumpInfo", "ExtraText1", "ExtraBool1", "ExtraInt1", "CodingUnChecked", "CodingChecked", "TextHTML",
                                 "Flags", "OtherSpecVarName", "Comment", "Weight", "Score", "IsScale", "ReportText", "ReviewText", "ReportIndex",
                                 "PerfText", "ReportColor", "DisplayColor", "IsActive", "OriginalScaleID", "PreservedScaleID", "ImageTextProps",
                                 "ImageId", "ULValue", "ULValueInt", "ULValueDec", "RandomGroup", "ReportFlags"};

        /// <summary>
        /// For example, inAnswerID 4 with inQuestionIDOrScaleID 12 gives an_012_005. D3 pads but
        /// never truncates, so 1234 prints in full. The unassigned defaults ID -1 and QuestionID -1
        /// give an_-001_000.
        /// </summary>
        protected static string CreateDefaultShortID(int inAnswerID, int inQuestionIDOrScaleID, bool inIsScale)
        {
            string returns = string.Empty;

            returns = string.Format(kShortIdFormat, inQuestionIDOrScaleID, (inAnswerID + 1)); 

            return returns;
        }
        #endregion

        #region members

        // cached  structures
        protected Question      mQuestion;
        protected SurveyScale   mScale;

        // db fields
        protected int       mID         = -1;
        protected Guid      mSurveyID   = Guid.Empty;
        protected int       mQuestionID = -1;
        protected int       mQuestionIdx = -1;
        protected int       mIndex      = -1;			// order within the question
        protected string    mText       = string.Empty;   // text of answer
        protected string    mShortID;
        protected string    mVariableName;
        /// <summary>
        /// -1 marks Coding as unset. The Index setter and ClearDefaultVarAndCoding treat -1 as free
        /// to receive a default coding.
        /// </summary>
        protected decimal   mCoding = new decimal(-1);
        protected decimal   mCodingChecked = new decimal(1);
        protected decimal   mCodingUnChecked = new decimal(0);
        protected int       mJumpInfo       = -1;		// used to jump to \ exit question etc. used for the URL variable
        /// <summary>
        /// Holds 0 or 1 when written through Deleted. GetColumnData stores this raw int in column
        /// 9.
        /// </summary>
        internal int        mDeleted        = 0; // boolean
        /// <summary>
        /// The report, review and performance texts are kept empty while they equal the value they
        /// fall back to; see ReviewText, ReportText and PerfText.
        /// </summary>
        protected string    mExtraText1     = string.Empty,
                            mTextHTML       = string.Empty,
                            mReportText     = string.Empty,     // alternative text for table reports
                            mReviewText     = string.Empty,     // alternative text for Review
                            mPerfText       = string.Empty;     // alternative text for Performance Report
        private string      mComment        = string.Empty;
        protected bool      mExtraBool1     = false;
        protected int       mExtraInt1      = 0,            // align width
                            mReportIndex    = -1,           // the position of the column in the report (if not specified, can be calculated)
                            mReportColor    = -1,            // the color that appears in the performance report (alert color)
                            mDisplayColor   = -1;		    // The color used in the answer display on the device.
        /// <summary>
        /// Bit set behind most boolean option properties of this class; it is stored as a whole in
        /// column 17.
        /// </summary>
        private uint        mAnswerFlags    = 0;
        /// <summary>
        /// Stays null until QuestionIdx or Index generates a default or SetColumnData loads a
        /// value.
        /// </summary>
        protected string    mOtherSpecVarName = null;
        private int         mWeight         = 0;
        private decimal     mScore          = 0M;
        protected bool      mIsScale        = false;
        protected bool      mIsActive       = true;         // does the object has a valid scale assignment or question assignment
        protected int       mOriginalScaleID = -1;
        protected int       mPreservedScaleID = -1;
        /// <summary>
        /// Packs image alignment, text alignment, the text-image relation and an inherit bit; the
        /// masks at the end of the class give the bit ranges.
        /// </summary>
        protected int       mImageTextProps = 0;
        protected string    mImageId = string.Empty;
        protected string    mULValue = string.Empty;        // user list value can be index, value or text
        protected int       mULValueInt = 0;              // used when user list is an int (or an index)
        protected decimal   mULValueDec = 0;                // used when user list is decimal
        protected int       mRandomGroup = -1;              // random group, -1 if not relevant
        protected uint      mReportFlags = 0;               // to be used in report, will hold different information for reports
        /// <summary>
        /// When non-empty it replaces the translated text in FinalText and FinalHtmlText. It is not
        /// one of the stored columns, so it lasts only in memory.
        /// </summary>
        protected string    mProgramaticText = string.Empty;        // Change programatically the answer's text

         
        #region constructor \ clone

        /// <summary>
        /// Creates an answer with no owner. The translated-text members dereference an owner, so
        /// Question or Scale must be set before they are used.
        /// </summary>
        public Answer()
        {
        }

        /// <summary>
        /// Assigning Question already copies the ID, the survey ID and the question index through
        /// the setters. The direct field writes that follow store the same values again without
        /// going through the setters.
        /// </summary>
        public Answer(Question inQuestion)
        {
            Question = inQuestion;
            mQuestionID = inQuestion.ID;
            mSurveyID = inQuestion.SurveyID;
            mQuestionIdx = inQuestion.mIdx;
        }

        /// <summary>
        /// Marks the answer as a scale item and uses the scale's ScaleID as QuestionID; QuestionIdx
        /// stays -1.
        /// </summary>
        public Answer(SurveyScale inScale)
        {
            Scale = inScale;
        }

        /// <summary>
        /// Clones into a new answer on the same owner. It passes inKeepOrigID true, so the copy's
        /// ID is left as CopyFields sets it.
        /// </summary>
        public Answer Clone()
        {
            return Clone(null, true);
        }

        /// <summary>
        /// Copies into myCopy but keeps the target's place. Its ID (unless inKeepOrigID is true),
        /// QuestionID, QuestionIdx and SurveyID are read before CopyFields and written back
        /// afterwards, so copying into an answer of another question keeps it in that question.
        /// When myCopy is null, a new answer is made on the same question, the same scale or no
        /// owner.
        /// </summary>
        public Answer Clone(Answer myCopy, bool inKeepOrigID)
        {
            if (myCopy == null)
            {
                if (mQuestion != null)
                    myCopy = new Answer(mQuestion);
                else
                    if (mScale != null)
                    myCopy = new Answer(mScale);
                else
                    myCopy = new Answer();
            }

            int orgID = myCopy.ID;
            int qstID = myCopy.QuestionID;
            int qstIdx = myCopy.QuestionIdx;
            Guid surveyID = myCopy.SurveyID;

            CopyFields(myCopy);

            // For example, with a target ID of 7 and a source ID of 3, passing false leaves the
            // copy at 7, while passing true keeps whatever ID CopyFields wrote.
            if (!inKeepOrigID)
                myCopy.ID = orgID;

            // These writes go through the setters. A ShortID or variable names that are still
            // defaults are therefore regenerated for the target's question ID and index.
            myCopy.QuestionID = qstID;
            myCopy.QuestionIdx = qstIdx;
            myCopy.SurveyID = surveyID;
            // When the target has a question with a survey, each variable name is copied only if
            // that survey reports it unique for the target's question; otherwise the target keeps
            // its own name. With no question or survey, both names are copied without a check.
            if (myCopy.Question != null && myCopy.Question.Survey != null)
            {
                if (myCopy.Question.Survey.IsUniqueVarName(mVariableName, qstID))
                    myCopy.mVariableName = mVariableName;
                if (myCopy.Question.Survey.IsUniqueVarName(OtherSpecVarName, qstID))
                    myCopy.OtherSpecVarName = OtherSpecVarName;
            }
            else
            {
                myCopy.mVariableName = mVariableName;
                myCopy.OtherSpecVarName = OtherSpecVarName;
            }
            return myCopy;
        }

        /// <summary>
        /// Returns the stored native text, not the translated or programmatic FinalText.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }

        public bool IsSpecialCoding()
        {
            return Coding == sCodingAnswerTextValue || Coding == sCodingEmptyValue; 
        }
        // Property - user list related
        [CodeGenDefaultValue("")]
        public string ULValue
        {
            get { return mULValue; }
            set { mULValue = value; }
        }

        [CodeGenDefaultValue(0)]
        public int ULValueInt
        {
            get { return mULValueInt; }
            set { mULValueInt = value; }
        }

        [CodeGenDefaultValue(DecVal = "0")]
        public decimal ULValueDec
        {
            get { return mULValueDec; }
            set { mULValueDec = value; }
        }

        [CodeGenDefaultValue(-1)]
        public int RandomGroup
        {
            get { return mRandomGroup; }
            set { mRandomGroup = value; }
        }

        [CodeGen]
        public uint ReportFlags
        {
            get { return mReportFlags; }
            set { mReportFlags = value; }
        }

        [CodeGenDefaultValue(0u)]
        public uint AnswerFlags
        {
            get { return mAnswerFlags; }
            set { mAnswerFlags = value; }
        }

        /// <summary>
        /// Each boolean option from here down to Hidden passes mAnswerFlags and one AnswerFlagBits
        /// value to Utils.IsFlagSet and Utils.UpdateFlags. DoNotReportAnswer and
        /// DoNotReportOtherSpec use mReportFlags with eReportFlags instead.
        /// </summary>
        [CodeGen]
        public bool IsOtherSpecify
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IsOtherSpecify); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IsOtherSpecify, value); }
        }

        [CodeGen]
        public bool DoNotRandom
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.DoNotRandom); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.DoNotRandom, value); }
        }

        [CodeGen]
        public bool IsExclusive
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IsExclusive); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IsExclusive, value); }
        }

        [CodeGen]
        public bool KeepTextBoxInSameLine
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.KeepTextBoxInSameLine); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.KeepTextBoxInSameLine, value); }
        }

        [CodeGen]
        public bool IsGood
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IsGood); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IsGood, value); }
        }

        [CodeGen]
        public bool NotPerformance
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.NotPerformance); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.NotPerformance, value); }
        }

        [CodeGen]
        public bool UseBold
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.UseBold); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.UseBold, value); }
        }

        [CodeGen]
        public bool UseItalic
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.UseItalic); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.UseItalic, value); }
        }

        [CodeGen]
        public bool UseUnderline
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.UseUnderline); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.UseUnderline, value); }
        }

        /// <summary>
        /// Stored in mReportFlags (column 38), not in mAnswerFlags (column 17).
        /// </summary>
        [CodeGen]
        public bool DoNotReportAnswer
        {
            get { return Utils.IsFlagSet(mReportFlags, (uint)eReportFlags.DoNotReportAnswer); }
            set { Utils.UpdateFlags(ref mReportFlags, (uint)eReportFlags.DoNotReportAnswer, value); }
        }

        [CodeGen]
        public bool CommentIsMandatory
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.CommentIsMandatory); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.CommentIsMandatory, value); }
        }

        [CodeGen]
        public bool NotSelectable
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.NotSelectable); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.NotSelectable, value); }
        }

        [CodeGen]
        public bool DoNotRandomSubItems
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.DoNotRandomSubItems); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.DoNotRandomSubItems, value); }
        }

        [CodeGen]
        public bool IsHeader
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IsHeader); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IsHeader, value); }
        }

        [CodeGen]
        public bool DoNotReportOtherSpec
        {
            get { return Utils.IsFlagSet(mReportFlags, (uint)eReportFlags.DoNotReportOtherSpec); }
            set { Utils.UpdateFlags(ref mReportFlags, (uint)eReportFlags.DoNotReportOtherSpec, value); }
        }

        [CodeGenDefaultValue(0)]
        public int Weight
        {
            get { return mWeight; }
            set { mWeight = value; }
        }

        /// <summary>
        /// Presents four separate flag bits as a single choice. The getter checks them in a fixed
        /// priority, so if stored flags have both AddPointsToScore and IncreaseQuestionWeight set,
        /// it reports ScoreBonus.
        /// </summary>
        [CodeGen]
        public eScoreBonus ScoreBonus
        {
            get
            {
                eScoreBonus ret = eScoreBonus.None;

                if (AddPointsToSubject)
                    ret = eScoreBonus.SubjectBonus;
                else if (AddPointsToScore)
                    ret = eScoreBonus.ScoreBonus;
                else if (IncreaseQuestionWeight)
                    ret = eScoreBonus.QuestionWeight;
                else if (IncreaseScoreWeight)
                    ret = eScoreBonus.ScoreWeight;

                return ret;
            }

            set
            {
                // All four bits are cleared first so that at most one remains set. None, or any
                // value outside the four cases, leaves all four cleared.
                AddPointsToSubject = AddPointsToScore = IncreaseQuestionWeight = IncreaseScoreWeight = false;

                switch (value)
                {
                    case eScoreBonus.SubjectBonus:
                        AddPointsToSubject = true;
                        break;

                    case eScoreBonus.ScoreBonus:
                        AddPointsToScore = true;
                        break;

                    case eScoreBonus.QuestionWeight:
                        IncreaseQuestionWeight = true;
                        break;

                    case eScoreBonus.ScoreWeight:
                        IncreaseScoreWeight = true;
                        break;
                }
            }
        }

        [CodeGen]
        public bool AddPointsToSubject
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.AddPointsToSubject); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.AddPointsToSubject, value); }
        }

        [CodeGen]
        public bool AddPointsToScore
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.AddPointsToScore); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.AddPointsToScore, value); }
        }

        [CodeGen]
        public bool IncreaseQuestionWeight
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IncreaseQuestionWeight); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IncreaseQuestionWeight, value); }
        }

        [CodeGen]
        public bool IncreaseScoreWeight
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.IncreaseScoreWeight); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.IncreaseScoreWeight, value); }
        }


        [CodeGen]
        public bool Hidden
        {
            get { return Utils.IsFlagSet(mAnswerFlags, (uint)AnswerFlagBits.Hidden); }
            set { Utils.UpdateFlags(ref mAnswerFlags, (uint)AnswerFlagBits.Hidden, value); }
        }
        #endregion

        /// <summary>
        /// Returns the value for storage column inIdx, in the order of sNames; an index outside 0
        /// to 38 gives null. Most columns are read through the public getters, but columns 23, 24
        /// and 26 read the raw fields, so an empty override is stored as empty and not as its
        /// fallback text.
        /// </summary>
        internal override object GetColumnData(int inIdx)
        {
            object returns = null;

            switch (inIdx)
            {
                case 0:
                    returns = ID;
                    break;
                case 1:
                    returns = QuestionID;
                    break;
                case 2:
                    returns = Index;
                    break;
                case 3:
                    returns = Text;
                    break;
                case 4:
                    returns = ShortID;
                    break;
                case 5:
                    returns = QuestionIdx;
                    break;
                case 6:
                    returns = VariableName;
                    break;
                case 7:
                    returns = Coding;
                    break;
                case 8:
                    returns = SurveyID;
                    break;
                case 9:
                    returns = mDeleted;
                    break;
                case 10:
                    returns = JumpInfo;
                    break;
                case 11:
                    returns = ExtraText1;
                    break;
                case 12:
                    returns = ExtraBool1;
                    break;
                case 13:
                    returns = ExtraInt1;
                    break;
                case 14:
                    returns = CodingUnChecked;
                    break;
                case 15:
                    returns = CodingChecked;
                    break;
                case 16:
                    returns = TextHTML;
                    break;
                case 17:
                    returns = AnswerFlags;
                    break;
                case 18:
                    returns = OtherSpecVarName;
                    break;
                case 19:
                    returns = Comment;
                    break;
                case 20:
                    returns = mWeight;
                    break;
                case 21:
                    returns = mScore;
                    break;
                case 22:
                    returns = mIsScale;
                    break;
                case 23:
                    returns = mReportText;
                    break;
                case 24:
                    returns = mReviewText;
                    break;
                case 25:
                    returns = mReportIndex;
                    break;
                case 26:
                    returns = mPerfText;
                    break;
                case 27:
                    returns = ReportColor;
                    break;
                case 28:
                    returns = DisplayColor;
                    break;
                case 29:
                    returns = mIsActive;
                    break;
                case 30:
                    returns = mOriginalScaleID;
                    break;
                case 31:
                    returns = mPreservedScaleID;
                    break;
                case 32:
                    returns = mImageTextProps;
                    break;
                case 33:
                    // A null or empty image ID is written as DBNull.Value instead of an empty
                    // string.
                    returns = !string.IsNullOrEmpty(mImageId) ? (object)mImageId : DBNull.Value;
                    break;
                case 34:
                    returns = mULValue;
                    break;
                case 35:
                    returns = mULValueInt;
                    break;
                case 36:
                    returns = mULValueDec;
                    break;
                case 37:
                    returns = mRandomGroup;
                    break;
                case 38:
                    returns = mReportFlags;
                    break;
            }

            return returns;
        }

        /// <summary>
        /// Loads one stored column into the answer. A value of an unexpected type is ignored and
        /// the method still returns true; only an index outside 0 to 38 returns false. ID,
        /// QuestionID, Index and QuestionIdx are written to their fields directly, so loading them
        /// does not regenerate ShortID, variable names or Coding the way their setters would.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool returns = true;

            try
            {
                switch (inIdx)
                {
                    case 0:
                        if (inData is int)
                            mID = (int)inData;
                        break;
                    case 1:
                        if (inData is int)
                            mQuestionID = (int)inData;
                        break;
                    case 2:
                        if (inData is int)
                            mIndex = (int)inData;
                        break;
                    case 3:
                        if (inData is string)
                            Text = (string)inData;
                        break;
                    case 4:
                        if (inData is string)
                            ShortID = (string)inData;
                        break;
                    case 5:
                        if (inData is int)
                            mQuestionIdx = (int)inData;
                        break;
                    case 6:
                        if (inData is string)
                            VariableName = (string)inData;
                        break;
                    case 7:
                        if (inData is decimal)
                            Coding = (decimal)inData;
                        break;
                    case 8:
                        if (inData is System.Guid)
                            SurveyID = (System.Guid)inData;
                        break;
                    case 9:
                        if (inData is int)
                            mDeleted = (int)inData;
                        break;
                    case 10:
                        if (inData is int)
                            JumpInfo = (int)inData;
                        break;
                    case 11:
                        if (inData is string)
                            ExtraText1 = (string)inData;
                        break;
                    case 12:
                        if (inData is bool)
                            ExtraBool1 = (bool)inData;
                        break;
                    case 13:
                        if (inData is int)
                            ExtraInt1 = (int)inData;
                        break;
                    case 14:
                        if (inData is decimal)
                            CodingUnChecked =(decimal) inData;
                        break;
                    case 15:
                        if (inData is decimal)
                            CodingChecked = (decimal)inData;
                        break;
                    case 16:
                        if (inData is string)
                            TextHTML = (string)inData;
                        break;
                    case 17:
                        // There is no type check here; any value that Convert.ToUInt32 accepts is
                        // taken. A conversion that throws is caught below, and the method still
                        // returns true.
                        AnswerFlags = Convert.ToUInt32(inData);
                        break;
                    case 18:
                        if (inData is string)
                            OtherSpecVarName = (string)inData;
                        break;
                    case 19:
                        if (inData is string)
                            Comment = (string)inData;
                        break;
                    case 20:
                        if (inData is int)
                            mWeight = (int)inData;
                        break;
                    case 21:
                        if (inData is decimal)
                            mScore = (decimal)inData;
                        break;
                    case 22:
                        if (inData is bool)
                            mIsScale = (bool)inData;
                        break;
                    case 23:
                        if (inData is string)
                            mReportText = (string)inData;
                        break;
                    case 24:
                        if (inData is string)
                            mReviewText = (string)inData;
                        break;
                    case 25:
                        if (inData is int)
                            mReportIndex = (int)inData;
                        break;
                    case 26:
                        if (inData is string)
                            mPerfText = (string)inData;
                        break;
                    case 27:
                        if (inData is int)
                            ReportColor = (int)inData;
                        break;
                    case 28:
                        if (inData is int)
                            DisplayColor = (int)inData;
                        break;
                    case 29:
                        if (inData is bool)
                            mIsActive = (bool)inData;
                        break;
                    case 30:
                        if (inData is int)
                            mOriginalScaleID = (int)inData;
                        break;
                    case 31:
                        if (inData is int)
                            mPreservedScaleID = (int)inData;
                        break;
                    case 32:
                        if (inData is int)
                            mImageTextProps = (int)inData;
                        break;
                    case 33:
                        if (inData is string)
                            mImageId = (string)inData;
                        break;
                    case 34:
                        if (inData is string)
                            mULValue = (string)inData;
                        break;
                    case 35:
                        // Accepts either int or uint. Convert.ToInt32 throws for a uint above
                        // Int32.MaxValue, and the catch below absorbs that.
                        if (inData is int || inData is uint)
                            mULValueInt = Convert.ToInt32(inData);
                        break;
                    case 36:
                        if (inData is decimal)
                            mULValueDec = (decimal)inData;
                        break;
                    case 37:
                        if (inData is int || inData is uint)
                            mRandomGroup = Convert.ToInt32(inData);
                        break;
                    case 38:
                        // An int reaches the uint field through Convert.ToUInt32, which throws for
                        // a negative int; the catch absorbs that too.
                        if (inData is int || inData is uint)
                            mReportFlags = Convert.ToUInt32(inData);
                        break;
                    default:
                        returns = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                // When a conversion throws, the field for that column keeps its previous value.
                ex.ToString();
            }

            return returns;
        }

        /// <summary>
        /// 39, the length of sNames. sTypes and the switch cases in GetColumnData and SetColumnData
        /// must have the same length.
        /// </summary>
        internal override int GetNumOfCols()
        {
            return sNames.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            // Valid indices are 0 to GetNumOfCols() - 1; anything else throws
            // IndexOutOfRangeException, and the same holds for GetColumnType.
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }

        #endregion

        #region Properties

        #region Question

        /// <summary>
        /// The setter dereferences the new value, so null throws. The order matters: mIsScale is
        /// cleared first, QuestionID then goes through its setter and refreshes a default ShortID,
        /// and QuestionIdx goes through its setter and refreshes default variable names before
        /// SurveyID is copied.
        /// </summary>
        [CodeGen]
        public Question Question
        {
            get { return mQuestion; }
            set
            {
                mQuestion = value;
                mIsScale = false;
                QuestionID = mQuestion.ID;
                QuestionIdx = mQuestion.mIdx;
                SurveyID = mQuestion.SurveyID;
            }
        }
        #endregion

        #region Scale

        /// <summary>
        /// Stores the scale's ScaleID as the answer's QuestionID, which ContainerScaleID also
        /// exposes, and leaves QuestionIdx untouched. A null value throws.
        /// </summary>
        [CodeGen]
        public SurveyScale Scale
        {
            get { return mScale; }
            set
            {
                mScale = value;
                mIsScale = true;
                QuestionID = mScale.ScaleID;
                SurveyID = mScale.SurveyID;
            }
        }
        #endregion

        [CodeGenDefaultValue("")]
        public string ExtraText1
        {
            get { return mExtraText1; }
            set { mExtraText1 = value; }
        }

        [CodeGenDefaultValue(false)]
        public bool ExtraBool1
        {
            get { return mExtraBool1; }
            set { mExtraBool1 = value; }
        }

        [CodeGenDefaultValue(0)]
        public int ExtraInt1
        {
            get { return mExtraInt1; }
            set { mExtraInt1 = value; }
        }

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        [CodeGen]
        public string ProgramatticText
        {
            get { return mProgramaticText; }
            set { mProgramaticText = value; }
        }

        /// <summary>
        /// Reads and writes the same mTextHTML field as TextHTML.
        /// </summary>
        [CodeGen(false, NotOnPlatform = eCodeGenPlatform.PocketPC)]
        [CodeGenDefaultValue("")]
        public string HTMLText
		{
			get{ return mTextHTML; }
			set{ mTextHTML = value; }
		}

        [CodeGenDefaultValue("")]
        public string Comment
        {
            get { return mComment; }
            set { mComment = value; }
        }

        [CodeGenDefaultValue(DecVal = "0")]
        public decimal Score
        {
            get { return mScore; }
            set { mScore = value; }
        }

		[CodeGenDefaultValue(false)]
		public bool IsScale
		{
			get{ return mIsScale; }
			set{ mIsScale = value; }
		}

		/// <summary>
		/// Falls back to the plain Text while mReviewText is empty. Setting a value equal to Text
		/// stores empty, so the review text keeps following later edits of Text. For example, with
		/// Text "Yes", setting "Yes" stores "" and reads "Yes", while setting "Y" stores and reads
		/// "Y".
		/// </summary>
		[CodeGen]
        public string ReviewText
		{
			get{
				string ret = mText;

				if ( mReviewText != String.Empty )
					ret = mReviewText;

				return ret; 

			}
			set
			{
				if ( mText != value )
				{
					mReviewText = value;
				}
				else
				{
					mReviewText = String.Empty;
				}
			}
		}

		/// <summary>
		/// Follows the same rules as ReviewText, using mReportText: it falls back to Text while
		/// empty and stores empty when set equal to Text.
		/// </summary>
		[CodeGen]
        public string ReportText
		{
			get
			{
				string ret = mText;

				if ( mReportText != String.Empty )
					ret = mReportText;

				return ret;
			}

			set
			{
				if ( mText != value )
				{
					mReportText = value;
				}
				else
				{
					mReportText = String.Empty;
				}
			}
        }

		[CodeGen]
        public int ReportIndex
		{
			get{ return mReportIndex; }
			set{ mReportIndex = value; }
		}

		/// <summary>
		/// Falls back one more step than ReportText: to ReportText, which itself falls back to
		/// Text. The setter compares against ReportText, so setting the current report text clears
		/// the override.
		/// </summary>
		[CodeGen]
        public string PerfText
		{
			get
			{
                string ret = ReportText;

				if ( mPerfText != String.Empty )
					ret = mPerfText;

				return ret;
			}

			set
			{
				if ( ReportText != value )
				{
					mPerfText = value;
				}
				else
				{
					mPerfText = String.Empty;
				}
			}
		}

		public string ShortID
		{
			get{ return mShortID; }
			set{ mShortID = value; }
		}

		/// <summary>
		/// Convert.ToInt16 turns the bool into 1 or 0 in the int field. When reading, any nonzero
		/// stored value counts as true.
		/// </summary>
		[CodeGenDefaultValue(false)]
        public bool Deleted
		{
			get{ return Convert.ToBoolean( mDeleted ); }
			set{ mDeleted = Convert.ToInt16( value ); }
		}

		/// <summary>
		/// The ShortID test runs before mID changes, so DefaultShortID is still built from the old
		/// ID. A ShortID that is null or still the default is rebuilt for the new ID, and a custom
		/// one is kept. For example, with QuestionID 12 and ID moving from 4 to 7, an_012_005
		/// becomes an_012_008.
		/// </summary>
		[CodeGenDefaultValue(-1)]
        public int ID
		{
			get{ return mID; }
			set
			{
				if ( ( mShortID == null ) || ( mShortID == DefaultShortID ) )
					mShortID = CreateDefaultShortID( value, QuestionID, mIsScale );

				mID = value;
			}
		}

		[CodeGen]
        public Guid SurveyID
		{
			get{ return mSurveyID; }
			set{ mSurveyID = value; }
		}

		/// <summary>
		/// Follows the same rule as ID, keyed on the question or scale ID. For example, with ID 4
		/// and QuestionID moving from 12 to 20, an_012_005 becomes an_020_005.
		/// </summary>
		[CodeGen]
        public int QuestionID
		{
			get{ return mQuestionID; }
			set
			{
				if ( ( mShortID == null ) || ( mShortID == DefaultShortID ) )
					mShortID = CreateDefaultShortID( ID, value, mIsScale );

                mQuestionID = value;
            }
        }
        /// <summary>
        /// Another name for QuestionID that scale answers use; writing it runs the QuestionID
        /// setter and its ShortID logic.
        /// </summary>
        [CodeGen]
        public int ContainerScaleID
        {
            get { return QuestionID; }
            set { QuestionID = value; }
        }


		/// <summary>
		/// Rebuilds VariableName and OtherSpecVarName only when each is null or still equals the
		/// default built from the old index. The check runs before mQuestionIdx changes. For
		/// example, with offset 1, Index 0 and QuestionIdx moving from 2 to 5, A_3_1 becomes A_6_1
		/// and S_3_1 becomes S_6_1. Unlike Index, this setter makes no uniqueness check.
		/// </summary>
		[CodeGen]
        public int QuestionIdx
        {
            get { return mQuestionIdx; }
            set 
            {
                int autoOffset = Question.AutoVarNameOffset;
                if (VariableName == null || VariableName == String.Format(kVarNameFormat, mQuestionIdx + autoOffset, mIndex + autoOffset))
                    VariableName = String.Format(kVarNameFormat, value + autoOffset, mIndex + autoOffset);
                if (OtherSpecVarName == null || OtherSpecVarName == String.Format(kOtherSpecVarNameFormat, mQuestionIdx + autoOffset, mIndex + autoOffset))
                    OtherSpecVarName = String.Format(kOtherSpecVarNameFormat, value + autoOffset, mIndex + autoOffset);
                mQuestionIdx = value;
            }
        }

        public string DefaultShortID
        {
            // Computed on each read from the current ID and QuestionID, so the ID and QuestionID
            // setters can tell whether ShortID still holds the default.
            get { return CreateDefaultShortID(ID, QuestionID, mIsScale); }
        }
        /// <summary>
        /// When Survey.ClientLoad is false, changing the index renumbers the defaults.
        /// VariableName, OtherSpecVarName and Coding each get the default for the new index if they
        /// are unset or still the default for the old one. mIndex is assigned last, so the
        /// comparisons see the old index; during client loading only mIndex changes.
        /// </summary>
        public int Index
        {
            get { return mIndex; }
            set
            {
                if (!SurveyToGo.Logic.Survey.ClientLoad)
                {
                    bool IsUnique = false;
                    string NewDefaultCode;
                    int i = 0;
                    int autoOffset = Question.AutoVarNameOffset;
                    if ((VariableName == null) || (VariableName == String.Format(kVarNameFormat, QuestionIdx + autoOffset, mIndex + autoOffset)))
                    {
                        // Tries the answer-index part value + offset, then one higher on each
                        // pass, until the owning question reports the name unique. For example,
                        // with offset 1, QuestionIdx 2 and new index 3, A_3_4 is tried first and
                        // A_3_5 next if A_3_4 is taken. With no question, the first candidate is
                        // accepted.
                        do
                        {
                            VariableName = null;
                            NewDefaultCode = String.Format(kVarNameFormat, QuestionIdx + autoOffset, value + autoOffset + i);
                            IsUnique = mQuestion != null ? mQuestion.IsUniqueVarName(NewDefaultCode) : true;
                            if (IsUnique)
                                VariableName = NewDefaultCode;
                            i++;
                        } while (!IsUnique);
                    }
                    i = 0;
                    IsUnique = false;
                    if ((OtherSpecVarName == null) || (OtherSpecVarName == String.Format(kOtherSpecVarNameFormat, QuestionIdx + autoOffset, mIndex + autoOffset)))
                    {
                        do
                        {
                            OtherSpecVarName = null;
                            NewDefaultCode = String.Format(kOtherSpecVarNameFormat, QuestionIdx + autoOffset, value + autoOffset + i);
                            IsUnique = mQuestion != null ? mQuestion.IsUniqueVarName(NewDefaultCode) : true;
                            if (IsUnique)
                                OtherSpecVarName = NewDefaultCode;
                            i++;
                        } while (!IsUnique);
                    }
                    IsUnique = false;
                    i = 0;
                    // Coding counts as a default when it is -1 or equals the old index plus
                    // offset. It then runs the same upward search against IsUniqueCoding. For
                    // example, with offset 1 and the index moving from 2 to 4, a coding of 3 tries
                    // 5 and then 6.
                    if (Coding == -1 || Coding == mIndex + autoOffset)
                    {
                        decimal newVal;
                        do
                        {
                            Coding = -1;
                            newVal = value + autoOffset + i;
                            IsUnique = mQuestion != null ? mQuestion.IsUniqueCoding(newVal) : true;
                            if (IsUnique)
                                Coding = newVal;
                            i++;
                        } while (!IsUnique);
                    }
                }
                mIndex = value;
            }
        }

        /// <summary>
        /// Undoes the defaults. Each name is reset to null, and Coding to -1, only if it still
        /// equals the value derived from the current indexes, so customised values survive. A later
        /// Index assignment then treats them as unset and issues fresh defaults.
        /// </summary>
        public void ClearDefaultVarAndCoding()
        {
            int autoOffset = Question.AutoVarNameOffset;
            if (VariableName == String.Format(kVarNameFormat, QuestionIdx + autoOffset, mIndex + autoOffset))
                VariableName = null;
            if (OtherSpecVarName == String.Format(kOtherSpecVarNameFormat, QuestionIdx + autoOffset, mIndex + autoOffset))
                OtherSpecVarName = null;
            if (Coding == mIndex + autoOffset)
                Coding = -1;
        }

        public decimal DefaultCoding
        {
            // For example, index 2 with offset 1 gives 3. The Index setter assigns that value to
            // Coding when it is unique.
            get { return (decimal)(mIndex + Question.AutoVarNameOffset); }
        }
        public string VariableName
        {
            get{ return mVariableName; }
            set{ mVariableName = value; }
        }

		[CodeGenDefaultValue(DecVal = "-1")]
		public decimal Coding
		{
			get{ return mCoding; }
			set{ mCoding = value; }
		}

		[CodeGenDefaultValue(DecVal = "1")]
        public decimal CodingChecked
		{
			get{ return mCodingChecked; }
			set{ mCodingChecked  = value; }
		}

		[CodeGenDefaultValue(DecVal = "0")]
        public decimal CodingUnChecked
		{
			get{ return mCodingUnChecked; }
			set{ mCodingUnChecked = value; }
		}

		/// <summary>
		/// Compares only the positions within the question; text, coding and IDs are ignored.
		/// </summary>
		public bool IsSameStructure( Answer inAnswer )
		{
			return ( mIndex == inAnswer.mIndex );
		}

		[CodeGen]
        public int JumpInfo
		{
			get{ return mJumpInfo; }
			set{ mJumpInfo = value; }
		}

		[CodeGen]
        public string TextHTML
		{
			get{ return mTextHTML; }
			set{ mTextHTML = value; }
        }
        /// <summary>
        /// Private, but GetColumnData, SetColumnData, Clone and the default-name logic of this
        /// class read and write it.
        /// </summary>
        [CodeGen]
        private string OtherSpecVarName
        {
            get { return mOtherSpecVarName; }
            set { mOtherSpecVarName = value; }
        }

        [CodeGen]
        public int ReportColor
        {
            get { return mReportColor; }
            set { mReportColor = value; }
        }

        [CodeGenDefaultValue(-1)]
        public int DisplayColor
        {
            get { return mDisplayColor; }
            set { mDisplayColor = value; }
        }

		/// <summary>
		/// Read-only here. In this class only SetColumnData (column 29) changes the backing field.
		/// </summary>
		[CodeGen]
        public bool IsActive
		{
			get{ return mIsActive; }
		}

		[CodeGen]
        public int OriginalScaleID
		{
			get{ return mOriginalScaleID; }
			set{ mOriginalScaleID = value; }
		}

        [CodeGenDefaultValue("")]
        public string ImageId
        {
            get { return mImageId; }
            set { mImageId = value; }
        }

        [CodeGenDefaultValue(0)]
        public int ImageTextProps
        {
            get { return mImageTextProps; }
            set { mImageTextProps = value; }
        }

        /// <summary>
        /// Uses bits 0 to 10 of ImageTextProps and returns 64 while they are all zero. The setter
        /// clears those bits and ORs the value in without a shift, so the value must fit in 11
        /// bits, or it reaches the text-alignment bits.
        /// </summary>
        [CodeGen]
        public int ImageAlign
        {
            get
            {
                int ret = 64;

                try
                {
                    int align = (ImageTextProps & kMaskImageAlign);
                    
                    if(align != 0)
                        ret = align;
                }
                catch { };

                return ret;
            }

            set
            {
                this.ImageTextProps = this.ImageTextProps &(~kMaskImageAlign);
                this.ImageTextProps = this.ImageTextProps | value;
            }
        }

        /// <summary>
        /// Uses bits 11 to 21, shifted down by 11, and returns 16 while they are zero. For example,
        /// ImageTextProps 0x00008040 reads ImageAlign 0x40 = 64 and TextAlign 0x8000 &gt;&gt; 11 =
        /// 16. The setter shifts left by 11, so values above 0x7FF reach the relation bits.
        /// </summary>
        [CodeGen]
        public int TextAlign
        {
            get
            {
                int ret = 16;
                try
                {
                    int align = (ImageTextProps & kMaskTextAlign);
                    align = align >> 11;
                    if (align != 0)
                        ret = align;
                }
                catch { };

                return ret;
            }

            set
            {
                this.ImageTextProps = this.ImageTextProps & (~kMaskTextAlign);
                this.ImageTextProps = this.ImageTextProps | (value << 11);
            }
        }

        /// <summary>
        /// Uses bits 22 to 25, shifted down by 22. Zero is returned as is, with no substitute
        /// default. The setter needs a value of 15 or less, or it reaches the inherit bit at 26.
        /// </summary>
        [CodeGen]
        public int TextImageRelation
        {
            get
            {
                int ret = 0;

                try
                {
                    int relation = (ImageTextProps & kMaskTextImageRelation);
                    relation = relation >> 22;
                    ret = relation;
                }
                catch { };

                return ret;
            }

            set
            {
                this.ImageTextProps = this.ImageTextProps & (~kMaskTextImageRelation);
                this.ImageTextProps = this.ImageTextProps | (value << 22); 
            }
        }

        /// <summary>
        /// Uses bit 26, which means inherit while it is clear. An answer whose ImageTextProps is 0
        /// therefore reports true.
        /// </summary>
        [CodeGen]
        public bool AnswerImageInheritProps 
        {
            get
            {
                bool ret = true;
                try
                {
                    ret = ((ImageTextProps & kMaskInheritBehavior) == 0);
                }
                catch { }
                return ret;
            }

            set 
            {
                if (value == true)
                    this.ImageTextProps = this.ImageTextProps & (~kMaskInheritBehavior);
                else
                    this.ImageTextProps = this.ImageTextProps | kMaskInheritBehavior;
            }
        }

        /// <summary>
        /// Four separate bit ranges within ImageTextProps: 0 to 10, 11 to 21, 22 to 25, and bit 26.
        /// </summary>
        private const int kMaskImageAlign = 0x000007ff;
        private const int kMaskTextAlign = 0x003ff800;
        private const int kMaskTextImageRelation = 0x03c00000;
        private const int kMaskInheritBehavior = 0x04000000;

        #endregion
        /// <summary>
        /// This function is to be used in GotoLogic Custom Lists.
        /// </summary>
        /// <param name="inNewAnswerID"></param>
        /// <param name="inNewQuestionID"></param>
        /// <param name="inNewType"></param>
        public bool CloneAllTranslations(int inNewAnswerID, int inNewQuestionID, eSurveyTextItemType inNewType)
        {
            // Hands the copy to the Survey of the scale or of the question, as IsScale chooses,
            // and returns that call's result. The matching owner reference must be set.
            bool returns = false;
            if (IsScale)
                returns = mScale.Survey.CloneAllTranslation(this, inNewAnswerID, inNewQuestionID, inNewType);
            else
                returns = mQuestion.Survey.CloneAllTranslation(this, inNewAnswerID, inNewQuestionID, inNewType);
            return returns;
        }

        [CodeGen]
        public string FinalText
        {
            // Returns TranslatedText unless mProgramaticText is non-empty; in that case the
            // programmatic text wins.
            get 
            {
                string ret = TranslatedText;
                if (mProgramaticText != null && mProgramaticText != string.Empty)
                {
                    ret = mProgramaticText;
                }
                return ret;
            }
        }

        [CodeGen]
        public string FinalHtmlText
        {
            get 
            {
                // Prefers the translated HTML, falls back to the translated plain text, and lets a
                // non-empty mProgramaticText override both.
                string ret = TranslatedHtmlText != string.Empty ? TranslatedHtmlText : TranslatedText;
                if (mProgramaticText != null && mProgramaticText != string.Empty)
                {
                    ret = mProgramaticText;
                }
                return ret;
            }
        }
        #region Translation
        /// <summary>
        /// If Translation exist in the active translation, return the translated text
        /// Else - return the native text
        /// </summary>
        [CodeGen]
        public string TranslatedText
        {
            // The initial mText is always replaced by the survey's result, so any fallback to the
            // native text happens inside GetTranslatedText. IsScale must match the owner that was
            // set, since only that owner's reference is dereferenced.
            get 
            {
                string returns = mText;
                if (IsScale)
                    returns = mScale.Survey.GetTranslatedText(this, mText, eSurveyTextSubType.PlainText);
                else
                    returns = mQuestion.Survey.GetTranslatedText(this, mText, eSurveyTextSubType.PlainText);
                return returns;
            }
            // Hands the value to the owner survey's SetTranslatedText; mText is not changed here.
            set
            {
                if (IsScale)
                    mScale.Survey.SetTranslatedText(this, value, eSurveyTextSubType.PlainText);
                else
                    mQuestion.Survey.SetTranslatedText(this, value, eSurveyTextSubType.PlainText);
            }
        }

        /// <summary>
        /// If Translation exist in the active translation, return the translated text
        /// Else - return the native text
        /// </summary>
        [CodeGen]
        public string TranslatedHtmlText
        {
            // Routed the same way as TranslatedText, but starting from HTMLText and using the HTML
            // sub-type.
            get
            {
                string returns = HTMLText;
                if (IsScale)
                    returns = mScale.Survey.GetTranslatedText(this, HTMLText, eSurveyTextSubType.HTML);
                else
                    returns = mQuestion.Survey.GetTranslatedText(this, HTMLText, eSurveyTextSubType.HTML);
                return returns;
            }
            set
            {
                if (IsScale)
                    mScale.Survey.SetTranslatedText(this, value, eSurveyTextSubType.HTML);
                else
                    mQuestion.Survey.SetTranslatedText(this, value, eSurveyTextSubType.HTML);
            }
        }
        #endregion
        #endregion

    }
}
