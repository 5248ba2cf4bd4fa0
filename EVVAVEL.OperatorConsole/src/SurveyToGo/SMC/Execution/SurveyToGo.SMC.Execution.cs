/*
 * Lets an operator send notification mails, either for a set of instances at once or for one
 * instance. Each ShowNotify overload fills different fields before ShowDialog. The Load handler
 * then branches on mSingleInstance: it either binds that instance's mails to cmbExactNotify, or
 * enables a radio button for each mail type that every instance has. The Notify click checks that
 * a group of people and a type are chosen, folds the check boxes into one eNotificationType value,
 * and calls Notify on the chosen mail or on every mail of the chosen type. If Load finds nothing
 * usable, it shows an error and closes the dialog.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Instances;

#endregion

namespace SurveyToGo.SMC.Execution {
    /// <summary>
    /// Sends notification mails in one of two modes. In bulk mode mails are grouped by mail type in
    /// mDict and chosen with the radio buttons. In single-instance mode one mail is chosen from
    /// cmbExactNotify.
    /// </summary>
    public class NotifySubjectsForm : System.Windows.Forms.Form {
        /// <summary>
        /// Bulk mode only: for each type, the mails to send. Load compares each list's length with
        /// mInstanceCount.
        /// </summary>
        private Dictionary<eNotificationMailType, List<INotificationMail>> mDict;
        /// <summary>
        /// Non-null selects single-instance mode in both Load and the Notify click.
        /// </summary>
        private IInstance mSingleInstance;
        /// <summary>
        /// Filled in bulk-mode Load; list index i stands for (eNotificationMailType)i in both Load
        /// and the click.
        /// </summary>
        private List<RadioButton> mRadioButtons;
        /// <summary>
        /// Read only by bulk-mode Load; single mode sets it to 1.
        /// </summary>
        private int mInstanceCount;

        private System.ComponentModel.IContainer components;
        private CheckBox chkNotNotify;
        private GroupBox grpNotifyMailType;
        private RadioButton rdoRegular;
        private RadioButton rdoUnspecified;
        private RadioButton rdoStartedReminder;
        private RadioButton rdoReminder;
        private Label lbl;
        private ComboBox cmbExactNotify;
        private Button btnNotify;
        private Button btnClose;
        private GroupBox groupBox1;
        private CheckBox chkNotStarted;
        private CheckBox chkStarted;
        private Panel pnlRadios;

        /// <summary>
        /// Bulk mode: the combo is disabled, so only a radio button can choose the type. inMails
        /// needs an entry for each of the four types the Load handler indexes.
        /// </summary>
        public static void ShowNotify(IWin32Window inParent, Dictionary<eNotificationMailType, List<INotificationMail>> inMails, int inInstanceCount) {
            NotifySubjectsForm frm = new NotifySubjectsForm();
            frm.mDict = inMails;
            frm.cmbExactNotify.Enabled = false;
            frm.mInstanceCount = inInstanceCount;
            // ShowDialog raises Load, which reads mDict and mInstanceCount, so both are set before
            // this call.
            frm.ShowDialog(inParent);
        }

        /// <summary>
        /// Single-instance mode: the radios are disabled and mDict stays null.
        /// </summary>
        public static void ShowNotify(IWin32Window inParent, IInstance inSingleInstance) {
            NotifySubjectsForm frm = new NotifySubjectsForm();
            frm.mSingleInstance = inSingleInstance;
            frm.mInstanceCount = 1;
            // Disabling the panel disables its radios, so the combo is the only way to choose.
            // mRadioButtons is not built in this mode.
            frm.pnlRadios.Enabled = false;
            frm.ShowDialog(inParent);
        }

        private NotifySubjectsForm() {
            InitializeComponent();
        }
        private void btnNotify_Click(object sender, EventArgs e) {
            // succAll carries first the validation result and then the send result; msg keeps the
            // last error text.
            bool succAll = true;
            string msg = string.Empty;
            if (!this.chkNotStarted.Checked && !this.chkStarted.Checked) {
                succAll = false;
                msg = "No one will be notified, Please select \"Notify those who started\" and/or \"Notify those who have NOT started\".";
            }

            // In bulk mode the combo is never bound, so SelectedIndex stays -1 and a radio must be
            // checked. When several checks fail, the last one's message is shown.
            if (this.cmbExactNotify.SelectedIndex == -1 && !this.rdoRegular.Checked && !this.rdoReminder.Checked && !this.rdoStartedReminder.Checked && !this.rdoUnspecified.Checked) {
                succAll = false;
                msg = "Please choose a notifiction type.";
            }
            if (!succAll) {
                MessageBox.Show(this, msg, "SMC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The flags are OR-ed, e.g. both boxes checked gives Unstarted | StillInProgress.
            SurveyToGo.ClientInterface.Instances.eNotificationType inNotifcationType = 0;
            if (this.chkNotStarted.Checked) {
                inNotifcationType |= SurveyToGo.ClientInterface.Instances.eNotificationType.NotStarted;
            }
            if (this.chkStarted.Checked) {
                inNotifcationType |= SurveyToGo.ClientInterface.Instances.eNotificationType.Partial;
            }
            // This flag only narrows the set. On its own it cannot pass the check above, which
            // needs one of the other two boxes.
            if (this.chkNotNotify.Checked) {
                inNotifcationType |= SurveyToGo.ClientInterface.Instances.eNotificationType.OnlyNotNotified;
            }

            if (succAll) {
                if (mSingleInstance != null) {
                    // SelectedValue is the mail itself through ValueMember. If it is null, nothing
                    // is sent and succAll stays true, so the success message still shows.
                    INotificationMail singleMail = this.cmbExactNotify.SelectedValue as INotificationMail;
                    if (singleMail != null) {
                        succAll = singleMail.Notify(inNotifcationType);
                    }
                }
                else {
                    eNotificationMailType inMailType = eNotificationMailType.Unspecified;
                    bool typeSelected = false;
                    // Index i maps to the mail type through the mRadioButtons order built in Load.
                    // That order must match the enum values 0 to 3.
                    for (int i = 0; i < 4; i++) {
                        // The radios share pnlRadios, so at most one is checked. For example,
                        // rdoReminder, third in the list, gives the type cast from 2.
                        if (this.mRadioButtons[i].Checked) {
                            inMailType = (eNotificationMailType)i;
                            typeSelected = true;
                        }
                    }

                    if (typeSelected) {
                        // Every mail is tried even after one fails. A single failure switches the
                        // final message to an error.
                        foreach (INotificationMail inMail in this.mDict[inMailType]) {
                            if (!inMail.Notify(inNotifcationType)) {
                                succAll = false;
                                msg = "Not all instances were notified";
                            }
                        }
                    }
                }
            }

            if (!succAll) {
                MessageBox.Show(this, msg, "SMC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                MessageBox.Show(this, "All instances were notified", "SMC");
            }
            // Set for every outcome once validation has passed, so the dialog closes after the
            // message box.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs during ShowDialog, after ShowNotify has set the mode fields.
        /// </summary>
        private void NotifySubjectsForm_Load(object sender, EventArgs e) {
            // Stays true unless single mode finds at least one mail or bulk mode enables at least
            // one type.
            bool noneActive = true;
            if (mSingleInstance != null) {
                List<ObjectString<INotificationMail>> allValues = new List<ObjectString<INotificationMail>>();
                INotificationMails allMails = mSingleInstance.GetNotificationMails();
                // Each mail is wrapped with its Name, which the combo displays through
                // DisplayMember "String".
                foreach (INotificationMail inMail in allMails) {
                    noneActive = false;
                    allValues.Add(new ObjectString<INotificationMail>(inMail, inMail.Name));
                }

                // Bound only when there are mails. SelectedValue then yields the INotificationMail
                // through ValueMember "Value".
                if (allValues.Count > 0) {
                    this.cmbExactNotify.DataSource = allValues;
                    this.cmbExactNotify.DisplayMember = "String";
                    this.cmbExactNotify.ValueMember = "Value";
                }
            }
            else {
                // The Add order fixes which mail type each button sends: rdoUnspecified is index 0
                // and rdoStartedReminder is index 3.
                this.mRadioButtons = new List<RadioButton>();
                this.mRadioButtons.Add(this.rdoUnspecified);
                this.mRadioButtons.Add(this.rdoRegular);
                this.mRadioButtons.Add(this.rdoReminder);
                this.mRadioButtons.Add(this.rdoStartedReminder);

                int i = 0;
                for (i = 0; i < 4; i++) {
                    this.mRadioButtons[i].Tag = (eNotificationMailType) i;
                    // A type is enabled only if every instance has a mail of it. For example, with
                    // 5 instances and 4 reminder mails, Reminder stays disabled.
                    if (mDict[(eNotificationMailType)i].Count == mInstanceCount) {
                        this.mRadioButtons[i].Enabled = true;
                        noneActive = false;
                    }
                    else {
                        this.mRadioButtons[i].Enabled = false;
                    }
                }
            }
            // Closing from Load ends the dialog right after it opens.
            if (noneActive) {
                // The same text is shown in single mode when the instance returned no mails.
                MessageBox.Show(this, "Some of the instances do not have notifcation mails. Please set the mails and try again.", "SMC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. chkNotStarted starts checked, so the first check in the Notify
        /// click passes by default. btnClose returns Cancel and is the CancelButton, so Esc closes
        /// the dialog without sending. Load is wired here, so it fires once on first show.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifySubjectsForm));
            this.chkNotNotify = new System.Windows.Forms.CheckBox();
            this.grpNotifyMailType = new System.Windows.Forms.GroupBox();
            this.pnlRadios = new System.Windows.Forms.Panel();
            this.rdoReminder = new System.Windows.Forms.RadioButton();
            this.rdoRegular = new System.Windows.Forms.RadioButton();
            this.rdoUnspecified = new System.Windows.Forms.RadioButton();
            this.rdoStartedReminder = new System.Windows.Forms.RadioButton();
            this.lbl = new System.Windows.Forms.Label();
            this.cmbExactNotify = new System.Windows.Forms.ComboBox();
            this.btnNotify = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNotStarted = new System.Windows.Forms.CheckBox();
            this.chkStarted = new System.Windows.Forms.CheckBox();
            this.grpNotifyMailType.SuspendLayout();
            this.pnlRadios.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkNotNotify
            // 
            this.chkNotNotify.Location = new System.Drawing.Point(18, 77);
            this.chkNotNotify.Name = "chkNotNotify";
            this.chkNotNotify.Size = new System.Drawing.Size(176, 24);
            this.chkNotNotify.TabIndex = 1;
            this.chkNotNotify.Text = "Only ones that were not notified";
            this.chkNotNotify.UseVisualStyleBackColor = true;
            // 
            // grpNotifyMailType
            // 
            this.grpNotifyMailType.Controls.Add(this.pnlRadios);
            this.grpNotifyMailType.Controls.Add(this.lbl);
            this.grpNotifyMailType.Controls.Add(this.cmbExactNotify);
            this.grpNotifyMailType.Location = new System.Drawing.Point(21, 135);
            this.grpNotifyMailType.Name = "grpNotifyMailType";
            this.grpNotifyMailType.Size = new System.Drawing.Size(200, 170);
            this.grpNotifyMailType.TabIndex = 2;
            this.grpNotifyMailType.TabStop = false;
            this.grpNotifyMailType.Text = "Select Notify Type (notify how?):";
            // 
            // pnlRadios
            // 
            this.pnlRadios.Controls.Add(this.rdoReminder);
            this.pnlRadios.Controls.Add(this.rdoRegular);
            this.pnlRadios.Controls.Add(this.rdoUnspecified);
            this.pnlRadios.Controls.Add(this.rdoStartedReminder);
            this.pnlRadios.Location = new System.Drawing.Point(20, 17);
            this.pnlRadios.Name = "pnlRadios";
            this.pnlRadios.Size = new System.Drawing.Size(131, 100);
            this.pnlRadios.TabIndex = 6;
            // 
            // rdoReminder
            // 
            this.rdoReminder.AutoSize = true;
            this.rdoReminder.Location = new System.Drawing.Point(3, 55);
            this.rdoReminder.Name = "rdoReminder";
            this.rdoReminder.Size = new System.Drawing.Size(70, 17);
            this.rdoReminder.TabIndex = 1;
            this.rdoReminder.TabStop = true;
            this.rdoReminder.Text = "Reminder";
            this.rdoReminder.UseVisualStyleBackColor = true;
            // 
            // rdoRegular
            // 
            this.rdoRegular.AutoSize = true;
            this.rdoRegular.Location = new System.Drawing.Point(3, 31);
            this.rdoRegular.Name = "rdoRegular";
            this.rdoRegular.Size = new System.Drawing.Size(62, 17);
            this.rdoRegular.TabIndex = 0;
            this.rdoRegular.TabStop = true;
            this.rdoRegular.Text = "Regular";
            this.rdoRegular.UseVisualStyleBackColor = true;
            // 
            // rdoUnspecified
            // 
            this.rdoUnspecified.AutoSize = true;
            this.rdoUnspecified.Location = new System.Drawing.Point(3, 7);
            this.rdoUnspecified.Name = "rdoUnspecified";
            this.rdoUnspecified.Size = new System.Drawing.Size(81, 17);
            this.rdoUnspecified.TabIndex = 3;
            this.rdoUnspecified.TabStop = true;
            this.rdoUnspecified.Text = "Unspecified";
            this.rdoUnspecified.UseVisualStyleBackColor = true;
            // 
            // rdoStartedReminder
            // 
            this.rdoStartedReminder.AutoSize = true;
            this.rdoStartedReminder.Location = new System.Drawing.Point(3, 79);
            this.rdoStartedReminder.Name = "rdoStartedReminder";
            this.rdoStartedReminder.Size = new System.Drawing.Size(102, 17);
            this.rdoStartedReminder.TabIndex = 2;
            this.rdoStartedReminder.TabStop = true;
            this.rdoStartedReminder.Text = "Started reminder";
            this.rdoStartedReminder.UseVisualStyleBackColor = true;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(17, 122);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(76, 13);
            this.lbl.TabIndex = 5;
            this.lbl.Text = "Choose Notify:";
            // 
            // cmbExactNotify
            // 
            this.cmbExactNotify.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExactNotify.FormattingEnabled = true;
            this.cmbExactNotify.Location = new System.Drawing.Point(20, 139);
            this.cmbExactNotify.Name = "cmbExactNotify";
            this.cmbExactNotify.Size = new System.Drawing.Size(121, 21);
            this.cmbExactNotify.TabIndex = 4;
            // 
            // btnNotify
            // 
            this.btnNotify.Location = new System.Drawing.Point(125, 315);
            this.btnNotify.Name = "btnNotify";
            this.btnNotify.Size = new System.Drawing.Size(75, 23);
            this.btnNotify.TabIndex = 3;
            this.btnNotify.Text = "Notify";
            this.btnNotify.UseVisualStyleBackColor = true;
            this.btnNotify.Click += new System.EventHandler(this.btnNotify_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(31, 315);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkNotStarted);
            this.groupBox1.Controls.Add(this.chkStarted);
            this.groupBox1.Controls.Add(this.chkNotNotify);
            this.groupBox1.Location = new System.Drawing.Point(21, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 105);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Notify (notify who?):";
            // 
            // chkNotStarted
            // 
            this.chkNotStarted.Checked = true;
            this.chkNotStarted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotStarted.Location = new System.Drawing.Point(18, 41);
            this.chkNotStarted.Name = "chkNotStarted";
            this.chkNotStarted.Size = new System.Drawing.Size(161, 32);
            this.chkNotStarted.TabIndex = 3;
            this.chkNotStarted.Text = "Notify those who have NOT started";
            this.chkNotStarted.UseVisualStyleBackColor = true;
            // 
            // chkStarted
            // 
            this.chkStarted.AutoSize = true;
            this.chkStarted.Location = new System.Drawing.Point(18, 20);
            this.chkStarted.Name = "chkStarted";
            this.chkStarted.Size = new System.Drawing.Size(140, 17);
            this.chkStarted.TabIndex = 2;
            this.chkStarted.Text = "Notify those who started";
            this.chkStarted.UseVisualStyleBackColor = true;
            // 
            // NotifySubjectsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(247, 349);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNotify);
            this.Controls.Add(this.grpNotifyMailType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotifySubjectsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NotifySubjectsForm";
            this.Load += new System.EventHandler(this.NotifySubjectsForm_Load);
            this.grpNotifyMailType.ResumeLayout(false);
            this.grpNotifyMailType.PerformLayout();
            this.pnlRadios.ResumeLayout(false);
            this.pnlRadios.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
