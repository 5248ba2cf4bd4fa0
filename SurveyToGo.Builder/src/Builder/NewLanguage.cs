/*
 * Runs a dialog that lists the system's cultures and lets the user pick one, name it and set its
 * RTL flag. On OK it asks the SurveyEngine to create the language and leaves its id in NewLangID
 * for the caller. Choosing a culture proposes that culture's display name and right-to-left
 * setting. Nothing is created unless a culture is chosen, the name is not blank and no other
 * language uses it.
 */
namespace SurveyToGo.Builder {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using SurveyToGo.Logic;
    using SurveyToGo.SurveyModel;
    
    public class NewLanguage : System.Windows.Forms.Form {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.Label lblLanguageName;
        
        private System.Windows.Forms.Label lblLang;
        
        private System.Windows.Forms.Label lblTitle;
        
        private System.Windows.Forms.ComboBox ddlLanguages;
        
        private System.Windows.Forms.TextBox txtName;
        
        private System.Windows.Forms.CheckBox chkRTL;
        
        private System.Windows.Forms.Button btnCancel;
        
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Last name filled in from a culture, used to tell an auto-filled name apart from one the
        /// user typed.
        /// </summary>
        private string mLastLangName = string.Empty;
        /// <summary>
        /// LangID of the language created on OK; stays -1 when none was created.
        /// </summary>
        public int NewLangID = -1;

        private SurveyEngine mEngine;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.lblLanguageName = new System.Windows.Forms.Label();
            this.lblLang = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.ddlLanguages = new System.Windows.Forms.ComboBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkRTL = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLanguageName
            // 
            this.lblLanguageName.AutoSize = true;
            this.lblLanguageName.Location = new System.Drawing.Point(12, 51);
            this.lblLanguageName.Name = "lblLanguageName";
            this.lblLanguageName.Size = new System.Drawing.Size(38, 13);
            this.lblLanguageName.TabIndex = 0;
            this.lblLanguageName.Text = "Name:";
            // 
            // lblLang
            // 
            this.lblLang.AutoSize = true;
            this.lblLang.Location = new System.Drawing.Point(12, 90);
            this.lblLang.Name = "lblLang";
            this.lblLang.Size = new System.Drawing.Size(58, 13);
            this.lblLang.TabIndex = 1;
            this.lblLang.Text = "Language:";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(268, 36);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Please select a language from the list. Set the properties and press OK to save i" +
                "t.";
            // 
            // ddlLanguages
            // 
            this.ddlLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLanguages.FormattingEnabled = true;
            this.ddlLanguages.Location = new System.Drawing.Point(76, 87);
            this.ddlLanguages.Name = "ddlLanguages";
            this.ddlLanguages.Size = new System.Drawing.Size(204, 21);
            this.ddlLanguages.Sorted = true;
            this.ddlLanguages.TabIndex = 1;
            this.ddlLanguages.SelectedIndexChanged += new System.EventHandler(this.ddlLanguages_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(76, 48);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(204, 20);
            this.txtName.TabIndex = 0;
            // 
            // chkRTL
            // 
            this.chkRTL.AutoSize = true;
            this.chkRTL.Location = new System.Drawing.Point(15, 127);
            this.chkRTL.Name = "chkRTL";
            this.chkRTL.Size = new System.Drawing.Size(58, 17);
            this.chkRTL.TabIndex = 2;
            this.chkRTL.Text = "Is RTL";
            this.chkRTL.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 165);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // NewLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 200);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkRTL);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.ddlLanguages);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblLang);
            this.Controls.Add(this.lblLanguageName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewLanguage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Language";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        public NewLanguage(SurveyEngine inEngine) : base() {
            this.InitializeComponent();

            this.mEngine = inEngine;
            this.InitLanguages();
        }

        private void InitLanguages() {
            this.ddlLanguages.Items.Clear();
            // The neutral and specific cultures (what FrameworkCultures lists on .NET; Mono lists none under that flag).
            CultureInfo[] allc = CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures);

            foreach (CultureInfo c in allc) {
                // The invariant culture (no name: a blank entry, no language) is left out, so the
                // sorted list puts the placeholder first.
                if (c.Name.Length > 0) {
                    this.ddlLanguages.Items.Add(c);
                }
            }

            // Index 0 is the placeholder; the handlers treat only an index above 0 as a real
            // culture.
            this.ddlLanguages.Items.Insert(0, "(Select Language)");
            this.ddlLanguages.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns true after creating the language from the culture's ANSI code page and name, the
        /// trimmed name and the RTL flag. On a blank or duplicate name it shows a message, creates
        /// nothing and returns false.
        /// </summary>
        private bool SetNewLang() {
            bool retVal = false;
            string langName = this.txtName.Text.Trim();

            if (!string.IsNullOrEmpty(langName)) {
                if (this.mEngine.NoSameLangName(langName)) {
                    CultureInfo selInfo = (CultureInfo)this.ddlLanguages.SelectedItem;

                    SurveyLanguage nLang = this.mEngine.CreateNewLang(selInfo.TextInfo.ANSICodePage, selInfo.Name, langName, this.chkRTL.Checked);

                    this.NewLangID = nLang.LangID;
                    retVal = true;
                }
                else {
                    MessageBox.Show("This name is used by a differnt language", "SurveyToGo");
                }
            }
            else {
                MessageBox.Show("Please fill the Language Name", "SurveyToGo");
            }

            return retVal;
        }

        private void ddlLanguages_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.ddlLanguages.SelectedIndex > 0) {
                CultureInfo selInfo = (CultureInfo)this.ddlLanguages.SelectedItem;

                // Replaces the name only when it is empty or still the last auto-filled value. So
                // after picking one culture and then another, the name follows the new pick, but a
                // name the user typed survives a change of culture.
                if (string.IsNullOrEmpty(this.txtName.Text) || string.Compare(this.mLastLangName, this.txtName.Text) == 0) {
                    this.txtName.Text = this.mLastLangName = selInfo.DisplayName;
                }

                // The RTL box is reset to the culture's direction on every pick, overriding a
                // manual change.
                this.chkRTL.Checked = selInfo.TextInfo.IsRightToLeft;
            }
        }

        /// <summary>
        /// Closes with OK only once a culture is chosen and SetNewLang succeeds; otherwise a
        /// message shows and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (this.ddlLanguages.SelectedIndex > 0) {
                if (this.SetNewLang()) {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else {
                MessageBox.Show("Please select the language from the list", "SurveyToGo");
            }
        }
    }
}
