/*
 * A single shared attachment-viewing control, held in sForm and created on first use by
 * ShowAttachments, Instance or ShowAttachmentForAddAttachment. It hosts an AttViewer filling the
 * client area and a toolbar with Close, Prev and Next buttons. ShowAttachments loads a survey's
 * question attachments into the viewer and copies the viewer's Prev/Next availability onto the
 * buttons, while ShowAttachmentForAddAttachment hides navigation and shows one file. Toolbar
 * clicks and the DoNext/DoPrev calls all run through toolBar1_ButtonClick, which moves the viewer
 * and then re-reads the button states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Pocket.Controls;
using System.Collections.Generic;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Forms
{
    /// <summary>
    /// Summary description for AttachmentViewer.
    /// </summary>
    public class AttachmentViewer : System.Windows.Forms.UserControl
    {
        #region Static Members
		
        /// <summary>
        /// The one shared instance; later calls reuse it, so settings such as hidden Prev/Next
        /// buttons carry over from one call to the next.
        /// </summary>
        private static AttachmentViewer sForm;

        /// <summary>
        /// Any exception thrown while initializing or updating the buttons is swallowed, leaving
        /// the form in whatever state it reached.
        /// </summary>
        public static void ShowAttachments(Form inParent, Survey inSurvey, List<PocketQuestion> inQuestions)
        {
            try
            {
                if (sForm == null)
                {
                    sForm = new AttachmentViewer();
                }
                sForm.attViewer1.Init(inSurvey, inQuestions, false);
                // Read after Init so the enabled states match the newly loaded attachment list.
                sForm.tbPrev.Enabled = sForm.attViewer1.PrevButtonEnabled();
                sForm.tbNext.Enabled = sForm.attViewer1.NextButtonEnabled();
                sForm.toolBar1.Visible = false;
                InputPanelDI.Visible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false unconditionally.
        /// </summary>
        public bool GoBackReached()
        {
            return false;
        }
 
        #endregion // ShowAttachments

        /// <summary>
        /// Creates the shared instance on first access, the same way the static show methods do.
        /// </summary>
        public static AttachmentViewer Instance
        {
            get
            {
                if (sForm == null)
                {
                    sForm = new AttachmentViewer();
                }
                return sForm; 
            }
        }

        /// <summary>
        /// Private, so code outside this class reaches the control only through the static members.
        /// </summary>
        private AttachmentViewer()
		{
            InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbClose = new System.Windows.Forms.ToolBarButton();
            this.tbPrev = new System.Windows.Forms.ToolBarButton();
            this.tbNext = new System.Windows.Forms.ToolBarButton();
            this.imlTB = new System.Windows.Forms.ImageList();
            this.attViewer1 = new SurveyToGo.Pocket.Controls.AttViewer();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.tbClose);
            this.toolBar1.Buttons.Add(this.tbPrev);
            this.toolBar1.Buttons.Add(this.tbNext);
            this.toolBar1.ImageList = this.imlTB;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // imlTB
            // 
            this.imlTB.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // attViewer1
            // 
            this.attViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attViewer1.Location = new System.Drawing.Point(0, 0);
            this.attViewer1.Name = "attViewer1";
            this.attViewer1.Size = new System.Drawing.Size(240, 268);
            this.attViewer1.TabIndex = 7;
            // 
            // AttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.attViewer1);
            this.Controls.Add(this.toolBar1);
            this.Name = "AttachmentViewer";
            this.Text = "AttachmentViewer";
            this.Load += new System.EventHandler(this.AttachmentViewer_Load);
            this.ResumeLayout(false);

		}

		#region Private Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton tbClose;
        private System.Windows.Forms.ToolBarButton tbPrev;
        private System.Windows.Forms.ToolBarButton tbNext;
        private System.Windows.Forms.ImageList imlTB;
        private AttViewer attViewer1;
        private Survey mSurvey;

        /// <summary>
        /// Close moves nothing and only triggers the refresh below; Prev and Next step the viewer
        /// before the refresh.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button != tbClose)
            {
                if (e.Button == tbPrev)
                {
                    attViewer1.ShowPrevAttachment();
                }
                else if (e.Button == tbNext)
                {
                    attViewer1.ShowNextAttachment();
                }
            }

            // Re-reads availability after every click so the buttons stay in step with the
            // viewer's current position.
            sForm.tbPrev.Enabled = sForm.attViewer1.PrevButtonEnabled();
            sForm.tbNext.Enabled = sForm.attViewer1.NextButtonEnabled();
        }

        #endregion //Private Members

        #region IAppControl Members

        /// <summary>
        /// Hands closing over to the viewer's CloseApp.
        /// </summary>
        public void OnClosingControl()
        {
            attViewer1.CloseApp();
        }
        public void SetForground()
        {
        }

        public bool ReadyToReLaunch()
        {
            return true;
        }
        public bool AppReLaunched()
        {
            return true;
        }

        /// <summary>
        /// Unlike Instance, returns sForm without creating it, so it is null until some other
        /// static entry point has run.
        /// </summary>
        public static AttachmentViewer Control
        {
            get
            {
                return sForm;
            }
        }

        #endregion //IAppControl Members

        /// <summary>
        /// Shows the viewer's current attachment when the control first loads.
        /// </summary>
        public void AttachmentViewer_Load(object sender, System.EventArgs e)
        {
            attViewer1.ShowCurr();
        }


        /// <summary>
        /// The parent form is not used; Prev/Next are hidden before the single file is shown, and
        /// nothing here makes them visible again.
        /// </summary>
        public static void ShowAttachmentForAddAttachment(Form inParent, string inPath,
            eViewerType inType, string inDescription)
        {
            if (sForm == null)
            {
                sForm = new AttachmentViewer();
            }
            sForm.attViewer1.ShowNav(false);
            sForm.tbNext.Visible = false;
            sForm.tbPrev.Visible = false;
            sForm.attViewer1.ShowAttachment(inPath, inType, inDescription); 
        }

        /// <summary>
        /// Builds the event arguments by hand and calls the click handler directly, so it runs the
        /// same path, refresh included, and does so even when tbNext is disabled.
        /// </summary>
        public void DoNextToolBarClick()
        {
            ToolBarButtonClickEventArgs e = new ToolBarButtonClickEventArgs(tbNext);
            toolBar1_ButtonClick(tbNext,e);
        }

        public void DoPrevToolBarClick()
        {
            ToolBarButtonClickEventArgs e = new ToolBarButtonClickEventArgs(tbPrev);
            toolBar1_ButtonClick(tbPrev, e);        
        }

        /// <summary>
        /// Reflects the state set by the last refresh, not a fresh query of the viewer.
        /// </summary>
        public bool NextToolBarEnabled
        {
            get{ return tbNext.Enabled; }
        }

        public bool PrevToolBarEnabled
        {
            get{ return tbPrev.Enabled; }
        }
    }
}
