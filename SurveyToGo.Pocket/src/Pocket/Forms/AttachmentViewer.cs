/*
 * A user control that shows survey attachments in an embedded AttViewer, with a menu strip holding
 * previous, next and close items. ShowAttachments creates one shared instance on first use, loads
 * the survey and question list into the viewer, and then sets the navigation items from the
 * viewer's state. Each previous or next click moves the viewer and re-reads both enable flags.
 * Public wrappers let other code trigger those clicks and read the flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Pocket.Controls;
using SurveyToGo.PCQuestionsGUI;

namespace SurveyToGo.Pocket.Forms
{
    public class AttachmentViewer : UserControl
    {
        /// <summary>
        /// Created by the first ShowAttachments call and reused afterwards, so Control returns null
        /// until then.
        /// </summary>
        private static AttachmentViewer sForm;
        private IContainer components;
        private ImageList imlTB;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tbPrev;
        private ToolStripMenuItem tbNext;
        private ToolStripMenuItem tbClose;
        private Panel pAttViewer;
        private AttViewer attViewer1;

        public static AttachmentViewer Control
        {
            get { return sForm; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public bool GoBackReached()
        {
            return false;
        }

        #region Designer Implementation

        /// <summary>
        /// Each ApplyResources call loads that control's layout and text from the resource entries
        /// keyed by the given name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentViewer));
            this.imlTB = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tbClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tbPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.tbNext = new System.Windows.Forms.ToolStripMenuItem();
            this.pAttViewer = new System.Windows.Forms.Panel();
            this.attViewer1 = new SurveyToGo.Pocket.Controls.AttViewer();
            this.menuStrip1.SuspendLayout();
            this.pAttViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlTB
            // 
            this.imlTB.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imlTB, "imlTB");
            this.imlTB.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbClose,
            this.tbPrev,
            this.tbNext});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tbClose
            // 
            this.tbClose.Name = "tbClose";
            resources.ApplyResources(this.tbClose, "tbClose");
            this.tbClose.Click += new System.EventHandler(this.tbClose_Click);
            // 
            // tbPrev
            // 
            this.tbPrev.Name = "tbPrev";
            resources.ApplyResources(this.tbPrev, "tbPrev");
            this.tbPrev.Click += new System.EventHandler(this.tbPrev_Click);
            // 
            // tbNext
            // 
            this.tbNext.Name = "tbNext";
            resources.ApplyResources(this.tbNext, "tbNext");
            this.tbNext.Click += new System.EventHandler(this.tbNext_Click);
            // 
            // pAttViewer
            // 
            this.pAttViewer.Controls.Add(this.attViewer1);
            resources.ApplyResources(this.pAttViewer, "pAttViewer");
            this.pAttViewer.Name = "pAttViewer";
            // 
            // attViewer1
            // 
            resources.ApplyResources(this.attViewer1, "attViewer1");
            this.attViewer1.FitImageChecked = true;
            this.attViewer1.Name = "attViewer1";
            this.attViewer1.ShowToolBar = true;
            // 
            // AttachmentViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pAttViewer);
            this.Controls.Add(this.menuStrip1);
            this.Name = "AttachmentViewer";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pAttViewer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Later calls re-initialize the same shared viewer rather than making a new one, and the
        /// enable flags are read after Init so they match the newly loaded attachments.
        /// </summary>
        public static void ShowAttachments(Form inParent, Logic.Survey inSurvey, List<PocketQuestion> inQuestions)
        {
            if (sForm == null)
                sForm = new AttachmentViewer();
            sForm.attViewer1.Init(inSurvey, inQuestions, false);
            sForm.tbPrev.Enabled = sForm.attViewer1.PrevButtonEnabled();
            sForm.tbNext.Enabled = sForm.attViewer1.NextButtonEnabled();
        }

        #region IPocketForm

        public void SetForground()
        { }

        public bool ReadyToReLaunch()
        {
            return true;
        }

        public bool AppReLaunched()
        {
            return true;
        }

        public bool IdleTimeReached()
        {
            return true;
        }
        #endregion

        public AttachmentViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both flags are refreshed, because moving in one direction can change whether the other
        /// direction is still possible.
        /// </summary>
        private void tbPrev_Click(object sender, EventArgs e)
        {
            attViewer1.ShowPrevAttachment();

            tbPrev.Enabled = attViewer1.PrevButtonEnabled();
            tbNext.Enabled = attViewer1.NextButtonEnabled();
        }

        private void tbNext_Click(object sender, EventArgs e)
        {
            attViewer1.ShowNextAttachment();

            tbPrev.Enabled = attViewer1.PrevButtonEnabled();
            tbNext.Enabled = attViewer1.NextButtonEnabled();
        }

        #region Debug UI Buttons
        /// <summary>
        /// Calls the handler directly without checking tbNext.Enabled, so it runs even when the
        /// menu item is disabled.
        /// </summary>
        public void DoNextToolBarClick()
        {
            tbNext_Click(this, EventArgs.Empty);
        }

        public void DoPrevToolBarClick()
        {
            tbPrev_Click(this, EventArgs.Empty);
        }

        public bool NextToolBarEnabled
        {
            get { return tbNext.Enabled; }
        }

        public bool PrevToolBarEnabled
        {
            get { return tbPrev.Enabled; }
        }
        #endregion

        private void tbClose_Click(object sender, EventArgs e)
        {
        }
    }
}
