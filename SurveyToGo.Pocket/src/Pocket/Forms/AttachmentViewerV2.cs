/*
 * Each viewer is built and filled by one of two static entry points and handed to ShowInWindow.
 * ShowInWindow docks it in a new plain Form, shows that modally, then detaches it and stops the
 * attachment viewer. The Close button closes the form holding the viewer, which ends that modal
 * call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.PCQuestionsGUI;
using SurveyToGo.Pocket.Controls;
using SurveyToGo.Pocket.FormsV2;

namespace SurveyToGo.Pocket.Forms
{
    /// <summary>
    /// Attachment viewer in the V2 frame (header and footer of BaseForm), shown as a modal window
    /// over the survey form: the attachments of the questions of the current page, or one file
    /// picked while adding attachments. Close ends the window.
    /// </summary>
    public class AttachmentViewerV2 : BaseForm
    {
        private AttViewer attViewer1;
        private Button btnClose;

        /// <summary>
        /// Private, so instances come only from the static methods, which also dispose them.
        /// </summary>
        private AttachmentViewerV2()
        {
            InitializeComponent();
            FooterVisible = false;
        }

        /// <summary>
        /// Pages through the attachments of the given questions, with the survey's header look.
        /// </summary>
        public static void ShowAttachments(Form inParent, ObneVan inObneVan, List<PocketQuestion> inQuestions, PCInstanceProp inProps)
        {
            using (AttachmentViewerV2 tViewer = new AttachmentViewerV2())
            {
                // Without props, the header keeps its default look.
                if (inProps != null)
                {
                    tViewer.SetHeaderProps(inObneVan, inProps);
                }
                tViewer.attViewer1.Init(inObneVan.Survey, inQuestions, true);
                tViewer.attViewer1.ShowCurr();
                ShowInWindow(inParent, tViewer, inObneVan.Survey.mName);
            }
        }

        /// <summary>
        /// Shows one file with the viewer of the given type.
        /// </summary>
        public static void ShowAttachmentForAddAttachment(string inPath, eViewerType inType, string inDescription)
        {
            using (AttachmentViewerV2 tViewer = new AttachmentViewerV2())
            {
                tViewer.attViewer1.ShowAttachment(inType, inPath, inDescription);
                // Form.ActiveForm may be null, and ShowInWindow then falls back to a 640x480
                // window.
                ShowInWindow(Form.ActiveForm, tViewer, inDescription);
            }
        }

        private static void ShowInWindow(Form inParent, AttachmentViewerV2 inViewer, string inTitle)
        {
            using (Form tWindow = new Form())
            {
                tWindow.Text = inTitle;
                tWindow.StartPosition = FormStartPosition.CenterParent;
                tWindow.ShowInTaskbar = false;
                // The window copies the parent's client area, so an 800x600 parent gives an
                // 800x600 window.
                tWindow.ClientSize = (inParent != null) ? inParent.ClientSize : new Size(640, 480);
                inViewer.Dock = DockStyle.Fill;
                tWindow.Controls.Add(inViewer);
                tWindow.ShowDialog(inParent);
                // Removing the viewer before the window is disposed keeps the window's Dispose
                // from disposing it as a child. The caller's using block disposes it instead.
                tWindow.Controls.Remove(inViewer);
                inViewer.attViewer1.StopApp();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form tWindow = FindForm();
            // A null result, when the viewer is not hosted, leaves nothing to close.
            if (tWindow != null)
            {
                tWindow.Close();
            }
        }

        private void InitializeComponent()
        {
            this.attViewer1 = new SurveyToGo.Pocket.Controls.AttViewer();
            this.btnClose = new System.Windows.Forms.Button();
            this.pBaseForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBaseForm
            // 
            this.pBaseForm.Controls.Add(this.attViewer1);
            this.pBaseForm.Controls.Add(this.btnClose);
            // 
            // attViewer1
            // 
            this.attViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attViewer1.Name = "attViewer1";
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AttachmentViewerV2
            // 
            this.Name = "AttachmentViewerV2";
            this.pBaseForm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
