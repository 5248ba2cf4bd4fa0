/*
 * Wraps one survey question for a single run. It tracks which answers and topics are hidden, keeps
 * the subject answers for each iteration, builds the display text, computes a score, sets error
 * text, and reorders answers and topics. Shared state centres on mOriginalSubjectAnswer and a
 * cached current answer, which is re-resolved against the engine's current iteration whenever
 * CurrSubjectAnswer is read. The constructor records the originally hidden and unselectable
 * indices, Init registers named scores, and PrepQuestion resets the cache, texts, programmatic
 * overrides and visibility before a run. StartQuestion runs the start script, optionally resets
 * the answer and then wipes values of invisible items; EndQuestion computes the score before
 * running the end script. Subclasses refine behaviour through virtual hooks such as NeverScroll,
 * EndOfListTicked, HasHardValidations, SpecificWasAnsweredCorrectly, UpdateErrorMsgNew and the
 * navigation methods.
 */
using System;
using System.Collections.Generic;
using System.Text;

using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// Not an abstract class, but characteristically shared with all instances of questions in surveys.
    /// This class contains the basics including some culling logic (not all, but a lot).
    /// Each instance of question in the survey will have a shadower that inherits this class and adds
    /// more functionality appropriate for that question type specifically.
    /// </summary>
    public class ExecuteQuestion : IScorable
    {

        #region Fileds and Props Definitions
        
        //Creation fields
        protected Question mLogicQuestion;
        /// <summary>
        /// Subject answer last resolved for the current iteration; CurrSubjectAnswer replaces it
        /// whenever the engine reports a different iteration, and SetSubjectAnswer and PrepQuestion
        /// point it back at mOriginalSubjectAnswer.
        /// </summary>
        private SubjectAnswer mCACHESubjectAnswer_TOUCHMEANDDIE;
        /// <summary>
        /// Answer used for iteration index -1 (FindSubjectAnswer returns it for that index) and the
        /// first one written out by WriteClonedSubjecAnswers.
        /// </summary>
        private SubjectAnswer mOriginalSubjectAnswer;
        /// <summary>
        /// Per-iteration answers keyed by IterationIdx; null until the SubjectAnswers getter loads
        /// it, and PrepQuestion sets it back to null to force a reload.
        /// </summary>
        private Dictionary<int, SubjectAnswer> mSubjectAnswers;
        protected int mPageIdx;
        /// <summary>
        /// Besides the setter, LoadSubjectSubjectAnswersForIterations sets this true when any
        /// loaded iteration answer is marked Visited.
        /// </summary>
        protected bool mWasEverDisplayed;
        /// <summary>
        /// Set by UpdateErrorMsg when a reason is supplied; while true, UpdateErrorMsgBase keeps
        /// the current error text instead of clearing it first.
        /// </summary>
        protected bool mHasValidationErrMsg;
        protected bool mHasJumpRules;
        protected bool mBucketQuestion;
        protected bool mIsChapterIntro;
        protected string mDisplayText;
        protected string mDisplayTextPlain;
        /// <summary>
        /// Engine that supplies iteration IDs, random position arrays, localized strings and HTML
        /// mode; many members fall back to defaults when it is null.
        /// </summary>
        private ExecuteEngine mEngine;
        /// <summary>
        /// Owning chapter; LogicChapter dereferences it without a null check, so it must be
        /// assigned before that property is read.
        /// </summary>
        private ExecuteChapter mChapter;

        //App Fields
        private List<int> mInvisibleAnswers;
        private List<int> mInvisibleTopics;
        /// <summary>
        /// Captured once in the constructor from the Hidden and NotSelectable flags; each array
        /// stays null when no item has the flag.
        /// </summary>
        private int[] mOrigListOfHiddenAnswers;
        private int[] mOrigListOfHiddenTopics;
        private int[] mOrigListOfUnselecatbleAnswers;
        private int[] mOrigListOfUnselecatbleTopics;
        /// <summary>
        /// Cleared by ResetDisplayTexts and consulted only by UseRTF.
        /// </summary>
        private bool mIgnoreRTF;

        /// <summary>
        /// Written only by CalcQuestionScore, which zeroes it and clears mHasScore before every
        /// computation.
        /// </summary>
        private decimal mScore;
        private bool mHasScore;
        /// <summary>
        /// Set when SetAnswerText or SetTopicText store programmatic text; PrepQuestion then clears
        /// those texts on all answers and topics and resets the flag.
        /// </summary>
        protected bool mShouldCleanProgramatic;
        /// <summary>
        /// Cached on the first GetTopicsOrder call; nothing in this class clears it, including
        /// PrepQuestion.
        /// </summary>
        private string mTopicOrder;
        private bool mNeverRTF;
        protected string mErrorText = string.Empty;
        private bool mOriginalAnswersHasGroups;
        /// <summary>
        /// Snapshot of the logic answers in their order at the first GetOriginalAnswerOrder call;
        /// randomizing and sorting start from these arrays.
        /// </summary>
        private Answer[] mOriginalAnswerOrder;
        /// <summary>
        /// Per position, the position itself when that answer is pinned (DoNotRandom and not a
        /// header), otherwise -1.
        /// </summary>
        private int[] mOriginalAnswerBlock;

        /// <summary>
        /// Set through SetDoNotShowChapter; it makes QuestionNoPartOfSurvey true.
        /// </summary>
        private bool mDontShowChapter;
        private bool mOriginalTopicHasGroups;
        private Topic[] mOriginalTopicOrder;
        private int[] mOriginalTopicBlock;

        //Nav Fields
        protected int mPrevQuesIdx = -1;
        /// <summary>
        /// -1 means DisplayIdx falls back to the logic question's mIdx plus one.
        /// </summary>
        protected int mDisplayIdx = -1;
        /// <summary>
        /// Visibility decided by rules; the properties below combine it with the question's own
        /// never-show flags in different ways.
        /// </summary>
        protected bool mRulesVisible = true;
        /// <summary>
        /// When non-empty it replaces mDisplayText in DisplayText; SetTextProps clears it.
        /// </summary>
        protected string mProgramaticText = string.Empty;

        public bool StartsANewPage
        {
            get { return mLogicQuestion.QuesStartsANewPage; }
        }

        /// <summary>
        /// Returns 0 when no engine is attached, otherwise the engine's default flags.
        /// </summary>
        protected int GetDefaultAttachmentFlags()
        {
            int i = 0;
            if (mEngine != null)
            {
                i = mEngine.GetDefaultAttachmentFlags();
            }
            return i;
        }

        public bool HasScore
        {
            get { return mHasScore; }
        }

        /// <summary>
        /// False when there is no logic question, otherwise the question's own flag.
        /// </summary>
        public bool DoNotShowScrollInRTF
        {
            get
            {
                if (mLogicQuestion == null)
                {
                    return false;
                }
                else
                {
                    return mLogicQuestion.DoNotShowScrollInRTF;
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps this question's collect type through the static overload.
        /// </summary>
        public eAttachmentType GetAttachmentType()
        {
            return GetAttachmentType(this.LogicQuestion.CollectType);
        }

        /// <summary>
        /// Any collect type other than Video maps to Picture; the Picture case only restates the
        /// default.
        /// </summary>
        public static eAttachmentType GetAttachmentType(eCollectType inType)
        {
            eAttachmentType att = eAttachmentType.Picture;
            switch (inType)
            {
                case eCollectType.Picture:
                    att = eAttachmentType.Picture;
                    break;
                case eCollectType.Video:
                    att = eAttachmentType.Video;
                    break;
            }
            return att;
        }

        /// <summary>
        /// True only when the question is right-to-left and NoRTFRTL is not set; false without a
        /// logic question.
        /// </summary>
        public bool RTLForRTF
        {
            get
            {
                if (mLogicQuestion == null)
                {
                    return false;
                }
                else
                {
                    return (!mLogicQuestion.NoRTFRTL) && RTL;
                }
            }
        }

        /// <summary>
        /// True when there is no logic question or its type is eqtNoQuestion.
        /// </summary>
        public bool IsTrivial
        {
            get
            {
                return (mLogicQuestion == null
                    || mLogicQuestion.QuestionType == eQuestionType.eqtNoQuestion
                    || mLogicQuestion.QuestionType == eQuestionType.eqtNoQuestion);
            }
        }

        /// <summary>
        /// Complete when rules hid the question, nulls are allowed, or the current answer is not
        /// marked null; it reads mRulesVisible directly, so chapter exclusion through RulesVisible
        /// does not count here.
        /// </summary>
        public bool Completed
        {
            get
            {
                return (mRulesVisible == false || LogicQuestion.AllowNull || !CurrSubjectAnswer.IsNullAnswer);
            }
        }

        /// <summary>
        /// Unlike Completed, this needs the question to have been displayed at least once; rule
        /// visibility is not considered.
        /// </summary>
        public bool WasFilled
        {
            get
            {
                return (this.WasEverDisplayed == true && (this.LogicQuestion.AllowNull || !CurrSubjectAnswer.IsNullAnswer));
            }
        }

        #region IScorable Members

        public decimal Score
        {
            get { return mScore; }
        }

        public string ScoreName
        {
            get { return mLogicQuestion.ScoreName; }
        }

        public int QuestionID
        {
            get { return ID; }
        }

        /// <summary>
        /// Questions report -1 as their chapter ID through IScorable.
        /// </summary>
        public int ChapterID
        {
            get { return -1; }
        }

        /// <summary>
        /// Checks the already-loaded attachment collection for null, then counts
        /// QuestionAttachments.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return this.mLogicQuestion.QuestionAttachmentsIfLoaded != null && mLogicQuestion.QuestionAttachments.Count > 0;
            }
        }

        #endregion

        #region Constructors and Inits

        /// <summary>
        /// Initialize Create the object.
        /// </summary>
        /// <param name="inBaseQues">Base ques.</param>
        /// <param name="inEngine">Engine.</param>
        public ExecuteQuestion(Question inBaseQues, ExecuteEngine inEngine)
        {
            // The same new SubjectAnswer becomes both the original and the cached current answer,
            // so CurrSubjectAnswer has a value before any iteration lookup.
            mLogicQuestion = inBaseQues;
            mEngine = inEngine;
            mOriginalSubjectAnswer = mCACHESubjectAnswer_TOUCHMEANDDIE = new SubjectAnswer(mLogicQuestion);
            PrepareOrigTopicAnswerLists(inBaseQues);
        }

        /// <summary>
        /// Collects answer indices, then topic indices, that are Hidden or NotSelectable. A list is
        /// created only at the first match, so arrays stay null when nothing matches. Example:
        /// answers 0, 1, 2 with 1 Hidden and 2 NotSelectable give hidden [1] and unselectable [2].
        /// </summary>
        private void PrepareOrigTopicAnswerLists(Question inBaseQues)
        {
            List<int> h = null;
            List<int> uh = null;
            h = null;
            uh = null;
            foreach (Answer thisAns in inBaseQues.Answers)
            {
                if (thisAns.Hidden)
                {
                    if (h == null)
                        h = new List<int>();
                    h.Add(thisAns.Index);
                }
                if (thisAns.NotSelectable)
                {
                    if (uh == null)
                        uh = new List<int>();
                    uh.Add(thisAns.Index);
                }
            }
            if (h != null)
                mOrigListOfHiddenAnswers = h.ToArray();
            if (uh != null)
                mOrigListOfUnselecatbleAnswers = uh.ToArray();

            // The locals are reset before the topic pass so answer indices do not leak into the
            // topic arrays.
            h = null;
            uh = null;
            foreach (Topic thisTop in inBaseQues.Topics)
            {
                if (thisTop.Hidden)
                {
                    if (h == null)
                        h = new List<int>();
                    h.Add(thisTop.Index);
                }
                if (thisTop.NotSelectable)
                {
                    if (uh == null)
                        uh = new List<int>();
                    uh.Add(thisTop.Index);
                }
            }
            if (h != null)
                mOrigListOfHiddenTopics = h.ToArray();
            if (uh != null)
                mOrigListOfUnselecatbleTopics = uh.ToArray();
        }

        /// <summary>
        /// Feeds QuestionNoPartOfSurvey, which hides the question from rules visibility, rendering
        /// and the page layout.
        /// </summary>
        internal void SetDoNotShowChapter(bool inDoNotShowChapter)
        {
            this.mDontShowChapter = inDoNotShowChapter;
        }
        
        /// <summary>
        /// Inits the. PPC
        /// </summary>
        /// <param name="inEngine">In engine.</param>
        public void Init(ExecuteEngine inEngine)

        {
            mEngine = inEngine;

            // add ourselves to the list of NamedScoreable items
            if (this.mLogicQuestion.ScoreName != null && this.mLogicQuestion.ScoreName != String.Empty)
            {
                mEngine.ListOfNamedScores.Add(this);
            }

        }
        #endregion //Constructors

        #region Properties

        public ExecuteEngine Engine
        {
            get { return mEngine; }
        } // Engine

        /// <summary>
        /// When the question has both topics and answers, true if either side is empty or has no
        /// available item. When it has only one side, only that side counts. When it has neither,
        /// the result is false. Exceptions leave the result false. Example: 4 answers, 1 hidden and
        /// the other 3 unselectable give CountOfAvailableAnswers 0, so the result is true.
        /// </summary>
        public bool IsQuestionWithNoAnswersTopics
        {
            get
            {
                bool result = false;
                try
                {
                    if (LogicQuestion.IsTopicsQuestion && LogicQuestion.IsAnswersQuestion)
                    {
                        result = Answers.Count == 0
                            || CountOfAvailableAnswers == 0
                            || Topics.Count == 0
                            || CountOfAvailableTopics == 0;
                    }
                    else if (LogicQuestion.IsTopicsQuestion
                    && (Topics.Count == 0 || CountOfAvailableTopics == 0))
                    {
                        result = true;
                    }
                    else if (LogicQuestion.IsAnswersQuestion
                        && (Answers.Count == 0 || CountOfAvailableAnswers == 0))
                    {
                        result = true;
                    };
                }
                catch { }
                return result;
            }
        }

        /// <summary>
        /// is Question containt topics
        /// </summary>
        public bool HasToptics
        {
            get
            {
                bool result = false;
                if (LogicQuestion.IsTopicsQuestion)
                {
                    result = (Topics.Count > 0);
                }
                return result;
            }
        } // HasToptics

        /// <summary>
        /// True only for free-text questions shown as a signature or a paint-on-image; GetAsString
        /// then prints a placeholder instead of the answer text.
        /// </summary>
        public bool IsBinaryData
        {
            get
            {
                bool result = false;
                if (QuestionType == eQuestionType.eqtFreeText)
                {
                    if (mLogicQuestion.ShowAsSignature ||
                        mLogicQuestion.ShowAsPaintOnImage)
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        #region Answer culling
        /// <summary>
        /// Returns a shared empty array instead of null so callers can loop without a null check.
        /// </summary>
        protected int[] UnselecableAnswerIndices
        {
            get { return mOrigListOfUnselecatbleAnswers ?? blankArray; }
        }

        /// <summary>
        /// Starts from the visible count and subtracts each unselectable answer that is still
        /// visible; hidden ones were already excluded. Example: 5 answers, hidden [1], unselectable
        /// [1, 3]: the visible count is 4, index 1 is skipped because it is hidden, index 3 is
        /// subtracted, giving 3. Math.Max keeps the result from going below 0.
        /// </summary>
        protected int CountOfAvailableAnswers
        {
            get
            {
                int count = VisibleAnswerCount;

                if (count > 0)
                {
                    try
                    {
                        //we know we have answers...
                        foreach (int index in UnselecableAnswerIndices)
                        {
                            //check if this answer is visible and we have to
                            //remove it from the count
                            if (!InvisibleAnswerIndices.Contains(index))
                            {
                                count--;
                            }
                        }
                    }
                    catch { }
                }
                return Math.Max(0, count);
            }
        }

        /// <summary>
        /// Returns a static empty list shared by all instances when nothing is hidden, so callers
        /// must only read it.
        /// </summary>
        protected List<int> InvisibleAnswerIndices
        {
            get { return mInvisibleAnswers ?? blankList; }
        }

        static readonly List<int> blankList = new List<int>();
        static readonly int[] blankArray = new int[0];

        /// <summary>
        /// Total answers minus hidden entries; this holds only while the hidden list has no
        /// duplicate indices, which SetVisibleAnswer avoids when adding single indices.
        /// </summary>
        protected internal int VisibleAnswerCount
        {
            get
            {
                return (this.Answers.Count - (mInvisibleAnswers == null ? 0 : mInvisibleAnswers.Count));
            }
        }

        /// <summary>
        /// Are all answers are visible.Need for example needed when clearing invisible texts
        /// </summary>
        public bool AllAnswersVisible()
        {
            return ((mInvisibleAnswers == null) || (mInvisibleAnswers.Count == 0));
        }

        /// <summary>
        /// Is any answer is visible
        /// </summary>
        public bool AnyAnswerVisible()
        {
            return VisibleAnswerCount > 0;
        } // AnyTopicShown

        /// <summary>
        /// Is Answer getSpecified is visible
        /// </summary>
        /// <param name="inIdx"></param>
        public bool IsAnswerVisible(int inIdx)
        {
            bool result = true;
            if (mInvisibleAnswers != null)
            {
                result = mInvisibleAnswers.IndexOf(inIdx) == -1;
            }
            return result;
        }

        /// <summary>
        /// Resets the invisible Answers
        /// </summary>
        /// <param name="inToNull">reset to null when no invisible</param>
        private void ResetInvisibleAnswers(bool inToNull)
        {
            if (mOrigListOfHiddenAnswers != null)
            {
                mInvisibleAnswers = new List<int>(mOrigListOfHiddenAnswers);
            }
            else
            {
                mInvisibleAnswers = inToNull ? null : new List<int>();
            }
        }

        /// <summary>
        /// Sets the specified Answer as visible or hidden
        /// </summary>
        /// <param name="inVisible">new visibility of topic</param>
        /// <param name="inIdx">index of topic or -1 for all</param>
        public void SetVisibleAnswer(int inIdx, bool inVisible)
        {
            if (inVisible)
            {
                if (mInvisibleAnswers != null)
                {
                    // quicker to just reset
                    if (inIdx == -1)
                    {
                        ResetInvisibleAnswers(true);
                    }
                    else
                    {
                        // A single index is removed only if it is in the list and not among the
                        // originally hidden answers; otherwise the call does nothing.
                        int indexOf = mInvisibleAnswers.IndexOf(inIdx);
                        if ((indexOf != -1) &&
                            ((mOrigListOfHiddenAnswers == null) || (Array.IndexOf<int>(mOrigListOfHiddenAnswers, inIdx) == -1)))
                        {
                            // remove only if we were not supposed to be invisible
                            mInvisibleAnswers.RemoveAt(indexOf);
                        }
                        // else, ignore, see rule 1 below
                    }
                }
                // else: its a question with no Answers that is now visible => nothing to do

            }
            // visible = false, question is now not visible
            // what ever we had in the invisible Answers list doesn't matter anymore
            // rule 1: mInvisibleAnswers is null and it shouldn't be visible one more
            // this will be neglected, can't be corrected, its ok, see also above
            else
            {
                // we need to set the Answers invisible, so create a container if null
                if (mInvisibleAnswers == null)
                {
                    // The container is created with the originally hidden answers already in it.
                    ResetInvisibleAnswers(false);
                }

                // Hiding all rebuilds the list as originals followed by every non-hidden answer,
                // so each index appears once. Example: answers 0 to 3 with 2 Hidden give [2, 0, 1,
                // 3] and VisibleAnswerCount 0.
                if (inIdx == -1)
                {
                    // initialize with all Answers from base-question
                    mInvisibleAnswers.Clear();
                    if (mOrigListOfHiddenAnswers != null && mOrigListOfHiddenAnswers.Length > 0)
                    {
                        mInvisibleAnswers.AddRange(mOrigListOfHiddenAnswers);
                    }
                    foreach (Answer ans in mLogicQuestion.Answers)
                    {
                        if (!ans.Hidden)
                            mInvisibleAnswers.Add(ans.Index);
                    }
                }
                else if (mInvisibleAnswers.IndexOf(inIdx) == -1)
                {
                    mInvisibleAnswers.Add(inIdx);
                }
            }
        }
        #endregion

        #region Topic culling
        /// <summary>
        /// Fetches the order string from the logic question once and returns the cached value
        /// afterwards.
        /// </summary>
        protected string GetTopicsOrder()
        {
            if (mTopicOrder == null)
            {
                mTopicOrder = LogicQuestion.GetTopicsOrderString();
            }
            return mTopicOrder;
        }

        /// <summary>
        /// Same scheme as CountOfAvailableAnswers: unselectable topics that are still visible are
        /// subtracted from the visible count, and the result is clamped at 0.
        /// </summary>
        protected int CountOfAvailableTopics
        {
            get
            {
                int count = VisibleTopicCount;

                if (count > 0)
                {
                    try
                    {
                        //we know we have topics...
                        foreach (int index in UnselecableTopicIndices)
                        {
                            //check if this topic is visible and we have to
                            //remove it from the count
                            if (InvisibleTopicIndices.Contains(index) == false)
                            {
                                count--;
                            }
                        }
                    }
                    catch { }
                }
                return Math.Max(0, count);
            }
        }

        /// <summary>
        /// Shared empty array when no topic was originally unselectable.
        /// </summary>
        protected int[] UnselecableTopicIndices
        {
            get { return mOrigListOfUnselecatbleTopics ?? blankArray; }
        }

        /// <summary>
        /// Shared static empty list when nothing is hidden; read-only for callers.
        /// </summary>
        protected List<int> InvisibleTopicIndices
        {
            get { return mInvisibleTopics ?? blankList; }
        }

        /// <summary>
        /// Total topics minus hidden topic entries.
        /// </summary>
        protected internal int VisibleTopicCount
        {
            get
            {
                return (this.Topics.Count - (mInvisibleTopics == null ? 0 : mInvisibleTopics.Count));
            }
        }

        /// <summary>
        /// Are all topics are visible.Need for example needed when clearing invisible texts
        /// </summary>
        public bool AllTopicsVisible()
        {
            return ((mInvisibleTopics == null) || (mInvisibleTopics.Count == 0));
        }

        /// <summary>
        /// Is any topic is visible
        /// </summary>
        public bool AnyTopicVisible()
        {
            return VisibleTopicCount > 0;
        } // AnyTopicShown

        /// <summary>
        /// Is Topic getSpecified is visible
        /// </summary>
        /// <param name="inIdx"></param>
        public bool IsTopicVisible(int inIdx)
        {
            bool result = true;
            if (mInvisibleTopics != null)
            {
                result = mInvisibleTopics.IndexOf(inIdx) == -1;
            }
            return result;
        }

        /// <summary>
        /// Resets the invisible topics
        /// </summary>
        /// <param name="inToNull">reset to null when no invisible</param>
        private void ResetInvisibleTopics(bool inToNull)
        {
            if (mOrigListOfHiddenTopics != null)
            {
                mInvisibleTopics = new List<int>(mOrigListOfHiddenTopics);
            }
            else
            {
                mInvisibleTopics = inToNull ? null : new List<int>();
            }
        }

        /// <summary>
        /// Sets the specified topic as visible or hidden.
        /// </summary>
        /// <param name="inVisible">new visibility of topic</param>
        /// <param name="inIdx">index of topic or -1 for all</param>
        public void SetVisibleTopic(int inIdx, bool inVisible)
        {
            if (inVisible)
            {
                if (mInvisibleTopics != null)
                {
                    // quicker to just reset
                    if (inIdx == -1)
                    {
                        // Showing all topics restores just the originally hidden ones.
                        ResetInvisibleTopics(true);
                    }
                    else
                    {
                        // A design-hidden topic stays in the list even when asked to show it.
                        int indexOf = mInvisibleTopics.IndexOf(inIdx);
                        if ((indexOf != -1) &&
                            ((mOrigListOfHiddenTopics == null) || (Array.IndexOf<int>(mOrigListOfHiddenTopics, inIdx) == -1)))
                        {
                            // remove only if we were not supposed to be invisible
                            mInvisibleTopics.RemoveAt(indexOf);
                        }
                        // else, ignore, see rule 1 below
                    }
                }
                // else: its a question with no topics that is now visible => nothing to do

            }
            // visible = false, question is now not visible
            // what ever we had in the invisible topics list doesn't matter anymore
            // rule 1: mInvisibleTopics is null and it shouldn't be visible one more
            // this will be neglected, can't be corrected, its ok, see also above
            else
            {
                // we need to set the topics invisible, so create a container if null
                if (mInvisibleTopics == null)
                {
                    ResetInvisibleTopics(false);
                }

                // Hiding all topics lists the originals, then every non-hidden topic, each index
                // once.
                if (inIdx == -1)
                {
                    // initialize with all topics from base-question
                    mInvisibleTopics.Clear();
                    if (mOrigListOfHiddenTopics != null && mOrigListOfHiddenTopics.Length > 0)
                    {
                        mInvisibleTopics.AddRange(mOrigListOfHiddenTopics);
                    }
                    foreach (Topic top in mLogicQuestion.Topics)
                    {
                        if (!top.Hidden)
                            mInvisibleTopics.Add(top.Index);
                    }
                }
                else if (mInvisibleTopics.IndexOf(inIdx) == -1)
                {
                    mInvisibleTopics.Add(inIdx);
                }
            }
        }
#endregion
        
        /// <summary>
        /// Underlying logic question; most properties here read from it and throw if it is null.
        /// </summary>
        public Question LogicQuestion
        {
            get { return mLogicQuestion; }
        }  // LogicQuestion

        /// <summary>
        /// Throws when Chapter has not been assigned.
        /// </summary>
        public Chapter LogicChapter
        {
            get { return mChapter.LogicChapter; }
        }

        public ExecuteChapter Chapter
        {
            get { return mChapter; }
            set { mChapter = value; }
        } // AppChapter

        /// <summary>
        /// When true, ResetDisplayTexts takes its text from the chapter instead of the question.
        /// </summary>
        public bool IsChapterInto
        {
            get { return mIsChapterIntro; }
            set { mIsChapterIntro = value; }
        } //IsChapterInto

        public bool RTL
        {
            get { return mLogicQuestion.EffectiveRTL; }
        } // RTL - logic's right-to-left getProperty

        /// <summary>
        /// The logic question's index; FinalDisplayText and DisplayIdx add one to it for display.
        /// </summary>
        public int mIdx
        {
            get { return mLogicQuestion.mIdx; }  // the question's index as it appears in the logic surveey.
        } // idx

        public int ID
        {
            get { return mLogicQuestion.ID; }
        } // ID

        public Answers Answers
        {
            get { return mLogicQuestion.Answers; } // the array of answers the question recognises.
        } // Answers

        public Topics Topics
        {
            get { return mLogicQuestion.Topics; } // the array of topics the question recognises.
        } // Topics
        /// <summary>
        /// The Question's type - a member of the QuestionType enumerator
        /// </summary>
        public eQuestionType QuestionType
        {
            get { return mLogicQuestion.QuestionType; }
        } // QuestionType
        #endregion

        #region RTF/HTML and other text props

        /// <summary>
        /// Nothing in this class clears the flag, so RTF stays off for the rest of this instance's
        /// life.
        /// </summary>
        public void SetNeverRTF()
        {
            mNeverRTF = true;
        }

        /// <summary>
        /// RTF is used only when it is not ignored, not disabled by SetNeverRTF, HTML is off, the
        /// question is effectively RTF, and its translated RTF text is non-empty.
        /// </summary>
        public bool UseRTF
        {
            get { return !mIgnoreRTF && InternalUseRTF && !mNeverRTF; }
        }

        /// <summary>
        /// False without an engine, so a detached question never renders HTML.
        /// </summary>
        private bool UseHTML
        {
            get
            {
                if (mEngine == null) return false;
                return mEngine.UseHTML;
            }
        }

        private bool InternalUseRTF
        {
            get
            {
                return !UseHTML && mLogicQuestion.EffectiveUseRTF && mLogicQuestion.TranslatedRtfText != String.Empty;
            }
        }

        /// <summary>
        /// since different questions other have inherent scrolling capabilities, we'll place
        /// this one a a getProperty, and let the shadow classes override it when that occurs. It is
        /// used by EffectiveShowQuestionTextScroll and EffectiveShowQuestionAnswerScroll to decide
        /// whether to scroll the question text or answer respectively. it returns false by default.
        ///</summary>
        protected virtual bool NeverScroll
        {
            get { return false; }
        }

        /// <summary>
        /// The question text scrolls when RTF is in use or the question panel height is not Auto,
        /// unless NeverScroll is true.
        /// </summary>
        public bool EffectiveShowQuestionTextScroll
        {
            get { return ((UseRTF || LogicQuestion.EffectiveQuestionPanelHeightMode != ePanelHeight.Auto)&&!this.NeverScroll); }
        } // EffectiveShowQuestionTextScroll

        /// <summary>
        /// The answer panel scrolls only for a non-Auto height mode and when NeverScroll is false.
        /// </summary>
        public bool EffectiveShowQuestionAnswerScroll
        {
            get
            {
                return (LogicQuestion.EffectiveAnswerPanelHeightMode != ePanelHeight.Auto && !this.NeverScroll);
            }
        } // EffectiveShowQuestionAnswerScroll

        /// <summary>
        /// The question panel is fixed exactly when RTF is used.
        /// </summary>
        public bool FixedQPanel
        {
            get { return UseRTF; }
        }

        /// <summary>
        /// Only the mode matters here; the height returned through the out parameter is discarded.
        /// </summary>
        public bool IsAPanelAuto
        {
            get
            {
                int aPanelSize;
                return ((this.mLogicQuestion.GetFinalAPanelModeAndHeight(out aPanelSize) == ePanelHeight.Auto));
            }
        }
        public bool IsAPanelMaxPage
        {
            get
            {
                int aPanelSize;
                return ((this.mLogicQuestion.GetFinalAPanelModeAndHeight(out aPanelSize) == ePanelHeight.MaxPage));
            }
        }

        // the height of the editor that we want to start with for this question in PPC. It can be adjusted to larger or smaller sizes
        // if necessary by the ExecutePage, or further on and down by the ExecuteScreen.
        public int BaseAPanelHeight
        {
            get
            {
                int result = 170;
                // find out if the question has a hard-coded height for it...

                int height;
                ePanelHeight heightMode = mLogicQuestion.GetFinalAPanelModeAndHeight(out height);

                switch (heightMode)
                {
                    case ePanelHeight.Huge: result = 240; break;
                    case ePanelHeight.Big:   result = 210; break;
                    case ePanelHeight.Regular:  result = 170; break;
                    case ePanelHeight.Small:   result = 80; break;
                    case ePanelHeight.Custom:
                        result = height;
                        if(result < 30)
                            result = 80;
                        break;
                    case ePanelHeight.Auto: 
                        if (mEngine != null)
                            result = mEngine.GetAutoAPanelSize();
                        break;
                }
                return result;
            }


        }

        /// <summary>
        /// Question panel counterpart: Huge 150, Big 95, Regular 70, Small 28. Custom heights below
        /// 15 become 28. Auto and any other mode keep 70, and the engine is not consulted.
        /// </summary>
        public int BaseQPanelHeight
        {
           get
            {
                int result = 70;

                // find out if the question has a hard-coded height for it...
                int height;
                ePanelHeight heightMode = mLogicQuestion.GetFinalQPanelModeAndHeight(out height);

                switch (heightMode)
                {
                    case ePanelHeight.Huge: result = 150; break;
                    case ePanelHeight.Big:   result = 95; break;
                    case ePanelHeight.Regular:  result = 70; break;
                    case ePanelHeight.Small:   result = 28; break;
                    case ePanelHeight.Custom:
                        result = height;
                        if(result < 15)
                            result = 28;
                        break;
                    default: break;
                }
                return result;
            }

        }

        // properties
        public string ProgrammaticText
        {
            get { return mProgramaticText; }
            set { mProgramaticText = value; }
        }

        /// <summary>
        /// When true, WasAnsweredCorrectly and UpdateErrorMsgBase also require EndOfListTicked.
        /// </summary>
        public bool ShowEndOfList
        {
            get
            {
                return mLogicQuestion.ShowEndOfList;
            }
        }

        // the text of the question that should be displayed on the device.
        public string FinalDisplayTextNoIdx
        {
            get
            {
                string result = null;

                result = this.DisplayText.Trim();
                if (result.IndexOf("@_@") != -1)
                {
                    result = ResolveSpecialValues(result);
                }
                return result;
            }
        }

        /// <summary>
        /// Adds a numbering prefix when the survey shows indices, the question does not hide its
        /// index, and the type is not eqtNoQuestion. The prefix is the trimmed short ID or mIdx + 1
        /// followed by ". "; for example, mIdx 4 gives "5. ". In RTF the prefix gets a leading
        /// space and is inserted right after the "{\rtf1" header, giving "{\rtf1 5. ..."; RTF text
        /// without that header gets no number.
        /// </summary>
        public string FinalDisplayText
        {
            get
            {
                string result = null;
                if (mLogicQuestion.Survey.ShowQuestionIndices && !mLogicQuestion.HideQuestionIndex && QuestionType != eQuestionType.eqtNoQuestion)
                {
                    string idx = string.Empty;
                    if (mLogicQuestion.Survey.UseShortIDAsIdx)
                    {
                        idx = string.Format("{0}. ", LogicQuestion.mShortID.Trim());
                    }
                    else
                    {
                        idx = string.Format("{0}. ", (this.LogicQuestion.mIdx + 1));
                    }
                    if (UseRTF)
                    {
                        string str = DisplayText.Trim();
                        idx = " " + idx;
                        if ((str.StartsWith(@"{\rtf1")))
                        {
                            result = str.Insert(@"{\rtf1".Length, idx);
                        }
                        else
                        {
                            result = str;
                        }
                    }
                    else
                    {
                        result = idx + DisplayText.Trim();
                    }
                }
                else
                {
                    result = DisplayText.Trim();
                }
                if (result.IndexOf("@_@") != -1)
                {
                    result = ResolveSpecialValues(result);
                }
                return result;
            }
        }

        /// <summary>
        /// Passes the engine's current iteration name, user index and ID to the static resolver;
        /// without an engine, or on any exception, the text is returned unchanged.
        /// </summary>
        private string ResolveSpecialValues(string inText)
        {
            string result = inText;
            if (mEngine != null)
            {
                try
                {
                    result = Question.ResolveSpecialValues(
                        inText,
                        mEngine.GetCurrentIterationName(),
                        mEngine.GetCurrentIterationIdxUser(),
                        mEngine.GetCurrentIterationID());
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Programmatic text takes precedence over the text loaded by ResetDisplayTexts.
        /// </summary>
        public string DisplayText
        {
            get
            {
                string result = mDisplayText;
                if (!string.IsNullOrEmpty(mProgramaticText))
                {
                    result = mProgramaticText;
                }
                return result;
            }
        }

        /// <summary>
        /// Plain text from ResetDisplayTexts, possibly already formatted by SetDisplayTextFormat.
        /// </summary>
        public string OriginalText
        {
            get { return mDisplayTextPlain; }
        }
        #endregion

        #region Question Props
        public bool IsBucketQuestion
        {
            get { return mBucketQuestion; }
            set { mBucketQuestion = value; }
        }

        /// <summary>
        /// Setting false also clears the error message through the virtual HideErrorMsg.
        /// </summary>
        public bool WasEverDisplayed
        {
            get { return mWasEverDisplayed; }
            set
            {
                mWasEverDisplayed = value;
                if (!mWasEverDisplayed)
                {
                    HideErrorMsg();
                }
            }
        } // WasEverDisplayed

        /// <summary>
        /// Subclasses can override this to clear extra error state; the base only empties ErrorMsg.
        /// </summary>
        public virtual void HideErrorMsg()
        {
            ErrorMsg = string.Empty;
        }

        /// <summary>
        /// Visible by rules and not permanently suppressed, whether by DontRenderQuestion or by
        /// exclusion from the survey.
        /// </summary>
        public bool EffectiveVisible
        {
            get
            {
                return mRulesVisible && !QuestionWillNeverBeShown;
            }
        }

        /// <summary>
        /// Unlike EffectiveVisible, this ignores DontRenderQuestion and removes only questions that
        /// are not part of the survey.
        /// </summary>
        internal bool RulesVisible
        {
            get { return mRulesVisible && !this.QuestionNoPartOfSurvey; }
            set { mRulesVisible = value; }
        }

        /// <summary>
        /// Raw rule visibility with no other flags applied.
        /// </summary>
        public bool TreeRulesVisible
        {
            get { return mRulesVisible; }
        }

        /// <summary>
        /// The question's index as displayed on the device. Usually it is the same
        /// as the mIdx getProperty of the underlying logic question, but it depends on the question's
        /// position in the survey - whether it is after a calculation, a master-page or a question that has
        /// no answers, for example.
        /// </summary>
        public virtual int DisplayIdx
        {
            get
            {
                if (mDisplayIdx != -1)
                {
                    return mDisplayIdx;
                }
                else
                {
                    if (mLogicQuestion == null)
                    {
                        return -1;
                    }
                    else
                    {
                        return mLogicQuestion.mIdx + 1;
                    }
                }
            }
            set { mDisplayIdx = value; }
        } // mDisplayIdx

        /// <summary>
        /// The Idx of the ExecutePage that holds this question - this value is filled
        /// by the ExecuteEngine when it calls to model the dependencies between the questions
        /// and the pages they appear on.
        /// </summary>
        public int PageIdx
        {
            get { return mPageIdx; }
            set { mPageIdx = value; }
        } // mPageIdx
        #endregion

        #region Viewing Answers objacts, Texts and scale
        /// <summary>
        /// Replaces the original and cached answers, then rebuilds the iteration dictionary from
        /// the engine, discarding the previous one.
        /// </summary>
        internal void SetSubjectAnswer(SubjectAnswer inAns)
        {
            mOriginalSubjectAnswer = mCACHESubjectAnswer_TOUCHMEANDDIE = inAns;
            LoadSubjectSubjectAnswersForIterations();
        }

        /// <summary>
        /// Loaded on first access. The load creates the dictionary before asking the engine, so a
        /// failing load leaves it empty or partly filled rather than null.
        /// </summary>
        internal Dictionary<int, SubjectAnswer> SubjectAnswers
        {
            get
            {
                if (mSubjectAnswers == null)
                {
                    LoadSubjectSubjectAnswersForIterations();
                }
                return mSubjectAnswers;
            }
        }

        /// <summary>
        /// Builds a readable dump of an answer for OldData. For non-trivial answer text, a topic
        /// header line is written whenever TopicIdx changes; currTop starts at -9999, so the first
        /// topic always prints. An answer line follows each entry. Example: entries (T0, A1), (T0,
        /// A2), (T1, A1) give T[0], A[1], A[2], T[1], A[1]. For trivial-text topic questions only
        /// topic headers are written. The result is null when there is no answer, neither branch
        /// applies, or an exception occurs.
        /// </summary>
        private string GetAsString(SubjectAnswer inAnswer)
        {
            string result = null;
            try
            {
                System.Globalization.CultureInfo locInfo = System.Globalization.CultureInfo.CurrentCulture;
                if (inAnswer != null)
                {
                    if (LogicQuestion.AnswerTextIsNotTrivial)
                    {
                        Logic.ShortSubjectAnswer[] shorts = LogicQuestion.GetShortSubjectAnswers(true, eTextType.Default, inAnswer, true, true, true);
                        if (shorts != null)
                        {
                            int currTop = -9999;
                            System.Text.StringBuilder sb = new StringBuilder();
                            foreach (Logic.ShortSubjectAnswer shortSA in shorts)
                            {
                                if (shortSA.TopicIdx != -1)
                                {
                                    if (currTop != shortSA.TopicIdx)
                                    {
                                        currTop = shortSA.TopicIdx;
                                        sb.AppendFormat(locInfo, "T[{0}]TID[{1}]: {2}\r\n", shortSA.TopicIdx, shortSA.TopicID, shortSA.TopicText);
                                    }
                                    sb.AppendFormat(locInfo, "A[{0}] AID[{1}]: {2}\r\n", shortSA.AnswerIdx, shortSA.AnswerID, shortSA.AnswerText);
                                }
                                else if (IsBinaryData)
                                {
                                    sb.Append("[binary data]\r\n");
                                }
                                else
                                {
                                    sb.AppendFormat(locInfo, "A[{0}] AID[{1}]: {2}\r\n", shortSA.AnswerIdx, shortSA.AnswerID, shortSA.AnswerText);
                                }
                            }
                            result = sb.ToString();
                        }
                    }
                    else if (HasToptics)
                    {
                        Logic.ShortSubjectAnswer[] shorts = LogicQuestion.GetShortSubjectAnswers(true, eTextType.Default, inAnswer, true, true, true);
                        if (shorts != null)
                        {
                            int currTop = -9999;
                            System.Text.StringBuilder sb = new StringBuilder();
                            foreach (Logic.ShortSubjectAnswer shortSA in shorts)
                            {
                                if (shortSA.TopicIdx != -1)
                                {
                                    if (currTop != shortSA.TopicIdx)
                                    {
                                        currTop = shortSA.TopicIdx;
                                        sb.AppendFormat(locInfo, "T[{0}]TID[{1}]: {2}\r\n", shortSA.TopicIdx, shortSA.TopicID, shortSA.TopicText);
                                    }
                                }
                            }
                            result = sb.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Stamps AnswerIdx, subject ID and OldData on the live objects, then adds clones to
        /// ioAnswers. The original goes first when inWriteAll is set or it has data. Each iteration
        /// answer follows under the same test.
        /// </summary>
        internal void WriteClonedSubjecAnswers(bool inWriteAll, int inAnsIdx, int inSubjectID, SubjectAnswers ioAnswers)
        {
            bool didSuper = false;
            if (inWriteAll || mOriginalSubjectAnswer.HasData)
            {
                didSuper = true;
                mOriginalSubjectAnswer.AnswerIdx = inAnsIdx;
                mOriginalSubjectAnswer.mSubjectID = inSubjectID;
                mOriginalSubjectAnswer.OldData = GetAsString(mOriginalSubjectAnswer);
                ioAnswers.Add(mOriginalSubjectAnswer.Clone());
            }
            // This getter call triggers the lazy load, which is why the loop can read
            // mSubjectAnswers directly.
            if (SubjectAnswers != null)
            {
                foreach (SubjectAnswer sa in mSubjectAnswers.Values)
                {
                    // Skips the original when it also sits in the dictionary and was already
                    // written, so it is not added twice.
                    if (!ReferenceEquals(sa, mOriginalSubjectAnswer) || !didSuper)
                    {
                        if (inWriteAll || sa.HasData)
                        {
                            sa.AnswerIdx = inAnsIdx;
                            sa.mSubjectID = inSubjectID;
                            sa.OldData = GetAsString(sa);
                            ioAnswers.Add(sa.Clone());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Never creates: a missing iteration yields null, and no index yields the current answer.
        /// </summary>
        internal SubjectAnswer GetSubjectAnswer(int? inIterationIdx)
        {
            SubjectAnswer result = null;
            if (inIterationIdx != null && inIterationIdx.HasValue)
            {
                result = FindSubjectAnswer(inIterationIdx.Value, true);
            }
            else
            {
                result = CurrSubjectAnswer;
            }
            return result;
        }

        /// <summary>
        /// Index -1 maps to the original answer. Other indices are looked up in the dictionary;
        /// when one is missing and creation is allowed, the engine creates it and it is stored.
        /// With inDoNotCreate set, a missing index returns null.
        /// </summary>
        internal SubjectAnswer FindSubjectAnswer(int inIterationIdx, bool inDoNotCreate)
        {
            SubjectAnswer result = null;
            if (inIterationIdx != -1)
            {
                // The order of the conditions matters: the getter loads the dictionary,
                // TryGetValue fills result, and creation happens only after a miss.
                if ((SubjectAnswers != null) && (!mSubjectAnswers.TryGetValue(inIterationIdx, out result)) && !inDoNotCreate)
                {
                    result = mEngine.CreateIterationAnswer(this.LogicQuestion.ID, inIterationIdx);
                    mSubjectAnswers.Add(inIterationIdx, result);
                }
            }
            else
            {
                result = mOriginalSubjectAnswer;
            }
            return result;
        }

        /// <summary>
        /// Each engine answer is keyed by its IterationIdx. A duplicate key makes Add throw; the
        /// exception is swallowed, so loading stops at that entry with the earlier ones kept.
        /// </summary>
        private void LoadSubjectSubjectAnswersForIterations()
        {
            try
            {
                mSubjectAnswers = new Dictionary<int, SubjectAnswer>();
                foreach (SubjectAnswer sa in this.mEngine.GetCurrentSubjectAnswersForIterations(this.LogicQuestion.ID))
                {
                    mSubjectAnswers.Add(sa.IterationIdx, sa);
                    if (sa.Visited)
                    {
                        mWasEverDisplayed = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares the engine's current iteration for this question with the cached answer's
        /// IterationIdx, and on a mismatch resolves or creates the right one. Example: the cache
        /// holds iteration 2 and the engine reports 3, so FindSubjectAnswer(3, false) finds or
        /// creates that answer. Without an engine the cache is returned as it is.
        /// </summary>
        public SubjectAnswer CurrSubjectAnswer
        {
            get
            {
                if (this.mEngine != null)
                {
                    int idx = this.mEngine.GetCurrentIterationID(this);
                    if (idx != this.mCACHESubjectAnswer_TOUCHMEANDDIE.IterationIdx)
                        mCACHESubjectAnswer_TOUCHMEANDDIE = FindSubjectAnswer(idx, false);
                }
                return mCACHESubjectAnswer_TOUCHMEANDDIE;
            }
        }

        #region Answer methods
        /// <summary>
        /// Stored on the subject answer, so each iteration keeps its own previous-question link.
        /// </summary>
        public int PrevQuesIdx
        {
            get
            {
                return CurrSubjectAnswer.PrevQuesIdx;
            }
            set
            {
                CurrSubjectAnswer.PrevQuesIdx = value;
            }
        }

        /// <summary>
        /// Calculated questions always count as answered; otherwise the current answer must have
        /// non-empty text.
        /// </summary>
        public virtual bool WasAnswered
        {
            get
            {
                return (this.mLogicQuestion.CalculateExpression) || GetWasAnswered(CurrSubjectAnswer, false);
            }
        }

        /// <summary>
        /// With inTakeNullIntoAccount set, an answer marked null also counts as unanswered.
        /// </summary>
        internal bool GetWasAnswered(SubjectAnswer inSA, bool inTakeNullIntoAccount)
        {
            return ((inSA != null) && inSA.TextAnswer != String.Empty && (!inTakeNullIntoAccount || inSA.IsNullAnswer == false));
        }

        /// <summary>
        /// Skips the end-of-list and AllowNull shortcuts and goes straight to the subclass check.
        /// </summary>
        public bool WasAnsweredCorrectlyIgnoreNull
        {
            get
            {
                return CallSpecificWasAnsweredCorrectly();
            }
        }

        protected virtual bool EndOfListTicked
        {
            get { return true; }
        }

        /// <summary>
        /// An exception from the subclass check counts as a correct answer.
        /// </summary>
        private bool CallSpecificWasAnsweredCorrectly()
        {
            bool result = true;
            try
            {
                result = this.SpecificWasAnsweredCorrectly;
            }
            catch (Exception)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fails whenever an end-of-list control is shown but not ticked. Otherwise a question
        /// without hard validations that allows nulls passes without checking, and all other
        /// questions defer to SpecificWasAnsweredCorrectly.
        /// </summary>
        public bool WasAnsweredCorrectly
        {
            get
            {
                return ((ShowEndOfList == false || EndOfListTicked) && ((HasHardValidations == false && this.LogicQuestion.AllowNull) || CallSpecificWasAnsweredCorrectly()));
            }
        }

        /// <summary>
        /// Subclasses return true to force their specific check even when nulls are allowed.
        /// </summary>
        protected virtual bool HasHardValidations
        {
            get { return false; }
        }

        /// <summary>
        /// By default, answering at all counts as correct.
        /// </summary>
        protected virtual bool SpecificWasAnsweredCorrectly
        {
            get { return WasAnswered; }
        }

        public virtual void ResetQuestion()
        {
        }
        #endregion

        #region Other question method/getProps

        public bool HasJumpRules
        {
            get
            {
                return mHasJumpRules;
            }
            set
            {
                mHasJumpRules = value;
            }
        }
        #endregion

        #region Clear Answer method/props

        /// <summary>
        /// Applies to the answer of the current iteration.
        /// </summary>
        public void SetAnswerNull(bool inNull)
        {
            SetAnswerNull(inNull, CurrSubjectAnswer);
        }

        public void SetAnswerNull(bool inNull, SubjectAnswer ioSA)
        {
            ioSA.IsNullAnswer = inNull;
        }

        public void ClearValue()
        {
            ClearValue(CurrSubjectAnswer);
        }

        /// <summary>
        /// Marks the answer null and empties its text; other fields of the answer are not touched
        /// here.
        /// </summary>
        public void ClearValue(SubjectAnswer ioSA)
        {
            ioSA.IsNullAnswer = true;
            ioSA.TextAnswer = String.Empty;
        }
        #endregion

        #region Answer and Topic order managing
        /// <summary>
        /// Builds the snapshot once and then returns the same arrays each time. hasGroups becomes
        /// true when any answer is a header or belongs to a random group. Example: [A pinned, B,
        /// header H] gives block [0, -1, -1] and hasGroups true. SortAnswers writes into the
        /// returned answer array, so later calls see the sorted order.
        /// </summary>
        internal void GetOriginalAnswerOrder(out Answer[] outAnswers, out int[] outBlock, out bool outHasGroups)
        {
            if (mOriginalAnswerOrder == null)
            {
                mOriginalAnswerOrder = new Answer[mLogicQuestion.Answers.Count];
                mOriginalAnswerBlock = new int[mLogicQuestion.Answers.Count];
                int i = 0;
                foreach (Answer ans in mLogicQuestion.Answers)
                {
                    if (ans.DoNotRandom && !ans.IsHeader)
                        mOriginalAnswerBlock[i] = i;
                    else
                        mOriginalAnswerBlock[i] = -1;
                    if (ans.IsHeader || ans.RandomGroup != -1)
                    {
                        mOriginalAnswersHasGroups = true;
                    }
                    mOriginalAnswerOrder[i] = ans;
                    i++;
                }
            }
            outAnswers = mOriginalAnswerOrder;
            outBlock = mOriginalAnswerBlock;
            outHasGroups = mOriginalAnswersHasGroups;
        }

        /// <summary>
        /// Never shown when the question is not rendered or is excluded from the survey.
        /// </summary>
        internal bool QuestionWillNeverBeShown
        {
            get { return (mLogicQuestion.DontRenderQuestion || QuestionNoPartOfSurvey); }
        }

        /// <summary>
        /// Excluded by the question's own flag or by its chapter through SetDoNotShowChapter.
        /// </summary>
        internal bool QuestionNoPartOfSurvey
        {
            get { return mLogicQuestion.DoNotShowToSurveyor || mDontShowChapter; }
        }

        /// <summary>
        /// A non-rendered question uses no page only when it is a chapter intro; other non-rendered
        /// questions are not counted here.
        /// </summary>
        internal bool QuestionShouldNotTakeUpPage
        {
            get { return (QuestionNoPartOfSurvey || (IsChapterInto && mLogicQuestion.DontRenderQuestion)); }
        }

        /// <summary>
        /// Questions of type eqtNoQuestion stay in the tree even when not rendered, as long as they
        /// are part of the survey.
        /// </summary>
        public bool ShowInTree
        {
            get 
            {
                return !QuestionWillNeverBeShown || (this.mLogicQuestion.QuestionType == eQuestionType.eqtNoQuestion && !QuestionNoPartOfSurvey);
            }
        }

        /// <summary>
        /// Topic counterpart of GetOriginalAnswerOrder, with the same pinning and group rules and
        /// the same shared arrays.
        /// </summary>
        internal void GetOriginalTopicOrder(out Topic[] outTopics, out int[] outBlock, out bool outHasGroups)
        {
            if (mOriginalTopicOrder == null)
            {
                mOriginalTopicOrder = new Topic[mLogicQuestion.Topics.Count];
                mOriginalTopicBlock = new int[mLogicQuestion.Topics.Count];
                int i = 0;
                foreach (Topic top in mLogicQuestion.Topics)
                {
                    if (top.DoNotRandom && !top.IsHeader)
                        mOriginalTopicBlock[i] = i;
                    else
                        mOriginalTopicBlock[i] = -1;
                    if (top.IsHeader || top.RandomGroup != -1)
                    {
                        mOriginalTopicHasGroups = true;
                    }
                    mOriginalTopicOrder[i] = top;
                    i++;
                }
            }
            outTopics = mOriginalTopicOrder;
            outBlock = mOriginalTopicBlock;
            outHasGroups = mOriginalTopicHasGroups;
        }


        /// <summary>
        /// Chooses a position array in this order: the caller's array; the engine's scale random
        /// when UseScaleRandom is set and ScaleID is not -1, where a fixed scale drops the pinning
        /// block; or, only when groups exist, an engine-generated array that also drops the block.
        /// The result is then written back position by position into the logic question's answers.
        /// </summary>
        public void RandomizeAnswers(Random inRand, int[] inArray)
        {
            int[] block = null;
            Logic.Answer[] ans = null;
            bool hasGroups;
            GetOriginalAnswerOrder(out ans, out block, out hasGroups);

            if (inArray == null && mLogicQuestion.UseScaleRandom && mLogicQuestion.ScaleID != -1)
            {
                bool isFixed;
                inArray = mEngine.GetRandomForScale(mLogicQuestion.ScaleID, out isFixed);
                if (inArray != null)
                {
                    if (isFixed)
                        block = null;
                }
            }
            else if (inArray == null)
            {
                if (hasGroups)
                {
                    inArray = mEngine.CreateRandomPositionArray(null, SurveyToGo.Logic.Answers.GetIAnswerArray(ans));
                    if (inArray != null)
                        block = null;
                }
            }


            // The engine maps the snapshot through the position array, keeping pinned positions
            // when a block is still supplied.
            ans = mEngine.FillArrayByPositionArray<Answer>(inArray, block, ans);

            // The logic collection is overwritten in place, so every later read of Answers sees
            // the new order.
            for (int i = 0; i < ans.Length; i++)
            {
                mLogicQuestion.Answers[i] = ans[i];
            }
        }
        /// <summary>
        /// Same flow as RandomizeAnswers but keyed on TopicScaleID.
        /// </summary>
        public void RandomizeTopics(Random inRand, int[] inArray)
        {
            int[] block = null;
            Logic.Topic[] top = null;
            bool hasGroups;
            GetOriginalTopicOrder(out top, out block, out hasGroups);

            if (inArray == null && mLogicQuestion.UseScaleRandom && mLogicQuestion.TopicScaleID != -1)
            {
                bool isFixed;
                inArray = mEngine.GetRandomForScale(mLogicQuestion.TopicScaleID, out isFixed);
                if (inArray != null)
                {
                    if (isFixed)
                        block = null;
                }
            }
            else if (inArray == null)
            {
                if (hasGroups)
                {
                    inArray = mEngine.CreateRandomPositionArray(null, SurveyToGo.Logic.Topics.GetIAnswerArray(top));
                    if (inArray != null)
                        block = null;
                }
            }


            // The engine builds the reordered topic array from the snapshot, the position array
            // and the pinning block.
            top = mEngine.FillArrayByPositionArray<Topic>(inArray, block, top);

            for (int i = 0; i < top.Length; i++)
            {
                mLogicQuestion.Topics[i] = top[i];
            }
        }

        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Called by the page controls when they discover that an answer has been selected.
        /// Derived questions override it to act according to their own state and mapping.
        /// </summary>
        public virtual void AnswerChanged()
        {
        }

        public virtual void ClearQuestion()
        {
        }

        /// <summary>
        /// Partial reset of the current iteration's answer.
        /// </summary>
        public virtual void ResetSubjectAnswer()
        {
            ResetSubjectAnswer(false);
        }

        /// <summary>
        /// Resets only the current iteration's answer; other iterations keep theirs.
        /// </summary>
        public virtual void ResetSubjectAnswer(bool inFullReset)
        {
            CurrSubjectAnswer.Reset(inFullReset);
        }

        /// <summary>
        /// Virtual so subclasses can route error text to their own controls.
        /// </summary>
        protected virtual string ErrorMsg
        {
            get { return mErrorText; }
            set { mErrorText = value; }
        }
        /// <summary>
        /// Order matters: the error is cleared unless a validation reason is pending. A missing
        /// end-of-list tick then empties the error and returns the engine's EndOfListMissing string
        /// in outReason. Otherwise the subclass hook decides.
        /// </summary>
        public void UpdateErrorMsgBase(out string outReason)
        {
            outReason = String.Empty;
            if (!this.mHasValidationErrMsg)
            {
                ErrorMsg = String.Empty;
            }
            if (ShowEndOfList && !EndOfListTicked)
            {
                ErrorMsg = String.Empty;
                outReason = mEngine.GetEEString(eExecuteEngineStrings.EndOfListMissing);
            }
            else
            {
                UpdateErrorMsgNew();
            }
        }

        /// <summary>
        /// The base sets the engine's MissingAnswer text when the question is unanswered and nulls
        /// are not allowed; otherwise ErrorMsg keeps its current value.
        /// </summary>
        protected virtual void UpdateErrorMsgNew()
        {
            if (!this.WasAnswered && !mLogicQuestion.AllowNull)
            {
                this.ErrorMsg = this.mEngine.GetEEString(eExecuteEngineStrings.MissingAnswer);
            }
        }

        /// <summary>
        /// resets the ErrorText property from innards of question, or resets it to Reason if non empty/non null
        /// </summary>
        /// <param name="inReason"></param>
        public virtual void UpdateErrorMsg(string inReason)
        {
            ErrorMsg = String.Empty;
            this.mHasValidationErrMsg = (inReason != null);
            if (inReason != null)
            {
                ErrorMsg = inReason;
            }
        } // UpdateErrorMsg

        /// <summary>
        /// starts the question when the currsubject answer has been set to null
        /// </summary>
        public void StartQuestion(IUserLogic inUserLogic)
        {
            if (this.RulesVisible && inUserLogic != null)
            {
                // execute script
                string errMessage;
                inUserLogic.StartQuestion(this.mIdx, out errMessage);
                if (!String.IsNullOrEmpty(errMessage))
                {
                    mEngine.DoEmulatorMessage(this, String.Concat("Error in Start Question Script: ", errMessage));
                }
            }

            if (this.RulesVisible && mLogicQuestion.AlwaysResetBeforeShow)
                ResetSubjectAnswer(false);

            ClearHiddenAnswers();
        }

        /// <summary>
        /// Runs only when the question clears invisible items and the current answer has text. For
        /// each hidden topic it writes a type-specific cleared value, then removes hidden answers
        /// from single and multi selections. Exceptions are swallowed, so clearing may stop
        /// partway.
        /// </summary>
        private void ClearHiddenAnswers()
        {
            if (LogicQuestion.EffectiveClearInvisible && CurrSubjectAnswer != null && CurrSubjectAnswer.TextAnswer != null
                && CurrSubjectAnswer.TextAnswer != string.Empty)
            {
                try
                {
                    if (LogicQuestion.IsTopicsQuestion && !AllTopicsVisible())
                    {
                        foreach (int idx in InvisibleTopicIndices)
                        {
                            switch (QuestionType)
                            {
                                case eQuestionType.eqtMatrix:
                                    // Matrix rows get RangeMax + 1 as their choice number; for
                                    // example, RangeMax 5 writes 6.
                                    CurrSubjectAnswer.SetChoiceNum(idx, (int)LogicQuestion.RangeMax + 1);
                                    break;
                                case eQuestionType.eqtMultiTopics:
                                    CurrSubjectAnswer.SetChoiceID(idx, -1);
                                    break;
                                case eQuestionType.eqtStopper:
                                    CurrSubjectAnswer.SetChoiceNum(idx, -1);
                                    break;
                                case eQuestionType.eqtCounters:
                                    CurrSubjectAnswer.SetChoiceNum(idx, 0);
                                    break;
                                case eQuestionType.eqtMultiNumeric:
                                    CurrSubjectAnswer.SetChoiceDec(idx, -99999M);
                                    break;
                                case eQuestionType.eqtMultiText:
                                    CurrSubjectAnswer.SetStringChoice(idx, string.Empty);
                                    break;
                            }
                        }
                    }
                    Answer ans;
                    if (!AllAnswersVisible())
                    {
                        switch (QuestionType)
                        {
                            // A single choice is dropped entirely when the chosen answer is now
                            // hidden, and other-specify text goes with it.
                            case eQuestionType.eqtAmerican:
                                if (Answers.FindByID(CurrSubjectAnswer.IDAnswer, out ans) != -1 &&
                                    InvisibleAnswerIndices.IndexOf(ans.Index) != -1)
                                {
                                    if (ans.IsOtherSpecify)
                                    {
                                        CurrSubjectAnswer.AdditionalText = string.Empty;
                                    }
                                    CurrSubjectAnswer.TextAnswer = string.Empty;
                                }
                                break;
                            case eQuestionType.eqtMultiSelect:
                            case eQuestionType.eqtMassiveMultiSelect:
                                // The selection is copied so removals do not disturb the loop over
                                // the original array; the filtered copy is written back
                                // afterwards.
                                List<int> ints = new List<int>(CurrSubjectAnswer.ChoicesIDs);
                                foreach (int ansid in CurrSubjectAnswer.ChoicesIDs)
                                {
                                    if (Answers.FindByID(ansid, out ans) != -1
                                        && InvisibleAnswerIndices.IndexOf(ans.Index) != -1)
                                    {
                                        if (ans.IsOtherSpecify)
                                        {
                                            CurrSubjectAnswer.AdditionalText = string.Empty;
                                        }
                                        ints.Remove(ansid);
                                    }
                                }
                                CurrSubjectAnswer.ChoicesIDs = ints.ToArray();
                                break;
                            // Here i is the position in ChoicesIDs; each slot holding a now-hidden
                            // answer is set to -1.
                            case eQuestionType.eqtMultiTopics:
                                int i = 0;
                                foreach (int ansid in CurrSubjectAnswer.ChoicesIDs)
                                {
                                    if (Answers.FindByID(ansid, out ans) != -1
                                        && InvisibleAnswerIndices.IndexOf(ans.Index) != -1)
                                    {
                                        CurrSubjectAnswer.SetChoiceID(i, -1);
                                    }
                                    i++;
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }

        /// <summary>
        /// should be called when an appquestion ends
        /// </summary>
        public void EndQuestion(IUserLogic inUserLogic)
        {
            CalcQuestionScore();

            if (this.RulesVisible && inUserLogic != null)
            {
                // execute script
                string errMessage;
                inUserLogic.EndQuestion(this.mIdx, out errMessage);
                if (!String.IsNullOrEmpty(errMessage))
                {
                    mEngine.DoEmulatorMessage(this, String.Concat("Error in End Question Script: ", errMessage));
                }
            }
        } // EndQuestion

        /// <summary>
        /// Scores only questions with a ScoreName or a non-zero Weight. It first zeroes the score
        /// and clears the flag so stale values disappear, and an answer that is null or empty gets
        /// no score. Each type's calculation is wrapped so a failure simply leaves no score.
        /// </summary>
        private void CalcQuestionScore()
        {
            mScore = 0;
            mHasScore = false;
            if ((LogicQuestion.ScoreName != null && LogicQuestion.ScoreName != String.Empty)
                || LogicQuestion.Weight != 0)
            {
                if (!CurrSubjectAnswer.IsNullAnswer && !CurrSubjectAnswer.IsEmpty())
                {
                    bool getUnanweredScore = LogicQuestion.ScoreForUnanswered;
                    switch (this.QuestionType)
                    {
                        // Uses the chosen answer's Score; an unknown answer or a score of -1 gives
                        // no score.
                        case eQuestionType.eqtAmerican:
                            try
                            {
                                Answer ans;
                                int id = CurrSubjectAnswer.IDAnswer;
                                decimal myscore;
                                if (Answers.FindByID(id, out ans) != -1)
                                {
                                    myscore = ans.Score;
                                }
                                else
                                {
                                    myscore = -1;
                                }
                                if (myscore != -1)
                                {
                                    mScore = myscore;
                                    mHasScore = true;
                                }
                            }
                            catch { }
                            break;
                        // Parses the text answer with decimal.Parse under the current culture;
                        // text that cannot be parsed gives no score.
                        case eQuestionType.eqtNumeric:
                        case eQuestionType.eqtNoQuestion:
                            try
                            {
                                mScore = (decimal.Parse(CurrSubjectAnswer.TextAnswer));
                                mHasScore = true;
                            }
                            catch
                            {
                            }
                            break;
                        // The numeric answer itself is the score.
                        case eQuestionType.eqtScale:
                            try
                            {
                                mScore = CurrSubjectAnswer.NumAnswer;
                                mHasScore = true;
                            }
                            catch { }
                            break;
                        // Weighted average of choice numbers by topic weight, read at each topic's
                        // Index. Example: weights 2 and 1 with choices 3 and -1 give numerator 6
                        // and denominator 2, so the score is 3. With ScoreForUnanswered the
                        // unanswered row still adds its weight: 6 / 3 = 2.
                        case eQuestionType.eqtMatrix:
                            try
                            {
                                int[] ids = CurrSubjectAnswer.ChoicesNums;
                                decimal numerator = 0;
                                int denominator = 0;
                                for (int i = 0; i < Topics.Count; i++)
                                {
                                    bool thisRowHasScore = getUnanweredScore; //whether we do it according to the ScoreForUnanswered prop
                                    if (Topics[i].Index < ids.Length)
                                    {
                                        int topID = ids[Topics[i].Index];
                                        if (topID > -1)
                                        {
                                            thisRowHasScore = true;
                                            numerator += topID * Topics[i].Weight;
                                        }
                                    }
                                    if (thisRowHasScore)
                                    {
                                        denominator += Topics[i].Weight;
                                    }
                                }
                                if (denominator != 0)
                                {
                                    mScore = numerator / denominator;
                                    mHasScore = true;
                                }
                            }
                            catch { }
                            break;
                        // Weighted average of the chosen answers' scores per topic. An answer
                        // whose score is -1 excludes its row even when ScoreForUnanswered is set.
                        // A zero denominator gives no score.
                        case eQuestionType.eqtMultiTopics:
                            try
                            {
                                int[] ids = CurrSubjectAnswer.ChoicesIDs;
                                decimal numerator = 0;
                                int denominator = 0;
                                for (int i = 0; i < Topics.Count; i++)
                                {
                                    bool thisRowHasScore = getUnanweredScore; //whether we do it according to the ScoreForUnanswered prop
                                    if (Topics[i].Index < ids.Length)
                                    {
                                        int ansID = ids[Topics[i].Index];
                                        if (ansID != -1)
                                        {
                                            try
                                            {
                                                Answer ans;
                                                if (Answers.FindByID(ansID, out ans) != -1)
                                                {
                                                    decimal myscore = ans.Score;
                                                    if (myscore != -1)
                                                    {
                                                        numerator += myscore * Topics[i].Weight;
                                                        thisRowHasScore = true;
                                                    }
                                                    else
                                                    {
                                                        thisRowHasScore = false;
                                                    }
                                                }
                                            }
                                            catch { };
                                        }
                                    }
                                    if (thisRowHasScore)
                                    {
                                        denominator += Topics[i].Weight;
                                    }
                                }

                                if (denominator != 0)
                                {
                                    mScore = numerator / denominator;
                                    mHasScore = true;
                                }
                            }
                            catch { }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the translated HTML or plain text, not the Final text used by GetAnswerText; an
        /// unknown index gives an empty string. Requires an engine.
        /// </summary>
        public string GetOriginalAnswerText(int inAnsIdx)
        {
            string result = string.Empty;
            Answer ans;
            if (Answers.FindByIndex(inAnsIdx, out ans) != -1)
            {
                if (mEngine.UseHTML)
                {
                    result = ans.TranslatedHtmlText;
                }
                else
                {
                    result = ans.TranslatedText;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the Final text, in HTML or plain form according to the engine; empty when the
        /// index is not found.
        /// </summary>
        public string GetAnswerText(int inAnsIdx)
        {
            string result = string.Empty;
            Answer ans;
            if (Answers.FindByIndex(inAnsIdx, out ans) != -1)
            {
                if (mEngine.UseHTML)
                {
                    result = ans.FinalHtmlText;
                }
                else
                {
                    result = ans.FinalText;
                }
            }
            return result;
        }

        /// <summary>
        /// The cleanup flag is set even when the index is not found; PrepQuestion then clears
        /// programmatic text on all answers and topics.
        /// </summary>
        public void SetAnswerText(int inAnsIdx, string inText)
        {
            mShouldCleanProgramatic = true;
            Answer ans;
            if (Answers.FindByIndex(inAnsIdx, out ans) != -1)
            {
                ans.ProgramatticText = inText;
            }
        }

        public string GetOriginalTopicText(int inTopicIdx)
        {
            string result = string.Empty;
            Topic top;
            if (Topics.FindByIndex(inTopicIdx, out top) != -1)
            {
                if (mEngine.UseHTML)
                {
                    result = top.TranslatedHtmlText;
                }
                else
                {
                    result = top.TranslatedText;
                }
            }
            return result;
        }

        public string GetTopicText(int inTopicIdx)
        {
            string result = string.Empty;
            Topic top;
            if (Topics.FindByIndex(inTopicIdx, out top) != -1)
            {
                if (mEngine.UseHTML)
                {
                    result = top.FinalHtmlText;
                }
                else
                {
                    result = top.FinalText;
                }
            }
            return result;
        }

        /// <summary>
        /// Topic counterpart of SetAnswerText; it also marks programmatic texts for cleanup.
        /// </summary>
        public void SetTopicText(int inTopicIdx, string inText)
        {
            mShouldCleanProgramatic = true;
            Topic top;
            if (Topics.FindByIndex(inTopicIdx, out top) != -1)
            {
                top.ProgramatticText = inText;
            }
        }

        /// <summary>
        /// In HTML mode both texts come from the chapter (for an intro) or the question, using
        /// translated HTML when it is non-empty and otherwise plain text with newlines turned into
        /// &lt;br&gt;; for example, "a\nb" becomes "a&lt;br&gt;b". Otherwise the display text is
        /// RTF or plain according to UseRTF, read after mIgnoreRTF is cleared, and the plain text
        /// is always the translated text.
        /// </summary>
        public void ResetDisplayTexts()
        {
            this.mIgnoreRTF = false;
            if (mEngine != null && mEngine.UseHTML)
            {
                if (IsChapterInto == true && mChapter != null && mChapter.LogicChapter != null)
                {
                    mDisplayText = mDisplayTextPlain = mChapter.LogicChapter.TranslatedHtmlText != String.Empty ? mChapter.LogicChapter.TranslatedHtmlText : mChapter.LogicChapter.TranslatedText.Replace("\n", "<br>");
                }
                else
                {
                    mDisplayText = mDisplayTextPlain = mLogicQuestion.TranslatedHtmlText != String.Empty ? mLogicQuestion.TranslatedHtmlText : mLogicQuestion.TranslatedText.Replace("\n", "<br>");
                }
            }
            else
            {
                if (UseRTF)
                {
                    if (IsChapterInto == true && mChapter != null && mChapter.LogicChapter != null)
                        mDisplayText = mChapter.LogicChapter.TranslatedRtfText;
                    else
                        mDisplayText = mLogicQuestion.TranslatedRtfText;
                }
                else
                {
                    if (IsChapterInto == true && mChapter != null && mChapter.LogicChapter != null)
                        mDisplayText = mChapter.LogicChapter.TranslatedText;
                    else
                        mDisplayText = mLogicQuestion.TranslatedText;

                }
                if (IsChapterInto == true && mChapter != null && mChapter.LogicChapter != null)
                    mDisplayTextPlain = mChapter.LogicChapter.TranslatedText;
                else
                    mDisplayTextPlain = mLogicQuestion.TranslatedText;
            }
        }

        /// <summary>
        /// Reloads the texts and drops any programmatic override.
        /// </summary>
        protected internal void SetTextProps()
        {
            ResetDisplayTexts();
            mProgramaticText = string.Empty;
        }

        /// <summary>
        /// Prepares for a fresh run. It points the cache back at the original answer and drops the
        /// iteration dictionary so it reloads on next access. It then resets texts, clears
        /// programmatic answer and topic texts if any were set, and restores visibility to the
        /// design-hidden items, or null when none.
        /// </summary>
        internal void PrepQuestion()
        {
            mCACHESubjectAnswer_TOUCHMEANDDIE = mOriginalSubjectAnswer;
            mSubjectAnswers = null;

            SetTextProps();

            if (mShouldCleanProgramatic)
            {
                foreach (Answer ans in mLogicQuestion.Answers)
                {
                    ans.ProgramatticText = string.Empty;
                }

                foreach (Topic top in mLogicQuestion.Topics)
                {
                    top.ProgramatticText = string.Empty;
                }

                mShouldCleanProgramatic = false;
            }

            ResetInvisibleAnswers(true);
            ResetInvisibleTopics(true);
        }

        /// <summary>
        /// Only marks the answer null; its text stays unless a later call clears it.
        /// </summary>
        internal void ClearQuestionAnswerDueToBack()
        {
            if (!LogicQuestion.IsNoClearAnswerWhenGoingBack)
            {
                SetAnswerNull(true);
            }
        }

        #endregion

        #region Methods involving links

        /// <summary>
        /// sets the text using the format items that should be shown in the optional inParams.
        /// </summary>
        /// <param name="inParams">The list of format items (ordered). These are to replace
        /// {x} or {x}{y} in the original question text, in the order in which they are supposed
        /// to be shown.</param>
        internal void SetDisplayTextFormat(DVar[] inParams)
        {
            try
            {
                string result;

                if (mDisplayText != mDisplayTextPlain)
                {
                    result = mDisplayText;
                    result = result.Replace("\\{", "@_@1");
                    result = result.Replace("\\}", "@_@2");

                    result = result.Replace("{", "@_@3");
                    result = result.Replace("}", "@_@4");
                    result = result.Replace("@_@1", "{");
                    result = result.Replace("@_@2", "}");
                    DVar[] stringValues = null;
                    try
                    {
                        stringValues = new DVar[(inParams != null ? inParams.Length : 0)];
                        if (inParams != null)
                        {
                            int i = 0;
                            foreach (DVar dvar in inParams)
                            {
                                // Backslashes in string values are doubled before they go into the
                                // rich text; other value types are passed as they are.
                                if (dvar.Type == DVar.eVT.Str)
                                {
                                    stringValues[i++] = dvar.ToString().Replace("\\", "\\\\");
                                }
                                else
                                {
                                    stringValues[i++] = dvar;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // If preparing the values fails, the raw parameters are used instead.
                        stringValues = inParams;
                    }
                    result = string.Format(result, stringValues);
                    result = result.Replace("@_@3", "{");
                    result = result.Replace("@_@4", "}");
                    mDisplayText = result;
                    // The plain text is formatted separately with the original parameters. If this
                    // step throws, mDisplayText keeps the new rich result while mDisplayTextPlain
                    // stays as it was.
                    result = string.Format(mDisplayTextPlain, inParams);
                    mDisplayTextPlain = result;
                }
                else
                {
                    // When the texts are identical, the formatted result goes into
                    // ProgrammaticText, which DisplayText prefers, and mDisplayText is left
                    // untouched; format errors are swallowed.
                    result = string.Format(mDisplayTextPlain, inParams);
                    this.ProgrammaticText = result;
                }
            }
            catch 
            { 
            }
        } // SetDisplayTextFormat

        /// <summary>
        /// The base returns -5; subclasses override it to take part in navigation.
        /// </summary>
        public virtual int BeforeNavigating(IdxChangeEventArgs e)
        {
            return -5;
        }

        public virtual void AfterNavigating(IdxChangeEventArgs e)
        {
        }

        public virtual void GoToPage(IdxChangeEventArgs e)
        {
        }
#endregion

        /// <summary>
        /// Sorts only unpinned answers case-insensitively by FinalText and puts them back into the
        /// unpinned slots in order, leaving pinned answers in place. Example: [C, B pinned, A] has
        /// block [-1, 1, -1]; sorting gives [A, C], so the result is [A, B, C]. The sorted order is
        /// also written into the cached snapshot.
        /// </summary>
        internal void SortAnswers()
        {
            int[] block = null;
            Logic.Answer[] ans = null;
            bool hasGroups;
            GetOriginalAnswerOrder(out ans, out block, out hasGroups);

            List<SurveyToGo.Logic.Answer> al = new List<SurveyToGo.Logic.Answer>();
            int i = 0;
            foreach (Answer a in ans)
            {
                if (block[i++] == -1)
                {
                    al.Add(a); 
                }
            }

            al.Sort(this.CompareAnswer);
            int pos = 0;
            for (int j = 0; j < ans.Length; j++)
            {
                if (block[j] == -1)
                {
                    ans[j] = al[pos++];
                }
            }

            for (int j = 0; j < ans.Length; j++)
            {
                mLogicQuestion.Answers[j] = ans[j];
            }
        }

        /// <summary>
        /// string.Compare with ignoreCase true compares under the current culture.
        /// </summary>
        private int CompareAnswer(Logic.Answer left, Logic.Answer right)
        {
            return string.Compare(left.FinalText, right.FinalText, true); 
        }

        /// <summary>
        /// Topic counterpart of SortAnswers, with the same pinning and snapshot write-back.
        /// </summary>
        internal void SortTopics()
        {
            int[] block = null;
            Logic.Topic[] top = null;
            bool hasGroups;
            GetOriginalTopicOrder(out top, out block, out hasGroups);

            List<SurveyToGo.Logic.Topic> al = new List<SurveyToGo.Logic.Topic>();
            int i = 0;
            foreach (Topic a in top)
            {
                if (block[i++] == -1)
                {
                    al.Add(a);
                }
            }

            al.Sort(this.CompareTopic);
            int pos = 0;
            for (int j = 0; j < top.Length; j++)
            {
                if (block[j] == -1)
                {
                    top[j] = al[pos++];
                }
            }

            for (int j = 0; j < top.Length; j++)
            {
                mLogicQuestion.Topics[j] = top[j];
            }
        }

        private int CompareTopic(Logic.Topic left, Logic.Topic right)
        {
            return string.Compare(left.FinalText, right.FinalText, true);
        }

        /// <summary>
        /// -1 by default; subclasses override it to request a specific answer area size.
        /// </summary>
        public virtual int QuestionAnswerRequestedSize
        {
            get { return -1; }
        }

        public virtual int QuestionAnswerRequestedSizeWithSIP
        {
            get { return -1; }
        }
    }
}
