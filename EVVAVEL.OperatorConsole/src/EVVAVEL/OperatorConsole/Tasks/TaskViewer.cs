/*
 * Shows one task in editable and read-only fields and writes some edits back to it. InitTask fills
 * every field from the task with mHandleChanges off, so the TextChanged handlers do not write the
 * loaded values back. Once it turns the flag on, edits to name, free scenario and ext ref ID
 * update the task directly. The Add button appends a comment and reloads the comment label, and
 * the resize handler keeps both text labels wrapping inside their panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
    public partial class TaskViewer : UserControl
    {
        public TaskViewer()
        {
            InitializeComponent();
            if (Operations.CommonSettings.UseHebrew)
            {
                lblSurveyorComment.RightToLeft = RightToLeft.Yes;
                lblCancelReason.RightToLeft = RightToLeft.Yes;
            }       
        }

        ITask mTask;
        ALVATRA.SOProject mProject;
        /// <summary>
        /// Only true after InitTask has finished filling the controls; until then the change
        /// handlers ignore TextChanged events.
        /// </summary>
        bool mHandleChanges; 

        public void InitTask(ITask inTask , ALVATRA.SOProject inProject)
        {
            mTask = inTask;
            mProject = inProject;
            mHandleChanges = false;

            txtNewComment.Text = string.Empty;

            txtTaskID.Text = mTask.ID.ToString();
            txtBatchID.Text = mTask.BatchID.ToString(); 

            txtStatus.Text = StaticUtils.GetTaskStatusString((int)mTask.Status);
            txtLocationText.Text = mTask.LocationText; 

            txtCompleteDate.Text = GetDateString(mTask.CompleteDate);
            txtUpdateText.Text = GetDateString(mTask.RecordUpdateDate);

            txtExtRefID.Text = mTask.ExtRefID.ToString(); 
            txtFreeScenario.Text = mTask.FreeScenarioName; 
            txtTaskName.Text =  string.IsNullOrEmpty ( mTask.Name ) ? string.Empty : mTask.Name;

            lblSurveyorComment.Text = mTask.GetFullTaskCommentAsString();
            
            lblCancelReason.Text = mTask.CancelText; 

            // The review link is only offered for a positive SubjectID, since ShowSubjectReview
            // passes that ID on.
            if (mTask.SubjectID > 0)
            {
                txtSubjectID.Text = mTask.SubjectID.ToString();
                lnkReviewSurbject.Visible = true;
            }
            else
            {
                txtSubjectID.Text = string.Empty;
                lnkReviewSurbject.Visible = false; 
            }

            mHandleChanges = true;
        }

        private string GetDateString(DateTime inDateTime)
        {
            string siteDateEndDate = string.Empty;
            // Dates whose date part is DateTime.MinValue or MaxValue come out as an empty string,
            // e.g. an unset default(DateTime) shows a blank field.
            if ((inDateTime.Date < DateTime.MaxValue.Date) && (inDateTime.Date > DateTime.MinValue.Date))
                {
                    siteDateEndDate = inDateTime.ToString();
                }

            return siteDateEndDate; 
        }

        private string GetSurveyorName(string inUserID)
        {
            string name = inUserID; 

            // Keeps only the text after the last '/', so "a/b/c" gives "c"; input without '/' is
            // returned unchanged.
            if ( inUserID.LastIndexOf('/') != -1 )
            {
                name = inUserID.Substring ( inUserID.LastIndexOf('/') +1);
            }

            return name;  
        }

        private void ShowSubjectReview()
        {
            EVVAVEL.OperatorConsole.ObservationControl.ShowObservation(this.ParentForm, mProject, mTask.SubjectID, mTask.SurveyID, mTask.LocationStoreID); 
        }

        private void btnAddTaskComment_Click(object sender, EventArgs e)
        {
            // Comments that are empty or only whitespace are ignored; the input box is not cleared
            // after adding.
            if (!string.IsNullOrEmpty(txtNewComment.Text.Trim()))
            {
                mTask.AddTaskComment(txtNewComment.Text.Trim());
                lblSurveyorComment.Text = mTask.GetFullTaskCommentAsString(); 
            }
        }

        private void TaskViewer_SizeChanged(object sender, EventArgs e)
        {
            // Setting both limits to the same width lets AutoSize grow only the height, so text
            // wraps; a 514-pixel panel gives a 506-pixel label.
            lblSurveyorComment.MaximumSize = lblSurveyorComment.MinimumSize = new Size(pnlComments.Width - 8, 0);
            lblCancelReason.MaximumSize = lblCancelReason.MinimumSize = new Size(pCancelReson.Width - 8, 0);
        }

        private void lnkReviewSurbject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowSubjectReview(); 

        }

        private void txtExtRefID_TextChanged ( object sender, EventArgs e)
        {
            int extRefId;
            // When the text does not parse, e.g. empty after deleting all digits or too large for
            // an int, the task keeps its previous ExtRefID.
            if ( mHandleChanges && Int32.TryParse ( txtExtRefID.Text, out extRefId ))
            {
                mTask.ExtRefID = extRefId;
            }
        }

        private void txtFreeScenario_TextChanged(object sender, EventArgs e)
        {
            if ( mHandleChanges)
            {
                mTask.FreeScenarioName = txtFreeScenario.Text;
            }
        }

        private void txtTaskName_TextChanged(object sender, EventArgs e)
        {
            if (mHandleChanges)
            {
                mTask.Name = txtTaskName.Text;
            }
        }

        private void txtExtRefID_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow backspace
            if (!(e.KeyChar == (char)Keys.Back || Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

    }
}
