/*
 * Runs a multi-page export wizard and provides the list view used to edit export column names.
 * ExportWizardForm creates one ExportInfo and passes it to WPageSelectAction, WPageSelectSurvey
 * and WPageSelectProvider, added in that page order, and finally to ExportProgressForm, so every
 * step shares the same export settings. SPSSListView shows FieldPairItem rows, each bound to a
 * SubjStoreFieldPair whose display column name follows the row text; with the SPSS restriction on,
 * names are capped at six characters. Clicking a header sorts through SPSSListViewItemComparer,
 * which hands each comparison to the items themselves.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lorbenix.UILib.Wizard;
using SurveyToGo.RegistryServices;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.Storing;

namespace SurveyToGo.ExportWizard
{
	/// <summary>
	/// Summary description for SPSSListView.
	/// </summary>
	public class SPSSListView : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Restrict SPSS
		/// </summary>
		protected bool mRestrictSPSS = false;

		/// <summary>
		/// ListView Item Comparer
		/// </summary>
		protected SPSSListViewItemComparer mListViewItemComparer = new SPSSListViewItemComparer();

		/// <summary>
		/// Constructor
		/// </summary>
		public SPSSListView()
		{
			// Set Sorter
			ListViewItemSorter = mListViewItemComparer;

			// Allow User Column Reorder
			AllowColumnReorder = true;

			// Allow Column Click
			HeaderStyle = ColumnHeaderStyle.Clickable;
		}

		/// <summary>
		/// Restrict SPSS
		/// </summary>
		public bool RestrictSPSS
		{
			get { return mRestrictSPSS; }
			set
			{
				// The field is stored before the loop because each item reads the restriction back
				// from its owning list rather than from the value passed to it, so the order
				// matters.
				if (mRestrictSPSS!= value)
				{
					// Set
					mRestrictSPSS = value;

					// Spread
					foreach (SPSSListViewItem item in Items)
						item.RestrictSPSS = value;
				}
			}
		}

		/// <summary>
		/// After Edit
		/// </summary>
		/// <param name="e"></param>
		protected override void OnAfterLabelEdit(LabelEditEventArgs e)
		{
			// Verify
			if ((e.CancelEdit) ||
				(e.Label == null) ||
				(e.Label == string.Empty)
				)
				// Cancel
				e.CancelEdit = true;

			// Check SPSS
			else if ((mRestrictSPSS) && (e.Label.Length > 6))
			{
				// Names over six characters are refused outright here, while names already in the
				// list are truncated to six by UpdateText when the restriction is switched on.
				MessageBox.Show(this, "Illegal SPSS Column Title Format", "SurveyToGo");
				// Cancelling keeps the old label, and SetDisplayName is skipped because this
				// branch is an else-if.
				e.CancelEdit = true;
			}

			// Save
			else ((FieldPairItem)Items[e.Item]).SetDisplayName(e.Label);

			// Base
			base.OnAfterLabelEdit(e);
		}

		/// <summary>
		/// Double Click
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			// Check
			if (SelectedIndices.Count > 0)
				// Edit
				SelectedItems[0].BeginEdit();
		}

		/// <summary>
		/// Column Click Event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			// Base
			base.OnColumnClick(e);

			// Sort
			mListViewItemComparer.ColIdx = e.Column;
			// Sort reuses the comparer set as ListViewItemSorter in the constructor, so the column
			// and direction just set take effect right away.
			Sort();
		}
	}

	/// <summary>
	/// List View Item for SRC
	/// </summary>
	public class SPSSListViewItem : ListViewItem
	{
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="inColIdx"></param>
		/// <param name="inOtherItem"></param>
		/// <returns></returns>
		internal virtual int Compare(
			int inColIdx,
			SPSSListViewItem inOtherItem
			)
		{
			// Verify
			return string.Compare(SubItems[inColIdx].Text, inOtherItem.SubItems[inColIdx].Text);
		}

		/// <summary>
		/// Restrict SPSS
		/// </summary>
		public bool RestrictSPSS
		{
			// An item not yet added to a list reports no restriction, so BuildItem, which runs in
			// the constructor before the item is in any list, never truncates.
			get
			{
				// Verify
				if (ListView == null)
					return false;

				// Return
				return ((SPSSListView)ListView).RestrictSPSS;
			}
			// The assigned value is not kept; UpdateText reads RestrictSPSS through the owning
			// list, which SPSSListView updates before setting this property.
			set
			{
				// Update
				UpdateText();

			}
		}

		/// <summary>
		/// Update Text
		/// </summary>
		protected virtual void UpdateText()
		{
			// Check
			if ((RestrictSPSS) && (Text.Length > 6))
				// Update
				Text = Text.Substring(0, 6);
		}
	}

	/// <summary>
	/// Field Pair Item
	/// </summary>
	public class FieldPairItem : SPSSListViewItem
	{
		// Members
		protected SubjStoreFieldPair mFieldPair;
		/// <summary>
		/// Original position of the field pair; shown in column 2 and used to sort that column
		/// numerically.
		/// </summary>
		private int mIndex;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inIndex"></param>
		/// <param name="inFieldPair"></param>
		/// <param name="inStoreName"></param>
		public FieldPairItem(
			int inIndex,
			SubjStoreFieldPair inFieldPair,
			string inStoreName
			)
		{
			mFieldPair = inFieldPair;
			mIndex = inIndex;
			BuildItem(inStoreName);
		}

		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="inColIdx"></param>
		/// <param name="inOtherItem"></param>
		/// <returns></returns>
		internal override int Compare(
			int inColIdx,
			SPSSListViewItem inOtherItem
			)
		{
			// Check
			if (inColIdx == 2)
			{
				// Return
				FieldPairItem fieldPair = (FieldPairItem)inOtherItem;
				// Subtracting the indexes sorts column 2 numerically, so 9 comes before 10,
				// whereas the string compare in the base would put "10" before "9". The cast
				// requires the other row to be a FieldPairItem as well.
				return mIndex - fieldPair.mIndex;
			}

			// Return
			return base.Compare(inColIdx, inOtherItem);
		}

		/// <summary>
		/// Build Item
		/// </summary>
		protected void BuildItem(string inStoreName)
		{
			// Clear
			SubItems.Clear();
			// Column 0 holds the editable display name. Following sub-items are added in a fixed
			// order: store field name at 1, index at 2 and store name at 3, which Compare and
			// AddStore rely on.
			Text = mFieldPair.DisplayColumnName;
			// Runs while the item is not yet in a list, so RestrictSPSS is false here and the name
			// is not truncated.
			UpdateText();
			SubItems.Add(mFieldPair.StoreFieldName);
			SubItems.Add(mIndex.ToString());
			SubItems.Add(inStoreName);
		}

		/// <summary>
		/// Field Pair
		/// </summary>
		public SubjStoreFieldPair FieldPair { get{ return mFieldPair; } }

		/// <summary>
		/// Update Text
		/// </summary>
		protected override void UpdateText()
		{
			// Base
			base.UpdateText ();

			// Update
			mFieldPair.DisplayColumnName = Text;
		}

		/// <summary>
		/// Update Name
		/// </summary>
		/// <param name="inText"></param>
		public void SetDisplayName(string inText)
		{
			// Save
			Text = inText;
			// Writes the field pair directly instead of going through UpdateText, so an edited
			// name is stored exactly as typed.
			mFieldPair.DisplayColumnName = inText;
		}

		/// <summary>
		/// Add Store Name
		/// </summary>
		/// <param name="inStoreName"></param>
		public void AddStore(string inStoreName)
		{
			// Index 3 holds the store column, so the store name is appended there, not to the
			// numeric index text at index 2.
			ListViewItem.ListViewSubItem subItem = SubItems[3];
			// Each call adds another store to the same cell; for example "StoreA" followed by
			// AddStore("StoreB") shows "StoreA, StoreB".
			subItem.Text += ", " + inStoreName;
		}
	}

	/// <summary>
	/// ListView Item Comparer
	/// </summary>
	public class SPSSListViewItemComparer : IComparer
	{
		/// <summary>
		/// Member
		/// </summary>
		protected int mColIdx;

		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public int Compare(
			object x,
			object y
			)
		{
			// Return
			return ((SPSSListViewItem)x).Compare(mColIdx, (SPSSListViewItem)y) * (mAscending ? 1 : -1);
		}

		/// <summary>
		/// Column Index
		/// </summary>
		public int ColIdx
		{
			get{ return mColIdx; }
			// A click on the current column reverses the direction; a click on another column
			// keeps the current direction. Because mColIdx starts at 0 and mAscending at true, the
			// first click on column 0 sorts it descending.
			set
			{ 
				// Check
				if (mColIdx == value)
					// Flip
					mAscending = !mAscending;

				// Save
				mColIdx = value;
			}
		}
		/// <summary>
		/// Multiplies every comparison result by -1 when false, reversing the order without
		/// changing the item comparisons.
		/// </summary>
		protected bool mAscending = true;
	}

	/// <summary>
	/// Export wizard form.
	/// </summary>
	public class ExportWizardForm : WizardMain
	{
		private System.ComponentModel.IContainer components;

        public ExportWizardForm(bool inUseWebService, Guid inSurveyID) : this(inUseWebService, inSurveyID, false)
        {
        }

        /// <summary>
        /// Created by the field initializer, so it exists before any constructor body calls Init,
        /// and the same instance is handed to every page.
        /// </summary>
        public ExportInfo mExportInfo = new ExportInfo();

        public ExportWizardForm(bool inUseWebService, Guid inSurveyID, bool inJumpToSelectSurvey)
        {
            InitializeComponent();
            // Without a store, mStore stays null and the pages are created with no store.
            Init(inUseWebService, inSurveyID, inJumpToSelectSurvey);
        }

        public ExportWizardForm(bool inUseWebService) :
            this(inUseWebService, Guid.Empty)
        {
        }

        public ExportWizardForm(bool inUseWebService, Guid inSurveyID, ISurveyStore inStore)
        {
            InitializeComponent();
            // Must be set before Init, because Init passes mStore to the pages it creates.
            mStore = inStore;
            Init(inUseWebService, inSurveyID);
        }

        public ExportWizardForm(bool inUseWebService, ISurveyStoreSurvey inSurveyStore, bool inJumpToSelectSurvey)
        {
            InitializeComponent();
            // A null survey yields a null store instead of throwing; the store is set before Init
            // for the same reason as above.
            mStore = inSurveyStore == null ? null : inSurveyStore.Store;
            Init(inUseWebService, inSurveyStore, inJumpToSelectSurvey);
        }

        protected void Init(bool inUseWebService, Guid inSurveyID)
        {
            Init(inUseWebService, inSurveyID, false);
        }

        private ISurveyStore mStore;
        protected void Init(bool inUseWebService, Guid inSurveyID, bool inJumpToSelectSurvey)
        {
            string sPath = RegServices.GetCommonStoringPath( eCommonPaths.Providers );
            try
            {
                string sBuildInProviders = System.IO.Path.Combine( sPath, "BuiltInProviders.dll" );
                // A missing providers assembly only produces a message; setup continues, and any
                // error raised by the path check itself is ignored.
                if (System.IO.File.Exists(sBuildInProviders) == false)
                    System.Windows.Forms.MessageBox.Show("Cannot find providers, please call support\r\n" + sPath, "SurveyToGo");
            }
            catch
            {
            }

            // Providers are loaded from the providers path, and the export cache path is kept for
            // saved settings and cached data.
            mExportInfo.Init(sPath, RegServices.GetCommonStoringPath( eCommonPaths.ExportCache ));
            mExportInfo.SetSurveyID(inSurveyID);

            // Add Pages
            Pages.Add(new WPageSelectAction(mExportInfo, inUseWebService, mStore, inJumpToSelectSurvey));
            // StoringPath and WPageSelectAction.OnBeforeShow depend on this page sitting at index
            // 1 and the provider page at index 2.
            Pages.Add(new WPageSelectSurvey(mExportInfo, inUseWebService, mStore));
            Pages.Add(new WPageSelectProvider(mExportInfo));
        }

        protected void Init(bool inUseWebService, ISurveyStoreSurvey inSurvey, bool inJumpToSelectSurvey)
        {
            string sPath = RegServices.GetCommonStoringPath(eCommonPaths.Providers);
            try
            {
                string sBuildInProviders = System.IO.Path.Combine(sPath, "BuiltInProviders.dll");
                if (System.IO.File.Exists(sBuildInProviders) == false)
                    System.Windows.Forms.MessageBox.Show("Cannot find providers, please call support\r\n" + sPath, "SurveyToGo");
            }
            catch
            {
            }

            mExportInfo.Init(sPath, RegServices.GetCommonStoringPath(eCommonPaths.ExportCache));
            // Same setup as the ID-based Init, except the survey is given as an object instead of
            // looked up by ID.
            mExportInfo.SetSurvey(inSurvey);

            // Add Pages
            Pages.Add(new WPageSelectAction(mExportInfo, inUseWebService, mStore, inJumpToSelectSurvey));
            Pages.Add(new WPageSelectSurvey(mExportInfo, inUseWebService, mStore));
            Pages.Add(new WPageSelectProvider(mExportInfo));
        }

        public string TargetFileName
        {
            get
            {
                try
                {
                    // Any exception from ExportInfo while reading the file name produces an empty
                    // string for the caller.
                    return mExportInfo.ExportFile;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        public bool OpenExportFile
        {
            // Reads through Provider without a null check, so a provider must have been chosen
            // before this is read.
            get { return mExportInfo.Provider.OpenExportFile; }
        }

        public SurveyToGo.Providers.ExportTypes ExportType
        {
            get { return mExportInfo.ExportType; }
            set { mExportInfo.ExportType = value; }
        }

        public SurveyToGo.Logic.Survey GetExportedSurvey()
        {
            return mExportInfo.Survey;
        }

        /// <summary>
        /// Get Provider Name
        /// </summary>
        /// <returns></returns>
        public string GetProviderName()
        {
            // Result
            string sProvider = string.Empty;

            // Check
            if (mExportInfo.Provider != null)
                sProvider = mExportInfo.Provider.ProviderName;

            // Result
            return sProvider;
        }

        public WizardResult ShowWizard(IWin32Window Owner, ActionTypes inActionType)
        {
            // The cast maps ActionTypes to ExportTypes by numeric value. It runs before the wizard
            // opens and so overrides the eetResult default set by WPageSelectAction's constructor.
            ExportType = (SurveyToGo.Providers.ExportTypes)inActionType;
            return base.ShowWizard(Owner);
        }

        public WizardResult ShowWizard(ActionTypes inActionType)
        {
            WizardResult rs = WizardResult.Cancel;

            try
            {
                // Exceptions from the wizard are swallowed, and the caller then sees Cancel.
                rs = ShowWizard(null, inActionType);
            }
            catch
            {
            }

            return rs;
        }

        public string StoringPath
        {
            // The cast requires index 1 to hold WPageSelectSurvey; WPageSelectAction puts one back
            // there on forward navigation if another page has taken the slot.
            get { return ((WPageSelectSurvey)Pages[1]).StoringPath; }
            set { ((WPageSelectSurvey)Pages[1]).StoringPath = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (mExportInfo != null)
                {
                    // The form owns the shared ExportInfo, so pages that hold it must not be used
                    // after the form is disposed.
                    mExportInfo.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizardForm));
            this.pnlHeaderBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Location = new System.Drawing.Point(10, 9);
            this.lblHeader.Size = new System.Drawing.Size(192, 13);
            this.lblHeader.Text = "SurveyToGo - Export Wizard";
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSubHeader.Location = new System.Drawing.Point(10, 26);
            this.lblSubHeader.Size = new System.Drawing.Size(339, 13);
            this.lblSubHeader.Text = "Exports the survey with/without results to verious formats";
            // 
            // pnlHeaderBack
            // 
            this.pnlHeaderBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlHeaderBack.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlHeaderBack.Size = new System.Drawing.Size(660, 52);
            // 
            // grpSep2
            // 
            this.grpSep2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSep2.Location = new System.Drawing.Point(0, 630);
            this.grpSep2.Size = new System.Drawing.Size(660, 8);
            // 
            // grpSep1
            // 
            this.grpSep1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSep1.Size = new System.Drawing.Size(660, 8);
            // 
            // btnBack
            // 
            this.btnBack.CausesValidation = false;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.Location = new System.Drawing.Point(398, 646);
            this.btnBack.Size = new System.Drawing.Size(75, 22);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(484, 646);
            this.btnNext.Size = new System.Drawing.Size(75, 22);
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(570, 646);
            this.btnCancel.Size = new System.Drawing.Size(74, 22);
            // 
            // btnHelp
            // 
            this.btnHelp.CausesValidation = false;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHelp.Location = new System.Drawing.Point(8, 646);
            this.btnHelp.Size = new System.Drawing.Size(74, 22);
            // 
            // picImage
            // 
            this.picImage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picImage.Image = ((System.Drawing.Image)(resources.GetObject("picImage.Image")));
            this.picImage.Location = new System.Drawing.Point(536, 4);
            // 
            // ExportWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackVisible = true;
            this.CancelVisible = true;
            this.ClientSize = new System.Drawing.Size(660, 678);
            this.Header = "SurveyToGo - Export Wizard";
            this.HelpEnabled = true;
            this.HelpVisible = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "ExportWizardForm";
            this.NextVisible = true;
            this.ShowInTaskbar = false;
            this.SubHeader = "Exports the survey with/without results to verious formats";
            this.Text = "SurveyToGo - Export Wizard";
            this.pnlHeaderBack.ResumeLayout(false);
            this.pnlHeaderBack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public bool Export(System.Windows.Forms.IWin32Window inParentWindow, out string outError)
        {
            bool bOK = false;

            // Settings are saved only for result exports, keyed by survey ID; a failed save is
            // ignored so the export still runs.
            if ((ExportType == SurveyToGo.Providers.ExportTypes.eetResult) &&
                (mExportInfo.mSaveSettings))
            {
                try
                {
                    mExportInfo.Cache.SaveSettings(mExportInfo.SurveyID, mExportInfo.Serialize());
                }
                catch
                {
                    // Ignore
                }
            }

            ExportProgressForm frm = new ExportProgressForm(mExportInfo);
            // Only an OK dialog result counts as success; closing the dialog any other way leaves
            // the result false.
            if (frm.ShowDialog(inParentWindow) == DialogResult.OK)
            {
                bOK = true;
            }

            // The error text is copied whatever the dialog result, so a caller can read it even
            // after a failed export.
            outError = frm.outError;

            return bOK;
        }
    }

    /// <summary>
    /// Summary description for WPageSelectAction.
    /// </summary>
    public class WPageSelectAction : WizPage
    {
        protected const string kExportResultInfo = "Exporting the results of a certain survey as gathered from all STG clients to other formats (such as Excel, SPSS and more) for further statistic analysis.";
        protected const string kExportSurveyInfo = "Exporting a specific survey data and structure to file. This can be usefull to transfer surveys outside of the STG system.";

        private System.Windows.Forms.RadioButton radioBoth;
        private System.Windows.Forms.RadioButton radioSurvey;
        private System.Windows.Forms.RadioButton radioResults;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected ExportInfo mExportInfo;
        protected bool mUseWebService;

        private System.Windows.Forms.GroupBox radioGroup;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBox1;

        private ISurveyStore mStore;
        /// <summary>
        /// Set when the wizard should skip this page; cleared in OnBeforeShow after the first jump.
        /// </summary>
        private bool mAutoJumpToNextPage;
        public WPageSelectAction(ExportInfo inExportInfo, bool inUseWebService, ISurveyStore inSurveyStore, bool inAutoJumpToNextPage)
        {
            mStore = inSurveyStore;
            mAutoJumpToNextPage = inAutoJumpToNextPage;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mExportInfo = inExportInfo;
            // Results export is the default type; it matches radioResults, which the designer code
            // marks as checked.
            mExportInfo.ExportType = SurveyToGo.Providers.ExportTypes.eetResult;

            mUseWebService = inUseWebService;

            // Tags are set after InitializeComponent, replacing the designer's empty strings.
            // ExportTypeChanged and OnBeforeShow cast each Tag to ExportTypes, so every radio in
            // the group needs one.
            radioBoth.Tag = SurveyToGo.Providers.ExportTypes.eetBoth;
            radioSurvey.Tag = SurveyToGo.Providers.ExportTypes.eetSurvey;
            radioResults.Tag = SurveyToGo.Providers.ExportTypes.eetResult;

            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WPageSelectAction));
            this.radioBoth = new System.Windows.Forms.RadioButton();
            this.radioSurvey = new System.Windows.Forms.RadioButton();
            this.radioResults = new System.Windows.Forms.RadioButton();
            this.radioGroup = new System.Windows.Forms.GroupBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioBoth
            // 
            this.radioBoth.Enabled = false;
            this.radioBoth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBoth.Location = new System.Drawing.Point(24, 88);
            this.radioBoth.Name = "radioBoth";
            this.radioBoth.Size = new System.Drawing.Size(208, 24);
            this.radioBoth.TabIndex = 0;
            this.radioBoth.Text = "Export both Survey and Results";
            this.radioBoth.CheckedChanged += new System.EventHandler(this.ExportTypeChanged);
            // 
            // radioSurvey
            // 
            this.radioSurvey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioSurvey.Location = new System.Drawing.Point(24, 56);
            this.radioSurvey.Name = "radioSurvey";
            this.radioSurvey.Size = new System.Drawing.Size(184, 24);
            this.radioSurvey.TabIndex = 0;
            this.radioSurvey.Tag = "";
            this.radioSurvey.Text = "Export Survey";
            this.radioSurvey.CheckedChanged += new System.EventHandler(this.ExportTypeChanged);
            // 
            // radioResults
            // 
            this.radioResults.Checked = true;
            this.radioResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioResults.Location = new System.Drawing.Point(24, 24);
            this.radioResults.Name = "radioResults";
            this.radioResults.Size = new System.Drawing.Size(184, 24);
            this.radioResults.TabIndex = 0;
            this.radioResults.TabStop = true;
            this.radioResults.Tag = "";
            this.radioResults.Text = "Export Results";
            this.radioResults.CheckedChanged += new System.EventHandler(this.ExportTypeChanged);
            // 
            // radioGroup
            // 
            this.radioGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroup.Controls.Add(this.radioResults);
            this.radioGroup.Controls.Add(this.radioSurvey);
            this.radioGroup.Controls.Add(this.radioBoth);
            this.radioGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioGroup.Location = new System.Drawing.Point(16, 16);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Size = new System.Drawing.Size(448, 152);
            this.radioGroup.TabIndex = 1;
            this.radioGroup.TabStop = false;
            this.radioGroup.Text = "Select Operation:";
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelInfo.Location = new System.Drawing.Point(48, 180);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(408, 44);
            this.labelInfo.TabIndex = 1;
            this.labelInfo.Text = "Exporting the results of a certain survey (as gathered from all STG clients) to ot" +
                "her formats (such as Excel, SPSS and more) for further statistic analysis.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 176);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // WPageSelectAction
            // 
            this.Controls.Add(this.radioGroup);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelInfo);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Header = "Choose Operation:";
            this.Name = "WPageSelectAction";
            this.radioGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void ExportTypeChanged(object sender, System.EventArgs e)
        {
            // This runs for the radio being unchecked as well as the one being checked, and only
            // the checked one updates the type.
            if(((RadioButton)sender).Checked)
            {
                mExportInfo.ExportType = (SurveyToGo.Providers.ExportTypes)((RadioButton)sender).Tag;
            }

            // The info text always follows the current type, so the second call, from the
            // unchecked radio, leaves it unchanged. eetBoth falls to the default case and clears
            // the text.
            switch(mExportInfo.ExportType)
            {
                case SurveyToGo.Providers.ExportTypes.eetSurvey:
                    labelInfo.Text = kExportSurveyInfo;
                    break;
                case SurveyToGo.Providers.ExportTypes.eetResult:
                    labelInfo.Text = kExportResultInfo;
                    break;
                default:
                    labelInfo.Text = string.Empty;
                    break;
            }
        }

        public override void OnBeforeShow(NavDirection Direction)
        {
            Wizard.NextEnabled = true;
            if (Direction == NavDirection.Forward)
            {
                // On forward navigation, slots 1 and 2 are restored to a fresh survey page and
                // provider page if something else has been put there, so the usual sequence
                // follows this page.
                if ((Wizard.Pages[1] is WPageSelectSurvey) == false)
                {
                    Wizard.Pages.RemoveAt(1);
                    Wizard.Pages.Insert(1, new WPageSelectSurvey(mExportInfo, mUseWebService, mStore));
                }

                // Slot 2 is checked only when it exists, while slot 1 is assumed to be present.
                if (Wizard.Pages.Count > 2)
                {
                    if ((Wizard.Pages[2] is WPageSelectProvider) == false)
                    {
                        Wizard.Pages.RemoveAt(2);
                        Wizard.Pages.Insert(2, new WPageSelectProvider(mExportInfo));
                    }
                }
            }

            // Syncs the radios with ExportType, which ShowWizard may have set before this page
            // appears. Checking a radio fires ExportTypeChanged, which updates the info text.
            foreach (RadioButton rb in radioGroup.Controls)
            {
                if ((SurveyToGo.Providers.ExportTypes)rb.Tag == mExportInfo.ExportType)
                {
                    rb.Checked = true;
                }
            }

            base.OnBeforeShow(Direction);

            if (mAutoJumpToNextPage)
            {
                // The flag is cleared before OnNext, so coming back to this page with Back shows
                // it normally instead of jumping forward again.
                mAutoJumpToNextPage = false; // only auto-jump once
                OnNext();
            }
        }

        public override void OnNext()
        {
            base.OnNext();
        }
    }
}
