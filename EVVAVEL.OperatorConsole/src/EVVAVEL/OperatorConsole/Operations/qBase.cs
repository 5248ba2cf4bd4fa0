using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Operations
{
    /// <summary>
    /// The viewer of one question's answer in a result (free text, multiple selection, attachments ...):
    /// Init fills it from the answer (DoInitData), SaveChanges writes the edits back (DoSaveChanges).
    /// </summary>
    public class qBase : UserControl
    {
        #region Members
        protected IResult mResult;
        protected IResultAnswer mResultAnswer;
        protected IQuestion mQuestion;
        protected IResultAttachments mAttachments;
        protected bool mAllowEdit;
        /// <summary>Set by a viewer that only browses: the user's changes are undone (qMultiSelect).</summary>
        protected bool mIgnoreAnswerChanges;
        /// <summary>Set when the answer is to be removed on save.</summary>
        protected bool mClearResultAnswer;
        /// <summary>The topic of a multi-topic question the viewer shows; -1 for the whole answer.</summary>
        protected int mTopicIdx = -1;
        private bool mIsDirty;
        #endregion

        public event EventHandler Dirty;

        /// <summary>Shows the answer (of the topic inTopicIdx, -1 for all) of a result; edits only with inAllowEdit.</summary>
        public void Init(IResult inResult, IResultAnswer inResultAnswer, bool inAllowEdit, int inTopicIdx, bool inShowErrors)
        {
            mResult = inResult;
            mResultAnswer = inResultAnswer;
            mQuestion = inResultAnswer != null ? inResultAnswer.Question : null;
            mAttachments = inResult != null ? inResult.ResultAttachments : null;
            mAllowEdit = inAllowEdit;
            mTopicIdx = inTopicIdx;
            DoInitData(inShowErrors);
            // Filling the controls raised their change events; those are no edits.
            mIsDirty = false;
        }

        /// <summary>Writes the edits back into the answer (removing it when inClear), when there are any.</summary>
        public void SaveChanges(bool inClear, bool inIsNullChecked)
        {
            mClearResultAnswer = inClear;
            if (mIsDirty || inClear)
            {
                DoSaveChanges(inIsNullChecked);
                mIsDirty = false;
            }
        }

        public bool IsDirty
        {
            get { return mIsDirty; }
        }

        protected virtual void DoInitData(bool inShowErros)
        {
        }

        protected virtual void DoSaveChanges(bool inIsNullChecked)
        {
        }

        public virtual void SetEnabled(bool inEnabled)
        {
        }

        internal virtual void ClearAnswers()
        {
        }

        /// <summary>Marks the answer edited.</summary>
        protected void SetDirty()
        {
            mIsDirty = true;
            if (Dirty != null)
            {
                Dirty(this, EventArgs.Empty);
            }
        }

        /// <summary>Reads the result's attachments again.</summary>
        protected void OnRefreshAttachments()
        {
            mAttachments = mResult != null ? mResult.ResultAttachments : null;
        }
    }

    /// <summary>An answer in a multiple-selection list; it equals its answer, so the list finds an answer's item.</summary>
    public class MultiAnswerItem
    {
        private IAnswer mAnswer;

        public MultiAnswerItem(IAnswer inAnswer)
        {
            mAnswer = inAnswer;
        }

        public IAnswer Answer
        {
            get { return mAnswer; }
        }

        public override bool Equals(object obj)
        {
            MultiAnswerItem item = obj as MultiAnswerItem;
            return obj == (object)mAnswer || (item != null && item.mAnswer == mAnswer);
        }

        public override int GetHashCode()
        {
            return mAnswer == null ? 0 : mAnswer.GetHashCode();
        }

        public override string ToString()
        {
            return mAnswer == null ? string.Empty : mAnswer.Text;
        }
    }
}
