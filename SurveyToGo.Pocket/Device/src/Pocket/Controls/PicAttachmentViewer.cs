/*
 * Shows a picture attachment inside a scrolling white panel, and shows an error label instead when
 * the file cannot be displayed. Load frees any earlier bitmap, loads the new one and sizes the
 * picture box to it. FitToScreen switches between stretching the picture to the panel and showing
 * it at natural size with scrolling. The viewer owns the loaded bitmap and frees it on the next
 * Load or on Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SurveyToGo.Pocket.Controls
{
    public class PicAttachmentViewer : BaseAttachmentViewer
    {
        protected const string kPicError = "Picture can not be loaded";
        /// <summary>
        /// Bitmap owned by this viewer; it stays alive after Unload and is disposed only by the
        /// next Load or by Dispose.
        /// </summary>
        private Bitmap mBmp;

        private IContainer components;
        private PictureBox picBox;
        private Panel panel1;
        private Label lblAttachError;

        public PicAttachmentViewer() : this(false)
        { }

        public PicAttachmentViewer(bool inAutoStart) : base(inAutoStart)
        {
            this.InitializeComponent();
        }

        public override bool SupportFitToScreen
        {
            get
            {
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (mBmp != null))
            {
                // The image is detached from the box first, so the box never holds a disposed
                // bitmap.
                picBox.Image = null;
                mBmp.Dispose();
                mBmp = null;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        public override void Load(string inFileName)
        {
            bool success = false;

            try
            {
                if (mBmp != null)
                {
                    picBox.Image = null;
                    mBmp.Dispose();
                    mBmp = null;
                }
                lblAttachError.Visible = false;
                picBox.Visible = true;

                if (System.IO.File.Exists(inFileName))
                {
                    mBmp = UILogic.CreateBmp(inFileName);
                    if (mBmp != null)
                    {
                        // Sizing the box to the bitmap lets the panel's AutoScroll show scrollbars
                        // for pictures larger than the panel.
                        picBox.Size = mBmp.Size;
                        picBox.Image = mBmp;
                        success = true;
                    }
                }
            }
            catch (System.Exception)
            {
                success = false;
            }

            // A missing file, a null bitmap and any exception during loading all end here, and the
            // error text is shown in place of the picture.
            if (!success)
            {
                lblAttachError.Visible = true;
                picBox.Visible = false;
                lblAttachError.Text = kPicError;
            }
        }

        public override void Unload()
        {
            // Only detaches the picture; mBmp is kept until the next Load or Dispose frees it.
            picBox.Image = null;
        }

        public override void FitToScreen(bool inFitToScreen)
        {
            Image bmp = picBox.Image;
            picBox.Image = null;
            picBox.Location = new System.Drawing.Point(0, 0);
            // For example, with a 266 by 295 panel and a 640 by 480 picture, fitting gives a 266
            // by 295 stretched box anchored on all sides, so it follows panel resizes. Not fitting
            // sets the box back to 640 by 480 at the top left, so the panel scrolls.
            picBox.Size = new System.Drawing.Size(panel1.Width, panel1.Height);
            picBox.Anchor = inFitToScreen ? (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left);
            picBox.SizeMode = inFitToScreen ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            if ((!inFitToScreen) && (bmp != null))
            {
                picBox.Size = bmp.Size;
            }
            picBox.Image = bmp;

        }
        
        #region Component Designer generated code
        
        private void InitializeComponent()
        {
            this.picBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAttachError = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBox
            //             
            this.picBox.Location = new System.Drawing.Point(-1, -2);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(266, 295);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.picBox);
            this.panel1.Controls.Add(this.lblAttachError);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 295);
            // 
            // lblAttachError
            // 
            this.lblAttachError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblAttachError.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblAttachError.Location = new System.Drawing.Point(-1, 54);
            this.lblAttachError.Name = "lblAttachError";
            this.lblAttachError.Size = new System.Drawing.Size(266, 48);
            this.lblAttachError.Text = kPicError;
            this.lblAttachError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PicAttachmentViewer
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "PicAttachmentViewer";
            this.Size = new System.Drawing.Size(269, 298);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
