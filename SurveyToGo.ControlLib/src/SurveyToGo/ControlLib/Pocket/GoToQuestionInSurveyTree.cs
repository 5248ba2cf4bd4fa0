/*
 * A small modal dialog that asks for a whole number within a range. The static Goto method builds
 * the dialog, shows it, and returns the parsed number or null. Keystrokes are limited to digits
 * and backspace, and OK closes the dialog only when the number lies between the given bounds,
 * inclusive.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	public class GoToQuestionInSurveyTree : Form
	{

		#region Instance Variables
		private IContainer components;
		private Label lblQuestionIndex;
		private Button btnCancel;
		private Button btnOK;
		private TextBox txtQuesitonIdx;
		private int mMin;
		private int mMax;
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblQuestionIndex = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtQuesitonIdx = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblQuestionIndex
			// 
			this.lblQuestionIndex.AutoSize = true;
			this.lblQuestionIndex.Location = new System.Drawing.Point(12, 9);
			this.lblQuestionIndex.Name = "lblQuestionIndex";
			this.lblQuestionIndex.Size = new System.Drawing.Size(80, 13);
			this.lblQuestionIndex.TabIndex = 3;
			this.lblQuestionIndex.Text = "Question index:";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(151, 54);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(70, 54);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtQuesitonIdx
			// 
			this.txtQuesitonIdx.Location = new System.Drawing.Point(15, 28);
			this.txtQuesitonIdx.Name = "txtQuesitonIdx";
			this.txtQuesitonIdx.Size = new System.Drawing.Size(211, 20);
			this.txtQuesitonIdx.TabIndex = 0;
			this.txtQuesitonIdx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQuesitonIdx_KeyPress);
			// 
			// GoToQuestionInSurveyTree
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(238, 89);
			this.Controls.Add(this.txtQuesitonIdx);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblQuestionIndex);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoToQuestionInSurveyTree";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Go To";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Shows the dialog and asks the user for an index between the given bounds.
		/// </summary>
		/// <returns>The entered index, or null if the dialog was cancelled.</returns>
		public static int? Goto(IWin32Window inParent, string inLabelText, int inMin, int inMax)
		{
			int? returnVal = null;
			try
			{
				GoToQuestionInSurveyTree goto2 = new GoToQuestionInSurveyTree(inLabelText, inMin, inMax);
				// Returns null both on cancel and on any exception, since the exception is
				// swallowed.
				if (goto2.ShowDialog(inParent) == DialogResult.OK)
				{
					returnVal = goto2.GetQuestionIdx();
				}
			}
			catch
			{

			}

			return returnVal;
		}

		private GoToQuestionInSurveyTree(string inLabelText, int inMin, int inMax)
		{
			InitializeComponent();
			mMin = inMin;
			mMax = inMax;
			this.lblQuestionIndex.Text = inLabelText;
		}

        protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
			this.txtQuesitonIdx.Focus();
		}


		/// <summary>
		/// Returns -1 when the text is empty or does not parse, such as digits beyond the int
		/// range.
		/// </summary>
		public int GetQuestionIdx()
		{
			int retVal = -1;

			if (!int.TryParse(this.txtQuesitonIdx.Text, out retVal))
				retVal = -1;

			return retVal;
		}

		private void txtQuesitonIdx_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar))
				return;

			if (e.KeyChar == '\b')
				return;
			
			e.Handled = true;
		}

		/// <summary>
		/// An out-of-range number leaves the dialog open with no message, and only Cancel closes
		/// it.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			int idx = this.GetQuestionIdx();
			if (idx >= mMin && idx <= mMax)
				this.DialogResult = DialogResult.OK;
		}

   }

}
