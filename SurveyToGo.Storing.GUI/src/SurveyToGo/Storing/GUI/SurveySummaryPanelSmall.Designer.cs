namespace SurveyToGo.Storing.GUI
{
    partial class SurveySummaryPanelSmall : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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

        private System.Windows.Forms.Button buttonConduct;
		private System.Windows.Forms.Label labelSurvey;
        private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Label labelResults;
        private System.Windows.Forms.PictureBox pictureBoxTopLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lableListView;
        private System.Windows.Forms.ListView listViewSubjects;
        private System.Windows.Forms.ColumnHeader colHeadDate;
        private System.Windows.Forms.ColumnHeader colHeadSubject;
        private System.Windows.Forms.Label labelEmptyList;
        private System.Windows.Forms.Label labelUnAuthorized;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SurveySummaryPanelSmall));
            this.buttonConduct = new System.Windows.Forms.Button();
            this.labelSurvey = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.labelResults = new System.Windows.Forms.Label();
            this.pictureBoxTopLabel = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lableListView = new System.Windows.Forms.Label();
            this.listViewSubjects = new System.Windows.Forms.ListView();
            this.colHeadDate = new System.Windows.Forms.ColumnHeader();
            this.colHeadSubject = new System.Windows.Forms.ColumnHeader();
            this.labelEmptyList = new System.Windows.Forms.Label();
            this.labelUnAuthorized = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonConduct
            // 
            this.buttonConduct.BackColor = System.Drawing.SystemColors.Control;
            this.buttonConduct.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConduct.Font = new System.Drawing.Font("Tahoma", 5.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConduct.Location = new System.Drawing.Point(87, 58);
            this.buttonConduct.Name = "buttonConduct";
            this.buttonConduct.Size = new System.Drawing.Size(45, 17);
            this.buttonConduct.TabIndex = 6;
            this.buttonConduct.Text = "Start >>";
            this.buttonConduct.Click += new System.EventHandler(this.buttonConduct_Click);
            // 
            // labelSurvey
            // 
            this.labelSurvey.AutoSize = true;
            this.labelSurvey.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSurvey.Location = new System.Drawing.Point(28, 18);
            this.labelSurvey.Name = "labelSurvey";
            this.labelSurvey.Size = new System.Drawing.Size(56, 14);
            this.labelSurvey.TabIndex = 7;
            this.labelSurvey.Text = "New Survey";
            this.labelSurvey.UseMnemonic = false;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(143, 16);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 8;
            this.logoPictureBox.TabStop = false;
            // 
            // labelResults
            // 
            this.labelResults.AutoSize = true;
            this.labelResults.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResults.Location = new System.Drawing.Point(28, 30);
            this.labelResults.Name = "labelResults";
            this.labelResults.Size = new System.Drawing.Size(95, 14);
            this.labelResults.TabIndex = 9;
            this.labelResults.Text = "Conducted Surveys: 0";
            // 
            // pictureBoxTopLabel
            // 
            this.pictureBoxTopLabel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTopLabel.Image")));
            this.pictureBoxTopLabel.Location = new System.Drawing.Point(4, 18);
            this.pictureBoxTopLabel.Name = "pictureBoxTopLabel";
            this.pictureBoxTopLabel.Size = new System.Drawing.Size(22, 22);
            this.pictureBoxTopLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTopLabel.TabIndex = 10;
            this.pictureBoxTopLabel.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(4, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "To start conducting new surveys, click here:";
            // 
            // lableListView
            // 
            this.lableListView.AutoSize = true;
            this.lableListView.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lableListView.Location = new System.Drawing.Point(0, 74);
            this.lableListView.Name = "lableListView";
            this.lableListView.Size = new System.Drawing.Size(76, 13);
            this.lableListView.TabIndex = 14;
            this.lableListView.Text = "Conducted Surveys:";
            // 
            // listViewSubjects
            // 
            this.listViewSubjects.BackColor = System.Drawing.Color.White;
            this.listViewSubjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewSubjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeadDate,
            this.colHeadSubject});
            this.listViewSubjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.listViewSubjects.Location = new System.Drawing.Point(0, 84);
            this.listViewSubjects.Name = "listViewSubjects";
            this.listViewSubjects.Size = new System.Drawing.Size(143, 75);
            this.listViewSubjects.TabIndex = 15;
            this.listViewSubjects.View = System.Windows.Forms.View.Details;
            // 
            // colHeadDate
            // 
            this.colHeadDate.Text = "Date";
            this.colHeadDate.Width = 94;
            // 
            // colHeadSubject
            // 
            this.colHeadSubject.Text = "Subject";
            this.colHeadSubject.Width = 47;
            // 
            // labelEmptyList
            // 
            this.labelEmptyList.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEmptyList.Location = new System.Drawing.Point(8, 120);
            this.labelEmptyList.Name = "labelEmptyList";
            this.labelEmptyList.Size = new System.Drawing.Size(126, 12);
            this.labelEmptyList.TabIndex = 17;
            this.labelEmptyList.Text = "[ No surveys conducted yet ]";
            // 
            // labelUnAuthorized
            // 
            this.labelUnAuthorized.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnAuthorized.Location = new System.Drawing.Point(20, 120);
            this.labelUnAuthorized.Name = "labelUnAuthorized";
            this.labelUnAuthorized.Size = new System.Drawing.Size(102, 22);
            this.labelUnAuthorized.TabIndex = 0;
            this.labelUnAuthorized.Text = "Un-Authorized to view results list";
            this.labelUnAuthorized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SurveySummaryPanelSmall
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelEmptyList);
            this.Controls.Add(this.labelUnAuthorized);
            this.Controls.Add(this.labelResults);
            this.Controls.Add(this.listViewSubjects);
            this.Controls.Add(this.buttonConduct);
            this.Controls.Add(this.labelSurvey);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.pictureBoxTopLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lableListView);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 4.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Location = new System.Drawing.Point(39, 58);
            this.Name = "SurveySummaryPanelSmall";
            this.Size = new System.Drawing.Size(143, 159);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
