/*
 * A modal five-page wizard that loads a project's sample definition, picks the source table of
 * locations (the project's location data or a loaded file), lets the user edit requirements and
 * constraints, and builds a sample preview. CreateSample is the only entry point: it loads the
 * first location hierarchy and the current definition, opens the form, and copies the outcome into
 * its out values after OK. Pages change only through Next and Back, which run DoNext,
 * BeforeShowStep and HandleButtonsEnability and route every move through SetTabIndex. Entering the
 * Finish page saves the definition to the server and builds the sample; the Finish button then
 * needs a created sample and a name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;

using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
	public class SampleCreatorWizard : System.Windows.Forms.Form
	{
		private const string kFalseShowPage = "1", kTrueShowPage = "0";
		private const string kCancelAlert = "Are you sure you want to exit this wizard without saving new project?";
		private const string kInternalError = "An internal error has occurred.";
		/// <summary>
		/// The values are cast to and from wizardNewTALTALOR.SelectedIndex, so they must keep the order
		/// in which the tab pages are added: Welcome, SelLocMode, DefineFile, DefineReq, Finish.
		/// </summary>
		private enum eWizardPageIndex
		{
			WelcomePage,
			SelectLocationMode,
			DefineFile,
            DefineRequirements,
            Finish
		}
		/// <summary>
		/// The form's MinimumSize is 550x525, so assigning this size yields 550x525, not 500x525.
		/// </summary>
		private static readonly Size kSmallSize = new Size(500, 525);
		private static readonly Size kBigSize = new Size(800, 600);

		private ALVATRAProvider mALVATRA;
		private SOProject mProject;
		/// <summary>
		/// Set by CreateSample before the form is shown. The pages write the source choice, ID
		/// column and requirements into it, and Finish sends it to the server.
		/// </summary>
		private ALVATRA.SOProjectSampleDefinition mSampleDef;
		/// <summary>
		/// Finish reads this hierarchy's ID and items; CreateSample never opens the form without
		/// one.
		/// </summary>
		private SOLocationHierarchy mLocHierarchy;
        /// <summary>
        /// Always the first table of the data set read on the location page; Finish builds the
        /// sample from it.
        /// </summary>
        private DataTable mTable;
		
		/// <summary>
		/// True only while SetTabIndex is changing the page; the SelectedIndexChanged handler
		/// checks it.
		/// </summary>
		private bool mCanChangeTabPage;

		private bool mExit;

		/// <summary>
		/// Written by UtilsSample.CreateSample inside Finish; it controls both the Finish button
		/// and the OK close.
		/// </summary>
		private bool mIsSampleCreated;
		private bool mIsSampleCreatedEmpty;
		private string mSampleName;
		private DataTable mSampleDT;
		/// <summary>
		/// These results are filled as out values by UtilsSample.CreateSample in Finish and copied
		/// to the caller by CreateSample after OK.
		/// </summary>
		private SampleData[] mSampleDataArr;
		private SampleDataInfos[] mSampleDataInfosArr;
		private string mSampleError;
		private string mSerializedData;
		#region Properties

		public bool IsSampleCreated
		{
			get 
			{
				return mIsSampleCreated;
			}
		}

		public bool IsSampleCreatedEmpty
		{
			get 
			{
				return mIsSampleCreatedEmpty;
			}
		}
		public string SampleName
		{
			get
			{
				return mSampleName;
			}
			set
			{
				mSampleName = value;
			}
		}
		
		public DataTable SampleDT
		{
			get 
			{
				return mSampleDT;
			}
		}

		public SampleData[] SampleDataArr
		{
			get 
			{
				return mSampleDataArr;
			}
		}
		
		public SampleDataInfos[] SampleDataInfosArr
		{
			get 
			{
				return mSampleDataInfosArr;
			}
		}
		
		public string SampleError
		{
			get
			{
				return mSampleError;
			}
		}

		public string SerializedData
		{
			get
			{
				return mSerializedData;
			}
			set
			{
				mSerializedData = value;
			}
		}

		#endregion //Properties

		#region Private Methods

		/// <summary>
		/// A Yes answer clears saved data and allows the dialog to close. No keeps it open.
		/// </summary>
		private bool ShouldExit()
		{
			bool isExit = false;
			if (MessageBox.Show(kCancelAlert, "New Project Wizard",
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				RemoveAllSavedData();

				isExit = true;
			}

			return isExit;
		}

		private void RemoveAllSavedData()
		{
		}

		#endregion // Private Methods

		#region Overrides for Events
		bool mCanClose = false;
		/// <summary>
		/// Closing by any route other than Finish or Cancel asks for confirmation. Those two
		/// buttons set mCanClose first, so the user is not asked a second time.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if ((!mCanClose) && (!ShouldExit()))
				e.Cancel = true;

			base.OnClosing (e);
		}
		#endregion // Overrides for Events


		#region Public Methods
		/// <summary>
		/// Shows the wizard modally and returns true only when it closes with OK. Every out value
		/// is preset (null, empty or -1), so the caller sees these defaults on cancel or when the
		/// sample definition cannot be loaded.
		/// </summary>
		public static bool CreateSample(IWin32Window inParent, SOProject inProject,
            out bool outIsSampleCreated, out DataTable outSampleDT, out SampleData[] outSampleDataArr, out SampleDataInfos[] outSampleDataInfosArr, 
			out string outSampleName, out string outSampleUniqueColumnName, out bool outIsCreateEmptySample, out string outSerializedData, out string outSampleError, 
			out int outSampleHierarhcyID, out int outSampleDef, out int outSampleStoreID)
		{
			bool res = false;
			outIsSampleCreated = false;
			outIsCreateEmptySample = false;
			outSampleDT = null;
			outSampleDataArr = null;
			outSampleName = string.Empty;
			outSampleDataInfosArr = null;
			outSerializedData = string.Empty;
			outSampleError = string.Empty;
			outSampleHierarhcyID = -1;
			outSampleDef = -1;
			outSampleStoreID = -1;
			outSampleUniqueColumnName = string.Empty;

			// The constructor is private, so this method is the only way to create the wizard.
			SampleCreatorWizard frmWizard = new SampleCreatorWizard(StaticUtils.ALVATRA);
            frmWizard.mProject = inProject;
			// Opens on Welcome with Back disabled; the small size is raised to the form's minimum
			// when it is applied.
			frmWizard.SetTabIndex(0);
			frmWizard.HandleButtonsEnability(eWizardPageIndex.WelcomePage );
			frmWizard.Size = kSmallSize;

			string err;
			SOLocationHierarchy[] hierarchies;
			// Only the first hierarchy returned is used. With none returned, mLocHierarchy stays
			// null.
			StaticUtils.ALVATRA.GetProjectHierarchyData(inProject.ID, true, true, true, out hierarchies, out err);
			frmWizard.mLocHierarchy = ((hierarchies != null)&&(hierarchies.Length > 0)) ? hierarchies[0] : null;

			SOProjectSampleDefinition ssd; 
			// Without a hierarchy the definition call is skipped, so the error box shows err from
			// the hierarchy call; otherwise it shows err from the definition call.
			if ((frmWizard.mLocHierarchy != null) && StaticUtils.ALVATRA.GetProjectCurrentSampleDefintion(frmWizard.mProject.ID, out ssd, out err))
			{
				// The definition takes the hierarchy ID of the loaded hierarchy, and that ID is
				// handed back as outSampleHierarhcyID.
				ssd.FileDef.HierarchyID = frmWizard.mLocHierarchy.HierarchyID;
                frmWizard.mSampleDef = ssd;
				// The requirements page opens with the definition's saved requirements because the
				// control is filled before the form is shown.
				frmWizard.mainConstraintsRequirementsUC1.Init(frmWizard.mLocHierarchy, ssd.Requirements);
				// Any other result leaves every out value at its preset default and returns false.
				if(frmWizard.ShowDialog(inParent) == DialogResult.OK)
				{
					
					res = true;
					outIsSampleCreated = frmWizard.IsSampleCreated;
					outIsCreateEmptySample = frmWizard.IsSampleCreatedEmpty;
					outSampleDT = frmWizard.SampleDT;
					outSampleDataArr = frmWizard.SampleDataArr;
					outSampleDataInfosArr = frmWizard.SampleDataInfosArr;
					outSerializedData = frmWizard.SerializedData;
					outSampleError = frmWizard.SampleError;
					// The hierarchy ID, definition ID, store ID and ID column are read from
					// mSampleDef as the wizard left it.
					outSampleHierarhcyID = frmWizard.mSampleDef.FileDef.HierarchyID;
					outSampleDef = frmWizard.mSampleDef.ID;
					outSampleName = frmWizard.SampleName;
					outSampleStoreID = frmWizard.mSampleDef.FileDef.GetStoreID();
					outSampleUniqueColumnName = frmWizard.mSampleDef.FileDef.IDColName;
				}
			}
			else
			{
				// With no location hierarchy the error text is empty, so the message names the cause.
				MessageBox.Show(frmWizard.mLocHierarchy == null && string.IsNullOrEmpty(err) ? "The project has no location hierarchy." : err);
			}
			return res;
		}
		#endregion // Public Methods

		#region Private Methods

		int mLastTabPage = -1;

		/// <summary>
		/// Results start empty. mProject, mSampleDef and mLocHierarchy are assigned by CreateSample
		/// after construction, so the form must not be shown before then.
		/// </summary>
		private SampleCreatorWizard(ALVATRA.ALVATRAProvider inALVATRA)
		{
			mIsSampleCreated = false;
			mSampleDataArr = null;
			mSampleDataInfosArr = null;
			mSampleDT = null;
			mSerializedData = string.Empty;
			mSampleError = string.Empty;

			// Needed for Win Form Designer support
			InitializeComponent();

			// Needs to set data members
			mALVATRA = inALVATRA;
		}
		#endregion // Private Methods

		#region Event Handlers

		/// <summary>
		/// Asks DoNext whether the current page is valid and which page comes next. On success it
		/// prepares that page, sets the buttons and moves; otherwise it shows DoNext's errors and
		/// stays.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			bool isNextValid = false;

			string errors = string.Empty;
			eWizardPageIndex currentPage = (eWizardPageIndex)this.wizardNewTALTALOR.SelectedIndex;
			int nextTabIndex = (int)eWizardPageIndex.SelectLocationMode;

			Size size = kSmallSize;

			isNextValid = DoNext(currentPage, out nextTabIndex, out errors);
			if ( isNextValid )
			{
				this.Size = size;

				

				eWizardPageIndex nextPage = (eWizardPageIndex)nextTabIndex;
				// BeforeShowStep runs before HandleButtonsEnability. On the Finish page it builds
				// the sample, so IsSampleCreated is up to date when the Finish button is enabled
				// or disabled.
				BeforeShowStep(nextPage );
				HandleButtonsEnability(nextPage);

				SetTabIndex(nextTabIndex);
			}
			else
				MessageBox.Show(errors, "Error");
		}

		/// <summary>
		/// Only Finish and SelectLocationMode need preparing; every other page falls through to
		/// default.
		/// </summary>
		private void BeforeShowStep(eWizardPageIndex nextPage)
		{
			switch (nextPage)
			{
				case eWizardPageIndex.Finish:
			        // The preview is shown only when Finish() succeeds and a sample was created.
			        // Otherwise the error text is shown and Finish stays disabled.
			        if (Finish()
                        && IsSampleCreated )
			        {
						fdgvSample.SetData(SampleDT );
						fdgvSample.Visible = true;
			        }
			        else
			        {
			            btnFinish.Enabled = false;
						// Shows the text from the sample call, or kInternalError when that call
						// returned false.
						lblError2.Text = mSampleError;
						fdgvSample.Visible = false;
			        }
					break;
				case eWizardPageIndex.SelectLocationMode:
					// The radio choice is restored from the saved definition each time this page
					// is entered.
					if (mSampleDef.FileDef.UsingDefaultFile)
						rdoSLMProjectLocation.Checked = true;
					else
						rdoSLMNewFile.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Validates and saves the current page and picks the next one. outNextIndex defaults to
		/// SelectLocationMode and stays there for a page with no case, such as Finish, where Next
		/// is disabled anyway.
		/// </summary>
		private bool DoNext(eWizardPageIndex inCurrentPage, out int outNextIndex, out string outErrors)
		{
			bool isNextValid = false;
			outNextIndex = (int)eWizardPageIndex.SelectLocationMode;
			outErrors = string.Empty;

			switch (inCurrentPage)
			{
				case eWizardPageIndex.WelcomePage:
					isNextValid = true;
					mExit = false;
					outNextIndex = (int)eWizardPageIndex.SelectLocationMode;
					break;
				case eWizardPageIndex.SelectLocationMode:
					if (SaveSelectLocationMode(out outErrors))
					{
						// A new file goes through DefineFile. The project location file skips
						// straight to DefineRequirements.
						outNextIndex = rdoSLMNewFile.Checked ? (int)eWizardPageIndex.DefineFile : (int)eWizardPageIndex.DefineRequirements;
					    isNextValid = true;
					}
					break;

				// The DefineFile page has no controls of its own, so it always passes.
				case eWizardPageIndex.DefineFile:
					isNextValid = true;
					outNextIndex = (int)eWizardPageIndex.DefineRequirements;
					break;

				case eWizardPageIndex.DefineRequirements:
					if (SaveRequirements(out outErrors))
					{
						this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
						outNextIndex = (int)eWizardPageIndex.Finish;
						isNextValid = true;
						this.Cursor = System.Windows.Forms.Cursors.Default;
					}
					break;
			}

			return isNextValid;
		}

		/// <summary>
		/// This copies the control's requirements into the definition and always succeeds.
		/// </summary>
		private bool SaveRequirements(out string outErrors)
		{
			outErrors = string.Empty;
			bool res = false;
			mainConstraintsRequirementsUC1.FillRequire(mSampleDef.Requirements);
			res = true;
			return res;
		}

		/// <summary>
		/// Validate and Save data in the location mode wizard page
		/// </summary>
		/// <param name="outErrors">Error details</param>
		/// <returns>The save data is valid</returns>
		private bool SaveSelectLocationMode(out string outErrors)
		{
			bool res = false;
			outErrors = string.Empty;
			try
			{
				// Only the first table of the data set is used as the sample source. The ID column
				// comes from the location only in this branch. For a loaded file, the definition
				// keeps its existing IDColName.
				if (rdoSLMProjectLocation.Checked  )
				{
					// read from project location file
					System.Data.DataSet ds = StaticUtils.STGAPI.STGSubjStoreService.GetData(mProject.LocationID);
					// Tables[0] throws when the data set has no tables; the catch below turns that
					// into the error text.
					mTable = ds.Tables[0];

					mSampleDef.FileDef.UsingDefaultFile = true;
                    mSampleDef.FileDef.IDColName = GenUtils.GetLocationIDColumnName(StaticUtils.STGAPI, mProject.LocationID);
					res = true;
				}
				else
				{
					// Checking the path first gives the short "File not found" message instead of
					// an exception.
					if (System.IO.File.Exists(fpSLMSourceFile.FullFilePath))
					{
						DataSet dSet = SPSGWrap.WorkbookWrap.ReadAsDataSet(fpSLMSourceFile.FullFilePath);
                        mTable = dSet.Tables[0];
					
						mSampleDef.FileDef.UsingDefaultFile = false;
						res = true;
					}
					else
						outErrors = "File not found";
				}
			}
			catch (Exception ex)
			{
				// The full exception text, including the stack trace, becomes the message shown to
				// the user.
				outErrors = ex.ToString();
			}

			return res;
		}

		/// <summary>
		/// Every page after Welcome steps back one index, and Welcome keeps iDec 0 (its Back button
		/// is disabled). Going back from DefineRequirements therefore always lands on DefineFile,
		/// even when Next skipped that page.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			eWizardPageIndex currentPage = (eWizardPageIndex)wizardNewTALTALOR.SelectedIndex;
			int iDec = 0;

			Size size = kSmallSize;
			// Finish, DefineRequirements and DefineFile each step back one index. For example,
			// Finish (4) becomes DefineRequirements (3).
			switch (currentPage)
			{
				case eWizardPageIndex.SelectLocationMode :
					iDec= -1;
					break;
				case eWizardPageIndex.DefineFile :
					iDec = -1;
					break;
				case eWizardPageIndex.DefineRequirements:
					iDec = -1;
					break;
				case eWizardPageIndex.Finish :
					iDec = -1;
					break;
			}

			this.Size = size;

			eWizardPageIndex nextPage = (eWizardPageIndex) ((int)currentPage + iDec);
			// BeforeShowStep is not called here, so returning to SelectLocationMode keeps the
			// radio choice the user last made.
			HandleButtonsEnability(nextPage);

			SetTabIndex((int)nextPage);
		}

		/// <summary>
		/// Keep all page changes here so the SelectedIndexChanged guard lets them through and
		/// mLastTabPage stays current.
		/// </summary>
		private void SetTabIndex(int inNewTabIndex)
		{
			// The flag must be raised before SelectedIndex is assigned, because
			// SelectedIndexChanged fires during that assignment and would otherwise undo the move.
			mCanChangeTabPage = true;

			// Set before the assignment, so the guard's snap-back target is already the new page.
			mLastTabPage = inNewTabIndex;
			wizardNewTALTALOR.SelectedIndex = inNewTabIndex;

			mCanChangeTabPage = false;
		}
		
		/// <summary>
		/// Starts with Back, Next and Cancel enabled and Finish disabled, then changes only what
		/// each page needs. Welcome disables Back; the Finish page disables Next and enables Finish
		/// once a sample exists.
		/// </summary>
		private void HandleButtonsEnability(eWizardPageIndex inWizardIndex)
		{
			btnBack.Enabled = true;
			btnNext.Enabled = true;
			btnCancel.Enabled = true;
			btnFinish.Enabled = false;

			switch (inWizardIndex)
			{
				case eWizardPageIndex.WelcomePage:
					btnBack.Enabled = false;
					btnFinish.Enabled = false;
					break;
				case eWizardPageIndex.DefineRequirements:
					btnFinish.Enabled = false;
					break;
				case eWizardPageIndex.Finish:
					btnNext.Enabled = false;
					btnBack.Enabled = true;
					btnCancel.Enabled = true;
					// Finish is enabled only on the last page, and only after a sample was built.
					if ( IsSampleCreated )
						btnFinish.Enabled = true;
					break;
				case eWizardPageIndex.DefineFile: //Define File
					btnFinish.Enabled = false;
					break;
				case eWizardPageIndex.SelectLocationMode :
					btnFinish.Enabled = false;
					break;
				default:
					break;
			}
		}

		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// Only an empty text is refused, so a name made only of spaces passes. A name without
			// a created sample does nothing.
			if (( !tbSampleName.Text.Equals(string.Empty ) ) )
			{
				// mExit is only ever assigned false, so OK in practice needs a non-empty name and
				// a created sample.
				if ( mExit || IsSampleCreated)
				{
					mSampleName = tbSampleName.Text;
					mIsSampleCreatedEmpty = cbCreateEmptySample.Checked;
					// Raised before DialogResult, because assigning DialogResult closes the modal
					// form and OnClosing would otherwise ask for confirmation.
					mCanClose = true;
					DialogResult = DialogResult.OK;
				}
			} else {
				lblError2.Text = "* Please name your sample";
			}
		}

	    /// <summary>
	    /// The definition is saved before history is requested and the sample is built. The history
	    /// requests come from the definition as saved.
	    /// </summary>
	    private bool Finish()
		{
			string err;
			bool isFinish = false;
			try
			{
                // If sample creation then fails, this result is still returned, but mSampleError
                // is replaced with kInternalError.
                isFinish = mALVATRA.SetProjectCurrentSampleDefinition(mProject.ID, mSampleDef, out err);

                SOHistoryRequest[] historyRequests =  mSampleDef.GetHistoryRequest();
                               
                // mLocHierarchy is never null here, since CreateSample shows the form only when a
                // hierarchy was found.
                Dictionary<int, DataTable> historyDS = StaticUtils.ALVATRA.GetProjectHistory(mProject.ID, mProject.LocationID, mLocHierarchy.HierarchyID, historyRequests, out err);
				UtilsSample sample = new UtilsSample();
				// Builds the sample from the source table, its ID column, every hierarchy item,
				// the requirements and constraints, and the history tables; the out values go
				// straight into the wizard's fields.
				if(sample.CreateSample(mTable, mSampleDef.FileDef.IDColName, mLocHierarchy.Hierarchy.GetAllItems(), 
                    mSampleDef.Requirements.Requirements, mSampleDef.Requirements.Constraints,
                    historyDS, out mIsSampleCreated, out mSampleDT,
                    out mSampleDataArr, out mSampleDataInfosArr, out mSerializedData, out mSampleError))
					isFinish = true;
				else
					mSampleError = kInternalError;
			}
			catch
			{
			}
			return isFinish;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// A No answer leaves the wizard open on the same page.
			if ( ShouldExit() )
			{
				mCanClose = true;
				DialogResult = DialogResult.Cancel ;
			}
		}

		#endregion // Event Handlers

		/// <summary>
		/// The page control fills the top of the form. Back, Next, Finish and Cancel sit at the
		/// bottom right and Help at the bottom left, and the fixed-border form is limited to sizes
		/// between 550x525 and 800x600.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.wizardNewTALTALOR = new WizardPages();
            this.tabWelcome = new System.Windows.Forms.TabPage();
            this.tabSelLocMode = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fpSLMSourceFile = new SurveyToGo.ControlLib.FilePath();
            this.rdoSLMNewFile = new System.Windows.Forms.RadioButton();
            this.rdoSLMProjectLocation = new System.Windows.Forms.RadioButton();
            this.tabDefineFile = new System.Windows.Forms.TabPage();
            this.tabDefineReq = new System.Windows.Forms.TabPage();
            this.mainConstraintsRequirementsUC1 = new EVVAVEL.OperatorConsole.UserControls.MainConstraintsRequirementsUC();
            this.tabFinish = new System.Windows.Forms.TabPage();
            this.lblError2 = new System.Windows.Forms.Label();
            this.tbSampleName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fdgvSample = new SurveyToGo.ControlLib.FilterableDataGridView();
            this.lblError = new System.Windows.Forms.Label();
            this.cbCreateEmptySample = new System.Windows.Forms.CheckBox();
            this.wizardNewTALTALOR.SuspendLayout();
            this.tabSelLocMode.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDefineReq.SuspendLayout();
            this.tabFinish.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.Location = new System.Drawing.Point(707, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnFinish.Location = new System.Drawing.Point(626, 533);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnNext.Location = new System.Drawing.Point(545, 533);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnBack.Location = new System.Drawing.Point(464, 533);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnHelp.Location = new System.Drawing.Point(12, 533);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // wizardNewTALTALOR
            // 
            this.wizardNewTALTALOR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardNewTALTALOR.Controls.Add(this.tabWelcome);
            this.wizardNewTALTALOR.Controls.Add(this.tabSelLocMode);
            this.wizardNewTALTALOR.Controls.Add(this.tabDefineFile);
            this.wizardNewTALTALOR.Controls.Add(this.tabDefineReq);
            this.wizardNewTALTALOR.Controls.Add(this.tabFinish);
            this.wizardNewTALTALOR.Location = new System.Drawing.Point(0, 0);
            this.wizardNewTALTALOR.Multiline = true;
            this.wizardNewTALTALOR.Name = "wizardNewTALTALOR";
            this.wizardNewTALTALOR.SelectedIndex = 0;
            this.wizardNewTALTALOR.Size = new System.Drawing.Size(794, 516);
            this.wizardNewTALTALOR.TabIndex = 0;
            this.wizardNewTALTALOR.SelectedIndexChanged += new System.EventHandler(this.wizardNewTALTALOR_SelectedIndexChanged);
            // 
            // tabWelcome
            // 
            this.tabWelcome.Location = new System.Drawing.Point(4, 22);
            this.tabWelcome.Name = "tabWelcome";
            this.tabWelcome.Padding = new System.Windows.Forms.Padding(3);
            this.tabWelcome.Size = new System.Drawing.Size(786, 490);
            this.tabWelcome.TabIndex = 0;
            this.tabWelcome.Text = "Welcome";
            this.tabWelcome.UseVisualStyleBackColor = true;
            // 
            // tabSelLocMode
            // 
            this.tabSelLocMode.Controls.Add(this.groupBox1);
            this.tabSelLocMode.Location = new System.Drawing.Point(4, 22);
            this.tabSelLocMode.Name = "tabSelLocMode";
            this.tabSelLocMode.Size = new System.Drawing.Size(786, 490);
            this.tabSelLocMode.TabIndex = 3;
            this.tabSelLocMode.Text = "SelectLocationMode";
            this.tabSelLocMode.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fpSLMSourceFile);
            this.groupBox1.Controls.Add(this.rdoSLMNewFile);
            this.groupBox1.Controls.Add(this.rdoSLMProjectLocation);
            this.groupBox1.Location = new System.Drawing.Point(9, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(407, 167);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // fpSLMSourceFile
            // 
            this.fpSLMSourceFile.AllowDrop = true;
            this.fpSLMSourceFile.Filter = "All Files (*.*)|*.*";
            this.fpSLMSourceFile.FilterIndex = 0;
            this.fpSLMSourceFile.FullFilePath = "";
            this.fpSLMSourceFile.InitialDirectory = "";
            this.fpSLMSourceFile.Location = new System.Drawing.Point(27, 66);
            this.fpSLMSourceFile.Mode = SurveyToGo.ControlLib.FilePath.eMode.Open;
            this.fpSLMSourceFile.Name = "fpSLMSourceFile";
            this.fpSLMSourceFile.NoType = false;
            this.fpSLMSourceFile.Size = new System.Drawing.Size(224, 40);
            this.fpSLMSourceFile.TabIndex = 8;
            this.fpSLMSourceFile.Title = "Select a file:";
            // 
            // rdoSLMNewFile
            // 
            this.rdoSLMNewFile.AutoSize = true;
            this.rdoSLMNewFile.Location = new System.Drawing.Point(7, 43);
            this.rdoSLMNewFile.Name = "rdoSLMNewFile";
            this.rdoSLMNewFile.Size = new System.Drawing.Size(136, 17);
            this.rdoSLMNewFile.TabIndex = 1;
            this.rdoSLMNewFile.TabStop = true;
            this.rdoSLMNewFile.Text = "Load sample source file";
            this.rdoSLMNewFile.UseVisualStyleBackColor = true;
            this.rdoSLMNewFile.CheckedChanged += new System.EventHandler(this.rdoSLMNewFile_CheckedChanged);
            // 
            // rdoSLMProjectLocation
            // 
            this.rdoSLMProjectLocation.AutoSize = true;
            this.rdoSLMProjectLocation.Location = new System.Drawing.Point(7, 20);
            this.rdoSLMProjectLocation.Name = "rdoSLMProjectLocation";
            this.rdoSLMProjectLocation.Size = new System.Drawing.Size(135, 17);
            this.rdoSLMProjectLocation.TabIndex = 0;
            this.rdoSLMProjectLocation.TabStop = true;
            this.rdoSLMProjectLocation.Text = "Use project location file";
            this.rdoSLMProjectLocation.UseVisualStyleBackColor = true;
            // 
            // tabDefineFile
            // 
            this.tabDefineFile.Location = new System.Drawing.Point(4, 22);
            this.tabDefineFile.Name = "tabDefineFile";
            this.tabDefineFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabDefineFile.Size = new System.Drawing.Size(786, 490);
            this.tabDefineFile.TabIndex = 1;
            this.tabDefineFile.Text = "DefineFile";
            this.tabDefineFile.UseVisualStyleBackColor = true;
            // 
            // tabDefineReq
            // 
            this.tabDefineReq.Controls.Add(this.mainConstraintsRequirementsUC1);
            this.tabDefineReq.Location = new System.Drawing.Point(4, 22);
            this.tabDefineReq.Name = "tabDefineReq";
            this.tabDefineReq.Size = new System.Drawing.Size(786, 490);
            this.tabDefineReq.TabIndex = 8;
            this.tabDefineReq.Text = "DefineReq";
            this.tabDefineReq.UseVisualStyleBackColor = true;
            // 
            // mainConstraintsRequirementsUC1
            // 
            this.mainConstraintsRequirementsUC1.Location = new System.Drawing.Point(12, 12);
            this.mainConstraintsRequirementsUC1.Name = "mainConstraintsRequirementsUC1";
            this.mainConstraintsRequirementsUC1.Size = new System.Drawing.Size(576, 526);
            this.mainConstraintsRequirementsUC1.TabIndex = 3;
            // 
            // tabFinish
            // 
            this.tabFinish.Controls.Add(this.cbCreateEmptySample);
            this.tabFinish.Controls.Add(this.lblError2);
            this.tabFinish.Controls.Add(this.tbSampleName);
            this.tabFinish.Controls.Add(this.label1);
            this.tabFinish.Controls.Add(this.fdgvSample);
            this.tabFinish.Controls.Add(this.lblError);
            this.tabFinish.Location = new System.Drawing.Point(4, 22);
            this.tabFinish.Name = "tabFinish";
            this.tabFinish.Size = new System.Drawing.Size(786, 490);
            this.tabFinish.TabIndex = 5;
            this.tabFinish.Text = "Finish";
            this.tabFinish.UseVisualStyleBackColor = true;
            // 
            // lblError2
            // 
            this.lblError2.AutoSize = true;
            this.lblError2.Location = new System.Drawing.Point(12, 44);
            this.lblError2.Name = "lblError2";
            this.lblError2.Size = new System.Drawing.Size(45, 13);
            this.lblError2.TabIndex = 4;
            this.lblError2.Text = "lblError2";
            // 
            // tbSampleName
            // 
            this.tbSampleName.Location = new System.Drawing.Point(93, 13);
            this.tbSampleName.Name = "tbSampleName";
            this.tbSampleName.Size = new System.Drawing.Size(260, 20);
            this.tbSampleName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Choose name:";
            // 
            // fdgvSample
            // 
            this.fdgvSample.AllowUserToAddRows = false;
            this.fdgvSample.AllowUserToDeleteRows = false;
            this.fdgvSample.AllowUserToOrderColumns = true;
            this.fdgvSample.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fdgvSample.Location = new System.Drawing.Point(3, 85);
            this.fdgvSample.Name = "fdgvSample";
            this.fdgvSample.ReadOnly = false;
            this.fdgvSample.Size = new System.Drawing.Size(780, 402);
            this.fdgvSample.TabIndex = 1;
            this.fdgvSample.UseExtandedCaptionFormat = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Location = new System.Drawing.Point(8, 13);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 13);
            this.lblError.TabIndex = 0;
            // 
            // cbCreateEmptySample
            // 
            this.cbCreateEmptySample.AutoSize = true;
            this.cbCreateEmptySample.Location = new System.Drawing.Point(360, 15);
            this.cbCreateEmptySample.Name = "cbCreateEmptySample";
            this.cbCreateEmptySample.Size = new System.Drawing.Size(127, 17);
            this.cbCreateEmptySample.TabIndex = 5;
            this.cbCreateEmptySample.Text = "Create Empty Sample";
            this.cbCreateEmptySample.UseVisualStyleBackColor = true;
            // 
            // SampleCreatorWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.wizardNewTALTALOR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 525);
            this.Name = "SampleCreatorWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sample Wizard";
            this.wizardNewTALTALOR.ResumeLayout(false);
            this.tabSelLocMode.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabDefineReq.ResumeLayout(false);
            this.tabFinish.ResumeLayout(false);
            this.tabFinish.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Only SetTabIndex may change the page. A tab switch from anywhere else arrives with
        /// mCanChangeTabPage false and is snapped back to mLastTabPage.
        /// </summary>
        private void wizardNewTALTALOR_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mCanChangeTabPage)
                SetTabIndex(mLastTabPage);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
			// The help topic follows the page that is open when Help is clicked.
			CommonControls.FloatingHelpForm.ShowHelp(GetHelpPerPage());
        }

        /// <summary>
        /// Maps the current page to its help topic. An index outside the enum gets None.
        /// </summary>
        private CommonControls.eHelpCommands GetHelpPerPage()
        {
			eWizardPageIndex currentPage = (eWizardPageIndex)this.wizardNewTALTALOR.SelectedIndex;
			CommonControls.eHelpCommands helpCommand = CommonControls.eHelpCommands.None;
            switch (currentPage)
            {
                case eWizardPageIndex.WelcomePage:
					helpCommand = CommonControls.eHelpCommands.NewProjWizWelcomePage;
                    break;
                case eWizardPageIndex.SelectLocationMode:
					helpCommand = CommonControls.eHelpCommands.NewProjWizSelectClient;
                    break;
                case eWizardPageIndex.DefineFile:
					helpCommand = CommonControls.eHelpCommands.NewProjWizSelectProject;
                    break;
                case eWizardPageIndex.DefineRequirements:
					helpCommand = CommonControls.eHelpCommands.NewProjWizSelectLocation;
                    break;
                case eWizardPageIndex.Finish:
					helpCommand = CommonControls.eHelpCommands.NewProjWizFinish;
                    break;
            }

			return helpCommand;
        }
        /// <summary>
        /// The file picker is usable only while the "load file" option is selected.
        /// </summary>
        private void rdoSLMNewFile_CheckedChanged(object sender, EventArgs e)
        {
            fpSLMSourceFile.Enabled = rdoSLMNewFile.Checked;
        }

        #region Windows Form Designer generated code

		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnHelp;

        private UserControls.MainConstraintsRequirementsUC mainConstraintsRequirementsUC1;
        private WizardPages wizardNewTALTALOR;

        private System.Windows.Forms.TabPage tabWelcome;
        private System.Windows.Forms.TabPage tabDefineFile;
        private System.Windows.Forms.TabPage tabSelLocMode;
        private System.Windows.Forms.TabPage tabFinish;
        private System.Windows.Forms.TabPage tabDefineReq;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoSLMNewFile;
        private System.Windows.Forms.RadioButton rdoSLMProjectLocation;
        private SurveyToGo.ControlLib.FilePath fpSLMSourceFile;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label label1;
        private SurveyToGo.ControlLib.FilterableDataGridView fdgvSample;
        private System.Windows.Forms.TextBox tbSampleName;
        private System.Windows.Forms.Label lblError2;
        private System.Windows.Forms.CheckBox cbCreateEmptySample;

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
