/*
 * Lets the user browse a survey store's folders and surveys in a list view and pick, save, delete,
 * rename, cut, paste or move items, raising OK or Cancel when done. Loading waits for the first
 * tick of a timer after the control loads; until the Ready event, most setters only record their
 * values. Every list rebuild goes through RebuildCurrentList and FillItems, which refill the list
 * from the current folder or from the search filter and then refresh buttons, context menu and
 * path label via UpdateView and RenderPath. The shared state is mSelectedFolder (what is listed),
 * mSelectedSurvey (what OK returns) and mItemsToMove (pending cut or move). A store other than the
 * web-service one must be given to SetStore before loading.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Storing.WebService;

namespace SurveyToGo.Storing.GUI {
	/// <summary>
	/// Browses a survey store of folders and surveys and raises OK or Cancel. Loading is deferred
	/// to a timer tick, and Ready fires once it is done.
	/// </summary>
	public class StoringControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Filled lazily by SurveyStoreObj when the web service is used, or set directly by
		/// SetStore. The store doubles as the root folder through a cast to ISurveyStoreFolder.
		/// </summary>
		protected ISurveyStore mSurveyStoreObj = null;
		/// <summary>
		/// The folder whose contents are listed. Null is treated as the root by RebuildCurrentList,
		/// and AddFolderToPath swaps it temporarily while it recurses.
		/// </summary>
		protected ISurveyStoreFolder mSelectedFolder = null;
		/// <summary>
		/// When not null, FillItems lists the search results instead of the folder's contents.
		/// </summary>
		ISurveySearchFilter mFilter = null;
		/// <summary>
		/// Holds the value given to the SelectedSurveyID setter; the parameterless OnLoad reads it
		/// to open at that survey's folder.
		/// </summary>
		protected System.Guid mSelectedSurveyID = Guid.Empty;
		/// <summary>
		/// Set from a single selected survey, from SelectSurveyByID or from OnOpen; the
		/// SelectedSurveyID getter reads its ID.
		/// </summary>
		protected ISurveyStoreSurvey mSelectedSurvey = null;
		private ListViewStoring listViewLocal;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private System.Windows.Forms.ColumnHeader columnHeaderRersults;
		private System.Windows.Forms.ColumnHeader columnHeaderStatus;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tbBtnUpOneLvl;
		private System.Windows.Forms.ToolBarButton tbBtnDelete;
		private System.Windows.Forms.ToolBarButton tbBtnNewCategory;
		private System.Windows.Forms.Panel panelOpenSave;
		private System.Windows.Forms.ComboBox comboSurveyName;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Copied into the store in OnLoad(EventArgs) and again by the StoringPath setter once the
        /// control is ready.
        /// </summary>
        protected string mStoringPath = null;
		private bool mNoContextMenu = false;
		protected eToolBarType mToolBarType = eToolBarType.etbtAll;
		/// <summary>
		/// Set to true by the ToolBarType setter for every type that hides the delete button.
		/// </summary>
		protected bool mNoDelete = false;
		protected bool mOnlyResults = false;
		protected bool mShowDeleted = false;
		protected bool mSelectFolder = false;
        protected bool mUseWebService = true;
		/// <summary>
		/// Set by OnReady after the first load; several setters use it to decide whether to reload
		/// or only store the value.
		/// </summary>
		protected bool mIsReady = false;
		protected eDlgMode mDlgMode = eDlgMode.OpenSurvey;
        /// <summary>
        /// Items marked by a cut, or chosen for a move. A non-empty array enables Paste in the
        /// context menu.
        /// </summary>
        protected System.Windows.Forms.ListViewItem[] mItemsToMove = null;
		/// <summary>
		/// Gates the autocomplete in comboSurveyName_TextChanged; it is cleared before the code
		/// writes a survey name into the combo.
		/// </summary>
		protected bool mMindTextChange = false;
        private bool mShowNameAndNotPath = false;
		/// <summary>
		/// When set, FillItems selects the first item after each rebuild if nothing is selected.
		/// </summary>
		private bool mSelectFirstItem = false;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerLoad;
        private System.Windows.Forms.Label labelLoading;
		private System.Windows.Forms.ContextMenuStrip ctxtMenuList;
		private System.Windows.Forms.ToolStripMenuItem mitOpen;
		private System.Windows.Forms.ToolStripMenuItem mitDelete;
		private System.Windows.Forms.ToolStripMenuItem mitNewFolder;
		private System.Windows.Forms.ToolStripMenuItem mitMove;
		private System.Windows.Forms.ToolStripMenuItem mitRename;
		private System.Windows.Forms.ToolStripMenuItem mitCut;
		private System.Windows.Forms.ToolStripMenuItem mitPaste;
		private System.Windows.Forms.ToolStripSeparator menuItem3;
		private System.Windows.Forms.ToolStripSeparator menuItem4;
		private System.Windows.Forms.ImageList imageListStoring;
		private System.Windows.Forms.Label lblPath;
		private Label labelSurveyName;
        
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public ISurveySearchFilter Filter
        {
            get { return mFilter; }
            set
            {
				// The list is rebuilt at once, unlike the other setters that wait for IsReady.
				mFilter = value;
                // Setting it back to null makes the next rebuild list the contents of
                // mSelectedFolder again.
                RebuildCurrentList();
            }
        }

		public bool NoContextMenu {
			get { return mNoContextMenu; }
			set { mNoContextMenu = value; }
		}
		public bool SelectFolder {
			get { return mSelectFolder; }
			set { mSelectFolder = value; }
		}
		public bool UseWebService {
			get { return mUseWebService; }
			set {
				if (mUseWebService != value) {
					mUseWebService = value;
					// After loading, a change of store type triggers a full reload, which goes
					// back to the root or to the survey set through SelectedSurveyID.
					if (mIsReady) {
						OnLoad();
					}
				}
			}
		}
		public eDlgMode DlgMode {
            get { return mDlgMode; }
			set {
				if (mDlgMode != value) {
					mDlgMode = value;
					// Only the button states and the OK text depend on the mode, so the list is
					// not rebuilt.
					if (mIsReady) {
						UpdateView();
					}
				}
			}
		}
		public bool OnlyResults {
			get { return mOnlyResults; }
			set {
				if (mOnlyResults != value) {
					mOnlyResults = value;
					if (mIsReady) {
						RebuildCurrentList();
					}
				}
			}
		}
		public bool ShowDeleted {
			get { return mShowDeleted; }
			set {
				if (mShowDeleted != value) {
					mShowDeleted = value;
					if (mIsReady) {
						RebuildCurrentList();
					}
				}
			}
		}
		public bool ShowSurveyCombo {
			// The survey-name label is shown and hidden together with the combo.
			get { return comboSurveyName.Visible; }
			set {
				comboSurveyName.Visible = value;
				labelSurveyName.Visible = value;
			}
		}

		public eToolBarType ToolBarType {
			get { return mToolBarType; }
			set {
                // Each toolbar button takes about 22 pixels. Every hidden button shrinks the bar
                // by that amount and shifts it right by the same amount, so the remaining buttons
                // stay aligned to the list's right edge.
                int SinToolbar = 22;
                mToolBarType = value;
				// All buttons and mNoDelete are reset first so that moving to a less restrictive
				// type brings hidden buttons back.
				tbBtnDelete.Visible = true;
				tbBtnNewCategory.Visible = true;
				tbBtnUpOneLvl.Visible = true;
                // UpdateSizes runs first so listViewLocal.Right reflects the current size; the
                // toolbar position it sets is overwritten right after.
                UpdateSizes();
                // 70 is the width with all three buttons. With the list's right edge at 370, Left
                // becomes 370 - 66 = 304; for etbtOnlyLvlUp the width drops to 26 and Left moves
                // to 348.
                toolBar1.Width = 70;
                toolBar1.Left = listViewLocal.Right - 3 * SinToolbar;
				// mNoDelete is cleared here and set again below only by the types that hide
				// delete.
				mNoDelete = false;
				toolBar1.Visible = true;
				switch (mToolBarType) {
					case eToolBarType.etbtNoDelete:
						{
							tbBtnDelete.Visible = false;
							mNoDelete = true;
                            toolBar1.Width -= SinToolbar;
                            toolBar1.Left += SinToolbar;
							break;
						}
					case eToolBarType.etbtNoNewCategory:
						{
							tbBtnNewCategory.Visible = false;
                            toolBar1.Width -= SinToolbar;
                            toolBar1.Left += SinToolbar;
							break;
						}
					case eToolBarType.etbtOnlyLvlUp:
						{
							tbBtnDelete.Visible = false;
							mNoDelete = true;
							tbBtnNewCategory.Visible = false;
                            toolBar1.Width -= (2 * SinToolbar);
                            toolBar1.Left += (2 * SinToolbar);
							break;
						}
					// The toolbar matches etbtNoDelete; the Move entry is hidden separately in
					// UpdateCtxtMenuList.
					case eToolBarType.etbtNoDeleteOrMove:
						{
							tbBtnDelete.Visible = false;
							mNoDelete = true;
                            toolBar1.Width -= SinToolbar;
                            toolBar1.Left += SinToolbar;
							break;
						}
					case eToolBarType.etbtOnlyDelete:
						{
							tbBtnUpOneLvl.Visible = false;
							tbBtnNewCategory.Visible = false;
                            toolBar1.Width -= (2 * SinToolbar);
                            toolBar1.Left += (2 * SinToolbar);
							break;
						}
					// The whole toolbar is hidden and its width and position are left as set
					// above.
					case eToolBarType.etvtNone:
						toolBar1.Visible = false;
						break;
					default:
						break;
				}
			}
		}

        public bool ShowNameAndNotPath
        {
			get {
				return mShowNameAndNotPath;
			}
			set {
				mShowNameAndNotPath = value;
			}
		}

		public bool OpenSaveButtons {
			get { return panelOpenSave.Visible; }
			set {
				// The panel is checked for null before use in the setter.
				if (panelOpenSave != null) {
					panelOpenSave.Visible = value;
					UpdateSizes();
				}
			}
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string StoringPath {
			get {return mStoringPath;}
			set {
				if (mStoringPath != value) {
					mStoringPath = value;
					if (mIsReady) {
						// A null path keeps the store's current path, yet the control still
						// reloads.
						if (mStoringPath != null) {
							SurveyStoreObj.StoringPath = mStoringPath;
						}
						OnLoad();
					}
				}
			}
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string SurveyName {
			get {
                // Reads the combo text, which may be typed by the user, not the selected survey's
                // name.
                string tmpStr = this.comboSurveyName.Text;
                // Keeps only the part after the last backslash: "a\b\Survey1" gives "Survey1".
                // With no backslash, LastIndexOf returns -1 and the whole text is kept.
                tmpStr = tmpStr.Substring(tmpStr.LastIndexOf('\\') + 1);
				return tmpStr;
			}
		}
		public string buttonOkText {
			get { return buttonOk.Text; }
			set {
				// The OK text is changed again by every UpdateView call, so a value set here can
				// be replaced on the next selection change.
				if (buttonOk != null) {
					buttonOk.Text = value;
				}
			}
		}
		public bool IsReady {
			get { return mIsReady; }
		}

		public bool SelectFirstItem {
			get { return mSelectFirstItem; }
			set { mSelectFirstItem = value; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Windows.Forms.Button ButtonOk
        {
            get { return buttonOk; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ISurveyStoreFolder SelectedFolder {
			get { return mSelectedFolder; }
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Guid SelectedSurveyID
        {
            // Reports the ID of the survey currently selected in the list, not the value last
            // assigned through the setter.
            get
            {
               // With nothing selected, Guid.Empty is returned.
               if (mSelectedSurvey == null)
                   return System.Guid.Empty;
               else
				return this.mSelectedSurvey.ID;				
			}
			set {				
				// The stored value only takes effect on the next parameterless OnLoad: the first
				// timer tick, or a UseWebService or StoringPath change after loading.
				mSelectedSurveyID = value;
			}
		}
		public void SelectSurveyByID(System.Guid inSurveyID) {
			// Stays false when the lookup throws or returns null, and then no survey is selected.
			bool tmpFound = false;
			try {
				// Locates the folder holding the survey with this ID. A failure is ignored and the
				// current folder, or the root, is listed instead.
				mSelectedFolder = ((ISurveyStoreFolder)SurveyStoreObj).LocateFolder(inSurveyID);
				tmpFound = (mSelectedFolder != null);
			}
			catch (Exception eFolderNotFound) {
				eFolderNotFound.ToString();
			}
			// If LocateFolder threw, mSelectedFolder keeps its previous value; if it returned
			// null, RebuildCurrentList falls back to the root.
			RebuildCurrentList();
			SurveyItem tmpSurveyItemObj = null;
			if (tmpFound) {
				// The selection is cleared so that only the matching survey, if any, ends up
				// selected.
				mSelectedSurvey = null;
				this.listViewLocal.SelectedIndices.Clear();
				// Only the first item whose survey ID matches is selected.
				foreach (ListViewItem tmpItem in this.listViewLocal.Items) {
                    if (tmpItem is SurveyItem)
                    {
                        if (((SurveyItem)tmpItem).Survey.ID == inSurveyID)
                        {
                            tmpSurveyItemObj = (SurveyItem)tmpItem;
                            tmpSurveyItemObj.Selected = true;
                            mSelectedSurvey = tmpSurveyItemObj.Survey;
                            break;
                        }
                    }
				}
			}
			if (tmpSurveyItemObj != null) {
				// Scrolls the list so the selected survey is in view.
				this.listViewLocal.EnsureVisible(tmpSurveyItemObj.Index);
			}
		}

		protected void RebuildCurrentList() {
			// With no folder chosen, the list shows the store's root.
			if (mSelectedFolder == null) {
				// The cast works because the store object also implements the folder interface.
				mSelectedFolder = (ISurveyStoreFolder)SurveyStoreObj;
			}
			FillItems(this.listViewLocal, mSelectedFolder, mFilter, mSurveyStoreObj);
		}

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public ISurveyStoreSurvey SelectedSurvey
        {
            get { return mSelectedSurvey; }
            set
            {
                // A null value is ignored and leaves the current selection unchanged.
                if (value != null)
                    this.SelectSurveyByID(value.ID);
            }
        }

        public ISurveySearchFilter CreateFilter()
        {
            // Goes through SurveyStoreObj, so calling it can create the web-service store.
            return (SurveyStoreObj.CreateSurveySearchFilter());
        }

        #region Events
		/// <summary>
		/// Raised by the Cancel button and when the user chooses Cancel after a failed load.
		/// </summary>
		public event System.EventHandler Cancel;
		/// <summary>
		/// Raised from OnOpen when a survey is accepted, a name is typed for saving, or a folder is
		/// chosen.
		/// </summary>
		public event System.EventHandler OK;
		/// <summary>
		/// Raised on every change of the list selection, including when it is cleared.
		/// </summary>
		public event System.EventHandler SelectedSurveyChanged;
		/// <summary>
		/// Raised once, after the first load on the timer tick.
		/// </summary>
		public event System.EventHandler Ready;
		#endregion

		public StoringControl() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// StoringPath is pushed into the store before anything loads. The real loading waits for
		/// the first timer tick, so the control can paint its "Loading" label first. The timer
		/// never starts in design mode.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			if (mStoringPath != null) {
				SurveyStoreObj.StoringPath = mStoringPath;
			}
			UpdateSizes();
			// The timer tick runs the real load; in design mode the list stays empty.
			timerLoad.Enabled = !this.DesignMode;
			base.OnLoad (e);
		}

		protected override void OnResize(EventArgs e) {
			UpdateSizes();
			base.OnResize(e);
		}

		/// <summary>
		/// Creating the store resets mSelectedFolder to the store's root. Only the web-service
		/// store is created here; otherwise the store comes from SetStore.
		/// </summary>
		protected ISurveyStore SurveyStoreObj {
			get {
				if (mSurveyStoreObj == null) {
					if (mUseWebService) {
						 // A new web-service store is built here only when none was given through
						 // SetStore.
						 mSurveyStoreObj = new WSStore(null, null);
					}
					// Without the web service and without SetStore, the store stays null, so this
					// property and mSelectedFolder are null.
					mSelectedFolder = (ISurveyStoreFolder)mSurveyStoreObj;
				}
				return mSurveyStoreObj;
			}
		}
		protected ListViewStoring ListViewLocal {
			get { return listViewLocal; }
			set { listViewLocal = value; }
		}
		protected System.Windows.Forms.ComboBox ComboSurveyName {
			get { return comboSurveyName; }
			
		}
		
		private void OnCancel() {
            if (Cancel != null)
                Cancel(this, EventArgs.Empty);
		}
		private void OnOk() {			
            if (OK != null)
                OK(this, EventArgs.Empty);
		}
		private void OnSelectedSurveyChanged() {
            if (SelectedSurveyChanged != null)
                SelectedSurveyChanged(this, EventArgs.Empty);
		}
		private void OnReady() {
			// IsReady becomes true before handlers run, so a handler that changes settings gets an
			// immediate reload.
			mIsReady = true;
            if (Ready != null)
                Ready(this, EventArgs.Empty);
		}

        public void SelectNone()
        {
            // Copied to an array because deselecting items changes SelectedItems while it is being
            // enumerated.
            ListViewItem[] tmpSelectItems = new ListViewItem[listViewLocal.SelectedItems.Count];
            listViewLocal.SelectedItems.CopyTo(tmpSelectItems, 0);
            foreach (ListViewItem tmpItem in tmpSelectItems) {
				tmpItem.Selected = false;
            }
        }

		private void OnLoad() {
			if (!this.DesignMode) {
				// With a filter set, navigation is skipped; the Filter setter rebuilds the list
				// itself.
				if (mFilter == null) {
					// A survey ID given earlier takes priority: its folder is listed and the
					// survey selected.
					if (mSelectedSurveyID != Guid.Empty) {
						SelectSurveyByID(mSelectedSurveyID);
					}
					else {
						// Each load otherwise starts again at the root, so changing StoringPath or
						// UseWebService leaves the current folder.
						mSelectedFolder = (ISurveyStoreFolder)SurveyStoreObj;
						RebuildCurrentList();
					}
				}
				// The timer tick moves focus to the list right after this.
				buttonOk.Select();
			}
			// The loading label is hidden in design mode too.
			labelLoading.Visible = false;
		}

		protected void buttonCancel_Click(object sender, System.EventArgs e) {
			OnCancel();
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// The layout below is the design-time size; UpdateSizes recomputes the sizes and positions
		/// on load and resize.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoringControl));
			this.listViewLocal = new ListViewStoring(this.components);
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRersults = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.ctxtMenuList = new System.Windows.Forms.ContextMenuStrip(components);
			this.mitOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mitNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mitCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mitPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mitMove = new System.Windows.Forms.ToolStripMenuItem();
			this.mitDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mitRename = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListStoring = new System.Windows.Forms.ImageList(this.components);
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelSurveyName = new System.Windows.Forms.Label();
			this.comboSurveyName = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbBtnUpOneLvl = new System.Windows.Forms.ToolBarButton();
			this.tbBtnDelete = new System.Windows.Forms.ToolBarButton();
			this.tbBtnNewCategory = new System.Windows.Forms.ToolBarButton();
			this.panelOpenSave = new System.Windows.Forms.Panel();
			this.timerLoad = new System.Windows.Forms.Timer(this.components);
			this.labelLoading = new System.Windows.Forms.Label();
			this.lblPath = new System.Windows.Forms.Label();
			this.ctxtMenuList.SuspendLayout();
			this.panelOpenSave.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewLocal
			// 
			this.listViewLocal.AllowColumnReorder = true;
			this.listViewLocal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeaderName,this.columnHeaderDescription,this.columnHeaderRersults,this.columnHeaderStatus});
			this.listViewLocal.ContextMenuStrip = this.ctxtMenuList;
			this.listViewLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.listViewLocal.FullRowSelect = true;
			this.listViewLocal.HideSelection = false;
			this.listViewLocal.Location = new System.Drawing.Point(16, 24);
			this.listViewLocal.Name = "listViewLocal";
			this.listViewLocal.Size = new System.Drawing.Size(354, 199);
			this.listViewLocal.SmallImageList = this.imageListStoring;
			this.listViewLocal.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewLocal.TabIndex = 0;
			this.listViewLocal.UseCompatibleStateImageBehavior = false;
			this.listViewLocal.View = System.Windows.Forms.View.Details;
			this.listViewLocal.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewLocal_AfterLabelEdit);
			this.listViewLocal.SelectedIndexChanged += new System.EventHandler(this.listViewLocal_SelectedIndexChanged);
			this.listViewLocal.DoubleClick += new System.EventHandler(this.listViewLocal_DoubleClick);
			this.listViewLocal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StoringControl_KeyUp);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 102;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 126;
			// 
			// columnHeaderRersults
			// 
			this.columnHeaderRersults.Text = "Results";
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Mode";
			// 
			// ctxtMenuList
			// 
			this.ctxtMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mitOpen,this.menuItem4,this.mitNewFolder,this.menuItem3,this.mitCut,this.mitPaste,this.mitMove,this.mitDelete,this.mitRename});
			this.ctxtMenuList.Name = "ctxtMenuList";
			this.ctxtMenuList.Size = new System.Drawing.Size(168, 170);
			this.ctxtMenuList.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuList_Opening);
			// 
			// mitOpen
			// 
			this.mitOpen.Enabled = false;
			this.mitOpen.Name = "mitOpen";
			this.mitOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.mitOpen.Size = new System.Drawing.Size(167, 22);
			this.mitOpen.Text = "&Open";
			this.mitOpen.Click += new System.EventHandler(this.mitOpen_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Name = "menuItem4";
			this.menuItem4.Size = new System.Drawing.Size(164, 6);
			// 
			// mitNewFolder
			// 
			this.mitNewFolder.Enabled = false;
			this.mitNewFolder.Name = "mitNewFolder";
			this.mitNewFolder.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
			this.mitNewFolder.Size = new System.Drawing.Size(167, 22);
			this.mitNewFolder.Text = "&New Folder";
			this.mitNewFolder.Click += new System.EventHandler(this.mitNewFolder_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Name = "menuItem3";
			this.menuItem3.Size = new System.Drawing.Size(164, 6);
			// 
			// mitCut
			// 
			this.mitCut.Enabled = false;
			this.mitCut.Name = "mitCut";
			this.mitCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
			this.mitCut.Size = new System.Drawing.Size(167, 22);
			this.mitCut.Text = "Cu&t";
			this.mitCut.Click += new System.EventHandler(this.mitCut_Click);
			// 
			// mitPaste
			// 
			this.mitPaste.Enabled = false;
			this.mitPaste.Name = "mitPaste";
			this.mitPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
			this.mitPaste.Size = new System.Drawing.Size(167, 22);
			this.mitPaste.Text = "&Paste";
			this.mitPaste.Click += new System.EventHandler(this.mitPaste_Click);
			// 
			// mitMove
			// 
			this.mitMove.Enabled = false;
			this.mitMove.Name = "mitMove";
			this.mitMove.Size = new System.Drawing.Size(167, 22);
			this.mitMove.Text = "&Move to...";
			this.mitMove.Click += new System.EventHandler(this.mitMove_Click);
			// 
			// mitDelete
			// 
			this.mitDelete.Enabled = false;
			this.mitDelete.Name = "mitDelete";
			this.mitDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.mitDelete.Size = new System.Drawing.Size(167, 22);
			this.mitDelete.Text = "&Delete";
			this.mitDelete.Click += new System.EventHandler(this.mitDelete_Click);
			// 
			// mitRename
			// 
			this.mitRename.Enabled = false;
			this.mitRename.Name = "mitRename";
			this.mitRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mitRename.Size = new System.Drawing.Size(167, 22);
			this.mitRename.Text = "&Rename";
			this.mitRename.Click += new System.EventHandler(this.mitRename_Click);
			// 
			// imageListStoring
			// 
			this.imageListStoring.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStoring.ImageStream")));
			this.imageListStoring.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListStoring.Images.SetKeyName(0, "");
			this.imageListStoring.Images.SetKeyName(1, "");
			this.imageListStoring.Images.SetKeyName(2, "");
			this.imageListStoring.Images.SetKeyName(3, "");
			this.imageListStoring.Images.SetKeyName(4, "");
			this.imageListStoring.Images.SetKeyName(5, "");
			this.imageListStoring.Images.SetKeyName(6, "");
			this.imageListStoring.Images.SetKeyName(7, "");
			this.imageListStoring.Images.SetKeyName(8, "");
			this.imageListStoring.Images.SetKeyName(9, "");
			this.imageListStoring.Images.SetKeyName(10, "");
			this.imageListStoring.Images.SetKeyName(11, "");
			this.imageListStoring.Images.SetKeyName(12, "Icon.ico");
			// 
			// buttonOk
			// 
			this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOk.Enabled = false;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOk.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonOk.Location = new System.Drawing.Point(233, 2);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(56, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "Open";
			this.buttonOk.UseVisualStyleBackColor = false;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonCancel.Location = new System.Drawing.Point(297, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(56, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelSurveyName
			// 
			this.labelSurveyName.AutoSize = true;
			this.labelSurveyName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSurveyName.Location = new System.Drawing.Point(0, 6);
			this.labelSurveyName.Name = "labelSurveyName";
			this.labelSurveyName.Size = new System.Drawing.Size(75, 13);
			this.labelSurveyName.TabIndex = 7;
			this.labelSurveyName.Text = "Survey Name:";
			// 
			// comboSurveyName
			// 
			this.comboSurveyName.ItemHeight = 13;
			this.comboSurveyName.Location = new System.Drawing.Point(77, 2);
			this.comboSurveyName.Name = "comboSurveyName";
			this.comboSurveyName.Size = new System.Drawing.Size(144, 21);
			this.comboSurveyName.TabIndex = 6;
			this.comboSurveyName.TextChanged += new System.EventHandler(this.comboSurveyName_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10F);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 256);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {this.tbBtnUpOneLvl,this.tbBtnDelete,this.tbBtnNewCategory});
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageListStoring;
			this.toolBar1.Location = new System.Drawing.Point(302, 3);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(70, 26);
			this.toolBar1.TabIndex = 10;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbBtnUpOneLvl
			// 
			this.tbBtnUpOneLvl.ImageIndex = 0;
			this.tbBtnUpOneLvl.Name = "tbBtnUpOneLvl";
			this.tbBtnUpOneLvl.ToolTipText = "Show Categories";
			// 
			// tbBtnDelete
			// 
			this.tbBtnDelete.Enabled = false;
			this.tbBtnDelete.ImageIndex = 1;
			this.tbBtnDelete.Name = "tbBtnDelete";
			this.tbBtnDelete.ToolTipText = "Delete Category";
			// 
			// tbBtnNewCategory
			// 
			this.tbBtnNewCategory.ImageIndex = 2;
			this.tbBtnNewCategory.Name = "tbBtnNewCategory";
			this.tbBtnNewCategory.ToolTipText = "Create a New Category";
			// 
			// panelOpenSave
			// 
			this.panelOpenSave.Controls.Add(this.comboSurveyName);
			this.panelOpenSave.Controls.Add(this.buttonOk);
			this.panelOpenSave.Controls.Add(this.buttonCancel);
			this.panelOpenSave.Controls.Add(this.labelSurveyName);
			this.panelOpenSave.Location = new System.Drawing.Point(16, 232);
			this.panelOpenSave.Name = "panelOpenSave";
			this.panelOpenSave.Size = new System.Drawing.Size(354, 26);
			this.panelOpenSave.TabIndex = 13;
			// 
			// timerLoad
			// 
			this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
			// 
			// labelLoading
			// 
			this.labelLoading.AutoSize = true;
			this.labelLoading.BackColor = System.Drawing.SystemColors.Window;
			this.labelLoading.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelLoading.Location = new System.Drawing.Point(24, 48);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(123, 13);
			this.labelLoading.TabIndex = 14;
			this.labelLoading.Text = "Loading Storage Data...";
			// 
			// lblPath
			// 
			this.lblPath.AutoEllipsis = true;
			this.lblPath.AutoSize = true;
			this.lblPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPath.Location = new System.Drawing.Point(16, 7);
			this.lblPath.MaximumSize = new System.Drawing.Size(280, 0);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(0, 13);
			this.lblPath.TabIndex = 0;
			// 
			// StoringControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblPath);
			this.Controls.Add(this.labelLoading);
			this.Controls.Add(this.listViewLocal);
			this.Controls.Add(this.panelOpenSave);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.Name = "StoringControl";
			this.Size = new System.Drawing.Size(386, 272);
			this.ctxtMenuList.ResumeLayout(false);
			this.panelOpenSave.ResumeLayout(false);
			this.panelOpenSave.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// inStore is used only for the filter search; inFolder is used only when there is no
		/// filter. The wait cursor lasts until the end of the method.
		/// </summary>
		protected void FillItems(System.Windows.Forms.ListView inListView, ISurveyStoreFolder inFolder, ISurveySearchFilter inFilter, ISurveyStore inStore) {
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (!this.DesignMode) {
				try {
					// A filter takes precedence over the folder and lists matching surveys only,
					// with no folders. In both branches, deleted surveys appear only with
					// ShowDeleted, and OnlyResults keeps surveys with at least one subject.
					if (inFilter != null) {
						// BeginUpdate and EndUpdate bracket the refill so the list is not redrawn
						// per item; EndUpdate runs in finally even if the search throws.
						inListView.BeginUpdate();
						try {
						inListView.Items.Clear();
						ISurveyStoreSurvey[] tmpSurveys = inStore.FindSurveys(inFilter);
                        foreach (ISurveyStoreSurvey tmpSurvey in tmpSurveys)
                        {
                            if ((!tmpSurvey.Deleted) || (this.ShowDeleted))
                            {
                                if ((tmpSurvey.SubjectsCount > 0) || !this.OnlyResults)
                                {
                                    inListView.Items.Add(new SurveyItem(tmpSurvey));
                                }
                            }
                        }
						}
						finally {
							inListView.EndUpdate();
						}
					}
					else if (inFolder != null) {
						inListView.BeginUpdate();
						try {
						inListView.Items.Clear();
                        // Folders are added before surveys, although the list's ascending Sorting
                        // orders the rows by text anyway.
                        foreach (ISurveyStoreFolder tmpFolder in inFolder.Folders)
                        {
							inListView.Items.Add(new FolderItem(tmpFolder));
						}
                        foreach (ISurveyStoreSurvey tmpSurvey in inFolder.Surveys)
                        {
                            if ((!tmpSurvey.Deleted) || (this.ShowDeleted))
                            {
                                if ((tmpSurvey.SubjectsCount > 0) || !this.OnlyResults)
                                {
                                    inListView.Items.Add(new SurveyItem(tmpSurvey));
                                }
                            }
                        }
						}
						finally {
							inListView.EndUpdate();
						}
					}
				}
				catch (Exception eCantFillItems) {
					eCantFillItems.ToString();
					// The cursor is reset before the message box so the user does not see a wait
					// cursor while choosing.
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					// Retry rebuilds again and may land here again. Cancel raises the Cancel
					// event.
					if (MessageBox.Show(this, "Could not load storage data", "SurveyToGo", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Retry) {
						// The rebuild uses the current mSelectedFolder and mFilter, not the
						// arguments passed to this call.
						RebuildCurrentList();
					}
					else {
						OnCancel();
					}
				}
				// The first item is selected automatically only when nothing is selected yet.
				if ((mSelectFirstItem) && (inListView.Items.Count > 0) && (inListView.SelectedItems.Count == 0)) {
					inListView.Items[0].Selected = true;
				}
			}
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			// UpdateView and RenderPath run after every fill, also in design mode and after a
			// failed load.
			UpdateView();
			RenderPath();
		}

		/// <summary>
		/// Shared by the OK button, a double click in the list and the Open menu item.
		/// </summary>
		protected virtual void OnOpen() {
			// OK fires straight away when saving under a typed name, or when choosing a folder
			// with nothing selected, in which case the current folder is the choice. A single
			// survey is accepted; a single folder is entered instead. Multiple selections do
			// nothing.
			if ((mDlgMode == eDlgMode.SaveSurvey && this.comboSurveyName.Text != String.Empty) || ((listViewLocal.SelectedItems.Count == 0) && (SelectFolder))) {
				OnOk();
			}
			else if (listViewLocal.SelectedItems.Count == 1) {
				if (listViewLocal.SelectedItems[0] is SurveyItem) {
					// The chosen survey is stored before OK fires, so handlers can read
					// SelectedSurvey.
					mSelectedSurvey = ((SurveyItem)listViewLocal.SelectedItems[0]).Survey;
					OnOk();
				}
				else {
					// Any selected item that is not a SurveyItem is treated as a FolderItem and
					// entered.
					mSelectedFolder = ((FolderItem)listViewLocal.SelectedItems[0]).Folder;
					RebuildCurrentList();
				}
			}
		}

		protected void buttonUp_Click(object sender, System.EventArgs e) {
			GoOneLevelUp();
		}

		protected void GoOneLevelUp() {
			// The store itself is the root folder, so there is no level above it.
			if (mSelectedFolder is ISurveyStore) {
				// At the root the Up button is disabled and nothing is rebuilt.
				this.tbBtnUpOneLvl.Enabled = false;
			}
			else {
				// ParentFolder is read from the current folder, and the parent's contents are
				// listed.
				mSelectedFolder = mSelectedFolder.ParentFolder;
				RebuildCurrentList();
			}
		}


		protected void buttonNewFolder_Click(object sender, System.EventArgs e) {
			// Empty strings open the dialog with blank name and description.
			CreateNewFolder("", "");
		}

		/// <summary>
		/// Backspace goes up one level. Other keys are left unhandled so the list keeps its default
		/// handling.
		/// </summary>
		protected void StoringControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Handled is set first and cleared again only for keys other than Backspace.
			e.Handled = true;
			if (e.KeyData == Keys.Back) {
				GoOneLevelUp();
			}
			else {
				e.Handled = false;
			}
		}

		protected void listViewLocal_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Cleared first, so a folder, several items or no item leaves no survey selected.
			mSelectedSurvey = null;
			// Only a single selected survey becomes the selection and copies its name into the
			// combo. The Changed event fires on every selection change, including clearing it.
			if ((listViewLocal.SelectedItems.Count > 0) && (listViewLocal.SelectedItems.Count == 1) && (listViewLocal.SelectedItems[0] is SurveyItem)) {
				mSelectedSurvey = ((SurveyItem)listViewLocal.SelectedItems[0]).Survey;
				// Prevents the name written into the combo from triggering the autocomplete in
				// comboSurveyName_TextChanged.
				mMindTextChange = false;
				comboSurveyName.Text = mSelectedSurvey.Name;
			}
			OnSelectedSurveyChanged();
			UpdateView();
		}

		protected void CreateNewFolder(string inFolderName, string inDescription) {
			string tmpDescrip = "[No Description]";
			ISurveyStoreFolder tmpFolder;
			NewFolderDlg tmpNewFolderDlg = new NewFolderDlg(inFolderName, inDescription);
			// Any result other than Cancel counts as confirmation.
			if (tmpNewFolderDlg.ShowDialog() != DialogResult.Cancel) {
				try {
					// The folder is created inside the currently listed folder.
					tmpFolder = mSelectedFolder.CreateNewFolder(tmpNewFolderDlg.CategoryName);
					// A null folder means the name was refused. The dialog reopens prefilled with
					// what was entered, and repeats until a name is accepted or the dialog is
					// cancelled.
					if (tmpFolder == null) {
						MessageBox.Show(this, "Please choose a different name.", "Invalid Name");
						CreateNewFolder(tmpNewFolderDlg.CategoryName, tmpNewFolderDlg.CategoryDescription);
					}
					else {
						// An empty description is stored as "[No Description]".
						if (tmpNewFolderDlg.CategoryDescription != String.Empty) {
							tmpDescrip = tmpNewFolderDlg.CategoryDescription;
						}
						tmpFolder.Description = tmpDescrip;
						FolderItem tmpItem = new FolderItem(tmpFolder);
						// The new item is added without a rebuild and becomes the only selected
						// item.
						listViewLocal.Items.Add(tmpItem); SelectNone();
						tmpItem.Selected = true;
					}
				}
				catch (Exception eCouldNotCreateFolder) {
					eCouldNotCreateFolder.ToString();
					// A thrown error, unlike a null result, shows a message once and does not
					// reopen the dialog.
					string tmpMessage = "Could not create folder named \"" 
								+ tmpNewFolderDlg.CategoryName
								+ "\".\nPlease check that a folder with the same name does not already exist.";
					MessageBox.Show(this, tmpMessage, "SurveyToGo");
				}
			}
		}

		protected void buttonDelete_Click(object sender, System.EventArgs e) {
			DeleteSelectedItems();
		}

        protected void comboSurveyName_TextChanged(object sender, System.EventArgs e)
        {
			// Autocomplete only runs while mMindTextChange is set; selection changes clear it
			// before writing a survey name. Matching is a case-insensitive prefix test. The typed
			// prefix is kept and the completed tail is highlighted, so more typing replaces it.
			// For "ab" against "Abacus", the text becomes "abacus" with characters 2 to 5
			// selected. The loop does not stop, so every match is selected and the last one sets
			// the text.
			if (mMindTextChange) {
				// Any earlier selection is cleared before matching, including when the text is
				// empty.
				SelectNone();
				string tmpText = comboSurveyName.Text;
                if (tmpText != String.Empty)
                {
                    foreach (ListViewItem tmpItem in listViewLocal.Items)
                    {
                        if (tmpItem.Text.ToLower().StartsWith(tmpText.ToLower()))
                        {
                            tmpItem.Selected = true;
                            comboSurveyName.Text = tmpText + tmpItem.Text.Substring(tmpText.Length);
                            comboSurveyName.Select(tmpText.Length, tmpItem.Text.Length - (tmpText.Length));
						}
					}
				}
			}
			// Runs on every text change, so the OK button follows the typed name in save mode.
			UpdateView();
		}

		/// <summary>
		/// Each of the three toolbar buttons maps to the same method as its menu entry.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
			if (e.Button.Equals(tbBtnUpOneLvl)) {
				GoOneLevelUp();
			}
			else if (e.Button.Equals(tbBtnDelete)) {
				DeleteSelectedItems();
			}
			else if (e.Button.Equals(tbBtnNewCategory)) {
				CreateNewFolder("", "");
			}
		}

		protected virtual void DeleteSelectedItems() {
			// Holds the items to drop from the list once all deletions in the store are done.
			ArrayList tmpDeletedItems = new ArrayList();
			try {
				if (MessageBox.Show(this, "Are you sure you want to delete the selected item(s)?"
										+"\n(Removing a category will delete all the surveys inside it!)",
					"Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
					// Deleted items are collected and removed after this loop, because removing
					// them here would change SelectedItems during enumeration. The confirmation
					// defaults to No.
					foreach (ListViewItem tmpItem in listViewLocal.SelectedItems) {
						if (tmpItem is FolderItem) {
							((FolderItem)tmpItem).Folder.Delete();
							tmpDeletedItems.Add(tmpItem);
						}
						else if (tmpItem is SurveyItem) {
							((SurveyItem)tmpItem).Survey.Delete();
							tmpDeletedItems.Add(tmpItem);
						}
					}
					foreach (ListViewItem tmpItem in tmpDeletedItems) {
						listViewLocal.Items.Remove(tmpItem);
						if (tmpItem is SurveyItem) {
							// The folder is reloaded once per removed survey, not once for all of
							// them.
							mSelectedFolder.Reload();
						}
					}
				}
			}
			catch (Exception e) {
				// Errors from deletion, including store errors, are shown with their own message.
				MessageBox.Show(this, e.Message, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void UpdateSizes() {
			// The panel height plus the 8-pixel gap above it.
			int tmpPanelHeight = panelOpenSave.Height + 8;
			// The group box keeps an 8-pixel margin on each side. At the design height of 272 it
			// gets 256, and the list 56 less, 200, leaving room for the path and toolbar above and
			// the panel below.
			groupBox1.Height = this.Height - 16;
			groupBox1.Width = this.Width - 16;
			listViewLocal.Height = groupBox1.Height - 56;
			listViewLocal.Width = groupBox1.Width - 16;
			// With the open/save panel hidden, the list grows into its space: panel height plus
			// the 8-pixel gap, 26 + 8 = 34 at design size.
			if (!panelOpenSave.Visible) {
				listViewLocal.Height += tmpPanelHeight;
			}
			else {
				panelOpenSave.Top = listViewLocal.Bottom + 8;
			}
			// Keeps the toolbar's right edge 4 pixels inside the list's right edge; the
			// ToolBarType setter places it differently.
			toolBar1.Left = listViewLocal.Right - toolBar1.Width - 4;
			int tmpTotal = 0;
			// Columns split the client width 2:2:1 and Status takes the rest, so they always fill
			// it exactly. At width 600: Name 200, Description 185, Results 100, Status 115.
			columnHeaderName.Width = 2* listViewLocal.ClientSize.Width / 6;
			tmpTotal += columnHeaderName.Width;
			columnHeaderDescription.Width = 2* listViewLocal.ClientSize.Width / 6 - 15;
			tmpTotal += columnHeaderDescription.Width;
			columnHeaderRersults.Width = listViewLocal.ClientSize.Width / 6;
			tmpTotal += columnHeaderRersults.Width;
			columnHeaderStatus.Width = listViewLocal.ClientSize.Width - tmpTotal;
			panelOpenSave.Width = listViewLocal.Width;
			labelSurveyName.Left = 0;
			// Cancel and OK are right-aligned with an 8-pixel gap, and the combo takes the width
			// left between the label and OK.
			buttonCancel.Left = panelOpenSave.Width - buttonCancel.Width;
			buttonOk.Left = buttonCancel.Left - 8 - buttonOk.Width;
			comboSurveyName.Left = labelSurveyName.Right;
			comboSurveyName.Width = buttonOk.Left - 8 - comboSurveyName.Left;
		}
		
		protected void UpdateView() {
			// Folders and surveys both count as selected items here.
			int tmpItemCount = listViewLocal.SelectedItems.Count;
			this.tbBtnDelete.Enabled = tmpItemCount > 0;
			// Up is enabled whenever the listed folder has a parent.
			this.tbBtnUpOneLvl.Enabled = (mSelectedFolder.ParentFolder != null);
			// OK is available in folder-selection mode, for exactly one selected item, or when
			// saving with a name typed.
			buttonOk.Enabled = SelectFolder || (tmpItemCount == 1) || ((DlgMode == eDlgMode.SaveSurvey) && (comboSurveyName.Text != string.Empty));
			// The default text covers no selection and multiple selections.
			buttonOk.Text = "OK";
			if (tmpItemCount == 1) {
				if (listViewLocal.SelectedItems[0] is SurveyItem) {
					// The switch below sets the same text for save and open and maps
					// folder-selection mode to "OK".
					buttonOk.Text = (mDlgMode == eDlgMode.SaveSurvey) ? "Save" : "Open";
					switch (this.DlgMode) {
						case eDlgMode.SaveSurvey: buttonOk.Text = "Save";
							break;
						case eDlgMode.OpenSurvey: buttonOk.Text = "Open";
							break;
						case eDlgMode.SelectFolder: buttonOk.Text = "OK";
							break;
					}
				}
				else {
					// A single folder reads "Open" because OnOpen enters it instead of accepting
					// it.
					buttonOk.Text = "Open";
				}
			}
			// The context menu is refreshed with the buttons so both follow the same selection.
			UpdateCtxtMenuList();
		}
		
		/// <summary>
		/// The timer is switched off first so loading runs once. OnReady comes last, and until then
		/// the setters of UseWebService, StoringPath, DlgMode, OnlyResults and ShowDeleted only
		/// store their values.
		/// </summary>
		private void timerLoad_Tick(object sender, System.EventArgs e) {
			this.timerLoad.Enabled = false;
            OnLoad();
			// Focus goes to the list after the parameterless OnLoad selected the OK button.
			this.listViewLocal.Focus();
			this.listViewLocal.Select();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
			OnReady();
		}
		
		private void listViewLocal_DoubleClick(object sender, System.EventArgs e) {
			OnOpen();
		}

		private void buttonOk_Click(object sender, System.EventArgs e) {
			OnOpen();
		}

		protected void MoveItems(ISurveyStoreFolder inDestFolder) {
			// Does nothing when no cut or move is pending.
			if (mItemsToMove != null) {
				try {
					ISurveyStoreFolder tmpOldParentFolder = null;
					// Items leave the list as they are moved. tmpOldParentFolder ends up as the
					// parent of the last item moved, and only that folder is reloaded.
					foreach (ListViewItem tmpItem in mItemsToMove) {
						if (tmpItem is FolderItem) {
							// The parent is read before Move, because after the move it would be
							// the destination.
							tmpOldParentFolder = ((FolderItem)tmpItem).Folder.ParentFolder;
							((FolderItem)tmpItem).Folder.Move(inDestFolder);							
						}
						else {
							tmpOldParentFolder = ((SurveyItem)tmpItem).Survey.ParentFolder;
							((SurveyItem)tmpItem).Survey.Move(inDestFolder);							
						}
						// Each item is removed from the list right after its move; a failure stops
						// the loop and keeps later items listed.
						listViewLocal.Items.Remove(tmpItem);
					}
					if (tmpOldParentFolder != null) {
						tmpOldParentFolder.Reload();
					}
				}
				catch (Exception eCantMoveItem) {
					MessageBox.Show(this, eCantMoveItem.Message, "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		protected void PasteItems() {
			// An empty or missing cut makes Paste do nothing.
			if ((mItemsToMove != null) && (mItemsToMove.Length > 0)) {
				// Moves into the current folder and reloads it, then the list is rebuilt so the
				// pasted items appear. The cut marks are cleared last.
				MoveItems(mSelectedFolder);
				mSelectedFolder.Reload();
				RebuildCurrentList();
				CancelCut();
			}
		}

		protected void CutItems() {
			// An earlier cut is cancelled first so its items lose the cut look. The selection is
			// copied because SelectedItems changes with the selection.
			CancelCut();
			// Copied because the array must outlive later selection changes.
			mItemsToMove = new ListViewItem[listViewLocal.SelectedItems.Count];
			listViewLocal.SelectedItems.CopyTo(mItemsToMove, 0);
			StoringItem tmpItem;
			foreach (ListViewItem tmpLViewItem in mItemsToMove) {
				// The cast requires every list item to derive from StoringItem; FillItems only
				// adds folder and survey items.
				tmpItem = (StoringItem)tmpLViewItem;
				tmpItem.Cut();
			}
		}

		protected void CancelCut() {
			if (mItemsToMove != null) {
				StoringItem tmpItem;
				foreach (ListViewItem tmpLViewItem in mItemsToMove) {
					tmpItem = (StoringItem)tmpLViewItem;
					tmpItem.CancelCut();
				}
			}	
			// Cleared even when there was nothing to cancel, so Paste is disabled afterwards.
			mItemsToMove = null;
		}
		
		public void SetStore(ISurveyStore inStore) {
			// mSelectedFolder is left as it is; the next load sets it from the new store.
			this.mSurveyStoreObj = inStore;
		}

		protected void RenderPath() {
			if (ShowNameAndNotPath) {
				lblPath.Visible = false;
				// The control's Text becomes the group box caption instead of a path.
				this.groupBox1.Text = this.Text;
			}
			else {
				lblPath.Visible = true;
				this.groupBox1.Text = String.Empty;
				// Used when the web service is off or no store exists yet.
				string tmpServStr = "[local]/";
				if (this.UseWebService && (mSurveyStoreObj != null)) {
					tmpServStr = mSurveyStoreObj.StoringPath;
					int tmpBegindx = tmpServStr.IndexOf("//");
					tmpBegindx = (tmpBegindx == -1) ? 0 : tmpBegindx + 2;
					int tmpEndIdx = tmpServStr.IndexOf("/", tmpBegindx);
					if (tmpEndIdx == -1) {
						tmpEndIdx = tmpServStr.Length;
					}
					int tmpCount = tmpEndIdx - tmpBegindx;
					string tmpServer = tmpServStr.Substring(tmpBegindx, tmpCount);
					tmpServStr = "[" + tmpServer + "]\\";
				}
				lblPath.Text = tmpServStr;
				AddFolderToPath();
			}
		}

		/// <summary>
		/// Builds the path from the root down by recursing to the parent first. mSelectedFolder is
		/// swapped to the parent for the recursive call and restored before appending. The root has
		/// no parent and adds nothing, so root &gt; A &gt; B yields "...\A\B\".
		/// </summary>
		protected void AddFolderToPath() {
			if (mSelectedFolder != null) {
				ISurveyStoreFolder tmpTempFldr = mSelectedFolder;
				// The root adds nothing to the path.
				if (mSelectedFolder.ParentFolder == null) return;
				mSelectedFolder = mSelectedFolder.ParentFolder;
				AddFolderToPath();
				mSelectedFolder = tmpTempFldr;
				lblPath.Text += mSelectedFolder.Name + "\\";
			}
		}

		private void mitOpen_Click(object sender, System.EventArgs e) {
			OnOpen();
		}

		private void mitDelete_Click(object sender, System.EventArgs e) {
			DeleteSelectedItems();
		}

		private void mitNewFolder_Click(object sender, System.EventArgs e) {
			CreateNewFolder("", "");
		}
		
		private void mitMove_Click(object sender, System.EventArgs e) {
			CancelCut();
			// Like CutItems, but without cut marks; the array is cleared once the dialog closes,
			// whether or not a folder was chosen.
			mItemsToMove = new ListViewItem[listViewLocal.SelectedItems.Count];
			listViewLocal.SelectedItems.CopyTo(mItemsToMove, 0);
			// A separate dialog chooses the destination; MoveItems runs only on OK.
			SelectFolderDlg tmpSeleFolderDlg = new SelectFolderDlg();
			if (tmpSeleFolderDlg.ShowDialog(this) == DialogResult.OK) {
				MoveItems(tmpSeleFolderDlg.SelectedFolder);
			}
			mItemsToMove = null;
		}

		private void mitRename_Click(object sender, System.EventArgs e) {
			// Only a single folder can be renamed. LabelEdit is turned on for this edit only and
			// turned off again in AfterLabelEdit.
			if ((listViewLocal.SelectedItems.Count == 1)
				&& (listViewLocal.SelectedItems[0] is FolderItem)) {
				// Label editing is enabled only here, so AfterLabelEdit always follows a rename of
				// a single folder.
				this.listViewLocal.LabelEdit = true;
				this.listViewLocal.SelectedItems[0].BeginEdit();
			}
			else {
				this.listViewLocal.LabelEdit = false;
			}
		}

		private void mitCut_Click(object sender, System.EventArgs e) {
			CutItems();
		}

		private void mitPaste_Click(object sender, System.EventArgs e) {
			PasteItems();
		}

		private void listViewLocal_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e) {
			// Relies on the rename entry, which only starts an edit for one selected folder.
			ISurveyStoreFolder tmpFldr = ((FolderItem)this.listViewLocal.SelectedItems[0]).Folder;
			// A null label means the edit was abandoned. Empty or unchanged names are reverted
			// too. If the store rejects a name, the message is shown and the old label kept.
			if (e.Label != null && e.Label != String.Empty && e.Label != tmpFldr.Name) {
				try {
					tmpFldr.Name = e.Label;
				}
				catch (Exception eInvalidName) {
					MessageBox.Show(this, eInvalidName.Message, "SurveyToGo");
					e.CancelEdit = true;
				}
			}
			else {
				e.CancelEdit = true;
			}
			// Turned off again whether the rename was accepted, rejected or abandoned.
			this.listViewLocal.LabelEdit = false;
		}
		
		private void UpdateCtxtMenuList() {
			// True only for the up-only toolbar type, where the menu keeps just Open.
			bool tmpFilterMode = mToolBarType == eToolBarType.etbtOnlyLvlUp;
			int tmpListCount = listViewLocal.SelectedItems.Count;
			// First pass: with nothing selected every entry, separators included, is hidden. The
			// up-only toolbar leaves just Open. The lines below then override individual entries.
			foreach (ToolStripItem tmpItem in ctxtMenuList.Items) {
				tmpItem.Visible = tmpItem.Enabled = (tmpListCount != 0) && ((!tmpFilterMode) || (tmpItem == mitOpen));
			}
			if (!tmpFilterMode) {
				// New Folder follows the toolbar button, so it can show even with nothing
				// selected.
				this.mitNewFolder.Visible = this.mitNewFolder.Enabled = this.tbBtnNewCategory.Enabled && this.tbBtnNewCategory.Visible;
				mitRename.Visible = mitRename.Enabled = (tmpListCount == 1) && (listViewLocal.SelectedItems[0] is FolderItem);
				// Open needs exactly one selected item.
				mitOpen.Visible = mitOpen.Enabled = (tmpListCount == 1);
				// Paste is shown whenever a cut is pending, whatever is selected.
				mitPaste.Visible = mitPaste.Enabled = ((mItemsToMove != null) && (mItemsToMove.Length > 0));
				// Delete and Cut follow the toolbar delete button, so a toolbar without it also
				// removes them from the menu.
				mitDelete.Visible = mitDelete.Enabled = (mitDelete.Visible) && (this.tbBtnDelete.Enabled) && (this.tbBtnDelete.Visible);
				mitCut.Visible = mitCut.Enabled = (mitCut.Visible) && (this.tbBtnDelete.Enabled) && (this.tbBtnDelete.Visible);
				// Only visibility is set for Move; its Enabled state comes from the first pass.
				mitMove.Visible = (ToolBarType != eToolBarType.etbtNoDeleteOrMove);
			}
		}
		
		private void ctxtMenuList_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			if (mNoContextMenu) {
				// Cancelling the event keeps the context menu from opening at all.
				e.Cancel = true;
			}
			else {
				UpdateCtxtMenuList();
			}
		}
	}
}
