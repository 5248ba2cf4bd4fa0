/*
 * A tab that lists one project's samples and lets the operator create a new sample. The
 * constructor binds the tab to an SOProject and loads the sample list. Create Sample runs a
 * wizard, can collect row ids from the table the wizard returns, asks ALVATRA to add the sample,
 * and reloads the list if the add succeeds. Typing in the text box marks the tab dirty and enables
 * Save, and Save clears that flag again. The tab manager checks the flag through TabClosing before
 * it closes the tab.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
	public class ProjectSampleTab : System.Windows.Forms.UserControl, TabManager.IInnerTab
	{
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private TextBox textBox1;
        private Button btnSave;
        private System.ComponentModel.IContainer components;
        private Button btnCreateSample;
        private Label lblError;
        private Project_Samples.ProjectSamples projectSamples1;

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
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCreateSample = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.projectSamples1 = new EVVAVEL.OperatorConsole.Project_Samples.ProjectSamples();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.textBox1.Location = new System.Drawing.Point(124, 77);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 17;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(7, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 18;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCreateSample
            // 
            this.btnCreateSample.Location = new System.Drawing.Point(149, 38);
            this.btnCreateSample.Name = "btnCreateSample";
            this.btnCreateSample.Size = new System.Drawing.Size(75, 23);
            this.btnCreateSample.TabIndex = 19;
            this.btnCreateSample.Text = "Create Sample";
            this.btnCreateSample.UseVisualStyleBackColor = true;
            this.btnCreateSample.Click += new System.EventHandler(this.btnCreateSample_Click);
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(249, 136);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 13);
            this.lblError.TabIndex = 21;
            // 
            // projectSamples1
            // 
            this.projectSamples1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectSamples1.Location = new System.Drawing.Point(3, 129);
            this.projectSamples1.Name = "projectSamples1";
            this.projectSamples1.Size = new System.Drawing.Size(645, 315);
            this.projectSamples1.TabIndex = 22;
            // 
            // ProjectSampleTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.projectSamples1);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnCreateSample);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textBox1);
            this.Name = "ProjectSampleTab";
            this.Size = new System.Drawing.Size(651, 447);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Backing field for IsDirty. Set it through IsDirty so that Dirty_Changed is raised.
        /// </summary>
        private bool mDirty;

        #region IInnerTab Members
        private SOProject mProject;


        public event System.EventHandler CloseTab;

        public ProjectSampleTab(SOProject inProject)
        {
            // InitializeComponent must run before Init, because it is what creates
            // projectSamples1.
            InitializeComponent();
            mProject = inProject;

            projectSamples1.Init(mProject);
        }

        public event System.EventHandler Dirty_Changed;

        /// <summary>
        /// Returns false only when the tab is dirty and the user answers No. A clean tab closes
        /// without a prompt.
        /// </summary>
        public bool TabClosing()
        {
            bool tc = true;
            if (IsDirty)
            {
                if (MessageBox.Show("Do you want to exit without saving?", "Payment Info", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    tc = false;
                }
            }
            return tc;
        }

        public void TabClosed()
        {
        }

        public bool IsDirty
        {
            get
            {
                return mDirty;
            }

            set
            {
                // The event fires only when the value actually changes. Each keystroke sets true
                // again, but only the first one raises Dirty_Changed.
                if (value != mDirty)
                {
                    mDirty = value;

                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public System.Windows.Forms.Control GetControl()
        {
            return (this);
        }

        /// <summary>
        /// The tab has no local menus, so both outputs are null.
        /// </summary>
        public void GetLocalMenus(out System.Windows.Forms.MenuStrip outMenuStrip,
                                    out System.Windows.Forms.ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        public TabManager.TabData GetTabData()
        {
            // The tab is described by the PROJECT_PAYMENT type and the bound project's ID.
            TabManager.TabData td = new TabManager.TabData();

            td.TabType = TabManager.eTabType.PROJECT_PAYMENT;
            td.AddParam(TabManager.eTabParamNames.PROJECT_ID, mProject.ID);

            return td;
        }

        #endregion

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            IsDirty = true;
            btnSave.Enabled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Clearing the flag leaves btnSave enabled, and lblError and the sample list are not
            // changed.
            IsDirty = false;
        }

        private void btnCreateSample_Click(object sender, EventArgs e)
        {
            string msg;
            bool flag = false;
            string errmsg = string.Empty;
            DataTable outDT = null;
            SampleData[] outData = null;
            SampleDataInfos[] inOutfo = null;
            string tableName = string.Empty;
            string statfmt = string.Empty;
            int errorlvl = 0;
            int urn_rowid = 0;
            int si_rowId = 0;
            string fname = string.Empty;
            bool useAllRows = false;

            // Three outcomes are possible here. The wizard can return false, which shows a generic
            // message. It can return true with flag false, which shows the wizard's own errmsg.
            // Only true with flag true goes on to add the sample.
            if (SampleCreatorWizard.CreateSample(this.ParentForm,mProject,out flag,out outDT,out outData,out inOutfo,
                out tableName,out fname,out useAllRows,out statfmt, out errmsg,
                out errorlvl,out urn_rowid, out si_rowId))
            {
                if (flag == true)
                {
                    lblError.Text = string.Empty;

                    // The array stays empty when useAllRows is set. Otherwise it holds the ids
                    // read from the column named by fname.
                    int[] rowids = new int[0];
                    if (useAllRows == false)
                    {
                        rowids = GetRowIDs(outDT, fname);
                    }

                    bool ok = false;

                    // The call's own return value and ok mean different things. A false return
                    // shows the internal-error text, while a true return with ok false means the
                    // sample was not added.
                    if (StaticUtils.ALVATRA.AddProjectSample(mProject.ID,
                                                            tableName,
                                                            0,
                                                            urn_rowid,
                                                            si_rowId,
                                                            string.Empty,
                                                            true,
                                                            statfmt,
                                                            true,
                                                            rowids, 
                                                            errorlvl, 
                                                            fname,
                                                            out ok, 
                                                            out msg))
                    {
                        if (ok == false)
                        {
                            lblError.Text = "Project Sample was not Added.";
                        }
                        else
                        {
                            // Calling Init again reloads the list so that the new sample appears.
                            projectSamples1.Init(mProject);
                        }
                    }
                    else
                    {
                        lblError.Text = "Internal Error - Could not Add Project Sample.";
                    }
                }
                else
                {
                    lblError.Text = errmsg;
                }
            }
            else
            {
                lblError.Text = "An internal error occurred.";
            }
        }

        /// <summary>
        /// extracts the internal all populations's row ids into an array
        /// </summary>
        private static int[] GetRowIDs(DataTable outSampleDT, string uniqueColumnName)
        {
            int i = 0;
            // The array is sized to the row count and filled in row order. For example, cells "7",
            // "12" and "40" give {7, 12, 40}.
            int[] rowids = new int[outSampleDT.Rows.Count];
            foreach (DataRow row in outSampleDT.Rows)
            {
                // Each cell goes through ToString and then int.Parse. A DBNull cell becomes an
                // empty string, and an empty or non-numeric value throws FormatException, which
                // this method does not catch.
                rowids[i] = int.Parse(row[uniqueColumnName].ToString());
                i++;
            }
            return rowids;
        }
    }

}
