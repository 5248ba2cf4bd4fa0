/*
 * Builds a runtime tree that mirrors the survey's chapters and drives each chapter's lifecycle
 * during an interview. Construction recurses depth-first: each chapter builds its own questions, a
 * generated header first and then the included logic questions, and registers intro, closer,
 * jump-target and random-group data in the shared ExecuteEngineData before building its children.
 * During navigation, CanEnterChapter, StartChapter and EndChapter receive the chapter being left
 * or reached. Entrance and start logic go to the parents first, while ending goes from the child
 * upward, and all three stop at the first ancestor that also contains the other chapter. Iterating
 * chapters keep a cached iteration order and set the engine's current iteration chapter and ID
 * around each user-logic call. AddQuestionsToArray flattens the tree into question order and
 * shuffles sub-chapters where asked.
 */
using System;
using SurveyToGo.Logic;
using System.Collections.Generic;
using System.Collections;
using SurveyToGo.UserLogic.Interfaces;
namespace SurveyToGo.ExecuteEngines
{
    public class ExecuteChapter : IScorable
    {
        #region Accessors


        #region Scoring Methods and Properties
        public bool HasScore
        {
            get { return mHasScore; }
        }

        public decimal Score
        {
            get { return mScore; }
        }
        #endregion Scoring Methods and Properties

        /// <summary>
        /// Tick written by cyclic sub-chapter shuffling in AddQuestionsToArray; -1 until that runs.
        /// </summary>
        public int RandomChapterTick
        {
            get { return mRandomChapterTick; }
        }
        /// <summary>
        /// -1 until SetQuestionCyclicKey stores a value.
        /// </summary>
        public int RandomQuestionsTick
        {
            get { return mRandomQuestionsTick; }
        }
        /// <summary>
        /// Set at construction from the caller's flag and the chapter's QAOnly and
        /// DoNotShowToSurveyor settings, and passed on to every descendant.
        /// </summary>
        public bool WillNeverBeShown
        {
            get
            {
                return mChapterWillNeverBeShown;
            }
        }

        #region IScorable Members
        public string ScoreName
        {
            get { return mLogicChapter.ScoreName; }
        }

        /// <summary>
        /// A chapter has no question of its own, so IScorable consumers get -1 here.
        /// </summary>
        public int QuestionID
        {
            get { return -1; }
        }

        public int ChapterID
        {
            get { return this.ID; }
        }

        #endregion IScorable Members

        public ExecuteChapter Parent
        {
            get
            {
                return mParent;
            }
            set
            {
                mParent = value;
            }
        }

        public ExecuteQuestion ChapterIntroQuestion
        {
            get
            {
                return mChapterIntroQuestion;
            }
        }

        public int ID
        {
            get
            {
                return mLogicChapter.ID;
            }
        }

        /// <summary>
        /// Cached result of the last entrance evaluation, masked by Visible; CanEnterChapter reuses
        /// it when navigation stays inside this chapter's subtree.
        /// </summary>
        public bool ShouldEnter
        {
            get
            {
                return (mShouldEnter && Visible);
            }
        }

        public bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
        }

        public Chapter LogicChapter
        {
            get
            {
                return mLogicChapter;
            }
        }
        public ExecuteChapter[] Children
        {
            get
            {
                return mChildren;
            }
        }

        public ExecuteQuestion[] Questions
        {
            get
            {
                return mQuestions;
            }
        }

        #endregion

        #region Variables
        /// <summary>
        /// Set by BuildHierarchy when any child chapter belongs to a random group; it makes
        /// AddQuestionsToArray take the shuffling path even when RandomizeSubChapters is off.
        /// </summary>
        protected bool mHasRandomGroups = false;
        protected Chapter mLogicChapter;
        protected ExecuteChapter mParent;
        protected ExecuteChapter[] mChildren;
        protected ExecuteQuestion[] mQuestions;
        protected ExecuteQuestion mChapterIntroQuestion;
        private ExecuteEngine mEngine;
        protected int mSubTreeCount = -1;
        /// <summary>
        /// Starts true, so a chapter counts as enterable until an entrance evaluation says
        /// otherwise.
        /// </summary>
        protected bool mShouldEnter = true;

        protected bool mChapterWillNeverBeShown = false;
        protected IUserLogic mUserLogic;
        protected bool mVisible = true;

