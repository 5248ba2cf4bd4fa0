/*
 * Modal dialog that reads an Excel or CSV file and either merges it into a subject store or
 * replaces the store's data, saving the result through mAPI.STGSubjStoreService. ShowAddToStore
 * builds the form through the private constructor and reports whether it closed with OK. When Add
 * or Replace is clicked, the handler fetches the store's table, loads the file, checks that the
 * file covers every non-shadow store column, and then calls AppendData or OverrideData according
 * to mAppend. Both save paths raise the service Timeout for the upload and restore the previous
 * value afterwards. Any failure is gathered into one error string and shown in a message box, and
 * the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ControlLib;
using System.Text;
using SPSGWrap;
using SurveyToGo.ClientAPI;

namespace SurveyToGo.SMC.SubjectStore
{
    public class AddToStore : System.Windows.Forms.Form
	{
        #region Controls

        private System.ComponentModel.IContainer components = null;

        private FilePath filePath1;
        private Label label1;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region Members

        /// <summary>
        /// Service provider used for fetching and saving; mStoreID is the store passed to every
        /// service call.
        /// </summary>
        private APIProvider mAPI = null;
        private int mStoreID;
        private bool mAppend;
        /// <summary>
        /// Only changes window titles in the constructor; the load and save steps are the same for
        /// a location and a store.
        /// </summary>
        private bool mLocation = false;

        #endregion

        #region end of generated code
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddToStore));
            this.filePath1 = new SurveyToGo.ControlLib.FilePath();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // filePath1
            // 
            this.filePath1.AllowDrop = true;
            this.filePath1.Filter = "Excel Files(*.xls;*.xlsx;)|*.xls;*.xlsx;| CSV Files(*.csv)|*.csv";
            this.filePath1.FilterIndex = 0;
            this.filePath1.FullFilePath = "";
            this.filePath1.InitialDirectory = "";
            this.filePath1.Location = new System.Drawing.Point(66, 12);
            this.filePath1.Mode = SurveyToGo.ControlLib.FilePath.eMode.Open;
            this.filePath1.Name = "filePath1";
            this.filePath1.Size = new System.Drawing.Size(319, 32);
            this.filePath1.TabIndex = 0;
            this.filePath1.Title = "Select a file:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File path:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Add";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(66, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddToStore
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(431, 81);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.filePath1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AddToStore";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add To Location";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region Show
        /// <summary>
        /// Returns true only when the dialog closed with OK, which btnOK_Click sets after a
        /// successful save; an exception while building or showing the form is shown as text and
        /// yields false.
        /// </summary>
        public static bool ShowAddToStore(IWin32Window inParent, APIProvider inAPI, int inStoreID, bool inAppend, bool inLocation)
        {
            bool ret = false;
            try
            {
                AddToStore frmAddToStrore = new AddToStore(inAPI, inStoreID, inAppend, inLocation);
                ret = frmAddToStrore.ShowDialog(inParent) == DialogResult.OK;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            return ret;
        }
        #endregion

        #region CTor

        /// <summary>
        /// The title is set after InitializeComponent so it replaces the designer title; it also
        /// prefixes the success message in btnOK_Click. Replace mode relabels the OK button from
        /// Add to Replace.
        /// </summary>
        private AddToStore(APIProvider inAPI, int inStoreID, bool inAppend, bool inLocation)
		{
            mAPI = inAPI;
            mStoreID = inStoreID;
            mAppend = inAppend;
            mLocation = inLocation;
			
            InitializeComponent();

            if (mAppend)
            {
                if (mLocation)
                {
                    this.Text = "Append/Merge to Location";

                }
                else
                {
                    this.Text = "Append/Merge to Store";
                }
            }
            else
            {
                if (mLocation)
                {
                    this.Text = "Replace Location";
                }
                else
                {
                    this.Text = "Replace Store";
                }
                btnOK.Text = "Replace";
            }
        }

        #endregion

        #region Events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
 
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region Validations
            bool isValid = true;
            string errors = string.Empty;
            #endregion
            string additionalInfo = string.Empty;

            // With a null or empty path nothing happens: no message is shown and the dialog stays
            // open.
            if (filePath1.FullFilePath != null && filePath1.FullFilePath != string.Empty)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    System.Data.DataSet storeDS = null;

                    // Append and replace request the store's rows with different second arguments;
                    // the fetched table gives both the schema for the file and the rows that the
                    // save paths build on.
                    if (mAppend)
                    {
                        storeDS = mAPI.STGSubjStoreService.GetDataForSubjectTop(mStoreID, 0, string.Empty);
                    }
                    else
                    {
                        storeDS = mAPI.STGSubjStoreService.GetDataForSubjectTop(mStoreID, -1, string.Empty);
                    }


                    // Only a result with exactly one table counts as a loaded store; anything else
                    // becomes a "Could not load store" error.
                    if (storeDS != null && storeDS.Tables.Count == 1)
                    {
                        DataTable storeData = storeDS.Tables[0];

                        // Starts as an empty copy of the store table's schema, which the workbook
                        // reader fills; the CSV branch instead replaces it with the first table of
                        // the converted DataSet.
                        DataTable inData = storeData.Clone();
                        try
                        {
                            // The extension is upper-cased, so "data.csv" and "DATA.CSV" both take
                            // the CSV branch; every other extension, including .xlsx, goes to the
                            // workbook reader.
                            if (System.IO.Path.GetExtension(filePath1.FullFilePath).ToUpper() != ".CSV")
                            {
                                isValid = WorkbookWrap.ReadAsTypedDataTable(inData, filePath1.FullFilePath, false, false, out errors);
                            }
                            else //Import CSV file
                            {
                                System.Data.DataSet dsCSV;
                                dsCSV = SMC.SubjectStoreManager.CSVToDataSet.Convert(filePath1.FullFilePath, true);
                                inData = dsCSV.Tables[0];
                                isValid = true;
                            }

                        }
                        catch (Exception exc)
                        {
                            isValid = false;
                            errors = exc.Message;

                        }
                        if (isValid)
                        {
                            // Passing true lets columns named after a store column's caption be
                            // renamed to the store column name before the data is merged or
                            // imported; on failure ValidateData has already filled errors.
                            if (ValidateData(storeData, inData, true, out errors))
                            {
                                if (mAppend)
                                {
                                    isValid = AppendData(inData, storeDS, out errors, out additionalInfo);
                                }
                                else
                                {
                                    isValid = OverrideData(inData, storeDS, out errors, out additionalInfo);
                                }
                            }
                            else
                            {
                                isValid = false; //Got error. don't show an empty error message.
                            }
                        }
                        else
                        {
                            isValid = false;
                            errors = string.Format("Could not load file: [{0}]\r\nErrors: [{1}]", filePath1.FullFilePath, errors);
                        }
                    }
                    else
                    {
                        isValid = false;
                        errors = string.Format("Could not load store: ID[{0}]", mStoreID);
                    }
                }
                catch (Exception exc)
                {
                    isValid = false;
                    errors = exc.ToString();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    // Reporting happens in finally so the outcome is shown whether the work
                    // finished or threw; only success sets DialogResult.OK, which closes the
                    // dialog.
                    if (isValid)
                    {
                        string strSuccess = this.Text + ": Success!";
                        if (!string.IsNullOrEmpty(additionalInfo))
                        {
                            strSuccess += "\r\n" + additionalInfo;
                        }
                        MessageBox.Show(this, strSuccess, this.Text);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(errors, "Failure");
                    }
                }
            }
        }

        /// <summary>
        /// Copies every file row into the fetched store table with ImportRow and sends the whole
        /// DataSet to SetDataOverride. outInfo counts the file rows and the table's rows after
        /// import, e.g. 120 file rows added to 5 fetched rows gives "Rows after append: 125". On
        /// failure outErrors holds the reason and false is returned.
        /// </summary>
        private bool OverrideData(DataTable inNewTable, DataSet inStoreData, out string outErrors, out string outInfo)
        {
            bool ret = false;
            // The current timeout is saved so finally can restore it after the upload runs with
            // 600000 ms, even if the call throws.
            int SMC_TIMEOUT = mAPI.STGSubjStoreService.Timeout;
            outInfo = outErrors = string.Empty;

            try
            {
                mAPI.STGSubjStoreService.Timeout = 600000;  // 10 min timeout
                foreach (DataRow row in inNewTable.Rows)
                {
                    inStoreData.Tables[0].ImportRow(row);
                }
                if (mAPI.STGSubjStoreService.SetDataOverride(mStoreID, inStoreData, null,null))
                {
                    outInfo = string.Format(
                        "Read From file: {0}\r\n" +
                        "Rows after append: {1}",
                        inNewTable.Rows.Count,
                        inStoreData.Tables[0].Rows.Count);
                    ret = true;
                }
                else
                {
                    outErrors = "Could not save the new Store to server.";
                }
              
            }
            catch (Exception exc)
            {
                outErrors = exc.ToString();
            }
            finally
            {
                mAPI.STGSubjStoreService.Timeout = SMC_TIMEOUT;
            }
            return ret;

        }

        /// <summary>
        /// Every DataRowState value is preloaded with 0 so the summary can index any state without
        /// a missing-key error; e.g. 3 unchanged and 2 added rows give Unchanged=3, Added=2,
        /// Modified=0 and 0 for the rest.
        /// </summary>
        private static Dictionary<DataRowState, int> GetRowStates(DataTable inTable)
        {
            Dictionary<DataRowState, int> rowStates = new Dictionary<DataRowState, int>();
            foreach (DataRowState state in Enum.GetValues(typeof(DataRowState)))
            {
                rowStates.Add(state, 0);
            }
            foreach (DataRow r in inTable.Rows)
            {
                rowStates[r.RowState]++;
            }
            return rowStates;
        }

        /// <summary>
        /// Merges the file table into the fetched store table, saves it with SetData, and
        /// summarises the result. The row count is taken before the merge so the summary can show
        /// before and after, e.g. 100 before and 110 after when the merge adds 10 rows. The tally
        /// of row states after the merge supplies the changed, added and unchanged counts. The
        /// service timeout is handled the same way as in OverrideData.
        /// </summary>
        private bool AppendData(DataTable inNewTable, DataSet inStoredata, out string outErrors, out string outInfo)
        {
            bool AppendResult = false;

            int SMC_TIMEOUT = mAPI.STGSubjStoreService.Timeout;
            outInfo = outErrors = string.Empty;
            int storeCount;
            Dictionary<DataRowState, int> rowStates;

            try
            {
                #region Merge Data

                storeCount = inStoredata.Tables[0].Rows.Count;

                mAPI.STGSubjStoreService.Timeout = 600000;  // 10 min timeout
                // With preserveChanges false, incoming values take precedence over the table's
                // current values; MissingSchemaAction.Ignore drops file columns that the store
                // table lacks instead of adding them.
                inStoredata.Tables[0].Merge(inNewTable, false, MissingSchemaAction.Ignore);
                rowStates = GetRowStates(inStoredata.Tables[0]);
                if (mAPI.STGSubjStoreService.SetData(mStoreID, inStoredata, null,null))
                {
                    outInfo = string.Format(
                        "Read From file: {0}\r\n" +
                        "Rows before append: {1}\r\n" +
                        "Rows after append: {2}\r\n" +
                        "Rows Changed: {3}\r\n" +
                        "Rows Added: {4}\r\n" +
                        "Rows Not changed: {5}",
                        inNewTable.Rows.Count,
                        storeCount,
                        inStoredata.Tables[0].Rows.Count,
                        rowStates[DataRowState.Modified],
                        rowStates[DataRowState.Added],
                        rowStates[DataRowState.Unchanged]);
                    AppendResult = true;
                }
                else
                {
                    outErrors = "Could not save the merged Store";
                }
                #endregion
            }
            catch (Exception exc)
            {
                outErrors = exc.ToString();
            }
            finally
            {
                mAPI.STGSubjStoreService.Timeout = SMC_TIMEOUT;
            }

            return AppendResult;
        }

        /// <summary>
        /// Same check without renaming: a column matched only by caption counts as missing.
        /// </summary>
        private bool ValidateData(DataTable inStoreData, DataTable inAddedData, out string outErrors)
        {
            return ValidateData(inStoreData, inAddedData, false, out outErrors);
        }

        /// <summary>
        /// Returns true when every non-shadow store column is found in inAddedData, either by
        /// ColumnName or, when inFixData is set, by Caption, in which case the file column is
        /// renamed to the store name. For example, with a store column "Addr" whose caption is
        /// "Address", a file header "Address" becomes "Addr". Extra file columns are allowed. The
        /// loop stops at the first missing column and reports only that one; an exception returns
        /// false with the exception text.
        /// </summary>
        private bool ValidateData(DataTable inStoreData, DataTable inAddedData, bool inFixData, out string outErrors)
        {
            bool ret = false;
            bool isValid = true;
            DataColumn[] storeColumns = null;
            outErrors = string.Empty;

            try
            {
                storeColumns = GetNonShadowColumns(inStoreData);

                #region Validate Data

                #region Validate Columns
                // Fails early when the file has fewer columns than the store's non-shadow columns,
                // since some required column must then be absent.
                if (isValid && storeColumns.Length > inAddedData.Columns.Count)
                {
                    outErrors = "Please provide all columns when adding new data!";
                    isValid = false;
                }

                for (int i = 0; isValid && i < storeColumns.Length; i++)
                {
                    string columnName = storeColumns[i].ColumnName;
                    string capsColumnName = storeColumns[i].Caption;
                    bool containsColumn = inAddedData.Columns.Contains(columnName);
                    bool containsCapsCoulmn = false;
                    // The caption is tried only when the name is absent, so a column found by name
                    // is never renamed.
                    if (!containsColumn)
                    {
                        containsCapsCoulmn = inAddedData.Columns.Contains(capsColumnName);
                    }

                    if (containsColumn || (inFixData && containsCapsCoulmn))
                    {
                        if (containsCapsCoulmn)
                        {
                            inAddedData.Columns[capsColumnName].ColumnName = columnName;
                        }
                    }
                    else
                    {
                        outErrors = string.Format("Column Missing: Column [{0}] does not exist!", columnName);
                        isValid = false;
                    }
                }
                #endregion

                #endregion

                ret = isValid;

            }
            catch (Exception exc)
            {
                outErrors = string.Format("Unknown Error: [{0}]", exc.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Keeps the columns whose IsShadow extended property is absent or does not parse as true,
        /// in table order; this is the same test the row-matching dialog uses to hide columns.
        /// </summary>
        private DataColumn[] GetNonShadowColumns(DataTable inLocationTable)
        {
            List<DataColumn> cols = new List<DataColumn>();
            bool isShadow = false;
            foreach (DataColumn col in inLocationTable.Columns)
            {
                isShadow = false;
                if (col.ExtendedProperties.ContainsKey(EVVAVEL.OperatorConsole.eLocatioExtendedProps.IsShadow.ToString()))
                {
                    bool.TryParse(col.ExtendedProperties[EVVAVEL.OperatorConsole.eLocatioExtendedProps.IsShadow.ToString()].ToString(), out isShadow);
                }
                if (!isShadow)
                {
                    cols.Add(col);
                }
            }
            return cols.ToArray();
        }

 
        #endregion

       
    }
}
