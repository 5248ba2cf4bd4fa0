/*
 * Grid control that shows quota progress for a survey's default instance. ShowQuotas or
 * GetAnySurveyorQuotaProgress fetch a DataTable, and SetData reshapes it in place. It adds a
 * readable user column and a computed "missing" column, then binds the table and hides the ID
 * columns. Only the target and exceed-action columns stay editable. Each edit raises DataChanged,
 * and callers read the edited table back through GetDatatable or GetQuotasRows. mInstance links
 * the two loaders: the second works only after the first has found an instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ServerClientEnums;

namespace CommonControls.Quotas
{
    /// <summary>
    /// The quota grid of EditQuotaControl: the buckets' progress of a survey's default instance, one row per
    /// bucket and surveyor, with the target and the exceed action editable; DataChanged tells of each edit.
    /// </summary>
    public class QuotasEditor : UserControl
    {
        private const string kMissingColumn = "missing";
        private DataGridView dgQuotas;
        private DataTable mData;
        private IInstance mInstance;

        public event EventHandler DataChanged;

        public QuotasEditor()
        {
            dgQuotas = new DataGridView();
            dgQuotas.Name = "dgQuotas";
            dgQuotas.Dock = DockStyle.Fill;
            dgQuotas.AllowUserToAddRows = false;
            dgQuotas.AllowUserToDeleteRows = false;
            dgQuotas.RowHeadersVisible = false;
            dgQuotas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgQuotas.CellValueChanged += new DataGridViewCellEventHandler(dgQuotas_CellValueChanged);
            // Handling DataError keeps the grid from showing its default error dialog when a typed
            // value can't be converted to the column's type.
            dgQuotas.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.Cancel = true; };
            Controls.Add(dgQuotas);
        }

        /// <summary>Fills the grid with the progress of the survey's default instance (null empties it).</summary>
        public void ShowQuotas(ISurvey inSurvey, bool inUseQAResp)
        {
            mInstance = inSurvey == null ? null : inSurvey.GetDefaultInstance();
            // inUseQAResp chooses the progress table that takes QA responses into account; a null
            // survey or instance clears the grid.
            SetData(mInstance == null ? null : (inUseQAResp ? mInstance.GetQuotaProgressWithQaResp() : mInstance.GetAllQuotaProgress()));
        }

        /// <summary>Shows every surveyor's progress of the instance shown.</summary>
        public void GetAnySurveyorQuotaProgress(bool inUseQAResp)
        {
            // Does nothing until ShowQuotas has found an instance.
            if (mInstance != null)
            {
                SetData(mInstance.GetAnySurveyorQuotaProgress(inUseQAResp));
            }
        }

        public DataTable GetDatatable()
        {
            return mData;
        }

        public DataRowCollection GetQuotasRows()
        {
            // Without data, callers still get an empty row collection they can iterate.
            return mData == null ? new DataTable().Rows : mData.Rows;
        }

        private void SetData(DataTable inData)
        {
            mData = inData;
            // The grid is unbound before columns are added, so it rebuilds its columns from the
            // reshaped table.
            dgQuotas.DataSource = null;
            if (mData == null)
            {
                return;
            }
            string lUserName = eQuotasProgressColumnNames.UserName.ToString();
            // The checks keep a table that already has these columns, such as one shown before,
            // from being altered twice.
            if (!mData.Columns.Contains(lUserName))
            {
                mData.Columns.Add(lUserName, typeof(string));
                foreach (DataRow lRow in mData.Rows)
                {
                    string lUserID = lRow[eQuotasProgressColumnNames.UserID.ToString()].ToString();
                    // A DBNull UserID converts to an empty string, so a row without a user reads
                    // "(all surveyors)".
                    lRow[lUserName] = lUserID.Length == 0 ? "(all surveyors)" : lUserID;
                }
            }
            if (!mData.Columns.Contains(kMissingColumn))
            {
                // Expression column "CountTarget - CountCurr", computed by the DataTable itself: a
                // target of 50 with 32 counted shows 18, and it updates when the target is edited.
                mData.Columns.Add(kMissingColumn, typeof(int), eQuotasProgressColumnNames.CountTarget + " - " + eQuotasProgressColumnNames.CountCurr);
            }
            // The filled user names are accepted, so rows start Unchanged and only the user's
            // edits mark them Modified.
            mData.AcceptChanges();
            dgQuotas.DataSource = mData;
            foreach (DataGridViewColumn lColumn in dgQuotas.Columns)
            {
                lColumn.ReadOnly = lColumn.Name != eQuotasProgressColumnNames.CountTarget.ToString() &&
                                   lColumn.Name != eQuotasProgressColumnNames.ExceedAction.ToString();
            }
            foreach (eQuotasProgressColumnNames lHidden in new eQuotasProgressColumnNames[] { eQuotasProgressColumnNames.InstanceID,
                eQuotasProgressColumnNames.SurveyID, eQuotasProgressColumnNames.UserID, eQuotasProgressColumnNames.BucketID })
            {
                // Guarded because a progress table may lack some of these ID columns.
                if (dgQuotas.Columns.Contains(lHidden.ToString()))
                {
                    dgQuotas.Columns[lHidden.ToString()].Visible = false;
                }
            }
            dgQuotas.Columns[lUserName].DisplayIndex = 0;
        }

        private void dgQuotas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Negative row indexes are header cells and are not reported as data edits.
            if (e.RowIndex >= 0 && DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }
    }
}