        private decimal mScore;
        private bool mHasScore;

        private int mRandomChapterTick = -1;
        private int mRandomQuestionsTick = -1;

        /// <summary>
        /// Iteration IDs in run order. GenerateIterations builds them lazily, and they are kept
        /// until Reset, so the entrance check, StartChapter and EndChapter all walk the same order.
        /// </summary>
        private int[] mIterationsToRun;


        #endregion



        #region Methods
        /// <summary>
        /// Registers named-score chapters with the engine, then builds this chapter's questions
        /// before recursing into its children, so header indexes and registrations in ioEEData
        /// follow depth-first pre-order.
        /// </summary>
        internal ExecuteChapter(Chapter inLogicChapter, ExecuteChapter inParent, ExecuteEngine inEngine, ExecuteEngineData ioEEData,IUserLogic inUserLogic,bool inDoNotShowChapter)
        {
            this.mLogicChapter = inLogicChapter;
            this.mParent = inParent;
            this.mEngine = inEngine;
            this.mUserLogic = inUserLogic;

            if ((mLogicChapter.ScoreName != null)&&(mLogicChapter.ScoreName!=string.Empty))
            {
                this.mEngine.ListOfNamedScores.Add(this);                
            }
            this.mChapterWillNeverBeShown =inDoNotShowChapter||inLogicChapter.QAOnly||inLogicChapter.DoNotShowToSurveyor;
            BuildQuestions(ioEEData,this.mChapterWillNeverBeShown);
            List<ExecuteChapter> childrenList = new List<ExecuteChapter>();
            BuildHierarchy(childrenList, ioEEData,mChapterWillNeverBeShown);
            mChildren = childrenList.ToArray(); 
            
        }

        /// <summary>
        /// Produces mQuestions with the generated chapter header at index 0, followed by every
        /// logic question that is not excluded, or by all of them when ioEEData.mIncludeExcluded is
        /// set. It records side data for each question in ioEEData.
        /// </summary>
        internal void BuildQuestions(ExecuteEngineData ioEEData, bool inDoNotShowChapter)
        {
            List<ExecuteQuestion> questionsList=new List<ExecuteQuestion>();

            Chapter tChapter = this.mLogicChapter;
            // Each header takes the next shared intro index, so headers are numbered in
            // construction order across the whole tree.
            Question tQues = Question.CreateChapterHeader(tChapter, ioEEData.mChapterIntroIdx++);

            int tRandomGroup = -1;
            if (this.LogicChapter.RandomizeQuestions)
            {
                // A fresh group id comes from decrementing the shared counter, so each
                // question-randomizing chapter gets its own negative id; -1 is treated as no group
                // further down.
                tRandomGroup = --ioEEData.mInternalRandomGroup;
                ExecuteEngineData.ChapterQuestionRandomGroupInfo tTempInfo = new ExecuteEngineData.ChapterQuestionRandomGroupInfo();
                tTempInfo.Chapter = this;
                tTempInfo.RandomizeCyclic = LogicChapter.CyclicRandomizeQuestions;
                ioEEData.mChapterQuestionRandomGroupInfo.Add(tRandomGroup, tTempInfo);
            }

            ExecuteQuestion tQuestion = this.mEngine.CreateExecuteQuestion(tQues, inDoNotShowChapter);

            // The header is tagged and bound to this chapter before Init runs. It is registered in
            // mChapterIntros under the chapter ID and stays first in the list.
            this.mChapterIntroQuestion = tQuestion;
            tQuestion.IsChapterInto = true;
            tQuestion.Chapter = this;
            tQuestion.Init(this.mEngine);
            ioEEData.mChapterIntros.Add(this.mLogicChapter.ID, tQues.mIdx);
            questionsList.Add(tQuestion);
            ExecuteQuestion tLastQuestion = null;

            foreach (Question tLQ in this.mLogicChapter.Questions)
            {
                if ((!tLQ.mExcluded) || ioEEData.mIncludeExcluded)
                {
                    tQuestion = mEngine.CreateExecuteQuestion(tLQ, inDoNotShowChapter);
                    tQuestion.Init(this.mEngine);
                    tQuestion.Chapter = this;
                    questionsList.Add(tQuestion);
                    tQuestion.IsBucketQuestion = this.mEngine.IsQuestionInBuckets(tQuestion);
                    tLastQuestion = tQuestion;
                    tQuestion.HasJumpRules = this.mEngine.QuestionHasJumpRules(tQuestion);

                    int[] tQIdx;
                    int[] tCIds;

                    mEngine.GetJumpToArray(tQuestion, out tQIdx, out tCIds);
                    // Jump-target question indexes outside the survey's question list are ignored,
                    // while target chapter IDs are recorded without a range check.
                    foreach (int idx in tQIdx)
                    {
                        if ((idx >= 0) && (idx < this.LogicChapter.Survey.Questions.Count))
                        {
                            ioEEData.mJumpToQuestions[idx] = true;
                        }
                    }
                    foreach (int idx in tCIds)
                    {
                        ioEEData.mJumpToChapterIds[idx] = true;
                    }

                    if (tQuestion.LogicQuestion.IncludeInSelectedAnswers)
                    {
                        ioEEData.mSelectedQuestions.Add(tQuestion);
                    }

                    // Questions of a randomizing chapter join its group unless they are marked
                    // DoNotRandom; this writes to the shared logic Question objects.
                    if ((tRandomGroup != -1) && !(tQuestion.LogicQuestion.DoNotRandom))
                    {
                        tQuestion.LogicQuestion.Randomed = true;
                        tQuestion.LogicQuestion.RandomGroup = tRandomGroup;
                    }

                }
            }
            // Only the last included question closes the chapter, so a chapter whose questions
            // were all excluded registers no closer.
            if (tLastQuestion != null)
            {
                ioEEData.mChapterClosers.Add(this.mLogicChapter.ID, tLastQuestion);

            }
            
            this.mQuestions = questionsList.ToArray();
        }



