/*
 * Hosts the field client inside a desktop window. The Device control shows the shared question
 * form, the toolbar and menus pass commands to it, and a text box collects the engine's and the
 * attachment manager's messages. The constructor starts the results store, multimedia and
 * attachments. Init then logs the user in, and each StartSurvey loads a survey file, sets up its
 * quota buckets from mTargets, makes or reuses the question form and begins an interview. When an
 * interview ends, the form's ControlDialogResult event starts the next one. Quota counts move back
 * into mTargets whenever another survey is started.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.Client.CommonEmu;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.WebServices;

namespace SurveyToGo.Client.Emulator
{
    /// <summary>
    /// The emulator's window: the device (skin, screen and keyboard button) that hosts the field
    /// client's question form, a toolbar for the form's commands and the engine's messages. The
    /// authoring tool opens it with the connection data (Init) and then sends the surveys to run
    /// (StartSurvey).
    /// </summary>
    public class EmulatorForm : Form
    {
        private const string kTitle = "SurveyToGo Emulator";

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuDevice;
        private ToolStripMenuItem menuPortrait;
        private ToolStripMenuItem menuLandscape;
        private ToolStripMenuItem menuSquare;
        private ToolStripMenuItem menuKeyboard;
        private ToolStripMenuItem menuSurvey;
        private ToolStripMenuItem menuQuotaTargets;
        private ToolStripMenuItem menuSyncResults;
        private ToolStripMenuItem menuSyncSurveys;
        private ToolStrip toolStrip1;
        private ToolStripButton btnBack;
        private ToolStripButton btnNext;
        private ToolStripButton btnStop;
        private ToolStripButton btnSave;
        private ToolStripButton btnNote;
        private ToolStripButton btnShowAttachments;
        private ToolStripButton btnSaveForMe;
        private Device device1;
        private TextBox txtMessages;

        /// <summary>
        /// Created on the first StartSurvey and reused after that; it is null until then, which is
        /// why each toolbar handler checks it.
        /// </summary>
        private QuestionFormV2 mQuestionForm;
        /// <summary>
        /// The survey now running, so that its quota counts can be saved when the next survey
        /// starts.
        /// </summary>
        private Guid mSurveyID = Guid.Empty;
        /// <summary>
        /// Quota targets and counts per survey, kept while the emulator runs so that a survey sent
        /// again starts from the counts of its earlier runs.
        /// </summary>
        private Dictionary<Guid, Dictionary<int, BucketMgr.EmuBucketInfo>> mTargets = new Dictionary<Guid, Dictionary<int, BucketMgr.EmuBucketInfo>>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The question form is the client's one shared form (QuestionFormV2.Form): it is let go,
            // not disposed, so a later emulator window can show it again.
            if (disposing && mQuestionForm != null)
            {
                // The shared form outlives this window, so its events are unhooked; left hooked,
                // they would call into a disposed window.
                mQuestionForm.ControlDialogResult -= new QuestionFormV2.DialogResultDelegate(mQuestionForm_ControlDialogResult);
                mQuestionForm.QuestionHasAttachments -= new QuestionFormV2.QuestionHasAttachmentsDelegate(mQuestionForm_QuestionHasAttachments);
                mQuestionForm.OnNoteClick -= new EventHandler(btnNote_Click);
                mQuestionForm.OnShowAttachments -= new EventHandler(btnShowAttachments_Click);
                // Taking the form off the device before base.Dispose keeps the shared form out of
                // the disposal of the window's controls.
                device1.ClearAllControls();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLandscape = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSquare = new System.Windows.Forms.ToolStripMenuItem();
            this.menuKeyboard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSurvey = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQuotaTargets = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSyncResults = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSyncSurveys = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnNote = new System.Windows.Forms.ToolStripButton();
            this.btnShowAttachments = new System.Windows.Forms.ToolStripButton();
            this.btnSaveForMe = new System.Windows.Forms.ToolStripButton();
            this.device1 = new Device();
            this.txtMessages = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDevice,
            this.menuSurvey});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(375, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuDevice
            // 
            this.menuDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPortrait,
            this.menuLandscape,
            this.menuSquare,
            this.menuKeyboard});
            this.menuDevice.Name = "menuDevice";
            this.menuDevice.Text = "&Device";
            this.menuDevice.DropDownOpening += new System.EventHandler(this.menuDevice_DropDownOpening);
            // 
            // menuPortrait
            // 
            this.menuPortrait.Name = "menuPortrait";
            this.menuPortrait.Text = "&Portrait";
            this.menuPortrait.Click += new System.EventHandler(this.menuPortrait_Click);
            // 
            // menuLandscape
            // 
            this.menuLandscape.Name = "menuLandscape";
            this.menuLandscape.Text = "&Landscape";
            this.menuLandscape.Click += new System.EventHandler(this.menuLandscape_Click);
            // 
            // menuSquare
            // 
            this.menuSquare.Name = "menuSquare";
            this.menuSquare.Text = "S&quare Screen";
            this.menuSquare.Click += new System.EventHandler(this.menuSquare_Click);
            // 
            // menuKeyboard
            // 
            this.menuKeyboard.Name = "menuKeyboard";
            this.menuKeyboard.Text = "&Keyboard";
            this.menuKeyboard.Click += new System.EventHandler(this.menuKeyboard_Click);
            // 
            // menuSurvey
            // 
            this.menuSurvey.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQuotaTargets,
            this.menuSyncResults,
            this.menuSyncSurveys});
            this.menuSurvey.Name = "menuSurvey";
            this.menuSurvey.Text = "&Survey";
            // 
            // menuQuotaTargets
            // 
            this.menuQuotaTargets.Name = "menuQuotaTargets";
            this.menuQuotaTargets.Text = "Edit &Quota Targets...";
            this.menuQuotaTargets.Click += new System.EventHandler(this.menuQuotaTargets_Click);
            // 
            // menuSyncResults
            // 
            this.menuSyncResults.Name = "menuSyncResults";
            this.menuSyncResults.Text = "Sync &Results";
            this.menuSyncResults.Click += new System.EventHandler(this.menuSyncResults_Click);
            // 
            // menuSyncSurveys
            // 
            this.menuSyncSurveys.Name = "menuSyncSurveys";
            this.menuSyncSurveys.Text = "Sync Sur&veys";
            this.menuSyncSurveys.Click += new System.EventHandler(this.menuSyncSurveys_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBack,
            this.btnNext,
            this.btnStop,
            this.btnSave,
            this.btnNote,
            this.btnShowAttachments,
            this.btnSaveForMe});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(375, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Image = global::EmulatorShell.Properties.Resources.icoBack02;
            this.btnBack.Name = "btnBack";
            this.btnBack.ToolTipText = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Image = global::EmulatorShell.Properties.Resources.icoFwd;
            this.btnNext.Name = "btnNext";
            this.btnNext.ToolTipText = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnStop
            // 
            this.btnStop.Image = global::EmulatorShell.Properties.Resources.icoCancelSurvey;
            this.btnStop.Name = "btnStop";
            this.btnStop.ToolTipText = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::EmulatorShell.Properties.Resources.ToolbarSave16;
            this.btnSave.Name = "btnSave";
            this.btnSave.ToolTipText = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNote
            // 
            this.btnNote.Image = global::EmulatorShell.Properties.Resources.note;
            this.btnNote.Name = "btnNote";
            this.btnNote.ToolTipText = "Note";
            this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
            // 
            // btnShowAttachments
            // 
            this.btnShowAttachments.Enabled = false;
            this.btnShowAttachments.Image = global::EmulatorShell.Properties.Resources.ShowAttachments;
            this.btnShowAttachments.Name = "btnShowAttachments";
            this.btnShowAttachments.ToolTipText = "Show Attachments";
            this.btnShowAttachments.Click += new System.EventHandler(this.btnShowAttachments_Click);
            // 
            // btnSaveForMe
            // 
            this.btnSaveForMe.CheckOnClick = true;
            this.btnSaveForMe.Image = global::EmulatorShell.Properties.Resources.SaveForMe;
            this.btnSaveForMe.Name = "btnSaveForMe";
            this.btnSaveForMe.ToolTipText = "Save For Me";
            this.btnSaveForMe.CheckedChanged += new System.EventHandler(this.btnSaveForMe_CheckedChanged);
            // 
            // device1
            // 
            this.device1.Location = new System.Drawing.Point(0, 49);
            this.device1.Name = "device1";
            this.device1.TabIndex = 2;
            this.device1.SizeChanged += new System.EventHandler(this.device1_SizeChanged);
            // 
            // txtMessages
            // 
            this.txtMessages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessages.Size = new System.Drawing.Size(375, 80);
            this.txtMessages.TabIndex = 3;
            this.txtMessages.TabStop = false;
            // 
            // EmulatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 518);
            this.Controls.Add(this.device1);
            this.Controls.Add(this.txtMessages);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "EmulatorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = kTitle;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public EmulatorForm()
        {
            InitializeComponent();

            // The client's local results store is opened (or made) once, when the emulator starts.
            ResultsDAL.DAL.Start();
            // The attachment manager's messages, and on the next line the engine's, go to
            // AddMessage, which accepts calls from any thread.
            MuMeHolder.MultiMedia.Init();
            AttachmentMgr.Manager.Init(new AttachmentMgr.EmulatorDoMessageDelegate(AddMessage));
            // The handler is added to the engine that UILogic holds when the window is made.
            UILogic.Instance.ObneVan.EmulatorDoMessage += new ExecuteEngine.EmulatorDoMessageDelegate(AddMessage);
        }

        #region Public methods
        /// <summary>
        /// Points the client's web services at the server and user of the authoring tool and logs
        /// the user in.
        /// </summary>
        public void Init(ConnectionMessageData inConnData)
        {
            device1.InitControl(inConnData);

            LoginMgr.eLoginResults result = LoginMgr.Manager.LoginToServer(true, true);
            // Any result other than LoggedIn leaves IsLoggedin false; the window stays usable, and
            // the result is written to the messages either way.
            UILogic.IsLoggedin = (result == LoginMgr.eLoginResults.LoggedIn);
            AddMessage(string.Format("Login of {0} ({1}) to {2}: {3}", inConnData.UserName, inConnData.Organization, inConnData.URL, result));

            // The surveyor is built after the login, from the user name, Clients.OrgID and
            // Clients.UserID.
            UILogic.Instance.Init(new Surveyor(inConnData.UserName, Clients.OrgID, Clients.UserID));
            Text = string.Format("{0} - {1} ({2})", kTitle, inConnData.UserName, inConnData.Organization);
        }

        /// <summary>
        /// Runs the survey the authoring tool saved to a file: in its language, with the quota
        /// buckets of its instance, from the given question when one is given.
        /// </summary>
        public void StartSurvey(LoadSurveyData inLoadSurveyData)
        {
            // A running interview is left and the form is removed from the device before a new
            // survey replaces it.
            if (mQuestionForm != null)
            {
                mQuestionForm.LeaveForm();
                device1.ClearAllControls();
            }
            // The counts reached by the survey run before are kept for its next run.
            if (mSurveyID != Guid.Empty)
            {
                // The counts are stored under the previous survey's ID, which mSurveyID still
                // holds here. On the first call it is Guid.Empty and nothing is saved.
                EMULogic.UpdateTargets(mSurveyID, mTargets);
            }

            Survey survey = new Survey();
            survey.LoadFromXml(File.ReadAllText(inLoadSurveyData.FullSurveyPath), true);
            // -1 keeps the language the survey file loads with.
            if (inLoadSurveyData.CurrLangID != -1)
            {
                survey.SetCurrentLanguageByID(inLoadSurveyData.CurrLangID);
            }
            mSurveyID = survey.ID;
            // GetTarget looks up the stored targets for this survey ID; the buckets are set up
            // before SetCurrentSurvey runs.
            EMULogic.InitBuckets(survey, EMULogic.GetTarget(survey.ID, mTargets), inLoadSurveyData.InstanceId);

            // On failure nothing more is set up, and the device is left without a question form.
            if (!UILogic.Instance.SetCurrentSurvey(survey))
            {
                AddMessage("Could not load survey " + inLoadSurveyData.FullSurveyPath);
                return;
            }
            ObneVan obneVan = UILogic.Instance.ObneVan;

            // Handlers are added only when the form is first fetched, so later surveys reuse them
            // and none is added twice.
            if (mQuestionForm == null)
            {
                mQuestionForm = QuestionFormV2.Form();
                mQuestionForm.Dock = DockStyle.Fill;
                mQuestionForm.ControlDialogResult += new QuestionFormV2.DialogResultDelegate(mQuestionForm_ControlDialogResult);
                mQuestionForm.QuestionHasAttachments += new QuestionFormV2.QuestionHasAttachmentsDelegate(mQuestionForm_QuestionHasAttachments);
                mQuestionForm.OnNoteClick += new EventHandler(btnNote_Click);
                mQuestionForm.OnShowAttachments += new EventHandler(btnShowAttachments_Click);
            }
            // The form is bound to the engine before StartInterview resets it, and it is put on
            // the device only after the first interview has loaded.
            mQuestionForm.InitQForm(obneVan);
            StartInterview();
            device1.SetActiveControl(mQuestionForm);

            // -1 starts at the first page; an index with no matching question is ignored.
            if (inLoadSurveyData.QuestionIdx != -1)
            {
                ExecuteQuestion question = obneVan.GetQuestionByIdx(inLoadSurveyData.QuestionIdx);
                if (question != null)
                {
                    mQuestionForm.DoExternalNavigate(IdxChangeEventArgs.CreateQuestionEventArgs(question.LogicQuestion));
                }
            }
        }

        /// <summary>
        /// The survey was changed in the authoring tool: asks it to send the survey again.
        /// </summary>
        public void NotifySurveyWasChanged()
        {
            AddMessage("The survey was changed, reloading.");
            MyProxyServer.Instance.RequestUpdate();
        }
        #endregion

        #region Events
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // An activation runs the change check only once the proxy exists.
            if (MyProxyServer.Instance != null)
            {
                MyProxyServer.Instance.CheckForChanges();
            }
        }

        /// <summary>
        /// An ended interview (submitted, stopped or cancelled) is followed by a new one of the same
        /// survey, once the form has finished ending it.
        /// </summary>
        private void mQuestionForm_ControlDialogResult(DialogResult result)
        {
            AddMessage("Interview ended: " + result.ToString());
            // BeginInvoke queues StartInterview on the message loop instead of running it inside
            // the form's own event.
            BeginInvoke(new MethodInvoker(StartInterview));
        }

        private void mQuestionForm_QuestionHasAttachments(bool HasAttachments)
        {
            btnShowAttachments.Enabled = HasAttachments;
        }

        private void device1_SizeChanged(object sender, EventArgs e)
        {
            // Example: a device at top 49 and 400 high ends at 449; adding the 80-pixel messages
            // box gives a client height of 529. The width is the wider of the device and the
            // toolbar.
            ClientSize = new Size(Math.Max(device1.Width, toolStrip1.PreferredSize.Width), device1.Bottom + txtMessages.Height);
        }

        private void menuDevice_DropDownOpening(object sender, EventArgs e)
        {
            // The marks are read from the device each time the menu opens, so they match the
            // device at the moment of opening.
            menuPortrait.Checked = device1.Orintation == eOrientation.Portrait;
            menuLandscape.Checked = device1.Orintation == eOrientation.Landscape;
            menuSquare.Checked = device1.Square;
            menuKeyboard.Checked = device1.SIPEnabled;
        }

        private void menuPortrait_Click(object sender, EventArgs e)
        {
            device1.SetOrientation(eOrientation.Portrait);
        }

        private void menuLandscape_Click(object sender, EventArgs e)
        {
            device1.SetOrientation(eOrientation.Landscape);
        }

        private void menuSquare_Click(object sender, EventArgs e)
        {
            // Square screen and keyboard are toggles: each click flips the device's current
            // setting.
            device1.SetSquare(!device1.Square);
        }

        private void menuKeyboard_Click(object sender, EventArgs e)
        {
            device1.SetSIP(!device1.SIPEnabled);
        }

        private void menuQuotaTargets_Click(object sender, EventArgs e)
        {
            QuotaTargetForm.ShowEditQuotaTargets(this);
        }

        /// <summary>
        /// The client's sync of results: the interviews kept on the device are uploaded to the server.
        /// </summary>
        private void menuSyncResults_Click(object sender, EventArgs e)
        {
            Guid surveyorID = UILogic.Instance.GetSurveyorID();
            // The stored subjects are counted with the same filter before and after the sync.
            // Example: 5 before and 2 after reports "3 of 5 sent".
            int toSend = ResultsDAL.DAL.GetSubjectsCount(true, Guid.Empty, surveyorID, false, null, true);
            bool synced = UILogic.Instance.SyncResults(false);
            AddMessage(string.Format("Sync results: {0} of {1} sent, {2}", toSend - ResultsDAL.DAL.GetSubjectsCount(true, Guid.Empty, surveyorID, false, null, true), toSend, synced ? "done" : "failed"));
        }

        /// <summary>
        /// The client's sync of surveys: the surveys assigned to the surveyor come from the server.
        /// </summary>
        private void menuSyncSurveys_Click(object sender, EventArgs e)
        {
            bool synced = UILogic.Instance.SyncSurveys(false);
            List<string> names = new List<string>();
            // The list shows the surveys on the device after the sync, whether or not the sync
            // succeeded.
            foreach (SurveyToGo.Storing.ISurveyStoreSurvey survey in UILogic.Instance.StoreSurveys)
            {
                names.Add(survey.Name);
            }
            AddMessage(string.Format("Sync surveys: {0}; surveys on the device: {1}", synced ? "done" : "failed", string.Join(", ", names.ToArray())));
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                // Back is sent to the form as a navigation event built from the engine's current
                // page index plus one, while Next calls the form directly.
                mQuestionForm.DoExternalNavigate(IdxChangeEventArgs.CreatePrevEventArgs(UILogic.Instance.ObneVan.CurrentPageIndex + 1));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.GoNext();
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.ToolBarStop();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.ToolBarSave();
            }
        }

        private void btnNote_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.ToolBarNote();
            }
        }

        private void btnShowAttachments_Click(object sender, EventArgs e)
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.ToolBarAttach();
            }
        }

        private void btnSaveForMe_CheckedChanged(object sender, EventArgs e)
        {
            // The pushed image marks the checked state; the form is told only when it exists.
            btnSaveForMe.Image = btnSaveForMe.Checked ? EmulatorShell.Properties.Resources.SaveForMePushed : EmulatorShell.Properties.Resources.SaveForMe;
            if (mQuestionForm != null)
            {
                mQuestionForm.ToolBarSaveForMe(btnSaveForMe.Checked);
            }
        }
        #endregion

        #region Private helper methods
        /// <summary>
        /// A new subject of the current survey; the form shows its first page once it has loaded.
        /// </summary>
        private void StartInterview()
        {
            mQuestionForm.Reset(UILogic.Instance.ObneVan, true, false, null, null);
            // Unchecking raises btnSaveForMe_CheckedChanged when the button was checked, so the
            // form's save-for-me is turned off for the new subject too.
            btnSaveForMe.Checked = false;
            mQuestionForm.LoadSurvey();
        }

        /// <summary>
        /// Adds a line to the messages of the engine and the attachment manager.
        /// </summary>
        private void AddMessage(string inMessage)
        {
            // On another thread the call queues itself on the form's thread with BeginInvoke and
            // returns, so the text box is written only on its own thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ExecuteEngine.EmulatorDoMessageDelegate(AddMessage), inMessage);
                return;
            }
            // Each message takes one line.
            txtMessages.AppendText(inMessage + Environment.NewLine);
        }
        #endregion
    }
}
