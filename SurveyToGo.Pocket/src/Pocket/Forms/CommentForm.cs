/*
 * Holds one shared comment editor control with Save and Cancel menu items above a text box; it is
 * created on the first EditComment call and reused afterwards. EditComment prefills the box with
 * the existing comment, a time stamp and the question number. The edited text is read later
 * through the static Comment property, and the control itself through Control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.Forms
{
	public class CommentForm : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolStripMenuItem tbbSave;
		private System.Windows.Forms.ToolStripMenuItem tbbCancel;
		private System.Windows.Forms.ImageList imglTB;
		private System.Windows.Forms.TextBox txtComment;
		private static SurveyToGo.Pocket.Forms.CommentForm sForm;

		private System.ComponentModel.IContainer components;
		private MenuStrip menuStrip1;
		private bool mIOpenedSIP;

		#region Public
		//---------------------------------------------------------------
		//---------------------------------------------------------------

		public static string EditComment(System.Windows.Forms.Form inParent, bool inRightAlign, int inCurrQuesIdx, string inComment, out bool outSet)
		{
			// outSet stays false and the original comment is returned unchanged; the edited text
			// is only reachable through Comment.
			outSet = false;
			string tmp = inComment;

			if (sForm == null)
			{
				sForm = new SurveyToGo.Pocket.Forms.CommentForm();
			}

            sForm.txtComment.Font = FontLib.PCGeneralFonts.Tahoma9Regular;

            if (string.IsNullOrEmpty(inComment))
            {
                sForm.txtComment.Text = string.Empty;
            }
            else
            {
                // For example, comment " late " with index 3 gives "late", a line break, the long
                // time string, ": " and "[3] ", so new text follows a stamped line.
                sForm.txtComment.Text = inComment.Trim() + "\r\n";
            }

            sForm.txtComment.Text += System.DateTime.Now.ToLongTimeString() + ": ";

            // An index of 0 or below adds no bracketed number.
            if (inCurrQuesIdx > 0)
            {
                sForm.txtComment.Text += "[" + inCurrQuesIdx.ToString() + "] ";
            }

			return tmp;
		}

        public bool GoBackReached()
        {
            return false;
        }

		//---------------------------------------------------------------
		#endregion

		#region Private
		//---------------------------------------------------------------

		//---------------------------------------------------------------
		private CommentForm()
		{
			InitializeComponent();

			// The order of adding sets the indexes below: 0 is save and 1 is cancel.
			imglTB.Images.Add(new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.ToolbarSave16.bmp")));
			imglTB.Images.Add(new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.icoCancelSurvey.bmp")));
			menuStrip1.ImageList = imglTB;
			tbbSave.ImageIndex =  0;
			tbbCancel.ImageIndex = 1;
		}
		//---------------------------------------------------------------

		//---------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}
		//---------------------------------------------------------------

		#endregion

		#region Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentForm));
            this.txtComment = new System.Windows.Forms.TextBox();
            this.tbbSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tbbCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.imglTB = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtComment
            // 
            this.txtComment.AccessibleDescription = null;
            this.txtComment.AccessibleName = null;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.BackColor = System.Drawing.Color.Yellow;
            this.txtComment.BackgroundImage = null;
            this.txtComment.Font = null;
            this.txtComment.Name = "txtComment";
            // 
            // tbbSave
            // 
            this.tbbSave.AccessibleDescription = null;
            this.tbbSave.AccessibleName = null;
            resources.ApplyResources(this.tbbSave, "tbbSave");
            this.tbbSave.BackgroundImage = null;
            this.tbbSave.Name = "tbbSave";
            this.tbbSave.ShortcutKeyDisplayString = null;
            this.tbbSave.Click += new System.EventHandler(this.tbbSave_Click);
            // 
            // tbbCancel
            // 
            this.tbbCancel.AccessibleDescription = null;
            this.tbbCancel.AccessibleName = null;
            resources.ApplyResources(this.tbbCancel, "tbbCancel");
            this.tbbCancel.BackgroundImage = null;
            this.tbbCancel.Name = "tbbCancel";
            this.tbbCancel.ShortcutKeyDisplayString = null;
            this.tbbCancel.Click += new System.EventHandler(this.tbbCancel_Click);
            // 
            // imglTB
            // 
            this.imglTB.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imglTB, "imglTB");
            this.imglTB.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip1
            // 
            this.menuStrip1.AccessibleDescription = null;
            this.menuStrip1.AccessibleName = null;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.BackgroundImage = null;
            this.menuStrip1.Font = null;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbSave,
            this.tbbCancel});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // CommentForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txtComment);
            this.Font = null;
            this.Name = "CommentForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Static and reads sForm, so it only works after EditComment has created the form. It
		/// sizes the text box to the client area and puts the caret after the prefilled stamp.
		/// </summary>
		public static void CommentForm_Load(Object sender, System.EventArgs e)
		{
			sForm.txtComment.Location = new System.Drawing.Point(0, 0);
			sForm.txtComment.Size = sForm.ClientSize;			//calculate the real size of the control
			sForm.txtComment.Focus();
			sForm.txtComment.Select(sForm.txtComment.TextLength, 0);		//set the cursor at the end
		}

		public static System.Windows.Forms.Control Control
		{
			get
			{
				// Null until the first EditComment call.
				return sForm;
			}
		}

		public static string Comment
		{
			get
			{
				// Trimmed, so the space after the stamp is dropped when nothing was typed.
				return sForm.txtComment.Text.Trim();
			}
		}

		private void tbbSave_Click(object sender, System.EventArgs e)
		{
		}

		private void tbbCancel_Click(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// This and the two checks below return fixed values; the form keeps no state for them.
        /// </summary>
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
        
	}//eof CommentForm
}//eof SurveyToGo.Pocket.Forms