        /// <summary>
        /// Registers this chapter by ID, then constructs one child per logic sub-chapter. Each
        /// child's constructor recurses further and inherits inDoNotShowChapter.
        /// </summary>
        internal void BuildHierarchy(List<ExecuteChapter> ioList, ExecuteEngineData ioEEData,bool inDoNotShowChapter)
        {
            ioEEData.mChapterIDsToExecuteChapters.Add(this.ID, this);
            foreach (Chapter tLC in this.mLogicChapter.Chapters)
            {
                // A single grouped child is enough to mark this chapter as having random groups.
                this.mHasRandomGroups = mHasRandomGroups || (tLC.Randomed && (tLC.RandomGroup != -1));
                ExecuteChapter tChapter = new ExecuteChapter(tLC, this, this.mEngine, ioEEData,this.mUserLogic,inDoNotShowChapter);
                ioList.Add(tChapter);
            }
        }

        #region IteorOverrideMethods
        /// <summary>
        /// Returns true when inChapter is this chapter or lies anywhere below it, found by walking
        /// inChapter's parent chain and comparing IDs; null gives false. For this = A and inChapter
        /// = C with C under B under A, the walk checks C, then B, then matches A.
        /// </summary>
        protected bool IsAncestor(ExecuteChapter inChapter)
        {
            bool retVal = false;
            if (inChapter!= null)
            {
                retVal = ((inChapter.ID == this.ID) || this.IsAncestor(inChapter.Parent));
            }
            return retVal;
        }

        /// <summary>
        /// The four wrappers below call the user-logic iteration rule or script for this chapter ID
        /// and report any error text through the engine. Callers set the engine's current iteration
        /// ID first, so each rule sees the candidate iteration.
        /// </summary>
        private bool ShouldBreakIteration()
        {
            String tError;
            bool retVal = mUserLogic.BreakIteration(this.ID, out tError);
            if (!String.IsNullOrEmpty(tError))
            {
                this.mEngine.DoEmulatorMessage(this, "Error in Break Iteration Rule: " + tError);
            }
            return retVal;
        }

        private bool ShouldEnterIteration()
        {
            String tError;
            bool retVal = mUserLogic.EnterIteration(this.ID, out tError);
            if (!String.IsNullOrEmpty(tError))
            {
                this.mEngine.DoEmulatorMessage(this, "Error in Enter Iteration Rule: " + tError);
            }
            return retVal;
        }

