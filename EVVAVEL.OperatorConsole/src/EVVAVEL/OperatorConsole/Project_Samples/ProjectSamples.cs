/*
 * Shows a project's samples in a read-only grid whose columns are built in code. Init empties the
 * grid and reads the samples through StaticUtils.ALVATRA. On failure it shows the error and leaves
 * the grid empty; on success it adds one row per sample with ID, name, Yes or No for active, and
 * creator.
 */
using System;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.Project_Samples
{
    /// <summary>The samples of a project as the server holds them: name, state, creator.</summary>
    public class ProjectSamples : UserControl
    {
        private DataGridView mGrid;

        public ProjectSamples()
        {
            mGrid = new DataGridView();
            mGrid.Dock = DockStyle.Fill;
            mGrid.ReadOnly = true;
            mGrid.AllowUserToAddRows = false;
            mGrid.AllowUserToDeleteRows = false;
            mGrid.RowHeadersVisible = false;
            mGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mGrid.Columns.Add("ID", "ID");
            mGrid.Columns.Add("Name", "Sample");
            mGrid.Columns.Add("Active", "Active");
            mGrid.Columns.Add("CreatedBy", "Created By");
            Controls.Add(mGrid);
        }

        /// <summary>Lists the project's samples (again, after a sample is added).</summary>
        public void Init(SOProject inProject)
        {
            // Clearing first makes a repeat call replace the rows instead of appending to them.
            mGrid.Rows.Clear();
            SOProjectSample[] samples;
            string error;
            if (!StaticUtils.ALVATRA.GetProjectSamples(inProject.ID, false, out samples, out error))
            {
                MessageBox.Show("Could not read the project's samples.\n" + error, "SurveyToGo Management Console Error");
                return;
            }
            foreach (SOProjectSample sample in samples)
            {
                mGrid.Rows.Add(sample.ID, sample.Name, sample.IsActive ? "Yes" : "No", sample.CreatedBy);
            }
        }
    }
}
