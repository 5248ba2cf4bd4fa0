using System;
using SurveyToGo.Logic;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// One navigation request and its outcome. The navigator or the engine builds it through the
    /// Create* methods, UpdatePageIndex moves according to NavDir, and the handlers write back
    /// Cancel, the reason a page could not be left, the quota message and the new index.
    /// Indices given to the navigator (NewIndex, DisplayIdx) are 1-based; for JumpToPageIdx
    /// NewIndex is the 0-based page index.
    /// </summary>
    public class IdxChangeEventArgs : EventArgs
    {
        private eNavDir mNavDir = eNavDir.Next;
        private int mNewIndex = 0;
        private int mDisplayIdx = 0;
        private bool mFwd = true;
        private bool mRefresh = false;
        private bool mCancel = false;
        private bool mCantExitPage = false;
        private bool mIterJump = false;
        private bool mCanFwd = false;
        private bool mCanRwd = false;
        private bool mForceAutoAdvance = false;
        private bool mDoNotShowAnyMessage = false;
        private bool mNonDefaultMessage = false;
        private string mReason = String.Empty;
        private string mLogDescription = String.Empty;
        private string mMessage = null;
        private Chapter mChapterToJumpTo = null;
        private Question mQuestionToJumpTo = null;

        private IdxChangeEventArgs()
        {
        }

        #region Factories
        /// <summary>
        /// A plain move to the next page.
        /// </summary>
        public static IdxChangeEventArgs CreateEmptyArgs()
        {
            return new IdxChangeEventArgs();
        }

        /// <summary>
        /// Used when no page is showing yet: moves forward onto the first page.
        /// </summary>
        public static IdxChangeEventArgs CreateStartOfSurveyEventArg()
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.Next;
            args.mNewIndex = 1;
            return args;
        }

        /// <summary>
        /// inCurrPage is the 1-based number of the page showing now.
        /// </summary>
        public static IdxChangeEventArgs CreateNextEventArgs(int inCurrPage)
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.Next;
            args.mNewIndex = inCurrPage + 1;
            return args;
        }

        /// <summary>
        /// inCurrPage is the 1-based number of the page showing now.
        /// </summary>
        public static IdxChangeEventArgs CreatePrevEventArgs(int inCurrPage)
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.Back;
            args.mFwd = false;
            args.mNewIndex = inCurrPage - 1;
            return args;
        }

        /// <summary>
        /// Jumps to the 0-based page inPageIdx.
        /// </summary>
        public static IdxChangeEventArgs CreatePageIdxEventArgs(int inPageIdx, string inLogDescription)
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.JumpToPageIdx;
            args.mNewIndex = inPageIdx;
            args.mLogDescription = inLogDescription;
            return args;
        }

        public static IdxChangeEventArgs CreateQuestionEventArgs(Question inQuestion)
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.JumpToQuesIdx;
            args.mQuestionToJumpTo = inQuestion;
            return args;
        }

        public static IdxChangeEventArgs CreateChapterEventArgs(Chapter inChapter)
        {
            return CreateChapterEventArgs(inChapter, false);
        }

        /// <summary>
        /// inIterJump marks the restart of an iteration chapter: the page being left is not
        /// validated and its questions are not ended again.
        /// </summary>
        public static IdxChangeEventArgs CreateChapterEventArgs(Chapter inChapter, bool inIterJump)
        {
            IdxChangeEventArgs args = new IdxChangeEventArgs();
            args.mNavDir = eNavDir.JumpToChapter;
            args.mChapterToJumpTo = inChapter;
            args.mIterJump = inIterJump;
            return args;
        }
        #endregion

        public eNavDir NavDir
        {
            get { return mNavDir; }
            set { mNavDir = value; }
        }

        public int NewIndex
        {
            get { return mNewIndex; }
            set { mNewIndex = value; }
        }

        public int DisplayIdx
        {
            get { return mDisplayIdx; }
            set { mDisplayIdx = value; }
        }

        public bool Fwd
        {
            get { return mFwd; }
            set { mFwd = value; }
        }

        /// <summary>
        /// The page is to be rendered again even when the index did not change.
        /// </summary>
        public bool Refresh
        {
            get { return mRefresh; }
            set { mRefresh = value; }
        }

        public bool Cancel
        {
            get { return mCancel; }
            set { mCancel = value; }
        }

        /// <summary>
        /// Set by the engine when a question on the page blocks leaving it; Reason then tells why.
        /// </summary>
        public bool CantExitPage
        {
            get { return mCantExitPage; }
            set { mCantExitPage = value; }
        }

        public string Reason
        {
            get { return mReason; }
            set { mReason = value; }
        }

        /// <summary>
        /// The line written to the emulator log for this move; empty writes none.
        /// </summary>
        public string LogDescription
        {
            get { return mLogDescription; }
            set { mLogDescription = value; }
        }

        public bool IterJump
        {
            get { return mIterJump; }
        }

        public Chapter ChapterToJumpTo
        {
            get { return mChapterToJumpTo; }
        }

        public Question QuestionToJumpTo
        {
            get { return mQuestionToJumpTo; }
        }

        /// <summary>
        /// Forward and back stay possible on a page beyond what the index alone allows.
        /// </summary>
        public bool CanFwd
        {
            get { return mCanFwd; }
        }

        public bool CanRwd
        {
            get { return mCanRwd; }
        }

        /// <summary>
        /// An answer asks to move on even when the page holds more than one question.
        /// </summary>
        public bool ForceAutoAdvance
        {
            get { return mForceAutoAdvance; }
            set { mForceAutoAdvance = value; }
        }

        /// <summary>
        /// The quota message to show; null shows the survey's default text.
        /// </summary>
        public string Message
        {
            get { return mMessage; }
            set { mMessage = value; }
        }

        /// <summary>
        /// Message is the survey's own text rather than the engine's default one.
        /// </summary>
        public bool NonDefaultMessage
        {
            get { return mNonDefaultMessage; }
            set { mNonDefaultMessage = value; }
        }

        /// <summary>
        /// The survey logic handled the quota itself, so no message is shown.
        /// </summary>
        public bool DoNotShowAnyMessage
        {
            get { return mDoNotShowAnyMessage; }
            set { mDoNotShowAnyMessage = value; }
        }
    }
}
