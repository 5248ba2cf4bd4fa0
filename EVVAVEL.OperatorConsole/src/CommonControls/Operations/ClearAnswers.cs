/*
 * Lets the operator pick questions in a survey viewer and choose one of three actions for them,
 * without applying anything itself. Init loads the survey into the viewer and must run before the
 * form is shown. Each action button goes through SaveResult, which asks for confirmation and then
 * records the action and the selected questions. After the dialog closes with OK, the caller reads
 * them from Questions and Action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;


namespace CommonControls.Operations
{
    public partial class ClearAnswers : Form
    {
        public enum eActionType
        {
            ClearAnswer,
            DoNotScore,
            SetNULL
        }

        private APIProvider mAPI;
        private QuestionIterationInfo[] mQuestions;
        private eActionType mAction;

        public ClearAnswers()
        {
            InitializeComponent();
        }

        public void Init(APIProvider inAPI, ISurvey inSurvey)
        {
            mAPI = inAPI;

            qvScoreQuestions.Init(inSurvey);
        }

        /// <summary>
        /// Stays null until an action is confirmed with at least one question selected.
        /// </summary>
        public QuestionIterationInfo[] Questions
        {
            get { return mQuestions; }
        }

        public eActionType Action
        {
            get { return mAction; }
        }


        private void SaveResult(eActionType inAction)
        {
            if (MessageBox.Show(this, 
                                "Are you sure?",
                                "SurveyToGo",
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                List<QuestionIterationInfo> iQuestions;

                qvScoreQuestions.GetSelectedItems(out iQuestions);

                // With no selection, the form stays open and only shows a message.
                if (iQuestions.Count > 0)
                {
                    // Both fields are set before DialogResult, whose assignment closes the modal
                    // form, so they are ready when ShowDialog returns OK.
                    mAction    = inAction;
                    mQuestions = iQuestions.ToArray();
                    DialogResult = DialogResult.OK;
                }
                else
                   MessageBox.Show(this, 
                                   "No Questions were selected",
                                   "SurveyToGo");
            }
        }
 

        private void btnClearAnswer_Click(object sender, EventArgs e)
        {
            SaveResult(eActionType.ClearAnswer);
        }


        private void btnDoNotScore_Click(object sender, EventArgs e)
        {
            SaveResult(eActionType.DoNotScore);
        }


        private void btnSetAnswerNull_Click(object sender, EventArgs e)
        {
            SaveResult(eActionType.SetNULL);
        }
    }
}
