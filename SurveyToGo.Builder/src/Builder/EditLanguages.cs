/*
 * Runs a modal dialog for renaming, flagging and removing a survey's languages and for choosing
 * the one the survey starts with. DoEditLanguages builds the form and fills the list with one
 * LanguageEditItem per language. Edits go into those items, not the survey, and the details panel
 * is written back to the selected item whenever the selection moves. Removals and the startup
 * choice are held in form fields. Nothing reaches the survey until OK, when CommitChages copies
 * the buffered values across and removes deleted languages; Cancel or closing with unsaved edits
 * asks first.
 */
namespace SurveyToGo.Builder {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SurveyToGo.Logic;
    using SurveyToGo.SurveyModel;

    public class EditLanguages : System.Windows.Forms.Form {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.Button btnRemove;        
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.CheckBox chkIsRTL;
        private System.Windows.Forms.TextBox txtLangName;
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.ListBox lstLanguages;
        private System.Windows.Forms.CheckBox chkIsActive;
        private System.Windows.Forms.CheckBox chkIsStartupLang;
        private System.Windows.Forms.Button btnCancel;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLanguages));
            this.btnRemove = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.chkIsRTL = new System.Windows.Forms.CheckBox();
            this.txtLangName = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.chkIsStartupLang = new System.Windows.Forms.CheckBox();
            this.chkIsActive = new System.Windows.Forms.CheckBox();
            this.lstLanguages = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.ForeColor = System.Drawing.Color.Transparent;
            this.btnRemove.ImageIndex = 2;
            this.btnRemove.ImageList = this.imageList1;
            this.btnRemove.Location = new System.Drawing.Point(2, 102);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(28, 28);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "icoRemoveQuestion16x16.ico");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(222, 191);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Press OK to finish editing survey\'s languages";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(8, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name:";
            // 
            // chkIsRTL
            // 
            this.chkIsRTL.AutoSize = true;
            this.chkIsRTL.Location = new System.Drawing.Point(11, 29);
            this.chkIsRTL.Name = "chkIsRTL";
            this.chkIsRTL.Size = new System.Drawing.Size(47, 17);
            this.chkIsRTL.TabIndex = 1;
            this.chkIsRTL.Text = "RTL";
            this.chkIsRTL.UseVisualStyleBackColor = true;
            this.chkIsRTL.CheckedChanged += new System.EventHandler(this.chkIsRTL_CheckedChanged);
            // 
            // txtLangName
            // 
            this.txtLangName.Location = new System.Drawing.Point(49, 3);
            this.txtLangName.Name = "txtLangName";
            this.txtLangName.Size = new System.Drawing.Size(145, 20);
            this.txtLangName.TabIndex = 0;
            this.txtLangName.TextChanged += new System.EventHandler(this.txtLangName_TextChanged);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.chkIsStartupLang);
            this.pnlDetails.Controls.Add(this.chkIsActive);
            this.pnlDetails.Controls.Add(this.btnRemove);
            this.pnlDetails.Controls.Add(this.txtLangName);
            this.pnlDetails.Controls.Add(this.lblName);
            this.pnlDetails.Controls.Add(this.chkIsRTL);
            this.pnlDetails.Location = new System.Drawing.Point(194, 41);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(196, 135);
            this.pnlDetails.TabIndex = 1;
            // 
            // chkIsStartupLang
            // 
            this.chkIsStartupLang.AutoCheck = false;
            this.chkIsStartupLang.AutoSize = true;
            this.chkIsStartupLang.Location = new System.Drawing.Point(11, 75);
            this.chkIsStartupLang.Name = "chkIsStartupLang";
            this.chkIsStartupLang.Size = new System.Drawing.Size(122, 17);
            this.chkIsStartupLang.TabIndex = 3;
            this.chkIsStartupLang.Text = "Is Startup Language";
            this.chkIsStartupLang.UseVisualStyleBackColor = true;
            this.chkIsStartupLang.Click += new System.EventHandler(this.chkIsStartupLang_Click);
            this.chkIsStartupLang.CheckedChanged += new System.EventHandler(this.chkIsStartupLang_CheckedChanged);
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Location = new System.Drawing.Point(11, 52);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(67, 17);
            this.chkIsActive.TabIndex = 2;
            this.chkIsActive.Text = "Is Active";
            this.chkIsActive.UseVisualStyleBackColor = true;
            this.chkIsActive.CheckedChanged += new System.EventHandler(this.chkIsActive_CheckedChanged);
            // 
            // lstLanguages
            // 
            this.lstLanguages.DisplayMember = "Name";
            this.lstLanguages.FormattingEnabled = true;
            this.lstLanguages.Location = new System.Drawing.Point(12, 41);
            this.lstLanguages.MultiColumn = true;
            this.lstLanguages.Name = "lstLanguages";
            this.lstLanguages.Size = new System.Drawing.Size(176, 134);
            this.lstLanguages.TabIndex = 0;
            this.lstLanguages.SelectedIndexChanged += new System.EventHandler(this.lstLanguages_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EditLanguages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 226);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstLanguages);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditLanguages";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Languages";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditLanguages_FormClosing);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds a pending copy of one language's name, RTL flag and active flag, taken at
        /// construction; the setters change only this copy. LangID and IsDefaultLang read through
        /// to the wrapped SurveyLanguage, so they reflect the survey rather than any edit.
        /// </summary>
        private class LanguageEditItem {

            private SurveyLanguage mLanguage;
            private string mName;
            private bool mIsRTL;
            private bool mIsActive;

            public LanguageEditItem(SurveyLanguage inLanguage) {
                this.mLanguage = inLanguage;
                this.mName = this.mLanguage.Name;
                this.mIsRTL = this.mLanguage.IsRTL;
                this.mIsActive = this.mLanguage.IsActive;
            }

            public int LangID {
                get {
                    return this.mLanguage.LangID;
                }
            }

            public string Name {
                get {
                    return this.mName;
                }
                set {
                    this.mName = value;
                }
            }

            public bool IsRTL {
                get {
                    return this.mIsRTL;
                }
                set {
                    this.mIsRTL = value;
                }
            }

            public bool IsActive {
                get {
                    return this.mIsActive;
                }
                set {
                    this.mIsActive = value;
                }
            }

            public bool IsDefaultLang {
                get {
                    return this.mLanguage.IsDefault;
                }
            }
    
        }

        /// <summary>
        /// Index of the list item whose values the details panel shows and SaveLangProps writes
        /// back to; -1 means none, and then there is nothing to save.
        /// </summary>
        protected int mSelectedLangIdx = -1;
        /// <summary>
        /// Cleared while the selection is put back after a failed save, so the SelectedIndexChanged
        /// that this raises is ignored.
        /// </summary>
        private bool mHandleSelectionChange = true;
        /// <summary>
        /// While false, change events from the detail controls do not mark the dialog dirty; it is
        /// off while code fills the panel.
        /// </summary>
        private bool mHandlePropsChange = true;
        /// <summary>
        /// LangID of the startup language as chosen in this dialog, -1 for none; it is written to
        /// Survey.StartWithLangID only on OK.
        /// </summary>
        private int mDefaultLang = -1;
        /// <summary>
        /// Items removed from the list; they are removed from the survey only in CommitChages.
        /// </summary>
        private List<LanguageEditItem> mDeletedLanguages = new List<LanguageEditItem>();

        protected SurveyEngine mSurveyEngine;
        /// <summary>
        /// Set by SetDirty on user edits to a detail control; Canceling reads it to decide whether
        /// to ask before closing.
        /// </summary>
        private bool mLanguagesAreDirty;

        private EditLanguages() {            
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog modally and returns true only when it ends with OK, after raising the
        /// engine's language-update, language-changed and survey-changed notifications.
        /// </summary>
        public static bool DoEditLanguages(IWin32Window inParent, SurveyEngine inSurveyEngine) {
            bool retVal = false;
            EditLanguages frm = new EditLanguages();

            frm.Init(inSurveyEngine);

            if (frm.ShowDialog(inParent) == System.Windows.Forms.DialogResult.OK) {                
                inSurveyEngine.DoSurveyUpdateLanguages();
                inSurveyEngine.DoSurveyLanguageChanged();
                inSurveyEngine.DoSurveyChanged();
                retVal = true;
            }
                        
            return retVal;
        }

        private void Init(SurveyEngine inSurveyEngine) {
            this.mSurveyEngine = inSurveyEngine;
            this.mLanguagesAreDirty = false;

            this.InitLanguages();
        }

        private Survey Survey {
            get {
                return this.mSurveyEngine.Survey;
            }
        }

        private void InitLanguages() {
            this.mHandlePropsChange = false;

            this.lstLanguages.Items.Clear();

            // The engine-created language always goes first, at index 0, ahead of the survey's
            // languages.
            SurveyLanguage defLang = this.mSurveyEngine.CreateDefaultLanguage();
            this.lstLanguages.Items.Add(new LanguageEditItem(defLang));

            foreach (SurveyLanguage l in this.Survey.SurveyLanguages) {
                if (l.LangID != -1) {
                    this.lstLanguages.Items.Add(new LanguageEditItem(l));
                }
            }

            this.mDefaultLang = this.Survey.StartWithLangID;

            // Raises SelectedIndexChanged; since mSelectedLangIdx is still -1, no save runs and
            // index 0 is loaded into the panel.
            this.lstLanguages.SelectedIndex = 0;

            this.mHandlePropsChange = true;
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            if (this.lstLanguages.SelectedIndex != -1) {
                LanguageEditItem lang = this.lstLanguages.SelectedItem as LanguageEditItem;

                if (lang != null) {
                    // The default language cannot be removed; any other needs a Yes to the
                    // confirmation.
                    if (!lang.IsDefaultLang) {
                        if (MessageBox.Show(this, "Are you sure you want to remove the language: " + lang.Name, "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
                            this.DeleteLang(lang);
                        }
                    }
                    else {
                        MessageBox.Show("You can not remove the default languange", "SurveyToGo");
                    }
                }
            }
        }

        private void DeleteLang(LanguageEditItem inLang) {
            this.mDeletedLanguages.Add(inLang);
            // Removing the startup language leaves none (-1) until another is chosen.
            if (inLang.LangID == this.mDefaultLang) {
                this.mDefaultLang = -1;
            }

            int idx = this.mSelectedLangIdx;

            // Cleared before the removal so that the SelectedIndexChanged raised by removing and
            // reselecting does not write the panel's values into a different item.
            this.mSelectedLangIdx = -1;
            this.lstLanguages.Items.Remove(inLang);
            // Selects the item above the removed one, e.g. removing index 3 selects index 2.
            this.lstLanguages.SelectedIndex = idx - 1;
        }

        /// <summary>
        /// Before the selection moves, the panel is saved to the previously selected item. If that
        /// save fails because the name is empty, the old selection is put back with this handler
        /// muted, so the panel keeps the user's text. Otherwise the new index is recorded and its
        /// item loaded. Change tracking is off throughout, so loading does not mark the dialog
        /// dirty.
        /// </summary>
        private void lstLanguages_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.mHandleSelectionChange) {
                this.mHandlePropsChange = false;

                bool selChanged = true;
                if (this.mSelectedLangIdx != -1) {
                    if (!this.SaveLangProps()) {
                        selChanged = false;
                        this.mHandleSelectionChange = false;
                        this.lstLanguages.SelectedIndex = this.mSelectedLangIdx;
                        this.mHandleSelectionChange = true;
                    }
                }

                if (selChanged) {
                    this.mSelectedLangIdx = this.lstLanguages.SelectedIndex;
                    this.SetLangProps(this.mSelectedLangIdx);
                }
            }

            this.mHandlePropsChange = true;
        }

        /// <summary>
        /// Copies name, RTL and active flag from the panel into the selected item. Returns false,
        /// with a message and nothing copied, only when an item is selected and the name box is
        /// empty; with no selection it returns true. The startup flag is not copied because it
        /// lives in mDefaultLang.
        /// </summary>
        private bool SaveLangProps() {
            bool retVal = false;

            if (this.mSelectedLangIdx != -1) {
                if (!string.IsNullOrEmpty(this.txtLangName.Text)) {
                    LanguageEditItem item = this.lstLanguages.Items[this.mSelectedLangIdx] as LanguageEditItem;

                    item.Name = this.txtLangName.Text;
                    item.IsRTL = this.chkIsRTL.Checked;
                    item.IsActive = this.chkIsActive.Checked;

                    retVal = true;
                }
                else {
                    MessageBox.Show("Language name can not be empty.\r\nNew value was not saved.", "SurveyToGo");
                }
            }
            else {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Resets and disables the panel first, so index -1 leaves it blank and disabled; a real
        /// item fills the controls and enables it. The active box is hidden for the default
        /// language, and the startup box is checked when the item's LangID equals mDefaultLang.
        /// </summary>
        private void SetLangProps(int inItemIdx) {
            this.txtLangName.Text = string.Empty;
            this.chkIsRTL.Checked = false;
            this.chkIsActive.Checked = false;
            this.pnlDetails.Enabled = false;

            this.chkIsStartupLang.Checked = false;

            LanguageEditItem item = inItemIdx != -1 ? this.lstLanguages.Items[inItemIdx] as LanguageEditItem : null;

            if (item != null) {
                this.chkIsActive.Visible = !item.IsDefaultLang;

                this.txtLangName.Text = item.Name;
                this.chkIsRTL.Checked = item.IsRTL;
                this.chkIsActive.Checked = item.IsActive;
                this.chkIsStartupLang.Checked = item.LangID == this.mDefaultLang;

                this.pnlDetails.Enabled = true;
            }
        }

        /// <summary>
        /// Makes the selected item the startup language, or sets none (-1) when nothing is
        /// selected.
        /// </summary>
        private void SetDefaultLanguage() {
            LanguageEditItem item = this.lstLanguages.SelectedItem as LanguageEditItem;

            if (item != null) {
                this.mDefaultLang = item.LangID;
            }
            else {
                this.mDefaultLang = -1;
            }
        }

        /// <summary>
        /// Writes each listed item's buffered values onto the survey language with the same LangID,
        /// skipping items the survey has no language for, then removes each deleted language.
        /// Clearing the dirty flag lets the close that follows OK pass without a prompt. Any
        /// exception is shown and yields false, which keeps the dialog open.
        /// </summary>
        private bool CommitChages() {
            bool retVal = false;

            try {

                SurveyLanguage surveyLang;
                foreach (LanguageEditItem item in this.lstLanguages.Items) {
                    surveyLang = this.Survey.SurveyLanguages.GetByID(item.LangID);

                    if (surveyLang != null) {
                        surveyLang.Name = item.Name;
                        surveyLang.IsActive = item.IsActive;
                        surveyLang.IsRTL = item.IsRTL;

                        //if this is default language set RightToLeft for survey
                        if (surveyLang.LangID == this.mDefaultLang) {
                            this.mSurveyEngine.Survey.IsSurveyRTL = surveyLang.IsRTL;
                        }
                    }
                }

                foreach (LanguageEditItem item in this.mDeletedLanguages) {
                    this.Survey.RemoveLanguage(item.LangID);
                }

                retVal = true;
                this.mSurveyEngine.DoSurveyUpdateLanguages();
                this.mSurveyEngine.DoSurveyChanged();
                this.mLanguagesAreDirty = false;
            }
            catch (Exception exc) {
                MessageBox.Show("Could not save changes.\r\n" + exc.ToString(), "Error");
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when the user chooses to stay. The dirty flag is cleared when the user quits, so the
        /// FormClosing that follows a cancel does not ask again.
        /// </summary>
        private bool Canceling() {
            bool retVal = false;

            if (this.mLanguagesAreDirty) {
                if (System.Windows.Forms.MessageBox.Show("There is some unsave data. Are you sure you want to quit without saving those changes.\r\nPress Yes to continue without saving.\r\nPress No to stay.", "Alert", MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    retVal = true;
                }
                else {
                    this.mLanguagesAreDirty = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// The panel is saved first so edits to the selected item are part of the commit; a blank
        /// name stops OK here. Setting DialogResult closes the form, and its FormClosing passes
        /// because CommitChages cleared the dirty flag.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e) {
            if (this.SaveLangProps()) {
                if (this.CommitChages()) {
                    this.Survey.StartWithLangID = this.mDefaultLang;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// AutoCheck is off, so a click never toggles the box by itself. Clicking it when unchecked
        /// checks it and makes the selected item the startup language; clicking it when checked
        /// does nothing, so the startup language changes only by choosing another.
        /// </summary>
        void chkIsStartupLang_Click(object sender, EventArgs e) {
            if (!this.chkIsStartupLang.Checked) {
                this.chkIsStartupLang.Checked = true;
                this.SetDefaultLanguage();
            }
        }

        /// <summary>
        /// Ignored while code fills the panel (mHandlePropsChange false), so only user edits count.
        /// </summary>
        private void SetDirty() {
            if (this.mHandlePropsChange) {
                this.mLanguagesAreDirty = true;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the form; FormClosing then calls Canceling again, finds the
        /// dirty flag cleared and lets it close.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e) {
            if (!this.Canceling()) {
                this.mLanguagesAreDirty = false;
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        void chkIsRTL_CheckedChanged(object sender, EventArgs e) {
            this.SetDirty();
        }

        void chkIsActive_CheckedChanged(object sender, EventArgs e) {
            this.SetDirty();
        }

        void chkIsStartupLang_CheckedChanged(object sender, EventArgs e) {
            this.SetDirty();
        }

        void txtLangName_TextChanged(object sender, EventArgs e) {
            this.SetDirty();
        }

        /// <summary>
        /// Also covers closing by the title bar: with unsaved edits the user is asked, and
        /// answering No keeps the form open.
        /// </summary>
        void EditLanguages_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.Canceling()) {
                e.Cancel = true;
            }
        }
    }
}
