/*
 * Shows one file attachment at a time from a list gathered from survey questions, with optional
 * previous/next buttons and a fit-to-screen toggle. Init must run first: it stores the survey,
 * builds mAttachData from every question, then lays out the toolbar from the resulting count. The
 * Load event then shows entry 0. Navigation moves mCurr and calls ShowCurr, which passes the
 * entry's viewer type, file name and display name to ShowAttachment. ShowAttachment builds a fresh
 * viewer, docks it in pContainer, then unloads and disposes the previous one, so mBaseViewer is
 * the only live viewer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.PCQuestionsGUI;


namespace SurveyToGo.Pocket.Controls
{
    public class AttViewer : UserControl
    {
        /// <summary>
        /// Gap in pixels between the toolbar's bottom edge and the top of pContainer.
        /// </summary>
        protected const int kDiffFromControls = 4;

        private List<AttachViewData> mAttachData = new List<AttachViewData>();
        private Survey mSurvey;
        /// <summary>
        /// Index into mAttachData of the entry on screen; reset to 0 by each Init.
        /// </summary>
        private int mCurr;
        /// <summary>
        /// Entry count taken when Init ran; ClearAttachments empties the list without changing it,
        /// so ShowNextAttachment steps by this count while ShowCurr checks the live list.
        /// </summary>
        private int mMax;
        /// <summary>
        /// Viewer currently docked in pContainer; null until the first ShowAttachment.
        /// </summary>
        private BaseAttachmentViewer mBaseViewer;
        private bool mShowBottomPanel = true;

        public bool FitImageChecked
        {
            get { return chkFitImage.Checked; }
            set { chkFitImage.Checked = value; }
        }

        public bool ShowToolBar
        {
            get { return pToolBar.Visible; }
            set
            {
                if (pToolBar.Visible != value)
                {
                    pToolBar.Visible = value;
                    HandleToolBarPanel();
                }
            }
        }

        public AttViewer()
        {
            InitializeComponent();
        }

        public void CloseApp()
        {
            // There is no viewer until ShowAttachment has run at least once.
            if (mBaseViewer != null)
                mBaseViewer.Unload();
        }

        /// <summary>
        /// mSurvey is set first because MyLogicInit passes it to CreateFromQuestions, and
        /// MyLogicInit runs before MyUIInit because the UI step reads mMax.
        /// </summary>
        public void Init(Survey inSurvey, IEnumerable<SurveyToGo.ExecuteEngines.ExecuteQuestion> inQuestions, bool inShowNavButtons)
        {
            mSurvey = inSurvey;
            MyLogicInit(inQuestions);
            MyUIInit(inShowNavButtons);
        }

        private void MyUIInit(bool inShowNavButtons)
        {
            chkFitImage.Checked = true;

            // Navigation images are loaded only when requested and there are at least two entries;
            // image 0 goes to btnPrev and 1 to btnNext, matching the order they are added.
            if ((inShowNavButtons == true) && (mMax > 1))
            {
                imlAttachments.Images.Add(new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoBack02.ico"), 16, 16));
                imlAttachments.Images.Add(new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoFwd.ico")));
                btnPrev.ImageIndex = 0;
                btnNext.ImageIndex = 1;
            }
            else
            {
                btnNext.Visible = false;
                btnPrev.Visible = false;
                // With the buttons hidden, the toolbar is widened to the right side minus the
                // checkbox width and a 15-pixel margin, e.g. 569 - 90 - 15 = 464.
                pToolBar.Width = this.Width - chkFitImage.Width - 15;
                HandleToolBarPanel();
            }
        }

        private void HandleToolBarPanel()
        {
            // With designer sizes the toolbar sits at y 3 with height 28, so its bottom is 31,
            // pContainer.Top becomes 35, and a 338-high client area gives Height 338 - 35 - 5 =
            // 298.
            if ((btnPrev.Visible == true) || (btnNext.Visible == true) || (pToolBar.Visible == true))
                pContainer.Top = pToolBar.Bottom + kDiffFromControls;
            else
                pContainer.Top = 0;
            pContainer.Height = this.ClientSize.Height - pContainer.Top - 5;
        }

        private void MyLogicInit(IEnumerable<SurveyToGo.ExecuteEngines.ExecuteQuestion> inList)
        {
            mAttachData.Clear();
            // An exception from any question stops collecting; entries added before it are kept
            // and the error is swallowed.
            try
            {
                foreach (SurveyToGo.ExecuteEngines.ExecuteQuestion pocketQuestion in inList)
                {
                    mAttachData.AddRange(AttachViewData.CreateFromQuestions(mSurvey, pocketQuestion));
                }
            }
            catch
            {
            }
            mCurr = 0;
            mMax = mAttachData.Count;
        }

        public void ShowCurr()
        {
            // Out of range, including an empty list, nothing is shown and the previous viewer
            // stays.
            if ((mCurr >= 0) && (mCurr < mAttachData.Count))
                ShowAttachment(mAttachData[mCurr].GetViewerType(), mAttachData[mCurr].GetFileName(), mAttachData[mCurr].DisplayName);
        }

        public void ShowAttachment(eViewerType inType, string inPath, string inDescription)
        {
            // Button states are set before any viewer work, so they update even if loading fails.
            btnNext.Enabled = NextButtonEnabled();
            btnPrev.Enabled = PrevButtonEnabled();
            // Kept so the previous viewer is torn down only after the new one has replaced it in
            // pContainer.
            BaseAttachmentViewer oldViewer = mBaseViewer;
            try
            {
                this.lblAttachName.Text = inDescription;
                switch (inType)
                {
                    case eViewerType.Picture:
                        mBaseViewer = new PicAttachmentViewer(true);
                        break;
                    case eViewerType.RunProccess:
                        mBaseViewer = new RunProcAttachmentViewer(true);
                        break;
                    case eViewerType.HTML:
                        mBaseViewer = new HTMLAttachmentViewer(true);
                        break;
                    case eViewerType.Video:
                        // A video uses the current entry's AutoStart flag when mCurr is inside the
                        // list, otherwise it starts automatically.
                        if ((null != mAttachData) && (mAttachData.Count > mCurr))
                            mBaseViewer = new VideoAttachmentViewer(mAttachData[mCurr].AutoStart);
                        else
                            mBaseViewer = new VideoAttachmentViewer(true);
                        break;
                    default:
                        mBaseViewer = new UnknownAttachmentViewer(true);
                        break;
                }

                // The checkbox appears only for viewers that can scale, and its state is applied
                // right after loading so each new attachment keeps the user's choice.
                chkFitImage.Visible = mBaseViewer.SupportFitToScreen;
                mBaseViewer.Load(inPath);
                mBaseViewer.FitToScreen(chkFitImage.Checked);
                mBaseViewer.Dock = DockStyle.Fill;
                pContainer.Controls.Clear();
                pContainer.Controls.Add(mBaseViewer);
            }
            catch
            {
                // The placeholder becomes mBaseViewer but is neither loaded nor added to
                // pContainer; the old viewer is still unloaded and disposed below.
                mBaseViewer = new UnknownAttachmentViewer(true);
            }
            if (null != oldViewer)
            {
                oldViewer.Unload();
                oldViewer.Dispose();
            }
        }

        public void StopApp()
        {
            if (mBaseViewer != null)
                mBaseViewer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Interface

        public bool NextButtonEnabled()
        {
            // Uses the live list count; with 3 entries the button is enabled for mCurr 0 and 1
            // only.
            return mCurr < (mAttachData.Count - 1);
        }

        public bool PrevButtonEnabled()
        {
            return mCurr > 0;
        }

        public void ShowNextAttachment()
        {
            if (mCurr < mMax - 1)
            {
                mCurr++;
                ShowCurr();
            }
        }

        public void ShowPrevAttachment()
        {
            if (mCurr > 0)
            {
                mCurr--;
                ShowCurr();
            }
        }

        public void ClearAttachments()
        {
            // mCurr and mMax keep their values, so ShowCurr's range check then makes navigation
            // show nothing.
            mAttachData.Clear();
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            ShowNextAttachment();
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            ShowPrevAttachment();
        }

        private void chkFitImage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mBaseViewer != null)
                mBaseViewer.FitToScreen(chkFitImage.Checked);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Panel pContainer;
        private System.Windows.Forms.ImageList imlAttachments;

        public void ShowNav(bool inShow)
        {
            btnPrev.Visible = btnNext.Visible = inShow;
        }

        private void AttViewer_Load(object sender, System.EventArgs e)
        {
            // Showing happens on Load, so Init must be called before the control is first
            // displayed.
            ShowCurr();
            HandleToolBarPanel();
        }

        private System.Windows.Forms.CheckBox chkFitImage;
        private System.Windows.Forms.Label lblAttachName;
        private System.Windows.Forms.Panel pToolBar;

        /// <summary>
        /// The toolbar spans y 3 to 31 and pContainer starts at 35, the same offset
        /// HandleToolBarPanel computes with kDiffFromControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnNext = new System.Windows.Forms.Button();
            this.imlAttachments = new System.Windows.Forms.ImageList(this.components);
            this.btnPrev = new System.Windows.Forms.Button();
            this.pContainer = new System.Windows.Forms.Panel();
            this.chkFitImage = new System.Windows.Forms.CheckBox();
            this.lblAttachName = new System.Windows.Forms.Label();
            this.pToolBar = new System.Windows.Forms.Panel();
            this.pToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ImageList = this.imlAttachments;
            this.btnNext.Location = new System.Drawing.Point(536, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 28);
            this.btnNext.TabIndex = 0;
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // imlAttachments
            // 
            this.imlAttachments.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlAttachments.ImageSize = new System.Drawing.Size(16, 16);
            this.imlAttachments.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.ImageList = this.imlAttachments;
            this.btnPrev.Location = new System.Drawing.Point(500, 3);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(30, 28);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // pContainer
            // 
            this.pContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pContainer.Location = new System.Drawing.Point(0, 35);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new System.Drawing.Size(569, 300);
            this.pContainer.TabIndex = 2;
            // 
            // chkFitImage
            // 
            this.chkFitImage.AutoSize = true;
            this.chkFitImage.Checked = true;
            this.chkFitImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFitImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkFitImage.Location = new System.Drawing.Point(3, 3);
            this.chkFitImage.Name = "chkFitImage";
            this.chkFitImage.Size = new System.Drawing.Size(90, 17);
            this.chkFitImage.TabIndex = 5;
            this.chkFitImage.Text = "Fit To Screen";
            this.chkFitImage.UseVisualStyleBackColor = true;
            this.chkFitImage.CheckedChanged += new System.EventHandler(this.chkFitImage_CheckedChanged);
            // 
            // lblAttachName
            // 
            this.lblAttachName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAttachName.AutoEllipsis = true;
            this.lblAttachName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAttachName.Location = new System.Drawing.Point(99, 3);
            this.lblAttachName.Name = "lblAttachName";
            this.lblAttachName.Size = new System.Drawing.Size(397, 20);
            this.lblAttachName.TabIndex = 6;
            this.lblAttachName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pToolBar
            // 
            this.pToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pToolBar.Controls.Add(this.chkFitImage);
            this.pToolBar.Controls.Add(this.lblAttachName);
            this.pToolBar.Location = new System.Drawing.Point(0, 3);
            this.pToolBar.Name = "pToolBar";
            this.pToolBar.Size = new System.Drawing.Size(499, 28);
            this.pToolBar.TabIndex = 7;
            // 
            // AttViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pToolBar);
            this.Controls.Add(this.pContainer);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Name = "AttViewer";
            this.Size = new System.Drawing.Size(569, 338);
            this.Load += new System.EventHandler(this.AttViewer_Load);
            this.pToolBar.ResumeLayout(false);
            this.pToolBar.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
