/*
 * Modal dialog that asks for a question index and accepts it only if it lies within an inclusive
 * range. Goto builds the form, shows it, and reads the parsed number when the dialog closes with
 * OK. Cancel or any exception yields null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	public class GoToQuestionInSurveyTree : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblQuestionIndex;
		private Button btnCancel;
		private Button btnOK;
		private TextBox txtQuesitonIdx;

		private int mMin = 0;
		private int mMax = 0;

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

		public static int? Goto(IWin32Window inParent, string inLabelText, int inMin, int inMax)
		{
			int? outValue = null;

			try
			{
				GoToQuestionInSurveyTree goto_qs_form = new GoToQuestionInSurveyTree(inLabelText, inMin, inMax);
				if (goto_qs_form.ShowDialog(inParent) == System.Windows.Forms.DialogResult.OK)
				{
					outValue = goto_qs_form.GetQuestionIdx();
				}
			}
			catch
			{
			}
			return outValue;
		}

		private GoToQuestionInSurveyTree(string inLabelText, int inMin, int inMax)
		{
			InitializeComponent();

			mMin = inMin;
			mMax = inMax;
			lblQuestionIndex.Text = inLabelText;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.txtQuesitonIdx.Focus(); //make sure the text field has focus
		}

		public int GetQuestionIdx()
		{
			//set default value
			int outValue = -1;
			//if the value of the text field is not parsable, set default
			if (!int.TryParse(txtQuesitonIdx.Text, out outValue))
			{
				// TryParse leaves 0 in the out value on failure, so -1 is set again here.
				outValue = -1;
			}
			
			//return
			return outValue;
		}

		/// <summary>
		/// Only digits and backspace are let through, so a negative number cannot be typed.
		/// </summary>
		private void txtQuesitonIdx_KeyPress(object sender, KeyPressEventArgs e)
		{
			//allow digits
			if (System.Char.IsDigit(e.KeyChar))
			{
				return;
			}
			//allow backspace (for editing)
			if (e.KeyChar == (char)8) // '\b'
			{
				return;
			}

			//block anything else
			e.Handled = true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			int outValue = this.GetQuestionIdx();

			// OK closes the dialog only for values in [mMin, mMax]. With a range of 1 to 10, "12"
			// or an empty box (-1) leaves it open.
			if (outValue >= this.mMin && outValue <= this.mMax)
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
}
