/*
 * Lets an operator fill a project's cube tables with generated test data. The constructor loads
 * the project by ID and keeps it in mProject, or null on failure. The Load handler closes the form
 * when it is null and otherwise fills the drop-downs from every cube's deserialized settings. That
 * step also records in mMeasurmentCubes which cube each listed measurement came from, and the
 * Generate handler reads that map to choose a cube name. After a Yes confirmation, Generate passes
 * the record count, dimension, all-or-one flag and cube name to
 * ASProjectManager.GenerateCubeTableData.
 */
namespace EVVAVEL.OperatorConsole
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ALVATRA;
    using EVVAVEL.OperatorConsole;


    /// <summary>
    /// A form that generates dummy data for the cubes.
    /// </summary>
    public class AddDummyData : Form
    {
        #region Private Members

        /// <summary>
        /// Provider passed in by the caller; PopulateComboBoxes uses it to fetch the project's
        /// cubes, and the constructor hands it to the ASProjectManager.
        /// </summary>
        private ALVATRAProvider mALVATRA;

        /// <summary>
        /// Reference to the AS project manager
        /// </summary>
        private ASProjectManager mASProjectManager;

        /// <summary>
        /// Reference to the selected project
        /// </summary>
        private SOProject mProject;

        /// <summary>
        /// The cube each listed measurement was first found in.
        /// </summary>
        private Dictionary<string, string> mMeasurmentCubes = new Dictionary<string, string>();

        #endregion

        #region Constructor


        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="inALVATRA">The API provider</param>
        /// <param name="inProjectID">The project ID</param>
        public AddDummyData(ALVATRAProvider inALVATRA, Guid inProjectID)
        {
           string errorMessage = string.Empty;
            this.mALVATRA = inALVATRA;
            this.mASProjectManager = new ASProjectManager(inALVATRA);

            // The project must be loaded before the form is shown, because both the Load and
            // Generate handlers read mProject.ID.
            if(!WebServiceTransformer.Globals.GetProjectByID(inProjectID,out mProject,out errorMessage))
            {
                MessageBox.Show("Error! Could not load project data.");
                // Forcing null here makes AddDummyData_Load close the form instead of trying to
                // list cubes for a project that did not load.
                this.mProject = null;
            }

            InitializeComponent();
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// Form load event
        /// </summary>
        private void AddDummyData_Load(object sender, EventArgs e)
        {
            // This check must run before PopulateComboBoxes, which dereferences mProject.
            if(this.mProject == null)
            {
                this.Close();
                return;
            }

            string errorMessage = string.Empty;

            if(this.PopulateComboBoxes(out errorMessage))
            {
                if(this.cmbx_MeasurmentsForDummyData.Items.Count > 0)
                {
                    this.cmbx_MeasurmentsForDummyData.SelectedIndex = 0;
                }
                // Needs no count check because the designer always fills this list with five
                // entries, so the default becomes 10 records.
                this.cmbx_DummyRecords.SelectedIndex = 0;
                // The dimension list is empty when no cube had dimensions; SelectedItem then stays
                // null and Generate sends an empty dimension name.
                if(this.cmbx_UniqueLoc.Items.Count > 0)
                {
                    this.cmbx_UniqueLoc.SelectedIndex = 0;
                }
            }
            else
            {
                // Error populating combo boxes
                MessageBox.Show("Error! Could not load project data.");

                // A failed populate can leave partial entries in the lists, so the form is closed
                // rather than shown half-filled.
                this.Close();
            }


           
        }

        /// <summary>
        /// Populates the drop down lists in the form.
        /// </summary>
        /// <param name="outErrorMessage"></param>
        /// <returns>True if successful</returns>
        private bool PopulateComboBoxes(out string outErrorMessage)
        {
            // Stays true when the provider returns a null or empty cube array, so the form opens
            // with empty lists in that case.
            bool retVal = true;
            outErrorMessage = string.Empty;
            
            SOCube[] cubes = null;
            SOWS.Data.CubeSettings cubeSettings = new SOWS.Data.CubeSettings();
            List<string> measurmentColumnNames = new List<string>();
            List<string> dimensionColumnNames = new List<string>(); 

            // Any exception is turned into a false result, with the exception text as the error
            // message.
            try
            {
                // Get all cubes
                if(this.mALVATRA.GetProjectCubes(this.mProject.ID,out cubes,out outErrorMessage))
                {
                    // Validate
                    if(cubes != null && cubes.Length > 0)
                    {
                        // Cubes are read in the order the provider returns them; that order sets
                        // the list order and decides which cube a shared measurement maps to.
                        for(int i = 0; i < cubes.Length; i++)
                        {
                            // One cube whose settings fail to deserialize stops the loop and fails
                            // the whole load, though entries from earlier cubes remain in the
                            // lists.
                            if(SOWS.Data.CubeSettings.DeSerializeCubeSettings(cubes[i].Properties, out cubeSettings, out outErrorMessage))
                            {
                                // Settings that deserialize to null are skipped without failing
                                // the load.
                                if(cubeSettings != null)
                                {
                                    // Load the Dimensions names into the combo box - no duplicate names
                                    foreach(SOWS.Data.Dimension dim in cubeSettings.Dimensions)
                                    {
                                        // Duplicate names across cubes are listed once: cubes with
                                        // dimensions {Region, Store} and {Store, Day} give Region,
                                        // Store, Day.
                                        if(!dimensionColumnNames.Contains(dim.Name))
                                        {
                                            dimensionColumnNames.Add(dim.Name);
                                            this.cmbx_UniqueLoc.Items.Add(dim.Name);
                                        }
                                    }

                                    // Load the measurmetn  names into the combo box - no duplicate names
                                    foreach(SOWS.Data.Measurment meas in cubeSettings.Measurments)
                                    {
                                        if(!measurmentColumnNames.Contains(meas.Name))
                                        {
                                            measurmentColumnNames.Add(meas.Name);
                                            // Only the first cube holding a measurement is
                                            // recorded: "Sales" in cube A and then cube B maps to
                                            // A.
                                            mMeasurmentCubes[meas.Name] = cubes[i].Name;
                                            this.cmbx_MeasurmentsForDummyData.Items.Add(meas.Name);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Could ot deserialize the settings
                                retVal = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Could ort get cubes
                    retVal = false;
                }
            }
            catch(Exception ex)
            {
                // Replaces any message set by an earlier call with the full exception text.
                outErrorMessage = ex.ToString();
                retVal = false;
            }


            return retVal;
        }

        /// <summary>
        /// Cancel button event handler.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without generating anything or touching the cube tables.
            this.Close();
        }

        /// <summary>
        /// Genereate button event handler
        /// </summary>
        private void btn_Generate_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            // The selection is always one of the designer's numeric strings, so "50" parses to 50
            // records.
            int dummyRecords = int.Parse(this.cmbx_DummyRecords.SelectedItem.ToString());
            // Empty string stands for no dimension when the list had nothing to select.
            string uniqueLocation = this.cmbx_UniqueLoc.SelectedItem != null ? this.cmbx_UniqueLoc.SelectedItem.ToString()
                : string.Empty;
            // A cube name is given only for the single-measurement case: the cube the selected
            // measurement was listed from. With all measurements it is empty.
            bool allMeasurments = this.rdb_AllMeasurments.Checked;

            // Generate the cube name  if needed
            string cubeName = allMeasurments || this.cmbx_MeasurmentsForDummyData.SelectedItem == null ? string.Empty : mMeasurmentCubes[this.cmbx_MeasurmentsForDummyData.SelectedItem.ToString()];

            // Nothing is generated unless the user answers Yes; No leaves the form open with its
            // selections.
            DialogResult result = MessageBox.Show("The current data in the cube tables will be deleted. Are you sure you want to continue?","Generate Dummy Data",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);

            if( result == DialogResult.Yes)
            {
                // The provider's error message is not shown; the user sees only the generic
                // failure text.
                if(this.mASProjectManager.GenerateCubeTableData(this.mProject.ID,uniqueLocation,dummyRecords,allMeasurments,cubeName,out errorMessage))
                {
                    // Enable finish button
                    this.lbl_FinishProcess.Enabled = true;
                    // Finish stays disabled until a generation succeeds, and repeated successes
                    // leave it enabled.
                    this.btn_FinishProcess.Enabled = true;

                    MessageBox.Show("Dummy data created successfuly.");
                }
                else
                {
                    MessageBox.Show("Error! Could not create dummy data.");
                }
            }
        }

        /// <summary>
        /// Checked changed event handler.
        /// </summary>
        private void rdb_AllMeasurments_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired only to the All button, but CheckedChanged fires on both check
            // and uncheck, so switching either way updates the list. The list starts disabled,
            // matching All being checked by default.
            this.cmbx_MeasurmentsForDummyData.Enabled = this.rdb_SpecificMeasurment.Checked;
        }

        #endregion

        /// <summary>
        /// Wired to the Finish button, which starts disabled and is enabled only by a successful
        /// generation.
        /// </summary>
        private void btn_FinishProcess_Click(object sender, EventArgs e)
        {

        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Generate = new System.Windows.Forms.Button();
            this.cmbx_MeasurmentsForDummyData = new System.Windows.Forms.ComboBox();
            this.rdb_SpecificMeasurment = new System.Windows.Forms.RadioButton();
            this.rdb_AllMeasurments = new System.Windows.Forms.RadioButton();
            this.cmbx_UniqueLoc = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbx_DummyRecords = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_FinishProcess = new System.Windows.Forms.Button();
            this.lbl_FinishProcess = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Generate
            // 
            this.btn_Generate.Location = new System.Drawing.Point(314, 237);
            this.btn_Generate.Name = "btn_Generate";
            this.btn_Generate.Size = new System.Drawing.Size(75, 23);
            this.btn_Generate.TabIndex = 57;
            this.btn_Generate.Text = "Generate >";
            this.btn_Generate.UseVisualStyleBackColor = true;
            this.btn_Generate.Click += new System.EventHandler(this.btn_Generate_Click);
            // 
            // cmbx_MeasurmentsForDummyData
            // 
            this.cmbx_MeasurmentsForDummyData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_MeasurmentsForDummyData.Enabled = false;
            this.cmbx_MeasurmentsForDummyData.FormattingEnabled = true;
            this.cmbx_MeasurmentsForDummyData.Location = new System.Drawing.Point(264, 198);
            this.cmbx_MeasurmentsForDummyData.Name = "cmbx_MeasurmentsForDummyData";
            this.cmbx_MeasurmentsForDummyData.Size = new System.Drawing.Size(125, 21);
            this.cmbx_MeasurmentsForDummyData.TabIndex = 56;
            // 
            // rdb_SpecificMeasurment
            // 
            this.rdb_SpecificMeasurment.AutoSize = true;
            this.rdb_SpecificMeasurment.Location = new System.Drawing.Point(15, 198);
            this.rdb_SpecificMeasurment.Name = "rdb_SpecificMeasurment";
            this.rdb_SpecificMeasurment.Size = new System.Drawing.Size(243, 17);
            this.rdb_SpecificMeasurment.TabIndex = 55;
            this.rdb_SpecificMeasurment.Text = "Generate dummy data for specific measurment";
            this.rdb_SpecificMeasurment.UseVisualStyleBackColor = true;
            // 
            // rdb_AllMeasurments
            // 
            this.rdb_AllMeasurments.AutoSize = true;
            this.rdb_AllMeasurments.Checked = true;
            this.rdb_AllMeasurments.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rdb_AllMeasurments.Location = new System.Drawing.Point(15, 164);
            this.rdb_AllMeasurments.Name = "rdb_AllMeasurments";
            this.rdb_AllMeasurments.Size = new System.Drawing.Size(282, 19);
            this.rdb_AllMeasurments.TabIndex = 54;
            this.rdb_AllMeasurments.TabStop = true;
            this.rdb_AllMeasurments.Text = "Generate dummy data for all the measurments.";
            this.rdb_AllMeasurments.UseVisualStyleBackColor = true;
            this.rdb_AllMeasurments.CheckedChanged += new System.EventHandler(this.rdb_AllMeasurments_CheckedChanged);
            // 
            // cmbx_UniqueLoc
            // 
            this.cmbx_UniqueLoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_UniqueLoc.FormattingEnabled = true;
            this.cmbx_UniqueLoc.Location = new System.Drawing.Point(264, 121);
            this.cmbx_UniqueLoc.Name = "cmbx_UniqueLoc";
            this.cmbx_UniqueLoc.Size = new System.Drawing.Size(125, 21);
            this.cmbx_UniqueLoc.TabIndex = 53;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label29.Location = new System.Drawing.Point(12, 122);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(246, 15);
            this.label29.TabIndex = 52;
            this.label29.Text = "Use the following dimension for uniqueness";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(133, 82);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(81, 13);
            this.label28.TabIndex = 51;
            this.label28.Text = "dummy records.";
            // 
            // cmbx_DummyRecords
            // 
            this.cmbx_DummyRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_DummyRecords.FormattingEnabled = true;
            this.cmbx_DummyRecords.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100",
            "200"});
            this.cmbx_DummyRecords.Location = new System.Drawing.Point(76, 79);
            this.cmbx_DummyRecords.Name = "cmbx_DummyRecords";
            this.cmbx_DummyRecords.Size = new System.Drawing.Size(51, 21);
            this.cmbx_DummyRecords.TabIndex = 50;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label27.Location = new System.Drawing.Point(12, 80);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(58, 15);
            this.label27.TabIndex = 49;
            this.label27.Text = "Generate";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label26.Location = new System.Drawing.Point(12, 33);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(400, 15);
            this.label26.TabIndex = 48;
            this.label26.Text = "In order to generate dummy test data please fill the following parameters";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(233, 237);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 58;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_FinishProcess
            // 
            this.btn_FinishProcess.Enabled = false;
            this.btn_FinishProcess.Location = new System.Drawing.Point(281, 304);
            this.btn_FinishProcess.Name = "btn_FinishProcess";
            this.btn_FinishProcess.Size = new System.Drawing.Size(75, 23);
            this.btn_FinishProcess.TabIndex = 60;
            this.btn_FinishProcess.Text = "Finish >>";
            this.btn_FinishProcess.UseVisualStyleBackColor = true;
            this.btn_FinishProcess.Click += new System.EventHandler(this.btn_FinishProcess_Click);
            // 
            // lbl_FinishProcess
            // 
            this.lbl_FinishProcess.AutoSize = true;
            this.lbl_FinishProcess.Enabled = false;
            this.lbl_FinishProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbl_FinishProcess.Location = new System.Drawing.Point(12, 307);
            this.lbl_FinishProcess.Name = "lbl_FinishProcess";
            this.lbl_FinishProcess.Size = new System.Drawing.Size(263, 15);
            this.lbl_FinishProcess.TabIndex = 59;
            this.lbl_FinishProcess.Text = "Click here to run the reports template generator";
            // 
            // AddDummyData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 373);
            this.Controls.Add(this.btn_FinishProcess);
            this.Controls.Add(this.lbl_FinishProcess);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Generate);
            this.Controls.Add(this.cmbx_MeasurmentsForDummyData);
            this.Controls.Add(this.rdb_SpecificMeasurment);
            this.Controls.Add(this.rdb_AllMeasurments);
            this.Controls.Add(this.cmbx_UniqueLoc);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.cmbx_DummyRecords);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label26);
            this.Name = "AddDummyData";
            this.Text = "Create Dummy Data";
            this.Load += new System.EventHandler(this.AddDummyData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created and laid out by InitializeComponent, which the constructor calls last, so every
        /// handler above can rely on these controls existing.
        /// </summary>
        private System.Windows.Forms.Button btn_Generate;
        private System.Windows.Forms.ComboBox cmbx_MeasurmentsForDummyData;
        private System.Windows.Forms.RadioButton rdb_SpecificMeasurment;
        private System.Windows.Forms.RadioButton rdb_AllMeasurments;
        private System.Windows.Forms.ComboBox cmbx_UniqueLoc;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbx_DummyRecords;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_FinishProcess;
        private System.Windows.Forms.Label lbl_FinishProcess;

        #endregion
    }
}
