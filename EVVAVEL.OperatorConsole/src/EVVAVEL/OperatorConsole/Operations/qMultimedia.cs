/*
 * Wraps an attachment viewer so a question's attachments can be shown in the answer form.
 * DoInitData passes the viewer the result, edit permission and question ID, then pushes
 * mAttachments into it. When the viewer raises RefreshAttachView, the base refresh runs before the
 * list is pushed again. Saving and enabling do nothing here.
 */
namespace EVVAVEL.OperatorConsole.Operations
{
    public class qMultimedia : qBase
    {
        #region Members
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pMainContainer;
        private AttachmentViewerControl attachmentViewerControl1;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pMainContainer = new System.Windows.Forms.Panel();
            this.attachmentViewerControl1 = new AttachmentViewerControl();
            this.pMainContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMainContainer
            // 
            this.pMainContainer.Controls.Add(this.attachmentViewerControl1);
            this.pMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMainContainer.Location = new System.Drawing.Point(0, 0);
            this.pMainContainer.Name = "pMainContainer";
            this.pMainContainer.Size = new System.Drawing.Size(354, 227);
            this.pMainContainer.TabIndex = 0;
            // 
            // attachmentViewerControl1
            // 
            this.attachmentViewerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentViewerControl1.Location = new System.Drawing.Point(0, 0);
            this.attachmentViewerControl1.Name = "attachmentViewerControl1";
            this.attachmentViewerControl1.Size = new System.Drawing.Size(354, 227);
            this.attachmentViewerControl1.TabIndex = 0;
            // 
            // qMultimedia
            //       
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pMainContainer);
            this.Name = "qMultimedia";
            this.Size = new System.Drawing.Size(354, 227);
            this.pMainContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Methods
        public qMultimedia()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because the viewer is created there.
            attachmentViewerControl1.InitSmallRender();
            attachmentViewerControl1.RefreshAttachView += new System.EventHandler(this.attachmentViewerControl1_RefreshAttachView);
        }

        private void attachmentViewerControl1_RefreshAttachView(object sender, System.EventArgs e)
        {
            // The base refresh runs first, so the viewer is refilled from the updated
            // mAttachments.
            this.OnRefreshAttachments();
            this.UpdateAttachmentViewer();
        }

        /// <summary>
        /// Initialize data
        /// </summary>
        protected override void DoInitData(bool inShowErros)
        {
            try
            {
                // Errors from initializing the viewer are swallowed, so the control stays shown
                // but may be empty.
                attachmentViewerControl1.Init(mResult, mAllowEdit, mQuestion.ID);
                this.UpdateAttachmentViewer();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enable / disable
        /// </summary>
        public override void SetEnabled(bool inEnabled)
        {
        }

        /// <summary>
        /// Save changes
        /// </summary>
        protected override void DoSaveChanges(bool inIsNullChecked)
        {
        }

        /// <summary>
        /// Update attachment viewer
        /// </summary>
        private void UpdateAttachmentViewer()
        {
            // The order matters: assign the list, rebuild the viewer's attachments from it, then
            // redraw.
            attachmentViewerControl1.ResultAttachments = mAttachments;
            attachmentViewerControl1.InitAttachments();
            attachmentViewerControl1.UpdateView();
        }
        #endregion
    }
}