        private void RunEndIteration()
        {
            string tError;
            this.mUserLogic.IterationEndScript(this.ID, out tError);
            if (!String.IsNullOrEmpty(tError))
            {
                this.mEngine.DoEmulatorMessage(this, "Error in End Iteration Script: " + tError);
            }
        }

        private void RunStartIteration()
        {
            string tError;
            this.mUserLogic.IterationStartScript(this.ID, out tError);
            if (!String.IsNullOrEmpty(tError))
            {
                this.mEngine.DoEmulatorMessage(this, "Error in Start Iteration Script: " + tError);
            }
        }

        /// <summary>
        /// Re-evaluates whether this chapter may be entered when arriving from inSourceChapter
        /// outside its subtree. Coming from inside, the stored result is returned unchanged.
        /// </summary>
        protected bool RunEntranceRule(ExecuteChapter inSourceChapter)
        {
            if (!IsAncestor(inSourceChapter))
            {
                // Parents are evaluated first; a skipped parent makes this chapter skip without
                // running its own rule.
                if (Parent != null)
                {
                    mShouldEnter = Parent.RunEntranceRule(inSourceChapter);
                }
                if (mShouldEnter)
                {
                    string tError;
                    eEnterChapterResult tRetVal = mUserLogic.EnterChapter(this.mLogicChapter.ID, out tError);
                    if (!String.IsNullOrEmpty(tError))
                    {
                        this.mEngine.DoEmulatorMessage(this, "Error in Chapter Entrance Rule: " + tError);
                    }
                    // Any result other than eecrSkip counts as entering.
                    mShouldEnter = (tRetVal != eEnterChapterResult.eecrSkip);

                    // An iterating chapter is entered only if some iteration passes its enter rule
                    // before any break rule fires. For order [4, 8], if 4 fails and 8 passes, the
                    // chapter is entered.
                    if (mShouldEnter && mLogicChapter.HasIteration && mLogicChapter.UseIterationEngine)
                    {
                        mEngine.SetCurrIterationChapter(mLogicChapter);
                        if (mIterationsToRun == null)
                        {
                            this.GenerateIterations();
                        }

                        int tIdx = 0;
                        bool tChapterClosed = false;
                        while (tIdx < mIterationsToRun.Length)
                        {
                            int tIterationID = mIterationsToRun[tIdx++];
                            mEngine.SetCurrentIterationID(tIterationID);
                            if (ShouldBreakIteration()) break;
                            if (ShouldEnterIteration())
                            {
                                tChapterClosed = true;
                                break;
                            }
                        }
                        // The iteration context is cleared afterwards, because no iteration has
                        // actually started yet.
                        mEngine.SetCurrentIterationID(-1);
                        mEngine.SetCurrIterationChapter(null);
                        tIdx = 0;
                        if (!tChapterClosed)
                        {
                            mShouldEnter = false;
                        }
                    }
                }
            }
            return this.ShouldEnter;
        }

