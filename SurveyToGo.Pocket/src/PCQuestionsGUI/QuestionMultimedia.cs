/*
 * Renders a survey question that shows the picture or sound attachments stored for this question
 * and the current iteration, one at a time, with back and next buttons and an "n of m" label.
 * Render builds the buttons, the label and a panel that hosts a lazily created
 * MultimediaCollector. It then subscribes to the MultiMedia collection events, loads the matching
 * attachments, shows the item at mCurrIdx and lays the controls out. Later add, remove and change
 * events rebuild the list and reposition the index. DetachSpecific stops the collector and removes
 * the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ServerClientEnums;
using System.Drawing;
using static SurveyToGo.Pocket.MuMeHolder;
using SurveyToGo.Pocket.ControlsV2;

namespace SurveyToGo.PCQuestionsGUI
{
    public sealed class QuestionMultimedia : PocketQuestion
    {
        private Panel mMainPanel;
        private Label mLabel;
        private Button mBtnBack;
        private Button mBtnNext;
        private MultimediaCollector mColl;
        /// <summary>
        /// Position in mAttachQuestions of the item on screen; it is -1 until BuildQuestAttach
        /// resets it to 0, and it can be 0 or -1 while the list is empty, in which case an empty
        /// file name is shown.
        /// </summary>
        private int mCurrIdx = -1;

        /// <summary>
        /// Attachments of this question and iteration whose type matches GetAttachmentType(),
        /// rebuilt from scratch by BuildQuestAttach on every refresh.
        /// </summary>
        List<CollectionItem> mAttachQuestions = new List<CollectionItem>();

        public QuestionMultimedia(Question inBaseQues)
            : base(inBaseQues)
        {
            // empty
        }

        /// <summary>
        /// Removes the handlers added in InitPicCollector; otherwise later collection events would
        /// still reach RefreshMe after the control fields here are set to null. Any exception from
        /// the removal is swallowed.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mLabel = null;
            mBtnBack = null;
            mBtnNext = null;
            mMainPanel = null;
            if (mColl != null)
            {
                mColl.Stop();
            }
            // Clearing the field makes the next Render build a fresh collector through the
            // MultimediaCollecotr property.
            mColl = null;
            try
            {
                MultiMedia.Added -= new CollectionModifiedHandler(MultiMedia_FileCreated);
                MultiMedia.Removed -= new CollectionModifiedHandler(MultiMedia_FileRemoved);
                MultiMedia.Changed -= new CollectionModifiedChangedHandler(MultiMedia_Changed);
            }
            catch
            {
                //empty
            }
        }
        /// <summary>
        /// Creates the collector on first access, so every use below shares one instance until
        /// DetachSpecific clears it.
        /// </summary>
        private MultimediaCollector MultimediaCollecotr
        {
            get
            {
                if (mColl == null)
                {
                    mColl = new MultimediaCollector(ObneVan, LogicQuestion.ID);
                }
                return mColl;
            }
        }

        private void InitRender()
        {
            base.Render();

            // next
            mBtnNext = SurveyToGo.ControlLib.Pocket.Collector.Create(new Button());
            mBtnNext.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            mBtnNext.Top = 5;
            mBtnNext.Name = "mBtnNext";
            mBtnNext.Size = new Size(92, 28);
            mBtnNext.TabIndex = 0;
            mBtnNext.Text = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionMultimediaNext);
            mBtnNext.Click += new EventHandler(this.mBtnNext_Click);
            // back 
            mBtnBack = SurveyToGo.ControlLib.Pocket.Collector.Create(new Button());
            mBtnBack.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            mBtnBack.Top = 5;
            mBtnBack.Name = "mBtnNext";
            mBtnBack.Size = new Size(92, 28);
            mBtnBack.TabIndex = 0;
            mBtnBack.Text = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionMultimediaPrev);
            mBtnBack.Click += new EventHandler(this.mBtnBack_Click);
            // label count 
            mLabel = SurveyToGo.ControlLib.Pocket.Collector.Create(new Label());
            mLabel.Font = AnswerFont;
            mLabel.Top = 5;
            // main panel 
            mMainPanel = ControlLib.Pocket.Collector.Create(new Panel());
            mMainPanel.Left = ControlLib.Pocket.Scaler.GetFactorX(5);
            // The main panel starts 12 scaled units below the buttons; ReArrangeControls later
            // sizes it from this Top.
            mMainPanel.Top = mBtnBack.Bottom + ControlLib.Pocket.Scaler.GetFactorY(12);
            mMainPanel.BackColor = Color.White;

            // Must run after mMainPanel is created, because the collector is added into that
            // panel.
            InitPicCollector();
        }

        /// <summary>
        /// Order matters: BuildQuestAttach sets mCurrIdx to 0 before ShowMultimediaItemFromList and
        /// RefreshNavButtons read it, and the layout runs last, once all controls are in
        /// AnswerPanel.
        /// </summary>
        public override void Render()
        {
            InitRender();
            AnswerPanel.Controls.Add(mBtnBack);
            AnswerPanel.Controls.Add(mBtnNext);
            AnswerPanel.Controls.Add(mMainPanel);
            AnswerPanel.Controls.Add(mLabel);
            BuildQuestAttach();
            ShowMultimediaItemFromList();
            RefreshNavButtons();
            DoRelayout(null);
        }

        private void InitPicCollector()
        {
            mMainPanel.Controls.Clear();
            try
            {
                MultimediaCollecotr.ShowActionButton = !LogicQuestion.HideMMAction;
                // Only Picture and Sound set an action caption; any other collect type keeps the
                // collector's default button text.
                switch (LogicQuestion.CollectType)
                {
                    case eCollectType.Picture:
                        MultimediaCollecotr.ActionText = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionMultimediiaTakePic);
                        break;
                    case eCollectType.Sound:
                        MultimediaCollecotr.ActionText = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionMultimediaRecSound);
                        break;
                }
                MultimediaCollecotr.ClearText = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionMultimediaClear);
                MultimediaCollecotr.CollectType = LogicQuestion.CollectType;
                MultimediaCollecotr.Dock = DockStyle.Fill;
                mMainPanel.Controls.Add(MultimediaCollecotr);

                // Each call adds the three handlers once, and DetachSpecific removes the same
                // three.
                MultiMedia.Added += new CollectionModifiedHandler(MultiMedia_FileCreated);
                MultiMedia.Removed += new CollectionModifiedHandler(MultiMedia_FileRemoved);
                MultiMedia.Changed += new CollectionModifiedChangedHandler(MultiMedia_Changed);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A changed item keeps roughly the same position, because RefreshMe(true) steps back at
        /// most one place.
        /// </summary>
        private void MultiMedia_Changed(string inPath, string inOldPath)
        {
            RefreshMe(true);
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        /// <summary>
        /// In RTL the buttons sit at the left and the label at the right; otherwise the reverse.
        /// For example, with MaxWidth 320 and 92-wide buttons, next goes to 320-92-15 = 213 and
        /// back goes to 213-92-15 = 106. The panel fills the requested height below its Top, and
        /// its Bottom is returned as the height used.
        /// </summary>
        private int ReArrangeControls()
        {
            if (RTL)
            {
                // buttons
                mBtnBack.Left = 15;
                mBtnNext.Left = mBtnBack.Right + 15;
                // label
                mLabel.Left = MaxWidth - mLabel.Width - 15;
            }
            else
            {
                // buttons
                mBtnNext.Left = MaxWidth - mBtnNext.Width - 15;
                mBtnBack.Left = mBtnNext.Left - mBtnBack.Width - 15;
                // label
                mLabel.Left = 15;
            }
            // main panel
            mMainPanel.Width = MaxWidth - 15;
            mMainPanel.Height = QuestionAnswerRequestedSize - mMainPanel.Top;

            return mMainPanel.Bottom;
        }

        /// <summary>
        /// Always reports answered; whether an attachment is actually present is checked in
        /// SpecificWasAnsweredCorrectly.
        /// </summary>
        public override bool WasAnswered
        {
            get { return true; }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                bool correct = true;
                if (!LogicQuestion.AllowNull)
                {
                    // When empty answers are not allowed, at least one matching attachment must
                    // exist.
                    correct = mAttachQuestions.Count > 0;
                }
                return correct;
            }
        }

        private void ShowMultimediaItemFromList()
        {
            string path = string.Empty;
            // An index outside the list, such as -1 or 0 on an empty list, leaves the path empty,
            // so the collector shows no file.
            if (mCurrIdx >= 0 && mCurrIdx < mAttachQuestions.Count)
            {
                path = mAttachQuestions[mCurrIdx].ItemPath;
            }
            MultimediaCollecotr.FileName = path;
            MultimediaCollecotr.RefreshPanelView();
        }

        private void BuildQuestAttach()
        {
            mAttachQuestions.Clear();
            eAttachmentType expectedType = this.GetAttachmentType();
            try
            {
                CollectionItem[] attachs = MultiMedia.GetFromCollection(LogicQuestion.ID, CurrSubjectAnswer.IterationIdx);
                foreach (CollectionItem item in attachs)
                {

                    // An item matches when its stored Type equals the expected type or, when it
                    // does not, when GetAttachType() does.
                    if ((item.Type != null && item.Type.HasValue && item.Type.Value == expectedType) || item.GetAttachType() == expectedType)
                    {
                        mAttachQuestions.Add(item);
                    }
                }
            }
            catch
            {
                // empty
            }
            // Any failure while reading the collection leaves the list partly filled or empty, and
            // the index still resets to 0.
            mCurrIdx = 0;
        }

        /// <summary>
        /// Example: with 3 items and index 0, back is off, next is on and the label reads "1 of 3";
        /// at index 2, back is on, next is off and it reads "3 of 3"; with a single item, both
        /// buttons stay off.
        /// </summary>
        private void RefreshNavButtons()
        {
            mBtnBack.Enabled = false;
            mBtnNext.Enabled = false;

            if (mCurrIdx < mAttachQuestions.Count && mCurrIdx > 0)
            {
                mBtnBack.Enabled = true;
            }
            if (mAttachQuestions.Count > 1 && mCurrIdx < mAttachQuestions.Count - 1)
            {
                mBtnNext.Enabled = true;
            }
            if (mAttachQuestions.Count > 0)
            {
                // update label
                mLabel.Text = string.Format("{0} of {1}", mCurrIdx + 1, mAttachQuestions.Count);
            }
            else
            {
                mLabel.Text = string.Empty;
            }
        }

        private void RefreshMe(bool inRememberIndex)
        {
            // store curr 
            int tempCurrIdx = mCurrIdx;
            // Steps the saved index back by one, so after a removal at index 2 the view shows
            // index 1. Index 0 stays at 0.
            if (tempCurrIdx > 0)
            {
                tempCurrIdx--;
            }
            // rebuild attach
            this.BuildQuestAttach();
            // restore index 
            if (inRememberIndex)
            {
                mCurrIdx = tempCurrIdx;
            }
            else
            {
                // After an addition the view jumps to the last item. If the list ends up empty,
                // this sets -1 and an empty path is shown.
                mCurrIdx = mAttachQuestions.Count - 1;
            }

            RefreshNavButtons();
            ShowMultimediaItemFromList();
        }

        private void MultiMedia_FileRemoved(string inPath)
        {
            RefreshMe(true);
        }

        private void MultiMedia_FileCreated(string inPath)
        {
            RefreshMe(false);
        }

        private void mBtnNext_Click(object sender, EventArgs e)
        {
            // Relies on RefreshNavButtons enabling next only when a later item exists, so the
            // index stays in range.
            mCurrIdx++;
            RefreshNavButtons();
            ShowMultimediaItemFromList();
        }

        private void mBtnBack_Click(object sender, EventArgs e)
        {
            // Back is enabled only when mCurrIdx > 0, so the index does not go below 0 from here.
            mCurrIdx--;
            RefreshNavButtons();
            ShowMultimediaItemFromList();
        }
    }
}
