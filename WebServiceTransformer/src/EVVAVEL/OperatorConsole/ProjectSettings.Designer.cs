namespace EVVAVEL.OperatorConsole
{
    partial class ProjectSettings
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
            this.cbx_Saturday = new System.Windows.Forms.CheckBox();
            this.cbx_Friday = new System.Windows.Forms.CheckBox();
            this.cbx_Thursday = new System.Windows.Forms.CheckBox();
            this.cbx_Wednesday = new System.Windows.Forms.CheckBox();
            this.cbx_Tuesday = new System.Windows.Forms.CheckBox();
            this.cbx_Monday = new System.Windows.Forms.CheckBox();
            this.cbx_Sunday = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbx_EveryDay = new System.Windows.Forms.ComboBox();
            this.rdb_EveryDay = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbx_Hours = new System.Windows.Forms.ComboBox();
            this.rdb_Hours = new System.Windows.Forms.RadioButton();
            this.chkIgnoreTestResult = new System.Windows.Forms.CheckBox();
            this.chkDoNotNotifyTest = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTestNotificationEngine = new System.Windows.Forms.CheckBox();
            this.chkNoGroupHierarchyOverrider = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbx_Saturday
            // 
            this.cbx_Saturday.AutoSize = true;
            this.cbx_Saturday.Checked = true;
            this.cbx_Saturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Saturday.Location = new System.Drawing.Point(192, 124);
            this.cbx_Saturday.Name = "cbx_Saturday";
            this.cbx_Saturday.Size = new System.Drawing.Size(68, 17);
            this.cbx_Saturday.TabIndex = 10;
            this.cbx_Saturday.Text = "Saturday";
            this.cbx_Saturday.UseVisualStyleBackColor = true;
            // 
            // cbx_Friday
            // 
            this.cbx_Friday.AutoSize = true;
            this.cbx_Friday.Checked = true;
            this.cbx_Friday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Friday.Location = new System.Drawing.Point(113, 124);
            this.cbx_Friday.Name = "cbx_Friday";
            this.cbx_Friday.Size = new System.Drawing.Size(54, 17);
            this.cbx_Friday.TabIndex = 9;
            this.cbx_Friday.Text = "Friday";
            this.cbx_Friday.UseVisualStyleBackColor = true;
            // 
            // cbx_Thursday
            // 
            this.cbx_Thursday.AutoSize = true;
            this.cbx_Thursday.Checked = true;
            this.cbx_Thursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Thursday.Location = new System.Drawing.Point(26, 124);
            this.cbx_Thursday.Name = "cbx_Thursday";
            this.cbx_Thursday.Size = new System.Drawing.Size(70, 17);
            this.cbx_Thursday.TabIndex = 8;
            this.cbx_Thursday.Text = "Thursday";
            this.cbx_Thursday.UseVisualStyleBackColor = true;
            // 
            // cbx_Wednesday
            // 
            this.cbx_Wednesday.AutoSize = true;
            this.cbx_Wednesday.Checked = true;
            this.cbx_Wednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Wednesday.Location = new System.Drawing.Point(282, 101);
            this.cbx_Wednesday.Name = "cbx_Wednesday";
            this.cbx_Wednesday.Size = new System.Drawing.Size(83, 17);
            this.cbx_Wednesday.TabIndex = 7;
            this.cbx_Wednesday.Text = "Wednesday";
            this.cbx_Wednesday.UseVisualStyleBackColor = true;
            // 
            // cbx_Tuesday
            // 
            this.cbx_Tuesday.AutoSize = true;
            this.cbx_Tuesday.Checked = true;
            this.cbx_Tuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Tuesday.Location = new System.Drawing.Point(192, 101);
            this.cbx_Tuesday.Name = "cbx_Tuesday";
            this.cbx_Tuesday.Size = new System.Drawing.Size(67, 17);
            this.cbx_Tuesday.TabIndex = 6;
            this.cbx_Tuesday.Text = "Tuesday";
            this.cbx_Tuesday.UseVisualStyleBackColor = true;
            // 
            // cbx_Monday
            // 
            this.cbx_Monday.AutoSize = true;
            this.cbx_Monday.Checked = true;
            this.cbx_Monday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Monday.Location = new System.Drawing.Point(113, 101);
            this.cbx_Monday.Name = "cbx_Monday";
            this.cbx_Monday.Size = new System.Drawing.Size(64, 17);
            this.cbx_Monday.TabIndex = 5;
            this.cbx_Monday.Text = "Monday";
            this.cbx_Monday.UseVisualStyleBackColor = true;
            // 
            // cbx_Sunday
            // 
            this.cbx_Sunday.AutoSize = true;
            this.cbx_Sunday.Checked = true;
            this.cbx_Sunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_Sunday.Location = new System.Drawing.Point(26, 101);
            this.cbx_Sunday.Name = "cbx_Sunday";
            this.cbx_Sunday.Size = new System.Drawing.Size(62, 17);
            this.cbx_Sunday.TabIndex = 4;
            this.cbx_Sunday.Text = "Sunday";
            this.cbx_Sunday.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label25.Location = new System.Drawing.Point(3, 79);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(310, 15);
            this.label25.TabIndex = 14;
            this.label25.Text = "Move data from the survey to the analysis cubes only on:";
            // 
            // cmbx_EveryDay
            // 
            this.cmbx_EveryDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_EveryDay.Enabled = false;
            this.cmbx_EveryDay.FormattingEnabled = true;
            this.cmbx_EveryDay.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cmbx_EveryDay.Location = new System.Drawing.Point(361, 47);
            this.cmbx_EveryDay.Name = "cmbx_EveryDay";
            this.cmbx_EveryDay.Size = new System.Drawing.Size(56, 21);
            this.cmbx_EveryDay.TabIndex = 3;
            // 
            // rdb_EveryDay
            // 
            this.rdb_EveryDay.AutoSize = true;
            this.rdb_EveryDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rdb_EveryDay.Location = new System.Drawing.Point(3, 46);
            this.rdb_EveryDay.Name = "rdb_EveryDay";
            this.rdb_EveryDay.Size = new System.Drawing.Size(352, 19);
            this.rdb_EveryDay.TabIndex = 2;
            this.rdb_EveryDay.TabStop = true;
            this.rdb_EveryDay.Text = "Move data from the survey to the analysis cubes every day at ";
            this.rdb_EveryDay.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label24.Location = new System.Drawing.Point(382, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(49, 15);
            this.label24.TabIndex = 13;
            this.label24.Text = "hour(s).";
            // 
            // cmbx_Hours
            // 
            this.cmbx_Hours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_Hours.FormattingEnabled = true;
            this.cmbx_Hours.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cmbx_Hours.Location = new System.Drawing.Point(320, 13);
            this.cmbx_Hours.Name = "cmbx_Hours";
            this.cmbx_Hours.Size = new System.Drawing.Size(56, 21);
            this.cmbx_Hours.TabIndex = 1;
            // 
            // rdb_Hours
            // 
            this.rdb_Hours.AutoSize = true;
            this.rdb_Hours.Checked = true;
            this.rdb_Hours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rdb_Hours.Location = new System.Drawing.Point(3, 13);
            this.rdb_Hours.Name = "rdb_Hours";
            this.rdb_Hours.Size = new System.Drawing.Size(317, 19);
            this.rdb_Hours.TabIndex = 0;
            this.rdb_Hours.TabStop = true;
            this.rdb_Hours.Text = "Move data from the survey to the analysis cubes every ";
            this.rdb_Hours.UseVisualStyleBackColor = true;
            this.rdb_Hours.CheckedChanged += new System.EventHandler(this.rdb_Hours_CheckedChanged);
            // 
            // chkIgnoreTestResult
            // 
            this.chkIgnoreTestResult.AutoSize = true;
            this.chkIgnoreTestResult.Location = new System.Drawing.Point(6, 184);
            this.chkIgnoreTestResult.Name = "chkIgnoreTestResult";
            this.chkIgnoreTestResult.Size = new System.Drawing.Size(109, 17);
            this.chkIgnoreTestResult.TabIndex = 11;
            this.chkIgnoreTestResult.Text = "Ignore test results";
            this.chkIgnoreTestResult.UseVisualStyleBackColor = true;
            // 
            // chkDoNotNotifyTest
            // 
            this.chkDoNotNotifyTest.AutoSize = true;
            this.chkDoNotNotifyTest.Location = new System.Drawing.Point(6, 213);
            this.chkDoNotNotifyTest.Name = "chkDoNotNotifyTest";
            this.chkDoNotNotifyTest.Size = new System.Drawing.Size(117, 17);
            this.chkDoNotNotifyTest.TabIndex = 12;
            this.chkDoNotNotifyTest.Text = "Do not notify in test";
            this.chkDoNotNotifyTest.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(18, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 2);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // chkTestNotificationEngine
            // 
            this.chkTestNotificationEngine.AutoSize = true;
            this.chkTestNotificationEngine.Location = new System.Drawing.Point(156, 184);
            this.chkTestNotificationEngine.Name = "chkTestNotificationEngine";
            this.chkTestNotificationEngine.Size = new System.Drawing.Size(139, 17);
            this.chkTestNotificationEngine.TabIndex = 16;
            this.chkTestNotificationEngine.Text = "Test Notification Engine";
            this.chkTestNotificationEngine.UseVisualStyleBackColor = true;
            // 
            // chkNoGroupHierarchyOverrider
            // 
            this.chkNoGroupHierarchyOverrider.AutoSize = true;
            this.chkNoGroupHierarchyOverrider.Location = new System.Drawing.Point(156, 213);
            this.chkNoGroupHierarchyOverrider.Name = "chkNoGroupHierarchyOverrider";
            this.chkNoGroupHierarchyOverrider.Size = new System.Drawing.Size(163, 17);
            this.chkNoGroupHierarchyOverrider.TabIndex = 17;
            this.chkNoGroupHierarchyOverrider.Text = "No Group Hierarchy Override";
            this.chkNoGroupHierarchyOverrider.UseVisualStyleBackColor = true;
            // 
            // ProjectSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNoGroupHierarchyOverrider);
            this.Controls.Add(this.chkTestNotificationEngine);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkDoNotNotifyTest);
            this.Controls.Add(this.chkIgnoreTestResult);
            this.Controls.Add(this.cbx_Saturday);
            this.Controls.Add(this.cbx_Friday);
            this.Controls.Add(this.cbx_Thursday);
            this.Controls.Add(this.cbx_Wednesday);
            this.Controls.Add(this.cbx_Tuesday);
            this.Controls.Add(this.cbx_Monday);
            this.Controls.Add(this.cbx_Sunday);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.cmbx_EveryDay);
            this.Controls.Add(this.rdb_EveryDay);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cmbx_Hours);
            this.Controls.Add(this.rdb_Hours);
            this.Name = "ProjectSettings";
            this.Size = new System.Drawing.Size(437, 247);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbx_Saturday;
        private System.Windows.Forms.CheckBox cbx_Friday;
        private System.Windows.Forms.CheckBox cbx_Thursday;
        private System.Windows.Forms.CheckBox cbx_Wednesday;
        private System.Windows.Forms.CheckBox cbx_Tuesday;
        private System.Windows.Forms.CheckBox cbx_Monday;
        private System.Windows.Forms.CheckBox cbx_Sunday;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbx_EveryDay;
        private System.Windows.Forms.RadioButton rdb_EveryDay;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbx_Hours;
        private System.Windows.Forms.RadioButton rdb_Hours;
        private System.Windows.Forms.CheckBox chkIgnoreTestResult;
        private System.Windows.Forms.CheckBox chkDoNotNotifyTest;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTestNotificationEngine;
        private System.Windows.Forms.CheckBox chkNoGroupHierarchyOverrider;
    }
}
