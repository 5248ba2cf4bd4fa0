/*
 * Shows the attachments of a list of survey questions, one at a time, inside the pContainer panel,
 * with optional previous/next buttons above it and a bottom panel holding the attachment name and
 * a fit-to-screen checkbox. Init flattens every question's attachments into one list and lays out
 * the controls, but it shows nothing; the caller then calls ShowCurr. Navigation moves the mCurr
 * index through that list and calls ShowCurr again. Each ShowAttachment builds a new viewer for
 * the attachment type, puts it in the container, loads the file, and only then unloads and
 * disposes the viewer that was shown before.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;

using SurveyToGo.Logic;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Controls
{
	/// <summary>
	/// Shows the attachments of survey questions.
	/// </summary>
	
	public class AttViewer : System.Windows.Forms.UserControl
	{
        protected const int kDiffFromControls = 6; //diff of 3 from the <blank>, then 3 to the button before scrolling
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkfitToScreen;
        private System.Windows.Forms.Label lblAttachName;
        private System.Windows.Forms.Panel pContainer;
        private ImageButton btnNext;
        private ImageButton btnPrev;
        private ImageList imlAttachments;
        private Panel pBottomPanel;
        #region members

        /// <summary>
        /// Attachments of all questions passed to Init, in question order. mCurr indexes into this
        /// list.
        /// </summary>
        private List<AttachViewData> mAttachQuestions = new List<AttachViewData>();
        private Survey mSurvey = null;

        //for the buttons
        private int mCurr = 0;
        /// <summary>
        /// Set only by BuildQuestAttach. ShowNextAttachment bounds against it, while
        /// NextButtonEnabled reads the list's current count.
        /// </summary>
        private int mMax = 0;

        //safety
        private BaseAttachmentViewer mBaseViewer = null;

        //user control
        private bool mShowBottomPanel = true;
        #endregion

        #region controls init
        private void InitializeComponent()
        {
            this.chkfitToScreen = new System.Windows.Forms.CheckBox();
            this.lblAttachName = new System.Windows.Forms.Label();
            this.pContainer = new System.Windows.Forms.Panel();
            this.imlAttachments = new System.Windows.Forms.ImageList();
            this.btnPrev = new SurveyToGo.ControlLib.Pocket.ImageButton();
            this.btnNext = new SurveyToGo.ControlLib.Pocket.ImageButton();
            this.pBottomPanel = new System.Windows.Forms.Panel();
            this.pBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkfitToScreen
            // 
            this.chkfitToScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkfitToScreen.Checked = true;
            this.chkfitToScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkfitToScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.chkfitToScreen.Location = new System.Drawing.Point(130, 3);
            this.chkfitToScreen.Name = "chkfitToScreen";
            this.chkfitToScreen.Size = new System.Drawing.Size(97, 16);
            this.chkfitToScreen.TabIndex = 4;
            this.chkfitToScreen.Text = "Fit To Screen";
            this.chkfitToScreen.CheckStateChanged += new System.EventHandler(this.chkfitToScreen_CheckStateChanged);
            // 
            // lblAttachName
            // 
            this.lblAttachName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.lblAttachName.Location = new System.Drawing.Point(0, 0);
            this.lblAttachName.Name = "lblAttachName";
            this.lblAttachName.Size = new System.Drawing.Size(130, 20);
            // 
            // pContainer
            // 
            this.pContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)); 
            this.pContainer.Location = new System.Drawing.Point(0, 25);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new System.Drawing.Size(236, 149);
            // 
            // imlAttachments
            // 
            this.imlAttachments.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrev.DisposeOfImages = true;
            this.btnPrev.Location = new System.Drawing.Point(189, 3);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(16, 16);
            this.btnPrev.TabIndex = 11;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(217, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(16, 16);
            this.btnNext.TabIndex = 10;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pBottomPanel
            // 
            this.pBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.pBottomPanel.BackColor = System.Drawing.SystemColors.Control;
            this.pBottomPanel.Controls.Add(this.lblAttachName);
            this.pBottomPanel.Controls.Add(this.chkfitToScreen);
            this.pBottomPanel.Location = new System.Drawing.Point(4, 177);
            this.pBottomPanel.Name = "pBottomPanel";
            this.pBottomPanel.Size = new System.Drawing.Size(230, 22);
            // 
            // AttViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pBottomPanel);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.pContainer);
            this.Name = "AttViewer";
            this.Size = new System.Drawing.Size(236, 200);
            this.pBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region properties
        /// <summary>
        /// Setting a different value raises CheckStateChanged, which refits the current viewer
        /// through chkfitToScreen_CheckStateChanged.
        /// </summary>
        public bool FitImageChecked
        {
            set
            {
                chkfitToScreen.Checked = value;
            }
            get
            {
                return chkfitToScreen.Checked;
            }
        }
        
        public bool ShowBottomPanel
        {
            set
            {
                // The layout is redone only when the value actually changes.
                if (mShowBottomPanel != value)
                {
                    mShowBottomPanel = value;
                    HandleBottomPanel();
                }
            }
            get
            {
                return mShowBottomPanel;
            }
        }
        #endregion

        #region acccess
        /// <summary>
        /// Unloads the current viewer but leaves it in the container and in mBaseViewer.
        /// </summary>
        public void CloseApp()
        {
            if (mBaseViewer != null)
            {
                mBaseViewer.Unload();
            }
        }
        #endregion
		#region constructors / dispose
		public AttViewer()
		{
			InitializeComponent();
		}
		
		#endregion

        #region init
        /// <summary>
        /// BuildQuestAttach must run before MyUIInit, because MyUIInit reads mMax to decide whether
        /// the navigation buttons appear. Nothing is displayed until ShowCurr is called.
        /// </summary>
        public void Init(Survey inSurvey, List<PocketQuestion> inQuestions, bool inShowNavButtons)
        {
            mSurvey = inSurvey;

            BuildQuestAttach(inQuestions);

            MyUIInit(inShowNavButtons);
        }
        /// <summary>
        /// Calls Stop on the current viewer, unlike CloseApp, which calls Unload. Does nothing
        /// before the first attachment is shown.
        /// </summary>
        public void StopApp()
        {
            if (mBaseViewer != null)
            {
                mBaseViewer.Stop();
            }
        }
        private void MyUIInit(bool inShowNavButtons)
        {
            this.chkfitToScreen.Checked = true;
            btnNext.Visible = btnPrev.Visible = inShowNavButtons;
            // The buttons appear only when they are requested and there are at least two
            // attachments. For example, with one attachment mMax is 1, so the else branch hides
            // both buttons and moves the container to the top.
            if ((inShowNavButtons == true) && (mMax > 1))
            {
                imlAttachments.ImageSize = Scaler.SmallIconSize;
               
                // Images are added in a fixed order that the lines below index into: 0 back, 1
                // back gray, 2 forward, 3 forward gray.
                imlAttachments.Images.Add(new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoBack02.bmp")));
                imlAttachments.Images.Add(new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoBack02Gray.bmp")));
                imlAttachments.Images.Add(new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoFwd.bmp")));
                imlAttachments.Images.Add(new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoFwdGray.bmp")));

                btnNext.Size = btnPrev.Size = Scaler.SmallIconSize;
                btnPrev.Image = btnPrev.PressedImage = imlAttachments.Images[0];
                btnPrev.DisabledImage = imlAttachments.Images[1];
                btnNext.Image = btnNext.PressedImage = imlAttachments.Images[2];
                btnNext.DisabledImage = imlAttachments.Images[3];

                // Leaves a gap of kDiffFromControls between the buttons and the viewer area.
                pContainer.Top = btnNext.Bottom + kDiffFromControls;

            }
            else
            {
                pContainer.Top = 0;
                btnPrev.Visible = false;
                btnNext.Visible = false;

            }

            // Must come after pContainer.Top is set, because the container's height is computed
            // from its Top.
            HandleBottomPanel();
        }
        private void HandleBottomPanel()
        {
            if (mShowBottomPanel == true)
            {
                pBottomPanel.Visible = true;
                // Fills the space down to the bottom panel, minus the gap. With the designer
                // layout (panel at Y 177) and Top 0, the height is 177 - 0 - 6 = 171.
                pContainer.Height = pBottomPanel.Location.Y - pContainer.Top - kDiffFromControls;
            }
            else
            {
                pBottomPanel.Visible = false;
                // With the bottom panel hidden, the container extends to the bottom of the client
                // area.
                pContainer.Height = this.ClientSize.Height - pContainer.Top;
            }
        }
        #endregion


        #region handling stuff
        private void BuildQuestAttach(List<PocketQuestion> inList)
        {
            mAttachQuestions.Clear();
            // If creating one question's attachments throws, the rest of the list is skipped.
            // Attachments already added are kept, and the exception is swallowed.
            try
            {
                foreach (PocketQuestion lQ in inList)
                {
                    mAttachQuestions.AddRange(AttachViewData.CreateFromQuestions(mSurvey, lQ));
                }
            }
            catch
            {
                //ok eat
            }

            // The index always restarts at the first attachment, and mMax is captured from
            // whatever was collected.
            mCurr = 0;
            mMax = mAttachQuestions.Count;
        }

        public void ShowCurr()
        {
            // An index outside the list, for example any index when the list is empty, shows
            // nothing.
            if ((mCurr >= 0) && (mCurr < mAttachQuestions.Count))
            {
                ShowAttachment(this.mAttachQuestions[mCurr].GetFileName(), this.mAttachQuestions[mCurr].GetViewerType(), this.mAttachQuestions[mCurr].DisplayName);
            }
        }
        public void ShowAttachment(string inPath, eViewerType inType, string inDescription)
        {
            // The old viewer is kept so it can be unloaded and disposed after its replacement is
            // in place.
            BaseAttachmentViewer lCurrCtrl = mBaseViewer;
            // Button states come from mCurr, so callers must update mCurr before calling this.
            btnNext.Enabled = NextButtonEnabled();
            btnPrev.Enabled = PrevButtonEnabled();
            try
            {
                lblAttachName.Text = inDescription;
                switch (inType)
                {
                    case eViewerType.Picture:
                        {
                            // Every type except video creates its viewer with the flag true. Video
                            // takes the current item's AutoStart setting.
                            mBaseViewer = new PicAttachmentViewer(true);
                            break;
                        }
                    case eViewerType.RunProccess:
                        {
                            mBaseViewer = new RunProcAttachmentViewer(true);
                            break;
                        }
                    case eViewerType.HTML:
                        {
                            mBaseViewer = new HTMLAttachmentViewer(true);
                            break;
                        }
                    case eViewerType.Video:
                        {
                            try
                            {

                                // ShowAttachment is public and can be called without a valid
                                // mCurr. When the index is out of range, the video viewer gets
                                // true.
                                if ((this.mAttachQuestions != null) 
                                    && (this.mAttachQuestions.Count> this.mCurr))
                                {
                                    mBaseViewer = new VideoAttachmentViewer(this.mAttachQuestions[mCurr].AutoStart);
                                }
                                else
                                {
                                    //just in case
                                    mBaseViewer = new VideoAttachmentViewer(true);
                                }
                            }
                            catch (Exception ex_)
                            {
                                ex_.ToString();
                                // If the video viewer cannot be created, the attachment falls back
                                // to the unknown-type viewer.
                                mBaseViewer = new UnknownAttachmentViewer(true);
                            }

                            break;
                        }
                    case eViewerType.Unknown:
                    default:
                        {
                            mBaseViewer = new UnknownAttachmentViewer(true);
                            break;
                        }
                }
                // Removes the previous viewer from the container before adding the new one. The
                // previous viewer is disposed further down.
                pContainer.Controls.Clear();
                pContainer.Controls.Add(mBaseViewer);
                // The checkbox is shown only for viewers that report fit-to-screen support.
                this.chkfitToScreen.Visible = mBaseViewer.SupportFitToScreen;
                mBaseViewer.Load(inPath);

                pContainer.AutoScroll = true;


                // Applies the checkbox's current state after the file is loaded.
                mBaseViewer.FitToScreen(this.chkfitToScreen.Checked);

                

                mBaseViewer.Dock = DockStyle.Fill;
                
            }
            catch (Exception ex)
            {
                // Any failure while swapping or loading is swallowed. mBaseViewer may already hold
                // the new viewer even if its Load failed.
                ex.ToString();
            }
            // Runs even when the code above threw, so the previous viewer is always released once
            // it has been replaced.
            if (lCurrCtrl != null)
            {
                lCurrCtrl.Unload();
                lCurrCtrl.Dispose();
            }

        }

       


        /// <summary>
        /// Only toggles visibility. Unlike MyUIInit, it does not move or resize pContainer.
        /// </summary>
        public void ShowNav(bool inShow)
        {
            btnNext.Visible = btnPrev.Visible = inShow;
        }

        public bool NextButtonEnabled()
        {
            // With 3 attachments and mCurr 2, 2 < 2 is false, so the button is disabled on the
            // last item.
            return mCurr < this.mAttachQuestions.Count-1;
        }
        public bool PrevButtonEnabled()
        {
            return mCurr > 0;
        }

       
        public void ShowNextAttachment()
        {
            // On the last item this does nothing. Otherwise it advances and shows the new item.
            if (mCurr < mMax-1)
            {
                mCurr++;
                ShowCurr();
            }
        }

        public void ShowPrevAttachment()
        {
            // On the first item this does nothing. Otherwise it steps back and shows the new item.
            if (mCurr > 0)
            {
                mCurr--;
                ShowCurr();
            }
        }

        public void ClearAttachments()
        {
            // Empties only the list. mCurr, mMax and the viewer on screen stay as they are, and
            // ShowCurr then shows nothing.
            mAttachQuestions.Clear();
        }

        #endregion
        
        #region handlers
        
        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowNextAttachment();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            ShowPrevAttachment();
        }


        private void chkfitToScreen_CheckStateChanged(object sender, EventArgs e)
        {
            if (mBaseViewer != null)
            {
                // Re-applies fit-to-screen to the viewer on screen, if there is one.
                mBaseViewer.FitToScreen(this.chkfitToScreen.Checked);
            }
        }
       
        #endregion

        #region dispose
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Drops the references so the list and survey are not kept alive by this control.
                mAttachQuestions = null;
                mSurvey = null;

                if (mBaseViewer != null)
                {
                    // An Unload failure is swallowed so the viewer is still disposed and its
                    // reference cleared.
                    try
                    {
                        mBaseViewer.Unload();
                    }
                    catch { }
                    mBaseViewer.Dispose();
                    mBaseViewer = null;
                }

            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
		#endregion
	}
}
