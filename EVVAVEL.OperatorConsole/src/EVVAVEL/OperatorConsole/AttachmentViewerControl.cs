#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;

#endregion

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// This control is used to view the previews of changed attachments.
	/// </summary>
	public partial class AttachmentViewerControl : UserControl, IDisposable
	{
		/// <summary>
		/// Gets and sets the attachments collection to present with this control.
		/// </summary>
		public IResultAttachments ResultAttachments
		{
			get { return mAttachments; }
			set {mAttachments = value; }
		}

		/// <summary>
		/// Event raised when the parent should refresh the view
		/// </summary>
		public event EventHandler RefreshAttachView;

		#region Internal members

		int mCurrIdx = 0;
		int mFilterQuestionID = -1;
		bool mHandleFlagChange = true;
		IResultAttachments mAttachments;
		bool mAllowEditing;

		/// <summary>
		/// The current active view for the sub views.
		/// </summary>
		BaseAttachmentView mView;

		/// <summary>
		/// Picture control for an image based attachment
		/// </summary>
		PicAttachView mPicView;

		/// <summary>
		/// Signiture control for an image based attachment
		/// </summary>
		SignitureAttachView mSignView;

		/// <summary>
		/// A generic view to be displayed for an unknown attachment type
		/// </summary>
		UnknownAttachmentView mUnkView;

		/// <summary>
		/// A generic view to be displayed for an unhandled attachment type
		/// </summary>
		UnhandledAttachmentViewer mUnhView;

		/// <summary>
		/// The result that all attachments displayed are associated with (Needed for adding attachments to current result)
		/// </summary>
		IResult mResult;

		#endregion

		#region Init code

		/// <summary>
		/// Default constructor
		/// </summary>
		public AttachmentViewerControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes the control with all attachments of a result
		/// </summary>
		/// <param name="inResult">The result whose attachments are viewed</param>
		/// <param name="inAllowEdit">Specifies weather editing is allowed on the view</param>
		public void Init(IResult inResult, bool inAllowEdit)
		{
			Init(inResult, inAllowEdit, -1);
		}

		/// <summary>
		/// Initializes the viewer control with the results attachments
		/// </summary>
		/// <param name="inResult">The result whose attachments are viewed</param>
		/// <param name="inAllowEdit">Specifies weather editing is allowed on the view</param>
		/// <param name="inQuestionID">The question to filter attachments by, or -1 for all</param>
		public void Init(IResult inResult, bool inAllowEdit, int inQuestionID)
		{
			mResult = inResult;
			mAllowEditing = inAllowEdit;
			mFilterQuestionID = inQuestionID;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Set the control to render in a smaller footprint.  This should be called before Init.
		/// It will disable some controls and move othern around.
		/// </summary>
		public void InitSmallRender()
		{
			lblAttachName.Visible = false;
			lblAttachDescription.Visible = false;
			lblAttachmentIteration.Visible = false;
			pQuestion.Visible = false;
			btnSave.Visible = false;

			// The preview panel moves up into the space the hidden labels used. With designer
			// sizes, lnkUrl.Bottom is 28 + 13 = 41, so Top is 47 and Height is 261 - 47 - 3 = 211.
			panel1.Top = lnkUrl.Bottom + 6;
			panel1.Height = this.Height - panel1.Top - 3;
		}

		/// <summary>
		/// Initializes all attachments.
		/// </summary>
		public void InitAttachments()
		{
			// This resets to the first attachment but does not display it. Callers follow it with
			// UpdateView.
			mCurrIdx = 0;
			panel1.Controls.Clear();

			//Get candidate attachments
			IResultAttachment[] attachments = FilteredAttachemnts;
			if ((attachments != null) && (attachments.Length > 0))
			{
				mCurrIdx = Math.Min(mCurrIdx, attachments.Length - 1);
				btnNext.Enabled = true;
				btnPrev.Enabled = true;
				btnSave.Enabled = true;
				btnDeleteAttachment.Enabled = mAllowEditing;
				btnAddAttachments.Enabled = mAllowEditing;
				lnkChangeDetails.Visible = true;
				lnkChangeDetails.Enabled = mAllowEditing;
				// The hide checkbox appears only when the API allows full projects.
				chkHideFromReports.Visible = StaticUtils.STGAPI.AllowFullProjects;
				lnkUrl.Visible = true;
			}
			else
			{
				lnkChangeDetails.Visible = false;
				btnNext.Enabled = false;
				btnPrev.Enabled = false;
				btnSave.Enabled = false;
				btnDeleteAttachment.Enabled = false;
				// Adding stays possible with no attachments whenever editing is allowed.
				btnAddAttachments.Enabled = mAllowEditing;
				lblAttachmentDetails.Text = "Subject has no attachments";
				lnkUrl.Visible = false;
				chkHideFromReports.Visible = false;

				lblAttachName.Text = string.Empty;
				lblAttachDescription.Text = string.Empty;
				lblAttachmentIteration.Text = string.Empty;
				lblQuestion.Text = string.Empty;
			}
			chkHideFromReports.Enabled = mAllowEditing;
		}

		/// <summary>
		/// Updates the UI based on the current attachment.
		/// </summary>
		public void UpdateView()
		{
			// Setting chkHideFromReports.Checked below raises CheckedChanged. The flag stays false
			// until the end of this method, so showing an attachment never writes its own
			// HideFromReports value back to it.
			mHandleFlagChange = false;
			bool newDownload = false;

			//Get candidate attachments
			IResultAttachment[] attachments = FilteredAttachemnts;

			//Make sure we are in range
			if ((attachments != null) && (attachments.Length > mCurrIdx))
			{
				btnDeleteAttachment.Enabled = mAllowEditing && !attachments[mCurrIdx].Deleted;
				// Prev and Next are disabled at the ends of the list, which keeps the button
				// handlers' mCurrIdx steps within range.
				btnPrev.Enabled = !(mCurrIdx == 0);
				btnNext.Enabled = !(mCurrIdx == (attachments.Length - 1));

				// The position is 1-based, for example index 1 of 5 shows "2/5".
				lblAttachmentDetails.Text = string.Format("{0}/{1}", (mCurrIdx + 1), attachments.Length);
				if (attachments[mCurrIdx].IsLink)
				{
					lblAttachName.Text = string.Format("Name: {0} (LINK)", attachments[mCurrIdx].Name);
				}
				else if (attachments[mCurrIdx].IsArchived)
				{
					lblAttachName.Text = string.Format("Name: {0} (ARCHIVED)", attachments[mCurrIdx].Name);
				}
				else
				{
					lblAttachName.Text = string.Format("Name: {0} ({1})", attachments[mCurrIdx].Name, GenUtils.GetFileSizeString(attachments[mCurrIdx].Size));
				}
				lblAttachDescription.Text = string.Format("Description: {0}", attachments[mCurrIdx].Description);
				lblAttachmentIteration.Text = "Iteration: None";
				lblQuestion.Text = "Question: Attachment not linked to a question.";

				chkHideFromReports.Checked = attachments[mCurrIdx].HideFromReports;
				btnSave.Enabled = true;

				if (attachments[mCurrIdx].QuestionID >= 0)
				{
					int qidx = mResult.Survey.Questions.GetIdxByID(attachments[mCurrIdx].QuestionID);
					if ((qidx >= 0) && (qidx <= mResult.Survey.Questions.Count))
					{
						IQuestion q = mResult.Survey.Questions[qidx];
						if (q != null)
						{
							string qtext = q.GetQuestionText(eSTGTextType.Designer, attachments[mCurrIdx].IterationID);
							// q.Index is 0-based, so the first question shows as [1].
							lblQuestion.Text = string.Format("Question: [{0}] {1}", q.Index + 1, qtext);

							if (attachments[mCurrIdx].IterationID > -1)
							{
								IChapter ch = q.IterationParent;
								if (ch != null)
								{
									lblAttachmentIteration.Text = "Iteration: " + ch.GetIterationName(attachments[mCurrIdx].IterationID);
								}
							}
						}
					}
				}

				//Now update view
				if (attachments[mCurrIdx].IsArchived || attachments[mCurrIdx].IsLink)
				{
					// Archived attachments cannot be saved from here, but links can.
					btnSave.Enabled = attachments[mCurrIdx].IsLink;
					// Each view kind is created once and then reused for every later attachment of
					// that kind.
					mView = (mUnkView != null) ? mUnkView : (mUnkView = new UnknownAttachmentView());
				}
				else if (attachments[mCurrIdx].Type == eResultAttachmentType.Picture)
				{
					mView = (mPicView != null) ? mPicView : (mPicView = new PicAttachView());
					newDownload = true;
				}
				else if (attachments[mCurrIdx].Type == eResultAttachmentType.Signiture)
				{
					mView = (mSignView != null) ? mSignView : (mSignView = new SignitureAttachView());
					newDownload = true;
				}
				else if (attachments[mCurrIdx].Type != eResultAttachmentType.None)
				{
					mView = (mUnhView != null) ? mUnhView : (mUnhView = new UnhandledAttachmentViewer());
				}
				else
				{
					mView = (mUnkView != null) ? mUnkView : (mUnkView = new UnknownAttachmentView());
				}

				//Swap out controls if needed
				if (!panel1.Controls.Contains(mView))
				{
					foreach (Control c in panel1.Controls)
						panel1.Controls.Remove(c);
					panel1.Controls.Add(mView);
					mView.Dock = DockStyle.Fill;
				}

				//Set link display
				string link = attachments[mCurrIdx].Link;
				if (!string.IsNullOrEmpty(link))
				{
					lnkUrl.Text = link;
					lnkUrl.Visible = true;
				}
				else
				{
					lnkUrl.Visible = false;
				}

				//If needed start a download manager that will on dispose load the attachment object.
				if (newDownload && !attachments[mCurrIdx].IsDataAvailable)
				{
					CommonControls.Operations.AttachDownloadProgress.Show(this, attachments[mCurrIdx]);
				}

				//Loads the attachment into the current view.
				mView.LoadAttach(attachments[mCurrIdx]);
			}
			mHandleFlagChange = true;
		}

		/// <summary>
		/// Fires the RefreshAttachVew event
		/// </summary>
		public void DoRefreshAttachView()
		{
			// The sender is always null, so handlers cannot tell which viewer raised the event.
			if (RefreshAttachView != null)
				RefreshAttachView(null, EventArgs.Empty);
		}

		/// <summary>
		/// Runs the result attachment collection and filters it when needed.
		/// </summary>
		IResultAttachment[] FilteredAttachemnts
		{
			// This list is rebuilt on every read. mCurrIdx always indexes this filtered list, not
			// mAttachments, so every handler must re-read it rather than index the raw collection.
			get
			{
				List<IResultAttachment> parts = new List<IResultAttachment>();
				foreach (IResultAttachment ra in mAttachments)
				{
					// A filter of -1 keeps every attachment. Any other value keeps only
					// attachments whose QuestionID matches it exactly.
					if ((mFilterQuestionID == -1) || (ra.QuestionID == mFilterQuestionID))
					{
						parts.Add(ra);
					}
				}
				return parts.ToArray();
			}
		}

		#endregion

		#region Event hadlers

		private void btnPrev_Click(object sender, EventArgs e)
		{
			mCurrIdx--;
			UpdateView();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			mCurrIdx++;
			UpdateView();
		}

		private void btnDeleteAttachment_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete this attachment?", "STG Reviewer", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if (FilteredAttachemnts[mCurrIdx].Delete())
				{
					DoRefreshAttachView();
					MessageBox.Show("Attachment Deleted", "STG Reviewer");
				}
			}
		}

		private void btnAddAttachments_Click(object sender, EventArgs e)
		{
			string desc = string.Format("Adding attachments for subject: {0} Survey: {1}", mResult.ID, mResult.Survey.Name);
			// With no question filter, the new attachments get question ID 0.
			if (AttachmentAdder.AddAttachments(this.ParentForm, desc, mResult, (mFilterQuestionID != -1) ? mFilterQuestionID : 0))
				DoRefreshAttachView();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// The view sets up the dialog before it is shown.
			mView.PrepareSave(sfdAttach);
			if (sfdAttach.ShowDialog() == DialogResult.OK)
			{
				mView.Save(sfdAttach.FileName);
				MessageBox.Show("File Saved", "STG Reviewer");
			}
		}

		private void lnkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel l = sender as LinkLabel;

			if (l != null)
			{
				Uri uri;
				// Only absolute http and https addresses are passed to the shell. Relative text
				// and other schemes are ignored.
				if (Uri.TryCreate(l.Text, UriKind.Absolute, out uri) &&
					(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				{
					System.Diagnostics.Process.Start(uri.AbsoluteUri);
				}
			}
		}

		private void chkHideFromReports_CheckedChanged(object sender, EventArgs e)
		{
			// Only user clicks reach this write, because UpdateView clears mHandleFlagChange while
			// it loads the checkbox.
			if (mHandleFlagChange)
				FilteredAttachemnts[mCurrIdx].HideFromReports = chkHideFromReports.Checked;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// This runs only when the control is disposed through an IDisposable reference.
		/// Control.Dispose() goes to Dispose(bool) in the designer file instead. The cached views
		/// are released here only when components is non-null.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (components != null)
			{
				components.Dispose();
				if (mUnkView != null)
				{
					mUnkView.Dispose();
					mUnkView = null;
				}

				if (mUnhView != null)
				{
					mUnhView.Dispose();
					mUnhView = null;
				}

				if (mPicView != null)
				{
					mPicView.Dispose();
					mPicView = null;
				}

				if (mSignView != null)
				{
					mSignView.Dispose();
					mSignView=null;
				}
			}
		}

		#endregion


		private void lnkChangeDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// If the new QuestionID no longer matches the filter, the filtered list shrinks.
			// UpdateView then leaves the display as it was whenever mCurrIdx falls outside the
			// list.
			IResultAttachment at = FilteredAttachemnts[mCurrIdx];
			CommonControls.Operations.ChangeAttachmentForm f = new CommonControls.Operations.ChangeAttachmentForm(mResult.Survey.Questions, at.Name, at.Description, at.QuestionID);
			f.ShowDialog(this.ParentForm);
			if (f.DialogResult == DialogResult.OK)
			{
				at.Name = f.Name;
				at.Description = f.Description;
				at.QuestionID = f.QuestionID;
				UpdateView();
			}
		}


	}
}