        /// <summary>
        /// Returns true when inParentToCheck has the ID of this chapter or of any ancestor, checked
        /// by recursing up to the root first.
        /// </summary>
        protected bool IsChapterParentOfMine(ExecuteChapter inParentToCheck)
        {
            bool tRetVal = false;
            if (this.Parent != null)
            {
                tRetVal = Parent.IsChapterParentOfMine(inParentToCheck);
            }
            if (this.ID != inParentToCheck.ID)
            {
                return tRetVal;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Dropping the cached order makes the next entrance, start or end call regenerate it,
        /// shuffling again if the chapter randomizes iterations.
        /// </summary>
        public void Reset()
        {
            mIterationsToRun = null;
        }

        /// <summary>
        /// With no previous chapter the full entrance chain runs. When the last chapter is this one
        /// or lies below it, the stored ShouldEnter is returned without re-running any rules.
        /// </summary>
        public bool CanEnterChapter(ExecuteChapter inLastChapter)
        {
            bool tResult = this.ShouldEnter;
            if (inLastChapter == null)
            {
                tResult = RunEntranceRule(inLastChapter);
            }
            else if (inLastChapter.ID != this.mLogicChapter.ID && !IsAncestor(inLastChapter))
            {
                tResult = RunEntranceRule(inLastChapter);
            }
            return tResult;
        }

        /// <summary>
        /// Does nothing when no user logic was supplied; script errors are sent to the emulator
        /// message, as in RunEndScript.
        /// </summary>
        private void RunStartScript()
        {
            if (this.mUserLogic != null)
            {
                string tError;
                this.mUserLogic.StartChapter(this.mLogicChapter.ID, out tError);
                if (!String.IsNullOrEmpty(tError))
                {
                    this.mEngine.DoEmulatorMessage(this, "Error in Start Chapter Script: " + tError);
                }
            }
        }

        private void RunEndScript()
        {
            if (this.mUserLogic != null)
            {
                string tError;
                this.mUserLogic.EndChapter(this.mLogicChapter.ID, out tError);
                if (!String.IsNullOrEmpty(tError))
                {
                    this.mEngine.DoEmulatorMessage(this, "Error in End Chapter Script: " + tError);
                }
            }
        }

        public override string ToString()
        {
            return this.LogicChapter.ToString() + " " + this.ID.ToString();
        }


        /// <summary>
        /// Closes this chapter when navigation leaves its subtree for inDestChapter, then lets the
        /// parent do the same. Chapters therefore end innermost first, and children's scores are
        /// computed before their parent's. An iterating chapter first tries to move to its next
        /// iteration and ends only when none is taken. Going back out of an iterating chapter runs
        /// nothing for it or its parents.
        /// </summary>
        public void EndChapter(ExecuteChapter inDestChapter, int inFirstNavigateVal, bool inGoingBack,ref int ioNextIterationId)
        {
            if (!IsAncestor(inDestChapter))
            {
                if (!LogicChapter.HasIteration || !LogicChapter.UseIterationEngine)
                {
                    this.mEngine.Display(ExecuteEngine.eDisplayEvent.ChapterEnd, this);
                    CalcScore();
                    RunEndScript();
                    if (Parent != null)
                    {
                        Parent.EndChapter(inDestChapter, inFirstNavigateVal, inGoingBack, ref ioNextIterationId);
                    }

                }
                else if (LogicChapter.HasIteration && !inGoingBack && LogicChapter.UseIterationEngine)
                {
                    bool tNewIteration = false;
                    mEngine.SetCurrIterationChapter(LogicChapter);
                    if (mIterationsToRun == null)
                    {
                        this.GenerateIterations();
                    }

                    // The search for the next iteration starts just after the current one. For
                    // order [7, 3, 9] and current 3, IndexOf gives 1 and the first candidate is 9;
                    // with no current iteration (-1) the search starts at the beginning.
                    int tCurrIterID = mEngine.GetCurrentIterationID();
                    int tIdxInIterArray = 0;
                    if (tCurrIterID != -1)
                    {
                        tIdxInIterArray = Array.IndexOf(mIterationsToRun, tCurrIterID) + 1;
                    }

                    int tWorkingIterationID = tCurrIterID;

                    // Only these forward-style navigation values look for another iteration; any
                    // other value goes straight to ending the chapter.
                    if ((inFirstNavigateVal == Question.kJumpInfo_Next) || (inFirstNavigateVal == Question.kJumpInfo_None) || (inFirstNavigateVal == Question.kJumpInfo_Submit) || (inFirstNavigateVal == 0))
                    {
                        while (tIdxInIterArray < mIterationsToRun.Length)
                        {
                            int tIterationID = mIterationsToRun[tIdxInIterArray++];
                            mEngine.SetCurrentIterationID(tIterationID);

                            if (ShouldBreakIteration()) break;
                            if (ShouldEnterIteration())
                            {
                                tNewIteration = true;
                                // The iteration being left is restored as current so its end
                                // script runs in its own context. The new ID goes back to the
                                // caller through ioNextIterationId, and the chapter stays open.
                                mEngine.SetCurrentIterationID(tWorkingIterationID);

                                RunEndIteration();

                                ioNextIterationId = tIterationID;
                                break;
                            }

                        }
                    }
                    // No further iteration was taken: end the current one, clear the iteration ID,
                    // then end the chapter the way a non-iterating chapter ends.
                    if (!tNewIteration)
                    {
                        mEngine.SetCurrentIterationID(tWorkingIterationID);
                        RunEndIteration();
                        mEngine.SetCurrentIterationID(-1);
                        this.mEngine.Display(ExecuteEngine.eDisplayEvent.ChapterEnd, this);
                        CalcScore();
                        RunEndScript();
                        if (Parent != null)
                        {
                            Parent.EndChapter(inDestChapter, inFirstNavigateVal, inGoingBack, ref ioNextIterationId);
                        }
                        mEngine.SetCurrIterationChapter(null);
                    }
                }
            }
        }


        /// <summary>
        /// Computes a weighted average over children with a non-zero OldWeight and questions with a
        /// non-zero Weight, counting only scored items unless ScoreForUnanswered is set. A child
        /// with weight 2 and score 80 plus a question with weight 1 and score 50 give (160 + 50) /
        /// 3 = 70. Child scores are read as last computed. When the total weight is zero, or the
        /// chapter has neither a ScoreName nor an OldWeight, HasScore stays false and Score stays
        /// 0.
        /// </summary>
        public void CalcScore()
        {
            mScore = new decimal(0);
            mHasScore = false;

            if (((LogicChapter.ScoreName != null) && (LogicChapter.ScoreName != string.Empty)) || (LogicChapter.OldWeight != 0))
            {
                int tTotalWeight = 0;
                decimal tWeightedScore = new decimal(0);

                bool tScoreForUnanswered = LogicChapter.ScoreForUnanswered;

                foreach (ExecuteChapter tCh in this.Children)
                {
                    if (tCh.LogicChapter.OldWeight != 0)
                    {
                        if (tCh.HasScore || tScoreForUnanswered)
                        {                      
                            tTotalWeight += tCh.LogicChapter.OldWeight;
                            tWeightedScore += tCh.LogicChapter.OldWeight * tCh.Score;
                        }
                    }
                }
                foreach (ExecuteQuestion tQ in this.Questions)
                {
                    if (tQ.LogicQuestion.Weight != 0)
                    {
                        if (tQ.HasScore||tScoreForUnanswered)
                        {                  
                            tTotalWeight += tQ.LogicQuestion.Weight;
                            tWeightedScore += tQ.LogicQuestion.Weight * tQ.Score;
                        }
                    }
                }
                if (tTotalWeight != 0)
                {
                    mScore = tWeightedScore / tTotalWeight;
                    mHasScore = true;
                }
            }
        }

        /// <summary>
        /// Opens this chapter and any ancestors not yet open when navigation arrives from outside
        /// its subtree; parents start first, so start events run outermost first.
        /// </summary>
        public void StartChapter(ExecuteChapter inSourceChapter, bool inGoingBack)
        {
            if (!IsAncestor(inSourceChapter))
            {
                if (!LogicChapter.HasIteration || !LogicChapter.UseIterationEngine)
                {
                    if (Parent != null)
                    {
                        Parent.StartChapter(inSourceChapter, inGoingBack);
                    }
                    this.mEngine.Display(ExecuteEngine.eDisplayEvent.ChapterStart, this);
                    RunStartScript();
                }
                else if (LogicChapter.HasIteration && LogicChapter.UseIterationEngine)
                {
                    // Going back into an iterating chapter only sets it as the engine's iteration
                    // chapter; no start events run.
                    mEngine.SetCurrIterationChapter(LogicChapter);
                    if (!inGoingBack) // only run iterations when moving forward
                    {
                        if (mIterationsToRun == null)
                        {
                            this.GenerateIterations();
                        }

                        int tIdx = 0;
                        // If no iteration passes its enter rule, the chapter is not started.
                        while (tIdx < mIterationsToRun.Length)
                        {
                            int tIterationID = mIterationsToRun[tIdx++];
                            mEngine.SetCurrentIterationID(tIterationID);

                            // A break rule ends the search without starting this chapter or its
                            // parents.
                            if (ShouldBreakIteration()) return;
                            if (ShouldEnterIteration())
                            {
                                if (Parent != null)
                                {
                                    Parent.StartChapter(inSourceChapter, inGoingBack);
                                }
                                this.mEngine.Display(ExecuteEngine.eDisplayEvent.ChapterStart, this);
                                RunStartScript();
                                // The parent's StartChapter may set its own iteration chapter and
                                // ID, so this chapter's are restored before its iteration start
                                // script runs.
                                mEngine.SetCurrentIterationID(tIterationID);
                                RunStartIteration();
                                mEngine.SetCurrIterationChapter(LogicChapter);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the chapter's direct iteration IDs and shuffles them in place with the engine's
        /// random source if requested. The engine can then supply a user-defined order, which
        /// replaces the current one only when it has the same length.
        /// </summary>
        private void GenerateIterations()
        {
            mIterationsToRun = LogicChapter.GetDirectIterationIDs();
            if (LogicChapter.RandomizeIterations)
            {
                BaseArrayRandomizer<int>.Randomize(mIterationsToRun, mEngine.Rand);
            }

            int[] tUserOrder = mEngine.GetUserIterationOrder(mIterationsToRun, this);

            if ((tUserOrder != null) && (mIterationsToRun != null) && (tUserOrder.Length == mIterationsToRun.Length))
            {
                mIterationsToRun = tUserOrder;
            }

        }
          
        public bool WasFilled
        {
            get
            {
                return mEngine.ChapterWasFilled(this.ID);
            }
        }

        #region GetIsCompleted
        /// <summary>
        /// Convenience overload that discards the triviality flag.
        /// </summary>
        public bool GetIsCompleted(bool inWithChildChapters)
        {
            bool tIsTrivial;

            return this.GetIsCompleted(inWithChildChapters, out tIsTrivial);
        }

        /// <summary>
        /// Scans the questions, header included, up to the first one that is neither completed nor
        /// never shown; outIsTrivial covers only the questions scanned. For [complete and trivial,
        /// incomplete and not trivial, ...] the result is false with trivial false, and later
        /// questions are not examined. Child chapters are checked the same way only when all of
        /// this chapter's own questions are complete. A chapter with nothing to check counts as
        /// complete and trivial.
        /// </summary>
        public bool GetIsCompleted(bool inWithChildChapters, out bool outIsTrivial)
        {
            bool outCompleted = true;
            outIsTrivial = true;

            // go through and look for the first uncompleted question

            for (int idx = 0; (outCompleted && (idx < this.Questions.Length)); idx++)
            {
                ExecuteQuestion tEQ = this.Questions[idx];
                outIsTrivial = outIsTrivial && tEQ.IsTrivial;
                outCompleted = ( tEQ.Completed || tEQ.QuestionWillNeverBeShown);
            }
           
            if (outCompleted)
            {
                if (inWithChildChapters)
                {
                    for (int idx = 0; (outCompleted && (idx < this.Children.Length)); idx++)
                    {
                        ExecuteChapter tECh = this.Children[idx];
                        bool tTriv;
                        outCompleted = tECh.GetIsCompleted(true, out tTriv);
                        // Triviality stays true only while every checked child is trivial.
                        outIsTrivial = (outIsTrivial)?tTriv:outIsTrivial;
                    }
                }
            }
            
            return outCompleted;
        }

        /// <summary>
        /// Builds a breadcrumb by recursing to the root, which contributes an empty string. A
        /// non-root chapter relies on its Parent here. Chapters flagged
        /// DoNotIncludeChapterInChapterUIPath pass their parent's path through unchanged.
        /// </summary>
        public string GetChapterFullPath()
        {
            string chapterFullPath = string.Empty;
            if (!LogicChapter.IsRoot)
            {
                string tPath = Parent.GetChapterFullPath();
                if (!LogicChapter.DoNotIncludeChapterInChapterUIPath)
                {
                    if (!String.IsNullOrEmpty(tPath))
                    {
                        tPath = tPath + " > ";
                    }
                    chapterFullPath = tPath +LogicChapter.TranslateName;
                    // The engine's current iteration name either replaces each $IterName token in
                    // the whole path built so far or is appended in parentheses. With iteration
                    // name "2", "Household > Member $IterName" becomes "Household > Member 2",
                    // while a name without the token gives "Household > Member (2)".
                    if (!LogicChapter.DoNotIncludeIteartionName && LogicChapter.HasIteration && mEngine.GetCurrentIterationID() != -1)
                    {
                        string tIterName = LogicChapter.GetIterationName(mEngine.GetCurrentIterationID(), string.Empty);
                        if (chapterFullPath.IndexOf("$IterName") != -1)
                        {

                            chapterFullPath = chapterFullPath.Replace("$IterName", tIterName);
                        }
                        else
                        {
                            chapterFullPath = chapterFullPath + " ("+tIterName+")";
                        }

                    }
                }
                else
                {
                    chapterFullPath = tPath;
                }
            }
            return chapterFullPath;
        }


        /// <summary>
        /// Appends this chapter's questions, then each child's in turn, depth-first. Returns true
        /// when this chapter or any descendant went through the shuffling branch.
        /// </summary>
        internal bool AddQuestionsToArray(ArrayList ioQuestions)
        {
            bool retVal = false;
            ioQuestions.AddRange(this.mQuestions);

            if (this.LogicChapter.RandomizeSubChapters || this.mHasRandomGroups)
            {
                List<int> tIdxList = new List<int>();
                ArrayList tChildArray = new ArrayList();
                Dictionary<int, List<ExecuteChapter>> tRandLists = new Dictionary<int, List<ExecuteChapter>>();
                bool tAllRandom = this.LogicChapter.RandomizeSubChapters;

                int tIdx = 0;
                // Each child gets one slot. Fixed children stay in place, while shuffled ones
                // leave their group key as a placeholder and their slot index in tIdxList. Under
                // RandomizeSubChapters every child not marked DoNotRandom shares key -1; otherwise
                // a child's own RandomGroup is its key.
                foreach (ExecuteChapter tChapter in this.Children)
                {
                    int tChGrp = -1;
                    bool tRandomize = false;

                    if (tAllRandom && !tChapter.LogicChapter.DoNotRandom)
                    {
                        tChGrp = -1;
                        tRandomize = true;
                    }
                    else if (tChapter.LogicChapter.Randomed && (tChapter.LogicChapter.RandomGroup != -1))
                    {
                        tRandomize = true;
                        tChGrp = tChapter.LogicChapter.RandomGroup;
                    }
                    if (tRandomize)
                    {
                        List<ExecuteChapter> tChArray;
                        if (!tRandLists.TryGetValue(tChGrp, out tChArray) || (tChArray == null))
                        {
                            tChArray = new List<ExecuteChapter>();
                            tRandLists[tChGrp] = tChArray;
                        }
                        tChArray.Add(tChapter);
                        tIdxList.Add(tIdx);
                        tChildArray.Add(tChGrp);
                    }
                    else
                    {
                        tChildArray.Add(tChapter);
                    }
                    tIdx++;
                }


                // Each group is shuffled, then its placeholders are filled from it in slot order,
                // so children only trade places with others of the same group. Children A, B(5),
                // C, D(5) give slots A, 5, C, 5; if group 5 shuffles to [D, B], the order becomes
                // A, D, C, B.
                if (tIdxList.Count > 0)
                {
                    foreach (List<ExecuteChapter> tChLst in tRandLists.Values)
                    {
                        if (this.mLogicChapter.CyclicRandomizeSubChapters)
                        {
                            // Each cyclic shuffle writes mRandomChapterTick, so with several
                            // groups it keeps the value from the last group processed.
                            ListRandomizer<ExecuteChapter>.CyclicRandomize(tChLst, mEngine.Rand, out mRandomChapterTick);
                        }
                        else
                        {
                            ListRandomizer<ExecuteChapter>.Randomize(tChLst, mEngine.Rand);
                        }
                    }

                    foreach (int tPosIdx in tIdxList)
                    {
                        int tGroupId = (int)tChildArray[tPosIdx];
                        List<ExecuteChapter> tRandList = tRandLists[tGroupId];
                        tChildArray[tPosIdx] = tRandList[0];
                        tRandList.RemoveAt(0);
                    }
                }
                foreach (ExecuteChapter tChapter in tChildArray)
                {
                    // The child call comes first in the OR, so every child is always visited.
                    retVal = (tChapter.AddQuestionsToArray(ioQuestions)) || retVal;

                }

                retVal = true;

            }
            else
            {
                foreach (ExecuteChapter tChapter in this.Children)
                {
                    retVal = (tChapter.AddQuestionsToArray(ioQuestions)) || retVal;
                }
            }
            return retVal;
        }

        internal void SetQuestionCyclicKey(int inKey)
        {
            mRandomQuestionsTick = inKey;
        }

        #endregion GetIsCompleted
        #endregion Methods
    }
}
