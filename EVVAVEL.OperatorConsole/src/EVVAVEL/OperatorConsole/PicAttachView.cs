/*
 * Displays a picture attachment in a scrolling panel with its taken-at date, a fit-to-window
 * toggle and a rotate button. LoadAttach stores the attachment through the base class, decodes its
 * bytes into a Bitmap, reads the date property and applies the configured pre-rotation. When no
 * bitmap can be built, it shows an empty placeholder image instead. The fit checkbox and the
 * rotate button both act on whatever image picAttach currently holds, swapping in the placeholder
 * while they change it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Summary description for PicAttachView.
	/// </summary>
	public class PicAttachView : BaseAttachmentView
	{
		/// <summary>
		/// The property id searched for in the bitmap's PropertyIdList; its value bytes are shown
		/// as ASCII text in lblPicDate.
		/// </summary>
		private const int DateTimePropertyTagId = 306;

		private System.Windows.Forms.Label lblPicDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox picAttach;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkFitToWindow;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRotate;

		public PicAttachView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // This overrides the designer's checked state. CheckedChanged fires only if the value
            // differs, and then applies the matching layout.
            chkFitToWindow.Checked = Operations.CommonSettings.DefaultFitToWindow;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicAttachView));
            this.lblPicDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picAttach = new System.Windows.Forms.PictureBox();
            this.chkFitToWindow = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRotate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picAttach)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPicDate
            // 
            this.lblPicDate.Location = new System.Drawing.Point(88, 0);
            this.lblPicDate.Name = "lblPicDate";
            this.lblPicDate.Size = new System.Drawing.Size(168, 24);
            this.lblPicDate.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 24);
            this.label2.TabIndex = 11;
            this.label2.Text = "Picture taken at: ";
            // 
            // picAttach
            // 
            this.picAttach.BackColor = System.Drawing.SystemColors.Control;
            this.picAttach.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picAttach.Dock = System.Windows.Forms.DockStyle.None;
            this.picAttach.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picAttach.Location = new System.Drawing.Point(0, 0);
            this.picAttach.Name = "picAttach";
            this.picAttach.Size = new System.Drawing.Size(224, 242);
            this.picAttach.TabIndex = 10;
            this.picAttach.TabStop = false;
            this.picAttach.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // chkFitToWindow
            // 
            this.chkFitToWindow.AutoSize = true;
            this.chkFitToWindow.Checked = true;
            this.chkFitToWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFitToWindow.Location = new System.Drawing.Point(3, 18);
            this.chkFitToWindow.Name = "chkFitToWindow";
            this.chkFitToWindow.Size = new System.Drawing.Size(88, 17);
            this.chkFitToWindow.TabIndex = 13;
            this.chkFitToWindow.Text = "Fit to window";
            this.chkFitToWindow.UseVisualStyleBackColor = true;
            this.chkFitToWindow.CheckedChanged += new System.EventHandler(this.chkViewOriginalSize_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.picAttach);
            this.panel1.Location = new System.Drawing.Point(18, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 242);
            this.panel1.TabIndex = 14;
            // 
            // btnRotate
            // 
            this.btnRotate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotate.Image = ((System.Drawing.Image)(resources.GetObject("btnRotate.Image")));
            this.btnRotate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRotate.Location = new System.Drawing.Point(184, 3);
            this.btnRotate.Name = "btnRotate";
            this.btnRotate.Size = new System.Drawing.Size(69, 23);
            this.btnRotate.TabIndex = 15;
            this.btnRotate.Text = "Rotate";
            this.btnRotate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
            // 
            // PicAttachView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnRotate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkFitToWindow);
            this.Controls.Add(this.lblPicDate);
            this.Controls.Add(this.label2);
            this.Name = "PicAttachView";
            this.Size = new System.Drawing.Size(256, 312);
            ((System.ComponentModel.ISupportInitialize)(this.picAttach)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region Derived members
		public override void LoadAttach(SurveyToGo.ClientInterface.Results.IResultAttachment inAttachment)
		{
			base.LoadAttach (inAttachment);
			// Deleted attachments get a red background behind the picture.
			picAttach.BackColor = inAttachment.Deleted ? System.Drawing.Color.Red : System.Windows.Forms.Control.DefaultBackColor;

			// Stays true if there is no data or the Bitmap constructor throws, so the placeholder
			// is shown. A later failure, such as during pre-rotation, keeps the loaded image.
			bool lboolNoImage = true;
            if (inAttachment.IsDataAvailable)
            {
                try
                {
                    // The bitmap reads from this stream for its whole lifetime, so it stays open.
                    MemoryStream lmstImage = new MemoryStream(inAttachment.Data, false);
                    {
                        Bitmap image = new Bitmap(lmstImage);
                        picAttach.Image = image;
                        lboolNoImage = false;

                        // Shown unchanged when the property is absent or reading it throws.
                        string ldtTagDate = "N/A";
                        try
                        {
                            int[] lmPropIds = image.PropertyIdList;
                            if (lmPropIds != null &&
                                Array.IndexOf(lmPropIds, DateTimePropertyTagId) != -1)
                            {
                                System.Drawing.Imaging.PropertyItem dtTag = image.GetPropertyItem(DateTimePropertyTagId);
                                ldtTagDate = System.Text.Encoding.ASCII.GetString(dtTag.Value);
                            }
                        }
                        catch
                        {

                        }
                        lblPicDate.Text = ldtTagDate;
                    }
                    // Applied after the date is read, through the same path the rotate button
                    // uses.
                    if (Operations.CommonSettings.PreRotateImages != System.Drawing.RotateFlipType.RotateNoneFlipNone)
                    {
                        this.RotateImage(Operations.CommonSettings.PreRotateImages);
                    }
                }
                catch
                {

                }
            }
			if (lboolNoImage)
			{
				picAttach.Image = global::CommonControls.Properties.Resources.empty;
			}
		}
		#endregion

        /// <summary>
        /// With fit on, the box fills the panel, is anchored on all sides and stretches the image.
        /// With fit off, it sizes itself to the image and stays at the top left, so the panel's
        /// AutoScroll shows scrollbars for large pictures. The image is set aside and reassigned
        /// after the mode changes so the box is sized for it again.
        /// </summary>
        private void chkViewOriginalSize_CheckedChanged(object sender, EventArgs e)
        {
            Image lIm = picAttach.Image;
            picAttach.Image = global::CommonControls.Properties.Resources.empty;
            picAttach.Location = new Point(0, 0);
            picAttach.Size = new Size(panel1.Width, panel1.Height);
            picAttach.Anchor = chkFitToWindow.Checked ? (AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right) :
                                                        (AnchorStyles.Top | AnchorStyles.Left);
            picAttach.SizeMode = chkFitToWindow.Checked ? (PictureBoxSizeMode.StretchImage) :
                                                          (PictureBoxSizeMode.AutoSize);
            picAttach.Image = lIm;
            panel1.Refresh();
            
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            // RotateFlipType angles are clockwise, so 270 turns the image a quarter turn
            // counterclockwise.
            RotateImage(RotateFlipType.Rotate270FlipNone);
        }

        /// <summary>
        /// RotateFlip changes the image object in place. Assigning it back after the placeholder
        /// lets the box pick up the new dimensions, for example 640×480 becoming 480×640.
        /// </summary>
        private void RotateImage(RotateFlipType inType)
        {
            Image lIm = picAttach.Image;
            picAttach.Image = global::CommonControls.Properties.Resources.empty;

            lIm.RotateFlip(inType);

            picAttach.Image = lIm;
            picAttach.Invalidate();
        }
	}
}
