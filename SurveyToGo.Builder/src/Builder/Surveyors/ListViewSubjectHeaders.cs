/*
 * Shows a surveyor's assigned subjects as a checkbox list, loaded asynchronously from the assigner
 * web service. Init stores the engine and record and calls Rebuild, which adds a loading label to
 * the parent and starts a timer. The timer waits for the window handle, then InitSubjects either
 * requests the assignings with a Begin call or builds the list directly. The callback marshals
 * BuildList or OnError back through Invoke. Check changes keep mNumAssigned current and raise
 * TotalsChanged and Modified; Modify and CommitChanges merge dialog edits and hand changed
 * subjects back to the caller.
 */
using System;
using System.IO;
using System.Resources;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Surveyors
{

	public class ListViewSubjectHeaders : ListView
	{
		protected const string kUserNameFieldName = "UserName";

		public delegate void ErrorEventHandler(string inErrMsg);
		public delegate void TotalsEventHandler(int inTotal, int inAssigned);

		public event EventHandler Ready;
		public event ErrorEventHandler Error;
		public event TotalsEventHandler TotalsChanged;
		public event EventHandler Modified;

		protected void OnReady()
		{					
			if (Ready != null)
				Ready(this, EventArgs.Empty);
		}

		protected void OnError(string inErrMsg)
		{			
			labelLoading.Text = "Error while loading subjects list";
			if (Error != null)
				Error(inErrMsg);
		}

		/// <summary>
		/// Replaces the assigned count outright, unlike OnItemCheck, which adjusts it by one, then
		/// reports the new totals.
		/// </summary>
		protected void OnTotalChanegd(int inAssigned)
		{
			mNumAssigned = inAssigned;
			OnTotalsChanged();
		}

		protected void OnTotalsChanged()
		{
			if (TotalsChanged != null)			
				TotalsChanged(Items.Count, mNumAssigned);	
		}

		/// <summary>
		/// Modified is raised only once the list has been generated, and only then is mModified
		/// set.
		/// </summary>
		protected void OnModified()
		{	
			if (mGenerated) 
			{
				mModified = true;
				if (Modified != null)
					Modified(this, EventArgs.Empty);
			}	
		}

		protected SurveyorAssigningRecord		mSurveyingRecord;
		protected SurveyorSubjectAssigningRecord[]	mSurveyingRecords;
		/// <summary>
		/// Set in OnHandleCreated; the timer polls this flag before it starts loading.
		/// </summary>
		protected bool							mHandelCreated;
		protected bool							mModified;
		protected bool							mGenerated;
		protected bool							mIgnoreCheckChange;
		protected int							mNumAssigned;
		/// <summary>
		/// Also installed as ListViewItemSorter; OnColumnClick sets its column index before
		/// sorting.
		/// </summary>
		protected ListViewItemComparer			mListViewItemComparer = new ListViewItemComparer();
		#region Design		
		private System.Windows.Forms.Label			labelLoading;
		private System.Windows.Forms.ImageList		imgListSubjects;
		private System.ComponentModel.IContainer	components;
		private System.Windows.Forms.Timer			timerInitSubjects;
		
		#endregion
		private SurveyModel.SurveyEngine			mEngine;

		
        public ListViewSubjectHeaders()
        {        
			// Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
			InitBase();
        }

		/// <summary>
		/// Places the list below a 24-pixel strip, hidden, with checkbox rows and five detail
		/// columns.
		/// </summary>
		protected void InitBase()
		{			
			Location = new System.Drawing.Point(0, 24);
			Visible = false;
			Anchor  = ((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right;		
			
			SmallImageList = imgListSubjects;
			View = System.Windows.Forms.View.Details;
			MultiSelect = true;
			CheckBoxes = true;
			HideSelection = false;
			ListViewItemSorter = mListViewItemComparer;

			ColumnHeader column = new ColumnHeader();
			column.Text = "Store Name";
			column.Width = 120;
			Columns.Add(column);			
			column = new ColumnHeader();
			column.Text = "Subject Name";
			column.Width = 120;
			Columns.Add(column);
			column = new ColumnHeader();
			column.Text = "Quota";
			column.Width = 80;
			Columns.Add(column);
			column = new ColumnHeader();
			column.Text = "Conducted";
			column.Width = 100;
			Columns.Add(column);		
			column = new ColumnHeader();
			column.Text = "Mode";
			column.Width = 100;
			Columns.Add(column);		
		}

		public bool	Generated
		{			
			get { return mGenerated; }
		}

        protected override void Dispose( bool disposing )
        {      
			if (disposing)
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
        }		

		public void Init(SurveyModel.SurveyEngine inEngine, SurveyorAssigningRecord inSurveyingRecord)
		{
			// Once BuildList has set mGenerated, later calls are ignored, so a control loads its
			// subjects only once.
			if (!mGenerated)
			{
				mEngine = inEngine;
				mSurveyingRecord = inSurveyingRecord; 
				Cursor.Current = Cursors.WaitCursor;
				Rebuild();				
				Cursor.Current = Cursors.Default;
			}
		}

		protected void Rebuild()
		{			
			// The loading label lives on the parent, so it is added there only the first time.
			if (!Parent.Controls.Contains(labelLoading)) 
			{
				labelLoading.Top = Left+60;
				labelLoading.Left = Left+20;
				labelLoading.Visible = false;
				Parent.Controls.Add(labelLoading);
				labelLoading.BringToFront();
			}

			// Loading waits for the handle (timerInitSubjects_Tick): Invoke in the callback needs it.
			timerInitSubjects.Enabled = true;
		}

		protected void InitSubjects()
		{
			mSurveyingRecords = null;
			// An unassigned record needs no web request; BuildList then shows only the row built
			// from the record itself.
			if (mSurveyingRecord.IsAssigned)
			{		
				try
				{
					AsyncCallback cb = new AsyncCallback(OnGotBrandsFromWS);
					SurveyToGo.WebServices.Assigner.Service.BeginGetSurveyorSubjectsAssignings(mSurveyingRecord, cb, SurveyToGo.WebServices.Assigner.Service); 
				}
				catch(Exception e)
				{
					OnError(e.ToString());
				}
			}
			else
				BuildList();
		}		

		public delegate void NoParamsEventHandler();
		
		/// <summary>
		/// Completion callback of the Begin call, which may run off the UI thread, so list and
		/// error updates go through Invoke. A null result is reported with a message chosen from
		/// the auth header flags.
		/// </summary>
		public void OnGotBrandsFromWS(IAsyncResult result)
		{
			WSAssigner webService = (WSAssigner)result.AsyncState;           
			mSurveyingRecords = webService.EndGetSurveyorSubjectsAssignings(result);
			if (mSurveyingRecords != null)
			{				
				try
				{
					// Exceptions from Invoke, for example when the control's handle is gone, are
					// caught and discarded.
					Invoke(new NoParamsEventHandler(BuildList));
				}
				catch(Exception e)
				{
					e.ToString();
				}
			}
			else 
			{
				string errMsg;
				if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)				
					errMsg = "You are not authorized to retrieve subjects list for this surveyor";				
				else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
					errMsg = SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage;			
				else					
					errMsg = "Error while retrieving subjects list";
				
				try
				{
					Invoke(new ErrorEventHandler(OnError), new object[] { errMsg });
				}
				catch(Exception e)
				{
					e.ToString();
				}
			}
		}		

		protected virtual void BuildList()
		{
			// The list is collapsed to zero height and made visible while it is refilled; both
			// values are restored at the end.
			int h = Height;
			bool visible = Visible;
			Height = 0;
			Visible = true;

			Items.Clear();
			mNumAssigned = 0;
			int anonymousSubjectIdx = -1;
			SubjectHeaderItem[] items = null;
			if (mSurveyingRecords != null)
			{
				int idx = 0;
				items = new SubjectHeaderItem[mSurveyingRecords.Length];
				foreach(SurveyorSubjectAssigningRecord subjAssign in mSurveyingRecords)
				{
					items[idx] = new SubjectHeaderItem(subjAssign);										
					mNumAssigned++;
					// Only the first anonymous subject's index is kept.
					if (anonymousSubjectIdx == -1 && items[idx].IsAnonymous )
						anonymousSubjectIdx = idx;
					idx++;					
				}
				Items.AddRange(items);
			}
            
			// With the anonymous item at index 2, it is moved to index 0; at index 0 it is already
			// first; with none found, a new item for the surveying record is put on top and not
			// added to mNumAssigned.
			if (anonymousSubjectIdx > 0) // move anonymous subject to front
			{
				Items.Remove(items[anonymousSubjectIdx]);
				Items.Insert(0, items[anonymousSubjectIdx]);
			}
			else if (anonymousSubjectIdx == (-1))
				Items.Insert(0, new SubjectHeaderItem(mSurveyingRecord));
				
			Parent.Controls.Remove(labelLoading);
			mModified = false;
			mGenerated = true;
			OnTotalsChanged();
			Height = h;
			Visible = visible;
		}

		public bool WasModified
		{
			get { return mModified; }
		}

		/// <summary>
		/// Only runs when a check has changed since the last commit; each changed item commits
		/// itself and its Subject is appended to the caller's list.
		/// </summary>
		public void CommitChanges(ArrayList inModifiedSubjects)
		{
			if (!mModified)
				return;
			
			foreach(SubjectHeaderItem subjectHeaderItem in Items)
				if (subjectHeaderItem.Changed)
				{
					subjectHeaderItem.Commit();
					inModifiedSubjects.Add(subjectHeaderItem.Subject);
				}
			mModified = false;
			mGenerated = true;	
		}

		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			// NewValue is the state about to be applied, so checking adds one and unchecking
			// subtracts one before totals are raised.
			mNumAssigned += (ice.NewValue == CheckState.Checked ? 1 : -1);
			base.OnItemCheck (ice);
			OnTotalsChanged();
			OnModified();			
		}		

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			if (Visible)
				OnTotalsChanged();	
		}

		public void Modify()
		{
			// The dialog is seeded with the keys of the currently checked subjects.
			SurveyToGo.Builder.Assigning.AssignerDlg dlg = 
				new SurveyToGo.Builder.Assigning.AssignerDlg(mEngine, Subjects);						
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				ArrayList added = new ArrayList();
				ArrayList removed = new ArrayList();
				ArrayList storeNames = new ArrayList();
				dlg.CollectChanges(added, removed, storeNames);
				UpdateList(added, removed, storeNames);
			}
		}    

		protected void UpdateList(ArrayList inAdded, ArrayList inRemoved, ArrayList inStoreNames)
		{			
			SubjectHeaderItem subjectHeaderItem;
			foreach(object obj in Items)
			{
				subjectHeaderItem = (SubjectHeaderItem)obj;
				// Each removed subject unchecks at most one matching checked item and is taken out
				// of inRemoved; the break is required because the foreach cannot continue after
				// its collection changes.
				if (subjectHeaderItem.Checked)				
					foreach(AssignedSubject assigningSubject in inRemoved)
					{
						if (subjectHeaderItem.HasTheSameSubject(assigningSubject))
						{
							subjectHeaderItem.Checked = false;	
							inRemoved.Remove(assigningSubject);
							break;
						}
					}
			}

			// Store names are matched to added subjects by position, so inStoreNames must have at
			// least as many entries as inAdded.
			SubjectHeaderItem[] items = new SubjectHeaderItem[inAdded.Count];	
			int idx = 0;
			foreach(AssignedSubject sbj in inAdded)
			{				
				items[idx] = new SubjectHeaderItem(mSurveyingRecord, sbj, (string)inStoreNames[idx]);
				mNumAssigned++;
				idx++;
			}
			Items.AddRange(items);			
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick (e);
			mListViewItemComparer.ColIdx = e.Column;
			Sort();
		}

		public Hashtable Subjects
		{
			get
			{
				// Keys and values are both the item's ToString text; duplicate texts are added
				// once, and unchecked items are left out.
				Hashtable tbl = new Hashtable(Items.Count);
				SubjectHeaderItem item;
                               
				foreach (object obj in Items)
				{
					item = (SubjectHeaderItem)obj;
					if (item.Checked && !tbl.ContainsKey(item.ToString()))
						tbl.Add(item.ToString(), item.ToString());
				}
				return tbl;
			}
		}

		#region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListViewSubjectHeaders));
            this.imgListSubjects = new System.Windows.Forms.ImageList(this.components);
            this.labelLoading = new System.Windows.Forms.Label();
            this.timerInitSubjects = new System.Windows.Forms.Timer(this.components);
            // 
            // imgListSubjects
            // 
            this.imgListSubjects.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgListSubjects.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListSubjects.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSubjects.ImageStream")));
            this.imgListSubjects.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelLoading
            // 
            this.labelLoading.AutoSize = true;
            this.labelLoading.BackColor = System.Drawing.Color.White;
            this.labelLoading.Location = new System.Drawing.Point(17, 54);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(157, 16);
            this.labelLoading.TabIndex = 0;
            this.labelLoading.Text = "Please wait while loading list...";
            // 
            // timerInitSubjects
            // 
            this.timerInitSubjects.Interval = 50;
            this.timerInitSubjects.Tick += new System.EventHandler(this.timerInitSubjects_Tick);

        }
		#endregion		
		
		/// <summary>
		/// Polls every 50 ms until the handle exists, then stops itself so InitSubjects runs once
		/// per Rebuild.
		/// </summary>
		private void timerInitSubjects_Tick(object sender, EventArgs e)
		{
			if (mHandelCreated) 
			{
				timerInitSubjects.Enabled = false;
				InitSubjects();            
			}
		}
				
		/// <summary>
		/// If nothing has been generated yet, the list is built immediately from whatever records
		/// are loaded, which may be none.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			mHandelCreated = true;
			if (!mGenerated)
				BuildList();
		}
		

		/// <summary>
		/// Keeps the loading label's visibility in step with the list's.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore (value);
			labelLoading.Visible = value;
		}		
	}
}
