/*
 * Manages one shared comment editor for the current survey subject. EditComment or the Control
 * property creates the instance, EditComment pre-fills it with the earlier comment plus a time
 * stamp, and Comment reads the edited text back. The Save and Cancel buttons do not close anything
 * themselves; they raise SaveClick and CancelClick so the host decides what happens.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket.ControlsV2;
using SurveyToGo.Resources;
using SurveyToGo.Pocket.FormsV2;

namespace SurveyToGo.Pocket.Forms
{
    public partial class CommentFormV2 : BaseForm
    {
        /// <summary>
        /// Single instance shared by every static member; it is created lazily and reused, so text
        /// left from an earlier edit stays until EditComment or ClearComment overwrites it.
        /// </summary>
        static CommentFormV2 sForm = null;        
  
        public event System.EventHandler SaveClick;
        public event System.EventHandler CancelClick;

        private bool mIOpenedSIP = false;

        /// <summary>
        /// Returns the subject's comment as it was before editing, and leaves outSet false.
        /// </summary>
        static public string EditComment(Form inParent, ObneVan inObneVan, int inCurrQuesIdx, PCInstanceProp inPCProps, out bool outSet)
        {
            outSet = false;
            string Before = inObneVan.CurrentSubject.SurveyorComment;
            string PreviousComment = inObneVan.CurrentSubject.SurveyorComment;

            if (sForm == null)
                sForm = new CommentFormV2();

            sForm.txtComment.Font = FontLib.PCGeneralFonts.Tahoma9Regular;
            // Example: a previous comment of "  late " and inCurrQuesIdx 3 give "late", a line
            // break, the long time string, ": " and then "[3] ".
            if (string.IsNullOrEmpty(Before))
                sForm.txtComment.Text = string.Empty;
            else
                sForm.txtComment.Text = Before.Trim() + "\r\n";

            sForm.txtComment.Text = sForm.txtComment.Text + DateTime.Now.ToLongTimeString() + ": ";
            // Zero or a negative index adds no question tag.
            if (inCurrQuesIdx > 0)
                sForm.txtComment.Text += string.Format("[{0}] ", inCurrQuesIdx);

            return PreviousComment;
        }

        public bool GoBackReached()
        {
            return false;
        }

        private CommentFormV2()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            pHeader.SetWelcomeMessage(ResMgr.GetString(eHeaderStrings.HeaderComments));
            pHeader.SetUserName(string.Empty);
            FooterVisible = true;
            // Overrides the designer's true value, as ShowKeyboard below overrides the designer's
            // setting with the global option.
            SurveyNameVisible = false;

            ShowKeyboard = GenInfo.ShowKeyboard;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        #region Custom methods

        void CommentForm_Load(object sender, EventArgs e)
        {
            txtComment.Focus();
            // Places the caret after the pre-filled stamp so that typing appends to it.
            txtComment.Select(txtComment.TextLength, 0);
        }

        static public Control Control
        {
            get
            {
                if (sForm == null)
                {
                    sForm = new CommentFormV2();
                    // Header and footer are hidden only when this getter creates the instance; one
                    // created earlier by EditComment keeps its own settings.
                    sForm.HeaderVisible = false;
                    sForm.FooterVisible = false;
                }
                return sForm;
            }
        }


        static public void ClearComment()
        {
            // Does nothing if no instance exists yet.
            if (sForm != null)
            {
                sForm.txtComment.Text = string.Empty;
                sForm.txtComment.Focus();
                sForm.txtComment.Select(sForm.txtComment.TextLength, 0);
            }
        }

        static public string Comment
        {
            get
            {
                // Needs the instance to exist already, through EditComment or Control.
                return sForm.txtComment.Text.Trim();
            }
        }

        #endregion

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

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The event is raised with a null sender rather than the form.
            if (SaveClick != null)
                SaveClick(null, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
                CancelClick(null, EventArgs.Empty);            
        }


    }
}
