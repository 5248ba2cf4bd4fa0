/*
 * Shows a question's active answers as a checked list with an Other text box, loads the current
 * result into it and writes the checked answers back. DoInitData fills the list and checks the
 * result's answers while mHandleEvents is off, so ItemCheck does not revert those checks.
 * DoSaveChanges reads the checked items back into mResultAnswer. When mIgnoreAnswerChanges is set,
 * the list stays enabled but ItemCheck undoes every user check while events are handled. Once
 * SetEnabled has been called, DoInitData no longer changes the enabled or read-only state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Operations
{
	/// <summary>
	/// There is a problem with this observation type if both the otherSpecify and the enabled property are set.
	/// the enabled property is set on the parent control and has priority (we don't know what the local value should have been if there is o local value.)
	/// </summary>
	public class qMultiSelect : qBase
	{
		#region Constructors
		public qMultiSelect(bool inIgnoreAnswerChanges)
		{
			InitializeComponent();
			// Read by the enable logic and by ItemCheck to decide whether user checks are
			// reverted.
			mIgnoreAnswerChanges = inIgnoreAnswerChanges;
		}
		#endregion

		#region Derived members

		protected override void DoInitData(bool inShowErros)
		{
			this.txtOther.Enabled = false;
            this.lstAnswers.RightToLeft = CommonSettings.LayoutRTL ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
			// Turned off so the checks set below are not reverted by lstAnswers_ItemCheck; the
			// finally block turns it back on even if loading throws.
			mHandleEvents = false;
			try
			{
				lstAnswers.Items.Clear();

				foreach(IAnswer lAnswer in mQuestion.Answers)
				{
					// Inactive answers are never listed, so a result that holds one gets no
					// checked item for it.
					if (lAnswer.IsActive)
					{
						lstAnswers.Items.Add(new MultiAnswerItem(lAnswer));
					}
				}

				if (mResultAnswer.MultiAnswer != null)
				{
					foreach(IAnswer lAsr in mResultAnswer.MultiAnswer)
					{
						// An index of -1 means no listed item matched this answer, and it is left
						// unchecked.
						int lIndex = lstAnswers.Items.IndexOf(lAsr);
						if (lIndex > -1)
						{
							lstAnswers.SetItemCheckState(lIndex, System.Windows.Forms.CheckState.Checked);
						}
                        // The Other text box was disabled at the top and is enabled only when a
                        // saved answer is the other-specify one.
                        if (lAsr.IsOtherSpecify)
                        {
                            txtOther.Enabled = true;
                        }

                        // Runs once per saved answer and gives the same text each pass: the
                        // result's other text, or empty if the question has no other-specify
                        // answer.
                        if (this.mResultAnswer.Question.HasOtherSpecify)
                        {
                            txtOther.Text = mResultAnswer.OtherSpecify;
                        }
                        else
                        {
                            txtOther.Text = "";
                        }
                    }
				}

			}
			catch(Exception)
			{
				if (inShowErros)
				{
					System.Windows.Forms.MessageBox.Show("There was an error while redenring this observation", "Error");
				}
			}
			finally
			{
				mHandleEvents = true;
                // Skipped once SetEnabled has been called, so a reload does not overwrite an
                // explicitly set enable state.
                if (!mEnabledWasSet)
                {
                    if (mAllowEdit)
                    {
                        txtOther.ReadOnly = false;
                        lstAnswers.Enabled = true;
                    }
                    else
                    {
                        txtOther.ReadOnly = true;
                        // In ignore mode the list stays enabled while ItemCheck keeps the checks
                        // from changing.
                        if (this.mIgnoreAnswerChanges)
                        {
                            lstAnswers.Enabled = true;
                        }
                        else
                        {
                            lstAnswers.Enabled = false;
                        }
                    }
                }

				
			}
		}

		public override void SetEnabled(bool inEnabled)
		{
			if (inEnabled)
			{
				this.txtOther.ReadOnly = false;
                this.lstAnswers.Enabled = true;
			}
			else
			{
				this.txtOther.ReadOnly = true;
				if (this.mIgnoreAnswerChanges)
				{
					this.lstAnswers.Enabled = true;
				}
				else
				{
					lstAnswers.Enabled = false;
				}
			}
			// Makes later DoInitData calls leave the enabled and read-only state alone.
			mEnabledWasSet = true;
		}
		
		protected override void DoSaveChanges(bool inIsNullChecked)
		{
			List<IAnswer> lMultiAnswer = new List<IAnswer>();
			// With nothing checked and mClearResultAnswer set, the response is cleared instead.
			// Otherwise the checked answers are saved in list order with the trimmed other text;
			// for example, checking items 3 then 1 saves them as 1, 3, and checking nothing saves
			// an empty array.
			if (mClearResultAnswer && lstAnswers.CheckedItems.Count == 0)
			{
				mResultAnswer.ClearResponse();
			}
			else
			{
				foreach(MultiAnswerItem lAnswerContainer in lstAnswers.CheckedItems)
				{
					lMultiAnswer.Add(lAnswerContainer.Answer);
				}
				mResultAnswer.MultiAnswer = lMultiAnswer.ToArray();
				mResultAnswer.OtherSpecify = this.txtOther.Text.Trim();
			}
		}

		#endregion

		#region System.ComponentModel.IContainer components;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox lstAnswers;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.TextBox txtOther;
		private bool mHandleEvents = true;
		/// <summary>
		/// Set by SetEnabled; stops DoInitData from applying mAllowEdit.
		/// </summary>
		private bool mEnabledWasSet;

		#endregion
		internal override void ClearAnswers()
		{
			// The selection and all checked items are cleared.
			this.lstAnswers.SelectedIndex = -1;
			// ItemCheck still calls SetDirty but does not revert these unchecks, so the list
			// clears even in ignore mode.
			mHandleEvents = false;
			try
			{
				for (int i = 0; i < this.lstAnswers.Items.Count; i++)
				{
					this.lstAnswers.SetItemChecked(i, false);
				}
			}
			finally
			{
				mHandleEvents = true;
			}
		}

		#region handling UI
		private void lstAnswers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mIgnoreAnswerChanges)
			{
				if (lstAnswers.SelectedIndex >= 0)
				{
					MultiAnswerItem lItem = lstAnswers.Items[lstAnswers.SelectedIndex] as MultiAnswerItem;

					// Enables the Other text box only if the selected other-specify item is
					// checked; selecting any other item leaves the box as it is.
					if (lItem.Answer.IsOtherSpecify)
					{
						this.txtOther.Enabled = this.lstAnswers.GetItemChecked(this.lstAnswers.SelectedIndex);
					}
				}
			}
		}

		private void lstAnswers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Marks the control dirty on every check event, including those raised while loading
			// or clearing.
			SetDirty();
			if (mHandleEvents && this.mIgnoreAnswerChanges)
			{
				// Setting NewValue back to CurrentValue keeps the item's check state, so users
				// cannot change answers in ignore mode.
				e.NewValue = e.CurrentValue;
			}
		}
		#endregion

		#region dispose and component stuff
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#endregion

     
        private void InitializeComponent()
        {
            this.lstAnswers = new System.Windows.Forms.CheckedListBox();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.lblOther = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstAnswers
            // 
            this.lstAnswers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAnswers.CheckOnClick = true;
            this.lstAnswers.FormattingEnabled = true;
            this.lstAnswers.Location = new System.Drawing.Point(3, 3);
            this.lstAnswers.Name = "lstAnswers";
            this.lstAnswers.Size = new System.Drawing.Size(325, 124);
            this.lstAnswers.TabIndex = 0;
            this.lstAnswers.SelectedIndexChanged += new System.EventHandler(this.lstAnswers_SelectedIndexChanged);
            this.lstAnswers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstAnswers_ItemCheck);
            // 
            // txtOther
            // 
            this.txtOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOther.Location = new System.Drawing.Point(45, 138);
            this.txtOther.Multiline = true;
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(283, 40);
            this.txtOther.TabIndex = 9;
            this.txtOther.TextChanged += new System.EventHandler(this.txtOther_TextChanged);
            // 
            // lblOther
            // 
            this.lblOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(3, 138);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(36, 13);
            this.lblOther.TabIndex = 10;
            this.lblOther.Text = "Other:";
            // 
            // qMultiSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblOther);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.lstAnswers);
            this.Name = "qMultiSelect";
            this.Size = new System.Drawing.Size(331, 181);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#region CommonControls.Operations.qMultiSelect members

		/// <summary>
		/// Any edit to the other text marks the result as changed.
		/// </summary>
		private void txtOther_TextChanged(object sender, System.EventArgs e)
		{
			this.SetDirty();
		}

		#endregion
	}
}
