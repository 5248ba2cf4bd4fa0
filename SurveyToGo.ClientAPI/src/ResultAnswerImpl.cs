/*
 * Wraps one stored answer record for one question of a result, and exposes it through typed
 * accessors that match the question's response type. Each typed getter and setter first checks
 * Question.ResponseType and throws InvalidOperationException on a mismatch. Each setter calls
 * SetDirty before changing the record. SetDirty marks the answer dirty, tells the owning
 * ResultImpl when there is one, and snapshots the answer text before the first change.
 * GetAnswerUpdateWire later packs the dirty sections, the old snapshots and the current values
 * into one update object. Signature answers are stored as text point lists, and
 * CreateBitmapFromSignature renders them into bitmaps.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.WebServices.Services.DBMain;
using System.Drawing;
using SurveyToGo.Logic;
using IAnswer = SurveyToGo.ClientInterface.Surveys.IAnswer;
using eQuestionType = SurveyToGo.ClientInterface.eQuestionType;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// There are two ways to build an instance: the first constructor takes a known question
    /// object, and the second takes a result plus a question index and resolves the question the
    /// first time QuestionImpl is read.
    /// </summary>
    class ResultAnswerImpl : IResultAnswer
    {
        /// <summary>
        /// Exposes the underlying record to internal callers; changes made directly on it bypass
        /// SetDirty, so they set none of the dirty flags or snapshots that GetAnswerUpdateWire
        /// relies on.
        /// </summary>
        internal SubjectAnswer SubjectAnswerLog
        {
            get
            {
                return mSubjectAnswerLog;
            }
        }
        /// <summary>
        /// The backing record behind every accessor; only the constructors assign it, and no member
        /// replaces it afterwards.
        /// </summary>
        SubjectAnswer mSubjectAnswerLog = null;
        /// <summary>
        /// Stays null after the second constructor until QuestionImpl resolves it. It is also null
        /// after the first constructor when the passed question is not a QuestionImpl.
        /// </summary>
        QuestionImpl mQuestionImpl = null;
        //as the Res of the ResImpl may not yet find this answer so mQuestionImpl is null
        //we will only create this answer when ResImpl.Answers[] is first call 
        ResultImpl mResultImpl = null;
        /// <summary>
        /// Position of the question in the survey's Questions list; -1 means no index was given,
        /// which turns off the lazy lookup in QuestionImpl.
        /// </summary>
        int mQuestionIdx = -1;
        /// <summary>
        /// Kept apart from the question object so the update wire can carry the ID without
        /// resolving the question.
        /// </summary>
        int mQuestionID = -1;
        /// <summary>
        /// Leaves mResultImpl null and mQuestionIdx at -1, so SetDirty never notifies a result and
        /// the update wire sends question index 0.
        /// </summary>
        public ResultAnswerImpl(SubjectAnswer inSubjectAnswer, IQuestion inQuestion)
        {
            mSubjectAnswerLog = inSubjectAnswer;
            mQuestionImpl = inQuestion as QuestionImpl;
            // inQuestion.ID is read directly, so a null question throws here; the iteration index
            // is copied once and is not read again from the record.
            mQuestionID = inQuestion.ID;
            mIterationId = inSubjectAnswer.IterationIdx;
        }
        /// <summary>
        /// Used when only the question's position is known; the question itself is fetched from
        /// inResImpl.Survey.Questions on first use of QuestionImpl.
        /// </summary>
        public ResultAnswerImpl(ResultImpl inResImpl, SubjectAnswer inSubjectAnswer, int inQuestionIdx, int inQuestionID)
        {
            mResultImpl = inResImpl;
            mQuestionIdx = inQuestionIdx;
            mSubjectAnswerLog = inSubjectAnswer;
            mQuestionID = inQuestionID;
            mIterationId = inSubjectAnswer.IterationIdx;
        }
        internal int QuestionID
        {
            get
            {
                return mQuestionID;
            }
        }
        /// <summary>
        /// Captured from the record's IterationIdx at construction and sent as the iteration index
        /// in the update wire.
        /// </summary>
        int mIterationId = -1;
        public int IterationId
        {
            get
            {
                return mIterationId;
            }
        }
        /// <summary>
        /// IsEmpty and HasAnswerData are exact opposites; both delegate to the record's IsEmpty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return mSubjectAnswerLog.IsEmpty();
            }
        }
        /// <summary>
        /// Set by SetDirty and never cleared in this class; once true, every later update wire
        /// carries the null-flag section.
        /// </summary>
        bool mDirty = false;
        public bool IsDirty
        {
            get
            {
                return mDirty;
            }
        }
        /// <summary>
        /// Nearly every typed accessor starts by reading Question.ResponseType, so if the question
        /// cannot be resolved those accessors throw NullReferenceException.
        /// </summary>
        public IQuestion Question
        {
            get
            {
                return QuestionImpl;
            }
        }
        internal QuestionImpl QuestionImpl
        {
            get
            {
                // The lookup runs only while the cached value is null and an index is known. Once
                // the cast succeeds, the cached value is returned. If the element is not a
                // QuestionImpl, the cast yields null and the lookup repeats on the next read.
                if ((null == mQuestionImpl) && (-1 != mQuestionIdx))
                {
                    if (null != mResultImpl)
                    {
                        mQuestionImpl = mResultImpl.Survey.Questions[mQuestionIdx] as QuestionImpl;
                    }
                }
                return mQuestionImpl;
            }
        }
        public bool HasAnswerData
        {
            get
            {
                return !mSubjectAnswerLog.IsEmpty();
            }
        }
        /// <summary>
        /// Section questions always count as answered. Other questions need a record that is
        /// neither flagged null nor empty; a record holding data with IsNullAnswer set, for
        /// example, reads false.
        /// </summary>
        public bool Answered
        {
            get
            {
                bool retVal = true;
                if (Question.QuestionType != eQuestionType.Section)
                {
                    retVal = !mSubjectAnswerLog.IsNullAnswer && !mSubjectAnswerLog.IsEmpty();
                }
                return retVal;
            }
            // Only toggles the null flag; it neither clears nor supplies data, so setting true on
            // an empty record still reads back false.
            set
            {
                SetDirty();
                mSubjectAnswerLog.IsNullAnswer = !value;
            }
        }
        /// <summary>
        /// Every mutating member calls this before it writes to the record, because the last step
        /// snapshots the current text as the old value; calling it after the write would capture
        /// the new value instead.
        /// </summary>
        private void SetDirty()
        {
            mDirty = true;
            // Only instances built with a ResultImpl pass dirtiness up to the result; the QA flag
            // is raised as well when the question is marked IsQAAll.
            if (null != mResultImpl)
            {
                mResultImpl.SetAnswersAreDirty();
                if (this.Question.IsQAAll)
                {
                    mResultImpl.SetQAAnswersAreDirty();
                }
            }
            // mOldAnswerAsText starts as string.Empty, so the first call fills it. If the answer
            // rendered as empty at that moment, later calls take the snapshot again and overwrite
            // mOldAnswer too.
            if ((mOldAnswerAsText == null) ||
                (mOldAnswerAsText.Length == 0))
            {
                mOldAnswerAsText = GetAnswerAsText();
                mOldAnswer = mSubjectAnswerLog.TextAnswer;
            }
        }
        /// <summary>
        /// Clears only the code-generation field and raises the null flag; the other stored fields
        /// of the record are left as they are.
        /// </summary>
        public void ClearResponse()
        {
            SetDirty();
            mSubjectAnswerLog.AnsForCodeGen = string.Empty;
            mSubjectAnswerLog.IsNullAnswer = true;
        }
        #region Response
        //single Response:
        public IAnswer Response
        {
            // Returns null when there is no data, when IDAnswer is -1, or when the ID is not found
            // for this record's scale. The index found in the question log's answer list is used
            // on QuestionImpl.Answers, so the two lists must share their order.
            get
            {
                if (Question.ResponseType == eResponseType.SingleAnswer)
                {
                    IAnswer retVal = null;
                    if (HasAnswerData)
                    {
                        int idAnswer = mSubjectAnswerLog.IDAnswer;
                        if (-1 != idAnswer)
                        {
                            int idx = this.QuestionImpl.QuestionLog.Answers.FindByID(idAnswer, ScaleID);
                            if (idx >= 0)
                            {
                                retVal = QuestionImpl.Answers[idx];
                            }
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.Response on this type of question");
            }
            // A null value marks the answer null. An answer whose Question.ID differs from this
            // question is ignored without error, although SetDirty has already run by then.
            set
            {
                if (Question.ResponseType == eResponseType.SingleAnswer)
                {
                    SetDirty();
                    if (null == value)
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                    else
                    {
                        if (value.Question.ID == Question.ID)
                        {
                            mSubjectAnswerLog.IsNullAnswer = false;
                            mSubjectAnswerLog.IDAnswer = value.ID;
                        }
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.Response on this type of question");
                }
            }
        }


        /// <summary>
        /// Scores the whole question by passing -1 as the topic index.
        /// </summary>
        public double GetScoreValue(out eAnswerScoreBonus[] outBonusType, out double[] outBonusValue)
        {
            return GetScoreValue(-1, out outBonusType, out outBonusValue);
        }
        /// <summary>
        /// NaN means "no score". Answers that are unanswered or flagged DoNotScore score nothing.
        /// Any exception is swallowed, and whatever retVal and the out arrays hold at that moment
        /// is returned.
        /// </summary>
        public double GetScoreValue(int inTopicIdx, out eAnswerScoreBonus[] outBonusType, out double[] outBonusValue)
        {
            double retVal = double.NaN;
            outBonusType = null;
            outBonusValue = null;

            try
            {
                //no score if not Answered or not scored 
                if (Answered && !DoNotScore)
                {
                    // A topic index of -1 selects whole-question scoring; the last branch handles
                    // a single topic of a topics question.
                    if ((-1 == inTopicIdx) && (this.Question.ResponseType == eResponseType.SingleAnswer) && (null != this.Response))
                    {
                        retVal = (double)this.Response.ScoreValue;
                        outBonusType = new eAnswerScoreBonus[] { this.Response.BonusType };
                        outBonusValue = new double[] { (double)this.Response.BonusValue };
                    }
                    else if ((-1 == inTopicIdx) && (this.Question.ResponseType == eResponseType.MultiAnswer) && (null != this.MultiAnswer))
                    {
                        List<eAnswerScoreBonus> eList = new List<eAnswerScoreBonus>();
                        List<double> dList = new List<double>();
                        foreach (IAnswer ans in this.MultiAnswer)
                        {
                            eAnswerScoreBonus eType = 0;
                            double dValue = double.NaN;
                            // Null entries (stored -1 choices) and answers with ScoreValue -1 add
                            // nothing to the sum, but both still add a placeholder bonus (type 0,
                            // value NaN). This keeps the bonus arrays one-to-one with MultiAnswer;
                            // scores 2, -1, 3 give 5 and bonus values [b1, NaN, b3].
                            if ((null != ans) && (ans.ScoreValue != -1))
                            {
                                eType = ans.BonusType;
                                dValue = (double)ans.BonusValue;
                                // retVal stays NaN until some answer carries a score, so a
                                // question where nothing is scored reports NaN rather than 0.
                                if (double.IsNaN(retVal))
                                {
                                    retVal = 0f;
                                }
                                retVal += (double)ans.ScoreValue;
                            }
                            eList.Add(eType);
                            dList.Add(dValue);
                        }
                        outBonusType = eList.ToArray();
                        outBonusValue = dList.ToArray();
                    }
                    else if ((-1 == inTopicIdx) && (this.Question.ResponseType == eResponseType.SingleAnswerAndTopics) && (null != this.MultiResponse))
                    {
                        List<eAnswerScoreBonus> eList = new List<eAnswerScoreBonus>();
                        List<double> dList = new List<double>();
                        int numIterations = 0;
                        foreach (IAnswer ans in this.MultiResponse)
                        {
                            // Unanswered topics (null slots) are skipped entirely here, unlike in
                            // the multi-answer branch, so the bonus arrays cover only the answered
                            // topics.
                            if (null != ans)
                            {
                                eAnswerScoreBonus eType = 0;
                                double dValue = double.NaN;
                                if (ans.ScoreValue != -1)
                                {
                                    eType = ans.BonusType;
                                    dValue = (double)ans.BonusValue;
                                    if (double.IsNaN(retVal))
                                    {
                                        retVal = 0f;
                                    }
                                    numIterations++;
                                    retVal += (double)ans.ScoreValue;
                                }
                                eList.Add(eType);
                                dList.Add(dValue);
                            }
                        }
                        outBonusType = eList.ToArray();
                        outBonusValue = dList.ToArray();
                        // Averages over the scored topics only: scores 4 and 2 with a third topic
                        // scored -1 give (4 + 2) / 2 = 3.
                        if (numIterations > 0)
                        {
                            retVal /= numIterations;
                        }
                    }
                    else if ((inTopicIdx >= 0) && (this.Question.ResponseType == eResponseType.SingleAnswerAndTopics) && (null != this.MultiResponse))
                    {
                        IAnswer[] ans = this.MultiResponse;
                        // A topic index past the end, or a topic without an answer, leaves NaN and
                        // null out arrays.
                        if ((ans.Length > inTopicIdx) && ans[inTopicIdx] != null)
                        {
                            retVal = (double)ans[inTopicIdx].ScoreValue;
                            outBonusType = new eAnswerScoreBonus[] { ans[inTopicIdx].BonusType };
                            outBonusValue = new double[] { (double)ans[inTopicIdx].BonusValue };
                        }
                    }
                }
            }
            catch
            {
                //eat it: return double.NaN;
            }
            return retVal;
        }

        /// <summary>
        /// Topic comments are kept in AdditonalComments, indexed by topic Index. A missing record,
        /// array or topic, or an out-of-range index, yields string.Empty; a stored null entry is
        /// returned as null.
        /// </summary>
        public string GetTopicComment(ITopic inTopic)
        {
            string retVal = string.Empty;
            if ((null != mSubjectAnswerLog) &&
                (null != mSubjectAnswerLog.AdditonalComments) &&
                (null != inTopic) &&
                (mSubjectAnswerLog.AdditonalComments.Length > inTopic.Index) &&
                (inTopic.Index >= 0))
            {
                retVal = mSubjectAnswerLog.AdditonalComments[inTopic.Index];
            }
            return retVal;
        }
        /// <summary>
        /// The general answer comment is snapshotted into mOldComments before the first change,
        /// shared with AnswerComment, so the update wire can report the earlier value. The comment
        /// array is then either updated in place, created at topic count, or copied and padded with
        /// nulls up to topic count.
        /// </summary>
        public void SetTopicComment(ITopic inTopic, string inValue)
        {
            if ((null != mSubjectAnswerLog) &&
                (null != inTopic) &&
                (inTopic.Index >= 0))
            {
                if (mOldComments == null)
                {
                    mOldComments = mSubjectAnswerLog.AnswerComment;
                }
                if ((null != mSubjectAnswerLog.AdditonalComments) &&
                    (mSubjectAnswerLog.AdditonalComments.Length > inTopic.Index))
                {
                    // The element is written and the array is then assigned back to the record, so
                    // the record's setter sees the change.
                    string[] TempTopicComments = mSubjectAnswerLog.AdditonalComments;
                    TempTopicComments[inTopic.Index] = inValue;
                    mSubjectAnswerLog.AdditonalComments = TempTopicComments;
                }
                else if (null == mSubjectAnswerLog.AdditonalComments)
                {
                    // The new array is sized from QuestionImpl.Topics.Count, so inTopic.Index must
                    // be below that count or the write throws.
                    string[] TempTopicComments = new string[QuestionImpl.Topics.Count];
                    TempTopicComments[inTopic.Index] = inValue;
                    mSubjectAnswerLog.AdditonalComments = TempTopicComments;
                }
                else
                {
                    List<string> TempTopicComments = new List<string>(mSubjectAnswerLog.AdditonalComments);
                    // Padding stops at the topic count; an index at or past that count still
                    // throws when assigned.
                    while (TempTopicComments.Count < this.QuestionImpl.Topics.Count)
                    {
                        TempTopicComments.Add(null);
                    }
                    TempTopicComments[inTopic.Index] = inValue;
                    mSubjectAnswerLog.AdditonalComments = TempTopicComments.ToArray();
                }
                SetDirty();
                // Marks the comment section so the update wire includes both the old and the new
                // comment.
                mCommentsAreDirty = true;
            }
        }
        public string OrigCollectedData
        {
            get
            {
                return mSubjectAnswerLog.OldData;
            }
        }
        /// <summary>
        /// Yes/no answers are stored as text. The getter returns true only when TextAnswer equals
        /// the question log's YesCoding, so any other text, including NoCoding, reads false.
        /// </summary>
        public bool BoolResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.YesNo)
                {
                    bool retVal = false;
                    if (HasAnswerData)
                    {
                        retVal = (mSubjectAnswerLog.TextAnswer == ((QuestionImpl)Question).QuestionLog.YesCoding);
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.BoolResponse on this type of question");
            }
            // Writes YesCoding or NoCoding into TextAnswer and always clears the null flag; this
            // setter cannot produce a null answer.
            set
            {
                if (Question.ResponseType == eResponseType.YesNo)
                {
                    SetDirty();
                    mSubjectAnswerLog.IsNullAnswer = false;
                    if (value == true)
                    {
                        mSubjectAnswerLog.TextAnswer = ((QuestionImpl)Question).QuestionLog.YesCoding;
                    }
                    else
                    {
                        mSubjectAnswerLog.TextAnswer = ((QuestionImpl)Question).QuestionLog.NoCoding;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.BoolResponse on this type of question");
                }
            }
        }
        public bool[] MultiBoolResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.YesNo)
                {
                    throw new STGAPINotImplException();
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiBoolResponse on this type of question");
            }
            set
            {
                throw new STGAPINotImplException();
            }
        }
        /// <summary>
        /// Returns null rather than an empty string when the record has no data.
        /// </summary>
        public string StringResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.Open)
                {
                    string retVal = null;
                    if (HasAnswerData)
                    {
                        retVal = mSubjectAnswerLog.TextAnswer;
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.StringResponse on this type of question");
            }
            // A null value only raises the null flag, and the earlier TextAnswer stays in the
            // record.
            set
            {
                if (Question.ResponseType == eResponseType.Open)
                {
                    SetDirty();
                    if (null != value)
                    {
                        mSubjectAnswerLog.IsNullAnswer = false;
                        mSubjectAnswerLog.TextAnswer = value;
                    }
                    else
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.StringResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// Raw stored text, with no response-type check and no HasAnswerData check.
        /// </summary>
        internal string AnswerData
        {
            get
            {
                return mSubjectAnswerLog.TextAnswer;
            }
        }
        /// <summary>
        /// Passed to FindByID so answer IDs are looked up within the record's scale, and sent in
        /// the update wire.
        /// </summary>
        internal int ScaleID
        {
            get
            {
                return mSubjectAnswerLog.ScaleID;
            }
        }
        internal int TopicScaleID
        {
            get
            {
                return mSubjectAnswerLog.TopicScaleID;
            }
        }
        /// <summary>
        /// Returns -99999m when there is no data or when reading DecAnswer throws; the same value
        /// is the fill used by MultiDecimalResponse and InitChoices.
        /// </summary>
        public decimal DecimalResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.Decimal)
                {
                    decimal retVal = -99999m;
                    if (HasAnswerData)
                    {
                        try
                        {
                            retVal = mSubjectAnswerLog.DecAnswer;
                        }
                        catch
                        {
                            //just eat it!
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.NumericResponse on this type of question");
            }
            set
            {
                // Always clears the null flag, so this setter cannot mark the answer unanswered.
                if (Question.ResponseType == eResponseType.Decimal)
                {
                    SetDirty();
                    mSubjectAnswerLog.IsNullAnswer = false;
                    mSubjectAnswerLog.DecAnswer = value;
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.NumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// Returns -1 when there is no data or when reading NumAnswer throws.
        /// </summary>
        public int NumericResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.Numeric)
                {
                    int retVal = -1;
                    if (HasAnswerData)
                    {
                        try
                        {
                            retVal = mSubjectAnswerLog.NumAnswer;
                        }
                        catch
                        {
                            //just eat it!
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.NumericResponse on this type of question");
            }
            set
            {
                if (Question.ResponseType == eResponseType.Numeric)
                {
                    SetDirty();
                    mSubjectAnswerLog.IsNullAnswer = false;
                    mSubjectAnswerLog.NumAnswer = value;
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.NumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// The internal Set* methods write raw values without checking the response type. For
        /// non-null input the record is Reset before the value is stored; a null input skips Reset,
        /// so earlier data stays in place with only the null flag raised.
        /// </summary>
        internal void SetData(string inData)
        {
            SetDirty();
            if (null != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.TextAnswer = inData;
                mSubjectAnswerLog.IsNullAnswer = false;
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        internal void SetChoice(int inData)
        {
            SetDirty();
            // -1 stands for "no choice" and marks the answer null instead of storing it.
            if (-1 != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.IDAnswer = inData;
                mSubjectAnswerLog.IsNullAnswer = false;
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        internal void SetChoicesIDs(int[] inData)
        {
            SetDirty();
            if (null != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.ChoicesIDs = inData;
                // An empty array counts as unanswered: [] sets IsNullAnswer, while [5] clears it.
                mSubjectAnswerLog.IsNullAnswer = (inData.Length == 0);
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        internal void SetChoicesNums(int[] inData)
        {
            SetDirty();
            if (null != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.ChoicesNums = inData;
                mSubjectAnswerLog.IsNullAnswer = (inData.Length == 0);
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        internal void SetChoicesDecimal(decimal[] inData)
        {
            SetDirty();
            if (null != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.ChoicesDec = inData;
                mSubjectAnswerLog.IsNullAnswer = (inData.Length == 0);
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        internal void SetChoicesString(string[] inData)
        {
            SetDirty();
            if (null != inData)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.StringChoices = inData;
                mSubjectAnswerLog.IsNullAnswer = (inData.Length == 0);
            }
            else
            {
                mSubjectAnswerLog.IsNullAnswer = true;
            }
        }
        /// <summary>
        /// Returns null, not an empty array, when there is no data. Each stored -1 gives a null
        /// slot in its position, while IDs that are not found are dropped; IDs [7, -1, 99] with 99
        /// unknown yield [answer 7, null].
        /// </summary>
        public IAnswer[] MultiAnswer
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiAnswer)
                {
                    System.Collections.ArrayList retVal = new System.Collections.ArrayList();
                    IAnswer[] retAns = null;
                    if (HasAnswerData)
                    {
                        foreach (int idAnswer in mSubjectAnswerLog.ChoicesIDs)
                        {
                            if (idAnswer != -1)
                            {
                                int idx = this.QuestionImpl.QuestionLog.Answers.FindByID(idAnswer, this.ScaleID);
                                if (idx >= 0)
                                {
                                    IAnswer ans = Question.Answers[idx];
                                    retVal.Add(ans);
                                }
                            }
                            else
                            {
                                retVal.Add(null);
                            }
                        }
                        retAns = (IAnswer[])retVal.ToArray(typeof(IAnswer));
                    }

                    return retAns;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
            }
            // After Reset, each element is appended through AddChoiceID, and null elements are
            // stored as -1. The answer is null only if every element is null, so [a, null] stores
            // [a.ID, -1] as answered.
            set
            {
                if (Question.ResponseType == eResponseType.MultiAnswer)
                {
                    SetDirty();
                    if (null != value)
                    {
                        mSubjectAnswerLog.Reset();
                        int i = 0;
                        foreach (IAnswer inIAnswer in value)
                        {
                            i += (inIAnswer != null) ? 1 : 0;
                            mSubjectAnswerLog.AddChoiceID((inIAnswer != null) ? inIAnswer.ID : -1);
                        }
                        mSubjectAnswerLog.IsNullAnswer = (i == 0);
                    }
                    else
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// Cache for GetTopicsOrder; null means the order has not been read yet.
        /// </summary>
        string mTopicOrder = null;
        //we only need the topics order once to initialize the answers
        protected string GetTopicsOrder()
        {
            if (null == mTopicOrder)
            {
                mTopicOrder = mQuestionImpl.QuestionLog.GetTopicsOrderString();
            }
            return mTopicOrder;
        }
        /// <summary>
        /// Always returns an array of topic-count length, never null. Stored IDs fill it by
        /// position, a -1 or an unknown ID gives a null slot, and stored IDs beyond the topic count
        /// are ignored.
        /// </summary>
        public IAnswer[] MultiResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.SingleAnswerAndTopics)
                {
                    IAnswer[] retVal = new IAnswer[Question.Topics.Count];
                    if (HasAnswerData)
                    {
                        //only look them up if we need to:
                        int numAnswers = Question.Answers.Count;
                        IAnswer ans;
                        int idx = 0;
                        foreach (int idAnswer in mSubjectAnswerLog.ChoicesIDs)
                        {
                            ans = null;
                            if (idAnswer != -1)
                            {
                                int idxFind = this.QuestionImpl.QuestionLog.Answers.FindByID(idAnswer, this.ScaleID);
                                if (idxFind >= 0)
                                {
                                    ans = Question.Answers[idxFind];
                                }
                            }
                            if (idx < retVal.Length)
                            {
                                retVal[idx++] = ans;
                            }

                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiResponse on this type of question");
            }
            // The array length must equal the topic count or the setter throws, though SetDirty
            // has already run. The choice storage is initialised with the topic order before each
            // position is set; null entries are stored as -1, and an all-null array marks the
            // answer null.
            set
            {
                if (Question.ResponseType == eResponseType.SingleAnswerAndTopics)
                {
                    SetDirty();
                    if (null != value)
                    {
                        if (value.Length == mQuestionImpl.Topics.Count)
                        {
                            mSubjectAnswerLog.Reset();
                            //for Multi Questions we need to set the order right away
                            mSubjectAnswerLog.InitChoicesIds(value.Length, GetTopicsOrder());
                            int i = 0;
                            int j = 0;
                            foreach (IAnswer inIAnswer in value)
                            {
                                j += (inIAnswer != null) ? 1 : 0;
                                mSubjectAnswerLog.SetChoiceID(i++, (inIAnswer != null) ? inIAnswer.ID : -1);
                            }
                            mSubjectAnswerLog.IsNullAnswer = (j == 0);
                        }
                        else
                        {
                            throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse with different number of the original choices");
                        }
                    }
                    else
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// Sized to the topic count; topics without a stored string read null, and extra stored
        /// strings are ignored.
        /// </summary>
        public string[] MultiStringResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiText)
                {
                    string[] retVal = new string[Question.Topics.Count];
                    if (HasAnswerData)
                    {
                        int idx = 0;
                        foreach (string inString in mSubjectAnswerLog.StringChoices)
                        {
                            if (idx < retVal.Length)
                            {
                                retVal[idx++] = inString;
                            }
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiStringResponse on this type of question");
            }
            // The length must match the topic count; slots are pre-filled with string.Empty and
            // then overwritten one by one, and a null value only raises the null flag.
            set
            {
                SetDirty();
                if (null != value)
                {
                    //for Multi question we have to make a correct size for the answer with the diffrent iterations
                    if (value.Length == mQuestionImpl.Topics.Count)
                    {
                        mSubjectAnswerLog.Reset();
                        mSubjectAnswerLog.InitStringChoices(value.Length, string.Empty, GetTopicsOrder());
                        for (int i = 0; i < value.Length; i++)
                        {
                            mSubjectAnswerLog.SetStringChoice(i, value[i]);
                        }
                        //empty string is not null
                        mSubjectAnswerLog.IsNullAnswer = false;
                    }
                    else
                    {
                        throw new InvalidOperationException("cannot use IResultAnswer.MultiStringResponse with different number of the original choices");
                    }
                }
                else
                {
                    mSubjectAnswerLog.IsNullAnswer = true;
                }
            }
        }
        /// <summary>
        /// Fills every slot with inValue; a null or empty array is left as it is.
        /// </summary>
        private void SetArray<T>(T[] ioArray, T inValue)
        {
            if ((ioArray != null) && (ioArray.Length > 0))
            {
                for (int i = 0; i < ioArray.Length; i++)
                {
                    ioArray[i] = inValue;
                }
            }
        }
        /// <summary>
        /// Slots are pre-filled with -99999m, so topics without a stored value read that instead of
        /// 0; with 3 topics and stored [1.5] the result is [1.5, -99999, -99999].
        /// </summary>
        public decimal[] MultiDecimalResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiDecimal)
                {
                    decimal[] retVal = new decimal[Question.Topics.Count];
                    SetArray(retVal, -99999m);
                    if (HasAnswerData)
                    {
                        int idx = 0;
                        foreach (decimal dVal in mSubjectAnswerLog.ChoicesDec)
                        {
                            if (idx < retVal.Length)
                            {
                                retVal[idx++] = dVal;
                            }
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
            }
            // Storage is initialised with -99999m and the topic order, then overwritten position
            // by position; the answer is marked answered even if every entry equals the fill
            // value.
            set
            {
                if (Question.ResponseType == eResponseType.MultiDecimal)
                {
                    SetDirty();
                    if (null != value)
                    {
                        //for Multi question we have to make a correct size for the answer with the diffrent iterations
                        if (value.Length == mQuestionImpl.Topics.Count)
                        {
                            mSubjectAnswerLog.Reset();
                            mSubjectAnswerLog.InitChoicesDec(value.Length, -99999m, GetTopicsOrder());
                            for (int i = 0; i < value.Length; i++)
                            {
                                mSubjectAnswerLog.SetChoiceDec(i, value[i]);
                            }
                            mSubjectAnswerLog.IsNullAnswer = false;
                        }
                        else
                        {
                            throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse with different number of the original choices");
                        }
                    }
                    else
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// Unlike the decimal version, there is no pre-fill, so topics without a stored number read
        /// 0, the default int.
        /// </summary>
        public int[] MultiNumericResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiInteger)
                {
                    int[] retVal = new int[Question.Topics.Count];
                    if (HasAnswerData)
                    {
                        int idx = 0;
                        foreach (int num in mSubjectAnswerLog.ChoicesNums)
                        {
                            if (idx < retVal.Length)
                            {
                                retVal[idx++] = num;
                            }
                        }
                    }
                    return retVal;
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
            }
            // Storage is initialised with -1 as the fill value before the positions are written;
            // the answer is always marked answered.
            set
            {
                if (Question.ResponseType == eResponseType.MultiInteger)
                {
                    SetDirty();
                    if (null != value)
                    {
                        //for Multi question we have to make a correct size for the answer with the diffrent iterations
                        if (value.Length == mQuestionImpl.Topics.Count)
                        {
                            mSubjectAnswerLog.Reset();
                            mSubjectAnswerLog.InitChoicesNums(value.Length, -1, GetTopicsOrder());
                            for (int i = 0; i < value.Length; i++)
                            {
                                mSubjectAnswerLog.SetChoiceNum(i, value[i]);
                            }
                            mSubjectAnswerLog.IsNullAnswer = false;
                        }
                        else
                        {
                            throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse with different number of the original choices");
                        }
                    }
                    else
                    {
                        mSubjectAnswerLog.IsNullAnswer = true;
                    }
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.MultiNumericResponse on this type of question");
                }
            }
        }
        /// <summary>
        /// The getter does not check HasAnswerData, and both directions force
        /// DateTimeKind.Unspecified, so no time-zone kind is stored or returned.
        /// </summary>
        public DateTime DateTimeResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.DateTime)
                {
                    return DateTime.SpecifyKind(mSubjectAnswerLog.DateTimeAnswer, DateTimeKind.Unspecified);
                }
                throw new InvalidOperationException("cannot use IResultAnswer.DateTimeResponse on this type of question");
            }
            set
            {
                if (Question.ResponseType == eResponseType.DateTime)
                {
                    SetDirty();
                    mSubjectAnswerLog.IsNullAnswer = false;
                    mSubjectAnswerLog.DateTimeAnswer = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
                }
                else
                {
                    throw new InvalidOperationException("cannot use IResultAnswer.DateTimeResponse on this type of question");
                }
            }
        }
        public DateTime[] MultiDateTimeResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiDateTime)
                {
                    throw new STGAPINotImplException();
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiDateTimeResponse on this type of question");
            }
            set
            {
                throw new STGAPINotImplException();
            }
        }
        public TimeSpan TimeSpanResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.TimeSpan)
                {
                    throw new STGAPINotImplException();
                }
                throw new InvalidOperationException("cannot use IResultAnswer.TimeSpanResponse on this type of question");
            }
            set
            {
                throw new STGAPINotImplException();
            }
        }
        public TimeSpan[] MultiTimeSpanResponse
        {
            get
            {
                if (Question.ResponseType == eResponseType.MultiTimeSpan)
                {
                    throw new STGAPINotImplException();
                }
                throw new InvalidOperationException("cannot use IResultAnswer.MultiTimeSpanResponse on this type of question");
            }
            set
            {
                throw new STGAPINotImplException();
            }
        }
        #endregion
        /// <summary>
        /// While true, GetScoreValue returns NaN for this answer. Each flag setter raises
        /// mFlagsAreDirty, so the wire carries the record's whole Flags value, not just the changed
        /// flag.
        /// </summary>
        public bool DoNotScore
        {
            get
            {
                return mSubjectAnswerLog.DoNotUseForScore;
            }
            set
            {
                SetDirty();
                mFlagsAreDirty = true;
                mSubjectAnswerLog.DoNotUseForScore = value;
            }
        }
        public bool DoNotReportComments
        {
            get
            {
                return mSubjectAnswerLog.DoNotReportComment;
            }
            set
            {
                SetDirty();
                mFlagsAreDirty = true;
                mSubjectAnswerLog.DoNotReportComment = value;
            }
        }
        public bool DoNotReportOtherSpec
        {
            get
            {
                return mSubjectAnswerLog.DoNotReportOtherSpec;
            }
            set
            {
                SetDirty();
                mFlagsAreDirty = true;
                mSubjectAnswerLog.DoNotReportOtherSpec = value;
            }
        }
        /// <summary>
        /// Marks the additional-data section; the wire sends only the current text, with no earlier
        /// value.
        /// </summary>
        public string OtherSpecify
        {
            get
            {
                return mSubjectAnswerLog.AdditionalText;
            }
            set
            {
                SetDirty();
                mAdditionalDataDirty = true;
                mSubjectAnswerLog.AdditionalText = value;
            }
        }
        /// <summary>
        /// The earlier comment is snapshotted only on the first change, and the snapshot is shared
        /// with SetTopicComment, so whichever runs first captures it.
        /// </summary>
        public string AnswerComment
        {
            get
            {
                return mSubjectAnswerLog.AnswerComment;
            }
            set
            {
                SetDirty();
                mCommentsAreDirty = true;
                if (mOldComments == null)
                {
                    mOldComments = mSubjectAnswerLog.AnswerComment;
                }
                mSubjectAnswerLog.AnswerComment = value;
            }
        }
        #region GetAnswerAsText
        /// <summary>
        /// Review text is the only variant that includes other-specify text.
        /// </summary>
        public string GetAnswerAsReviewText()
        {
            return GetAnswerAsTextBase(SurveyToGo.Logic.eTextType.ReviewText, true);
        }
        public string GetAnswerAsReportText()
        {
            return GetAnswerAsTextBase(SurveyToGo.Logic.eTextType.ReportText, false);
        }

        public string GetAnswerAsText()
        {
            return GetAnswerAsTextBase(SurveyToGo.Logic.eTextType.Text, false);
        }
        /// <summary>
        /// Non-section questions start from "Error Fetching Answer", which is kept if the lookup
        /// throws; sections start empty. A null or empty answer list from the question log gives
        /// string.Empty, and otherwise the short answers are joined.
        /// </summary>
        private string GetAnswerAsTextBase(SurveyToGo.Logic.eTextType inType, bool inIncludeOtherSpecText)
        {
            string retVal = (this.QuestionImpl.QuestionType != eQuestionType.Section) ? "Error Fetching Answer" : string.Empty;
            try
            {
                SurveyToGo.Logic.ShortSubjectAnswer[] answers = this.QuestionImpl.QuestionLog.GetShortSubjectAnswers(false, inType, mSubjectAnswerLog, false, inIncludeOtherSpecText, false);
                if ((answers != null) && (answers.Length > 0))
                {
                    retVal = SurveyToGo.Logic.ShortSubjectAnswer.JoinAnswers(answers);
                }
                else
                {
                    retVal = string.Empty;
                }
            }
            catch
            {
                //some issue...
            }

            return retVal;
        }
        #endregion
        /// <summary>
        /// Pre-sizes the record's choice storage for multi-value response types and ignores all
        /// other types. It does not call SetDirty, so it leaves no dirty flags or snapshots.
        /// </summary>
        public void InitChoices(int inNumOfChoices)
        {
            if (Question.ResponseType == eResponseType.MultiAnswer || Question.ResponseType == eResponseType.SingleAnswerAndTopics)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.InitChoicesIds(inNumOfChoices, GetTopicsOrder());
            }
            else if (Question.ResponseType == eResponseType.MultiInteger)
            {
                mSubjectAnswerLog.Reset();
                int UnUsed = -1;
                switch (Question.QuestionType)
                {
                    // With an upper limit of 10, for example, the unused marker becomes 11;
                    // ThruQuestion and every other question type keep -1.
                    case eQuestionType.MultiAnswer:
                        //make sure that the selected numbers will be 
                        //smaller than the unused value 
                        UnUsed = (int)Question.UpperLimit + 1;
                        break;
                    case eQuestionType.ThruQuestion:

                        break;
                }

                mSubjectAnswerLog.InitChoicesNums(inNumOfChoices, UnUsed, GetTopicsOrder());
            }
            else if (Question.ResponseType == eResponseType.MultiDecimal)
            {
                mSubjectAnswerLog.Reset();
                mSubjectAnswerLog.InitChoicesDec(inNumOfChoices, -99999m, GetTopicsOrder());
            }
        }
        /// <summary>
        /// Mask bits are added only for the sections that changed, but the text-answer bit is
        /// always set, with AnsForCodeGen as the data and the first snapshot as the old data. No
        /// dirty flag is cleared here, so a second call yields the same mask.
        /// </summary>
        public SubjectAnswerUpdateWire GetAnswerUpdateWire()
        {
            SubjectAnswerUpdateWire retVal = new SubjectAnswerUpdateWire();
            retVal.SubjectID = mSubjectAnswerLog.mSubjectID;
            retVal.QuestionID = mQuestionID;
            // Index 0 is sent as 1; instances built from the first constructor send 0, because
            // their index stays -1.
            retVal.QuestionIdx = mQuestionIdx + 1; //survey xml, comes from windows order -1
            retVal.ItertionIdx = IterationId;
            retVal.ScaleID = ScaleID;
            retVal.TopicScaleID = TopicScaleID;
            retVal.AnswerType = (SurveyToGo.WebServices.Services.DBMain.eAnswerType)mSubjectAnswerLog.AnswerType;
            if (mCommentsAreDirty)
            {
                retVal.Mask |= eSubjectAnswerUpdate.Comment;
                retVal.OldComment = mOldComments;
                retVal.NewComment = mSubjectAnswerLog.AnswerComment;
            }
            if (mFlagsAreDirty)
            {
                retVal.Mask |= eSubjectAnswerUpdate.Flags;
                retVal.Flags = mSubjectAnswerLog.Flags;
            }
            if (mAdditionalDataDirty)
            {
                retVal.Mask |= eSubjectAnswerUpdate.AdditionalData;
                retVal.AdditionalData = this.OtherSpecify;
            }
            // The null-flag section is present only once some member has called SetDirty.
            if (mDirty)
            {
                retVal.Mask |= eSubjectAnswerUpdate.NullFlag;
                retVal.IsNullAnswer = mSubjectAnswerLog.IsNullAnswer;
            }
            retVal.Mask |= eSubjectAnswerUpdate.TextAnswer;
            retVal.Data = mSubjectAnswerLog.AnsForCodeGen;
            retVal.OldData = mOldAnswer;//can be null so...

            // Open and multi-text answers travel only through Data and OldData; the display-text
            // pair is left unset for them.
            if ((Question.ResponseType != eResponseType.Open) && (Question.ResponseType != eResponseType.MultiText))
            {
                retVal.OldValue = mOldAnswerAsText;
                retVal.NewValue = GetAnswerAsText();
            }
            return retVal;
        }
        /// <summary>
        /// Null means no comment snapshot yet; an empty earlier comment still counts as a snapshot,
        /// because the check is against null only.
        /// </summary>
        string mOldComments = null;
        /// <summary>
        /// Starts empty rather than null; SetDirty fills it with the rendered answer before the
        /// first change.
        /// </summary>
        string mOldAnswerAsText = string.Empty;
        string mOldAnswer = string.Empty;
        bool mFlagsAreDirty = false;
        bool mCommentsAreDirty = false;
        bool mAdditionalDataDirty = false;

        /// <summary>
        /// Only open-response questions marked IsSigniture with non-empty text produce a bitmap;
        /// every other case returns null. The returned bitmap is a copy made before the working
        /// objects are disposed in finally, so the caller owns it.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmapFromSignature()
        {
            System.Drawing.Bitmap retBitmap = null;
            Graphics g = null;
            Bitmap printImage = null;
            List<Point[]> line = null;
            Pen printPen = null;


            if (Question.ResponseType == eResponseType.Open)
            {
                if (Question.IsSigniture)
                {
                    if (!string.IsNullOrEmpty(this.mSubjectAnswerLog.TextAnswer))
                    {
                        try
                        {
                            // The first attempt draws at 207x120 with a 2.5 pen and checks each
                            // point against the height of 120.
                            printImage = new Bitmap(207, 120, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);

                            line = this.GetStringAsPointList(this.mSubjectAnswerLog.TextAnswer);

                            printPen = new Pen(Color.Black, 2.5f);
                            g = Graphics.FromImage(printImage);
                            g.Clear(Color.White);
                            // On overflow, the first-round objects are disposed here and replaced
                            // by a 440x240 canvas with a 5.0 pen. The finally block then disposes
                            // only the replacements, and the redraw skips the height check.
                            if (!this.DrawPoints(g, printPen, line, true))
                            {
                                g.Dispose();
                                printPen.Dispose();
                                printImage.Dispose();
                                printImage = new Bitmap(440, 240, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                                printPen = new Pen(Color.Black, 5.0f);
                                g = Graphics.FromImage(printImage);
                                g.Clear(Color.White);
                                this.DrawPoints(g, printPen, line, false);
                            }
                            retBitmap = new Bitmap(printImage);
                        }
                        finally
                        {
                            if (printPen != null)
                            {
                                printPen.Dispose();
                            }
                            if (g != null)
                            {
                                g.Dispose();
                            }
                            if (printImage != null)
                            {
                                printImage.Dispose();
                            }
                        }
                    }
                }                       
            }
            return retBitmap;
        }

        /// <summary>
        /// Each inner array is one stroke. Consecutive points are joined by segments, and the first
        /// point of a stroke only sets the start, so separate strokes are never connected;
        /// [(0,0),(5,5),(9,2)] draws two segments.
        /// </summary>
        private bool DrawPoints(Graphics inGraphics, Pen inPen, List<Point[]> inLines, bool inCheckOverflow)
        {
            bool retVal = false;
            //the Y coordinated of the signature that running outside the actual bitmap
            bool yForSig = false;
            bool validPointBit = true;
            Point prevPoint = new Point(0, 0);
            foreach (Point[] linePoints in inLines)
            {
                // Reset for each stroke so the last point of one stroke is not joined to the first
                // point of the next.
                validPointBit = true;
                foreach (Point myPoint in linePoints)
                {
                    //if the y cordinate is bigger than the bitmap height
                    //as the win mobile is sets a fixed size image bitmap
                    // it can happans that the sigh is running outside the bitmap bounderies
                    //so we need to make a smaller sign and hope it fit this time 
                    if (inCheckOverflow && (myPoint.Y > 120))
                    {
                        yForSig = true;
                        //we break both the points loop and the list loop
                        break;
                    }
                    if (!validPointBit)
                    {
                        inGraphics.DrawLine(inPen, prevPoint.X, prevPoint.Y, myPoint.X, myPoint.Y);
                    }
                    else
                    {
                        validPointBit = false;
                    }

                    prevPoint = myPoint;
                }
                if (yForSig)
                {
                    //we break both the points loop and the list loop
                    break;
                }
            }
            // False means drawing stopped part way because a point lay below row 120; the caller
            // throws that canvas away and redraws.
            retVal = !yForSig;
            return retVal;
        }

        /// <summary>
        /// Strokes are separated by '|', points by ';', and coordinates by ','. "1,2;3,4;|" yields
        /// one stroke [(1,2),(3,4)]; the empty piece after '|' produces a zero-length array, which
        /// is not added.
        /// </summary>
        private List<Point[]> GetStringAsPointList(string inString)
        {
            List<Point[]> retVal = new List<Point[]>();

            try
            {
                //we split according to the "|" to each line set of points
                string[] lineStrings = inString.Split(new char[] { '|' });
                Point[] pointArray;
                //the strings[strings.length-1]] is always an empty string
                //if the signature is very small then the point array will
                //also be empty and we have no reason to add it
                string[] strPointArray;
                int count;
                string[] pointXY;
                foreach (string oneLine in lineStrings)
                {
                    //we split according to the ";" to each point in the line
                    //for signature included in the answerstring length is
                    //always the pointLength+1 of the line
                    strPointArray = oneLine.Split(new char[] { ';' });
                    // The array is one shorter than the split because each stroke ends with ';'. A
                    // stroke missing that trailing ';' overflows the array on its last point, and
                    // the catch then clears the whole result.
                    pointArray = new Point[strPointArray.Length - 1];
                    //we split according to the "," to the x and y of the point
                    count = 0;
                    foreach (string point in strPointArray)
                    {
                        //probably the last [strPointArray.length-1] is an empty string
                        if (point != string.Empty)
                        {
                            pointXY = point.Split(new char[] { ',' });
                            // Setting X and Y through the indexer works because Point is a struct
                            // and array elements are variables, so the element itself is changed.
                            pointArray[count].X = Int32.Parse(pointXY[0]);
                            pointArray[count].Y = Int32.Parse(pointXY[1]);
                            count++;
                        }
                    }
                    //sometimes because of a corrupted string we get empty retVal
                    //in this case the whole string should be invalidated
                    if (count > 0)
                    {
                        retVal.Add(pointArray);
                    }
                }
            }
            catch
            {
                // Strokes parsed before the failure are dropped as well, so a malformed string
                // draws nothing rather than a partial signature.
                retVal.Clear();
            }
            return retVal;
        }
    }
}
