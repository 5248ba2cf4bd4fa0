namespace EVVAVEL.OperatorConsole
{
    partial class ManageCustomFields
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstCustomFields = new System.Windows.Forms.ListBox();
            this.btnRemoveField = new System.Windows.Forms.Button();
            this.btnAddField = new System.Windows.Forms.Button();
            this.pProperties = new System.Windows.Forms.Panel();
            this.chkUseCode = new System.Windows.Forms.CheckBox();
            this.chkUseColor = new System.Windows.Forms.CheckBox();
            this.rbFreeText = new System.Windows.Forms.RadioButton();
            this.ddlTranTabs = new System.Windows.Forms.ComboBox();
            this.rbFromFixedList = new System.Windows.Forms.RadioButton();
            this.rbFromList = new System.Windows.Forms.RadioButton();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.txtShortID = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.lblShortID = new System.Windows.Forms.Label();
            this.lblFieldName = new System.Windows.Forms.Label();
            this.lblItemProperties = new System.Windows.Forms.Label();
            this.lblSetProperites = new System.Windows.Forms.Label();
            this.chkUseBigText = new System.Windows.Forms.CheckBox();
            this.pProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCustomFields
            // 
            this.lstCustomFields.FormattingEnabled = true;
            this.lstCustomFields.Location = new System.Drawing.Point(6, 43);
            this.lstCustomFields.Name = "lstCustomFields";
            this.lstCustomFields.Size = new System.Drawing.Size(195, 264);
            this.lstCustomFields.TabIndex = 0;
            this.lstCustomFields.SelectedIndexChanged += new System.EventHandler(this.lstCustomFields_SelectedIndexChanged);
            // 
            // btnRemoveField
            // 
            this.btnRemoveField.Location = new System.Drawing.Point(3, 324);
            this.btnRemoveField.Name = "btnRemoveField";
            this.btnRemoveField.Size = new System.Drawing.Size(98, 23);
            this.btnRemoveField.TabIndex = 2;
            this.btnRemoveField.Text = "Remove";
            this.btnRemoveField.UseVisualStyleBackColor = true;
            this.btnRemoveField.Click += new System.EventHandler(this.btnRemoveField_Click);
            // 
            // btnAddField
            // 
            this.btnAddField.Location = new System.Drawing.Point(103, 324);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(98, 23);
            this.btnAddField.TabIndex = 3;
            this.btnAddField.Text = "Add";
            this.btnAddField.UseVisualStyleBackColor = true;
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // pProperties
            // 
            this.pProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pProperties.Controls.Add(this.chkUseBigText);
            this.pProperties.Controls.Add(this.chkUseCode);
            this.pProperties.Controls.Add(this.chkUseColor);
            this.pProperties.Controls.Add(this.rbFreeText);
            this.pProperties.Controls.Add(this.ddlTranTabs);
            this.pProperties.Controls.Add(this.rbFromFixedList);
            this.pProperties.Controls.Add(this.rbFromList);
            this.pProperties.Controls.Add(this.cmbGroup);
            this.pProperties.Controls.Add(this.txtFieldName);
            this.pProperties.Controls.Add(this.txtShortID);
            this.pProperties.Controls.Add(this.lblGroupName);
            this.pProperties.Controls.Add(this.lblShortID);
            this.pProperties.Controls.Add(this.lblFieldName);
            this.pProperties.Controls.Add(this.lblItemProperties);
            this.pProperties.Enabled = false;
            this.pProperties.Location = new System.Drawing.Point(214, 43);
            this.pProperties.Name = "pProperties";
            this.pProperties.Size = new System.Drawing.Size(248, 264);
            this.pProperties.TabIndex = 1;
            // 
            // chkUseCode
            // 
            this.chkUseCode.AutoSize = true;
            this.chkUseCode.Location = new System.Drawing.Point(108, 237);
            this.chkUseCode.Name = "chkUseCode";
            this.chkUseCode.Size = new System.Drawing.Size(73, 17);
            this.chkUseCode.TabIndex = 12;
            this.chkUseCode.Text = "Use Code";
            this.chkUseCode.UseVisualStyleBackColor = true;
            this.chkUseCode.CheckedChanged += new System.EventHandler(this.chkUseCode_CheckedChanged);
            // 
            // chkUseColor
            // 
            this.chkUseColor.AutoSize = true;
            this.chkUseColor.Location = new System.Drawing.Point(19, 237);
            this.chkUseColor.Name = "chkUseColor";
            this.chkUseColor.Size = new System.Drawing.Size(77, 17);
            this.chkUseColor.TabIndex = 11;
            this.chkUseColor.Text = "Use Colors";
            this.chkUseColor.UseVisualStyleBackColor = true;
            this.chkUseColor.CheckedChanged += new System.EventHandler(this.chkUseColor_CheckedChanged);
            // 
            // rbFreeText
            // 
            this.rbFreeText.AutoSize = true;
            this.rbFreeText.Checked = true;
            this.rbFreeText.Location = new System.Drawing.Point(19, 106);
            this.rbFreeText.Name = "rbFreeText";
            this.rbFreeText.Size = new System.Drawing.Size(70, 17);
            this.rbFreeText.TabIndex = 3;
            this.rbFreeText.TabStop = true;
            this.rbFreeText.Text = "Free Text";
            this.rbFreeText.UseVisualStyleBackColor = true;
            this.rbFreeText.CheckedChanged += new System.EventHandler(this.rbFreeText_CheckedChanged);
            // 
            // ddlTranTabs
            // 
            this.ddlTranTabs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTranTabs.Enabled = false;
            this.ddlTranTabs.FormattingEnabled = true;
            this.ddlTranTabs.Location = new System.Drawing.Point(41, 175);
            this.ddlTranTabs.Name = "ddlTranTabs";
            this.ddlTranTabs.Size = new System.Drawing.Size(170, 21);
            this.ddlTranTabs.TabIndex = 6;
            this.ddlTranTabs.SelectedIndexChanged += new System.EventHandler(this.ddlTranTabs_SelectedIndexChanged);
            // 
            // rbFromFixedList
            // 
            this.rbFromFixedList.AutoSize = true;
            this.rbFromFixedList.Location = new System.Drawing.Point(19, 152);
            this.rbFromFixedList.Name = "rbFromFixedList";
            this.rbFromFixedList.Size = new System.Drawing.Size(128, 17);
            this.rbFromFixedList.TabIndex = 5;
            this.rbFromFixedList.Text = "Select From Fixed List";
            this.rbFromFixedList.UseVisualStyleBackColor = true;
            this.rbFromFixedList.CheckedChanged += new System.EventHandler(this.rbFromFixedList_CheckedChanged);
            // 
            // rbFromList
            // 
            this.rbFromList.AutoSize = true;
            this.rbFromList.Location = new System.Drawing.Point(19, 129);
            this.rbFromList.Name = "rbFromList";
            this.rbFromList.Size = new System.Drawing.Size(100, 17);
            this.rbFromList.TabIndex = 4;
            this.rbFromList.Text = "Select From List";
            this.rbFromList.UseVisualStyleBackColor = true;
            this.rbFromList.CheckedChanged += new System.EventHandler(this.rbFromList_CheckedChanged);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(71, 79);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(170, 21);
            this.cmbGroup.TabIndex = 2;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // txtFieldName
            // 
            this.txtFieldName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtFieldName.Location = new System.Drawing.Point(71, 17);
            this.txtFieldName.MaxLength = 256;
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.Size = new System.Drawing.Size(170, 20);
            this.txtFieldName.TabIndex = 0;
            this.txtFieldName.TextChanged += new System.EventHandler(this.txtFieldName_TextChanged);
            // 
            // txtShortID
            // 
            this.txtShortID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtShortID.Location = new System.Drawing.Point(71, 48);
            this.txtShortID.MaxLength = 512;
            this.txtShortID.Name = "txtShortID";
            this.txtShortID.Size = new System.Drawing.Size(170, 20);
            this.txtShortID.TabIndex = 1;
            this.txtShortID.TextChanged += new System.EventHandler(this.txtShortID_TextChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoEllipsis = true;
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblGroupName.Location = new System.Drawing.Point(16, 82);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(39, 13);
            this.lblGroupName.TabIndex = 10;
            this.lblGroupName.Text = "Group:";
            // 
            // lblShortID
            // 
            this.lblShortID.AutoEllipsis = true;
            this.lblShortID.AutoSize = true;
            this.lblShortID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblShortID.Location = new System.Drawing.Point(16, 51);
            this.lblShortID.Name = "lblShortID";
            this.lblShortID.Size = new System.Drawing.Size(49, 13);
            this.lblShortID.TabIndex = 9;
            this.lblShortID.Text = "Short ID:";
            // 
            // lblFieldName
            // 
            this.lblFieldName.AutoEllipsis = true;
            this.lblFieldName.AutoSize = true;
            this.lblFieldName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblFieldName.Location = new System.Drawing.Point(16, 20);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(38, 13);
            this.lblFieldName.TabIndex = 8;
            this.lblFieldName.Text = "Name:";
            // 
            // lblItemProperties
            // 
            this.lblItemProperties.AutoEllipsis = true;
            this.lblItemProperties.AutoSize = true;
            this.lblItemProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblItemProperties.Location = new System.Drawing.Point(12, 0);
            this.lblItemProperties.Name = "lblItemProperties";
            this.lblItemProperties.Size = new System.Drawing.Size(57, 13);
            this.lblItemProperties.TabIndex = 0;
            this.lblItemProperties.Text = "Properties:";
            // 
            // lblSetProperites
            // 
            this.lblSetProperites.AutoEllipsis = true;
            this.lblSetProperites.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSetProperites.Location = new System.Drawing.Point(3, 0);
            this.lblSetProperites.Name = "lblSetProperites";
            this.lblSetProperites.Size = new System.Drawing.Size(325, 40);
            this.lblSetProperites.TabIndex = 12;
            this.lblSetProperites.Text = "Manage here your custom fields. You can Add/Remove and Update custom fields\r\n";
            // 
            // chkUseBigText
            // 
            this.chkUseBigText.AutoSize = true;
            this.chkUseBigText.Location = new System.Drawing.Point(19, 214);
            this.chkUseBigText.Name = "chkUseBigText";
            this.chkUseBigText.Size = new System.Drawing.Size(83, 17);
            this.chkUseBigText.TabIndex = 13;
            this.chkUseBigText.Text = "Use Big text";
            this.chkUseBigText.UseVisualStyleBackColor = true;
            this.chkUseBigText.CheckedChanged += new System.EventHandler(this.chkUseBigText_CheckedChanged);
            // 
            // ManageCustomFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstCustomFields);
            this.Controls.Add(this.btnRemoveField);
            this.Controls.Add(this.btnAddField);
            this.Controls.Add(this.pProperties);
            this.Controls.Add(this.lblSetProperites);
            this.Name = "ManageCustomFields";
            this.Size = new System.Drawing.Size(469, 355);
            this.pProperties.ResumeLayout(false);
            this.pProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lstCustomFields;
        private System.Windows.Forms.Button btnRemoveField;
        private System.Windows.Forms.Button btnAddField;
        private System.Windows.Forms.Panel pProperties;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.TextBox txtFieldName;
        private System.Windows.Forms.TextBox txtShortID;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.Label lblShortID;
        private System.Windows.Forms.Label lblFieldName;
        private System.Windows.Forms.Label lblItemProperties;
        private System.Windows.Forms.Label lblSetProperites;
        private System.Windows.Forms.ComboBox ddlTranTabs;
        private System.Windows.Forms.RadioButton rbFromFixedList;
        private System.Windows.Forms.RadioButton rbFromList;
        private System.Windows.Forms.RadioButton rbFreeText;
        private System.Windows.Forms.CheckBox chkUseColor;
        private System.Windows.Forms.CheckBox chkUseCode;
        private System.Windows.Forms.CheckBox chkUseBigText;
    }
}
