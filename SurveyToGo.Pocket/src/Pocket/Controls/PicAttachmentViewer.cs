/*
 * Displays one image file inside a scrolling panel, and shows an error label in place of the
 * picture when loading fails. Load releases the previously shown bitmap before it creates the next
 * one. FitToScreen switches between stretching the picture over the panel and showing it at its
 * natural size. Under right-to-left layout, the natural-size picture is pinned to the right edge.
 * The bitmap is owned by the control and released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SurveyToGo;
using SurveyToGo.Logic;

namespace SurveyToGo.Pocket.Controls
{
    public class PicAttachmentViewer:BaseAttachmentViewer
    {
        /// <summary>
        /// Text put into the error label when Load throws; it replaces the label's initial designer
        /// text.
        /// </summary>
        protected const string kPicError = "Picture can not be loaded";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPicError;
        /// <summary>
        /// Bitmap currently assigned to picBox and owned by this viewer; Load and Dispose detach it
        /// from picBox before disposing it, so the picture box never keeps a disposed image.
        /// </summary>
        private Bitmap mBmp = null;

        public PicAttachmentViewer(bool inAutoStart): base(inAutoStart)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets to picture mode first, so a viewer that previously showed the error label can
        /// display a new file.
        /// </summary>
        public override void Load(string inFileName)
        {
            try
            {
                picBox.Visible = true;
                lblPicError.Visible = false;

                if (mBmp != null)
                {
                    picBox.Image = null;
                    mBmp.Dispose();
                    mBmp = null;
                }
                if (File.Exists(inFileName))
                {
                    FileInfo file = new FileInfo(inFileName);
                    mBmp = UILogic.CreateBmp(inFileName);
                    // Sizing the box to the bitmap lets the panel's AutoScroll scroll across a
                    // picture larger than the panel.
                    picBox.Size = mBmp.Size;
                    picBox.Image = mBmp;
                }
                else
                {
                    lblPicError.Visible = false;
                }
            }
            catch (Exception)
            {
                lblPicError.Text = kPicError;
                lblPicError.Visible = true;
                picBox.Visible = false;
            }
        }

        /// <summary>
        /// Only switching to right-to-left moves and anchors the picture on the right; switching
        /// back leaves its position unchanged.
        /// </summary>
        private void PicAttachmentViewer_RightToLeftChanged(object sender, EventArgs e)
        {
            if (this.RightToLeft == RightToLeft.Yes)
            {
                picBox.Left = this.Width - picBox.Width;
                picBox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            }
        }

        /// <summary>
        /// The image is detached while position, size, anchors and size mode change, then
        /// reattached. In fit mode the box fills the panel and grows with it. Otherwise AutoSize
        /// returns the box to the image's natural size, and right-to-left layout pins it to the
        /// right edge as the RightToLeftChanged handler does.
        /// </summary>
        public override void FitToScreen(bool inFitToScreen)
        {
            Image tmp = picBox.Image;
            picBox.Image = null; 
            picBox.Location = new Point(0, 0);            
            picBox.Size = new Size(panel1.Width, panel1.Height);
            picBox.Anchor = (inFitToScreen) ? AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom : AnchorStyles.Left | AnchorStyles.Top;
            picBox.SizeMode = (inFitToScreen) ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.AutoSize;
            picBox.Image = tmp;
            if (!inFitToScreen && this.RightToLeft == RightToLeft.Yes)
            {
                picBox.Left = this.Width - picBox.Width;
                picBox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            }
        }

        public override bool SupportFitToScreen
        {
            get
            {
                return true;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && mBmp != null)
            {
                picBox.Image = null;
                mBmp.Dispose();
                mBmp = null;
            }
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer Initialize

        private void InitializeComponent()
        {
            this.picBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPicError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Location = new System.Drawing.Point(3, 3);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(303, 294);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBox.TabIndex = 0;
            this.picBox.TabStop = false;
            this.picBox.Text = "picBox";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.picBox);
            this.panel1.Controls.Add(this.lblPicError);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(309, 300);
            this.panel1.TabIndex = 1;
            this.panel1.Text = "panel1";
            // 
            // lblPicError
            // 
            this.lblPicError.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPicError.Location = new System.Drawing.Point(79, 75);
            this.lblPicError.Name = "lblPicError";
            this.lblPicError.Size = new System.Drawing.Size(151, 154);
            this.lblPicError.TabIndex = 1;
            this.lblPicError.Text = "Picture cannot be displayed";
            // 
            // PicAttachmentViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "PicAttachmentViewer";
            this.RightToLeftChanged += new System.EventHandler(this.PicAttachmentViewer_RightToLeftChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
