/*
 * Dialog that creates a new subject store of the type given to the constructor. Load CSV reads the
 * chosen file into a data set, taking the first line as labels, and hands it to the header list.
 * OK checks the name, then has the header list validate and return its data, header items and
 * errors. If that passes, it sends the name, type, description, organization, header XML and data
 * to the store service.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonControls.Operations;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.SMC.SubjectStoreManager;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SurveyToGo.SMC.SubjectStore
{
    /// <summary>
    /// Creates a new store: its name and description, and its fields and first rows read from a
    /// CSV file (first line holds the labels) and set up in the header list.
    /// </summary>
    public class AddNewSubjectStore : Form
    {
        private APIProvider mAPI;
        /// <summary>
        /// Given to the header list and sent as an int when the store is created.
        /// </summary>
        private eStoreType mStoreType;
        private TextBox txtName;
        private TextBox txtDescription;
        private HeaderItemsList headerItemsList;

        public AddNewSubjectStore(APIProvider inAPI, eStoreType inStoreType)
        {
            mAPI = inAPI;
            mStoreType = inStoreType;
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the name and description rows and the load button. The header list grows with
        /// the form, and OK and Cancel stay anchored to the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = "New Data List";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(520, 400);
            Label lblName = new Label();
            lblName.Text = "Name";
            lblName.Location = new Point(10, 13);
            lblName.AutoSize = true;
            this.txtName = new TextBox();
            this.txtName.Location = new Point(100, 10);
            this.txtName.Width = 410;
            Label lblDescription = new Label();
            lblDescription.Text = "Description";
            lblDescription.Location = new Point(10, 41);
            lblDescription.AutoSize = true;
            this.txtDescription = new TextBox();
            this.txtDescription.Location = new Point(100, 38);
            this.txtDescription.Width = 410;
            Button btnLoad = new Button();
            btnLoad.Text = "Load CSV...";
            btnLoad.Location = new Point(10, 68);
            btnLoad.Width = 100;
            btnLoad.Click += new EventHandler(btnLoad_Click);
            this.headerItemsList = new HeaderItemsList();
            this.headerItemsList.StoreType = mStoreType;
            this.headerItemsList.Location = new Point(10, 100);
            this.headerItemsList.Size = new Size(500, 255);
            this.headerItemsList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(350, 365);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(435, 365);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { lblName, this.txtName, lblDescription, this.txtDescription, btnLoad, this.headerItemsList, btnOK, btnCancel });
            this.CancelButton = btnCancel;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A cancelled file dialog leaves the header list untouched.
                    headerItemsList.Init(CSVToDataSet.Convert(dlg.FileName, true));
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter a name for the list.", "New Data List");
                return;
            }
            DataSet data;
            HeaderItem[] header;
            string errors;
            // When validation fails, its errors are shown and nothing is sent.
            if (!headerItemsList.ValidateTable(out data, out header, out errors))
            {
                MessageBox.Show(this, errors, "New Data List");
                return;
            }
            int storeID;
            // The name is sent trimmed and the description as typed. When the service refuses, its
            // error text is shown and the dialog stays open.
            if (mAPI.STGSubjStoreService.CreateNewSubStoreWithReturnAndError(txtName.Text.Trim(), (int)mStoreType, txtDescription.Text, 0, mAPI.Organization, HeaderItem.ToXML(header), data, out storeID, out errors))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, errors, "SurveyToGo Management Console Error");
            }
        }
    }
}
