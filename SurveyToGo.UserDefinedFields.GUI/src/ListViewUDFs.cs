/*
 * A details-mode WinForms list that loads user-defined field descriptors and shows them as rows,
 * with a value column when one question or instance is targeted. AsyncInit records the stores and
 * IDs, chooses the field type, shows a loading label and starts a timer. The timer's tick fetches
 * data through UDFManager on the UI thread, fills the rows through BuildList and then raises Ready
 * or Error. SetValue edits the selected row against the shared value collection and marks the list
 * dirty until Commit. A comparer sorts rows by the clicked column and flips direction when the
 * same column is clicked again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing;
using SurveyToGo.WebServices;

namespace SurveyToGo.UserDefinedFields.GUI
{

	public class ListViewUDFs : ListView
	{
		#region Events
		public delegate void UDFsEventHandler( UDFDescriptor[] inUDFs );
		public delegate void ErrorEventHandler( string inErrMsg );
		public event EventHandler Ready;
		public event ErrorEventHandler Error;

		protected void OnReady()
		{
			ToggleLabel( labelLoading, false );
			// The empty-list notice appears only when loading produced no rows.
			ToggleLabel( labelEmpty, ( Items.Count == 0 ) );

			if ( Ready != null )
			{
				Ready( this, EventArgs.Empty );
			}
		}

		protected void OnError( string inErrMsg )
		{
			// The loading label is reused to show the failure, so it stays visible in place of the
			// list.
			labelLoading.Text = "[ Error while retrieving user-defined fields. ]";
			ToggleLabel( labelLoading, true );
			ToggleLabel( labelEmpty, false );

			if ( Error != null )
			{
				Error( inErrMsg );
			}
		}
		#endregion

		#region Members
		protected ISurveyStoreFolder mFolderStore;
		protected ISurveyStoreSurvey mSurveyStore;

		protected bool mIncludeValues = false;
		protected eUDFFieldType mUDFFieldType = eUDFFieldType.euftNone;
		protected int mQuestionID = -1;
		protected decimal mInstanceID = new decimal(-1);
		protected UDFValueCollection mValues = null;
		protected UDFObjectSet mObjectSet;
		protected bool mDirty = false;

		private ColumnHeader mColHeadName;
		private ColumnHeader mColHeadType;
		private ColumnHeader mColHeadValType;
		private ColumnHeader mColHeadNullable;
		private ColumnHeader mColHeadScope;
		private ColumnHeader mColHeadValue;

		protected ListViewItemComparer mListViewItemComparer = new ListViewItemComparer();

		private System.Windows.Forms.Label labelLoading;
		private System.Windows.Forms.Label labelEmpty;
		private System.Windows.Forms.Timer timerLoad;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Lifecycle
		public ListViewUDFs( )
		{
			// This call is required by the WinForm Designer.
			InitializeComponent( );

			InitBase( );
			CreateColumns( );
		}
		#endregion

		#region Public Properties
		public bool IncludeValues
		{
			get
			{
				return mIncludeValues;
			}
			set
			{
				if ( mIncludeValues != value )
				{
					mIncludeValues = value;
				}
			}
		}

		public eUDFFieldType UDFFieldType
		{
			get
			{
				return mUDFFieldType;
			}
			set
			{
				if ( mUDFFieldType != value )
				{
					mUDFFieldType = value;
				}
			}
		}

		public int QuestionID
		{
			get
			{
				return mQuestionID;
			}
			set
			{
				if ( mQuestionID != value )
				{
					mQuestionID = value;
				}
			}
		}

		public decimal InstanceID
		{
			get
			{
				return mInstanceID;
			}
			set
			{
				if ( mInstanceID != value )
				{
					mInstanceID = value;
				}
			}
		}

		public bool IsDirty
		{
			get
			{
				return mDirty;
			}
		}
		#endregion

		#region View Management
		protected void InitBase( )
		{
			View = View.Details;
			AllowColumnReorder = true;
			HeaderStyle = ColumnHeaderStyle.Clickable;
			FullRowSelect = true;

			ListViewItemSorter = mListViewItemComparer;
			HideSelection = false;
		}

		/// <summary>
		/// The value column is created here but not added; BuildList adds or removes it depending
		/// on IncludeValues.
		/// </summary>
		protected void CreateColumns( )
		{
			mColHeadName = new ColumnHeader();
			mColHeadType = new ColumnHeader();
			mColHeadValType = new ColumnHeader();
			mColHeadNullable = new ColumnHeader();
			mColHeadScope = new ColumnHeader();
			mColHeadValue = new ColumnHeader();

			mColHeadName.Text = "Name";
			mColHeadType.Text = "Container";
			mColHeadValType.Text = "Type";
			mColHeadNullable.Text = "Nullable";
			mColHeadScope.Text = "Scope";
			mColHeadValue.Text = "Value";

			Columns.Add( mColHeadName );
			Columns.Add( mColHeadType );
			Columns.Add( mColHeadValType );
			Columns.Add( mColHeadNullable );
			Columns.Add( mColHeadScope );

			mColHeadName.Width = 100;
			mColHeadScope.Width = 100;
			Width = mColHeadName.Width + mColHeadType.Width + mColHeadValType.Width + mColHeadNullable.Width + mColHeadScope.Width;
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			// Gives the Name column whatever width the other visible columns leave. For example,
			// with Width 500, the other four columns totalling 260 and no value column, Name
			// becomes 240.
			mColHeadName.Width = ( Width - ( mColHeadType.Width + mColHeadValType.Width + mColHeadNullable.Width + mColHeadScope.Width + ( Columns.Contains( mColHeadValue ) ? mColHeadValue.Width : 0 ) ) );
		}

		protected override void OnColumnClick( ColumnClickEventArgs e )
		{
			base.OnColumnClick( e );

			mListViewItemComparer.ColIdx = e.Column;
			// Setting the sorter to a different object triggers a sort, so clearing it first makes
			// re-assigning the same comparer sort again with the new column or direction.
			ListViewItemSorter = null;
			ListViewItemSorter = mListViewItemComparer;
			// Clearing the sorter afterwards leaves the list unsorted for later inserts, such as
			// AddDescriptor, until the next header click.
			ListViewItemSorter = null;
		}
		#endregion

		#region Public Verbs
		public UDFDescriptor SelectedDescriptor
		{
			get
			{
				// Each of these selection accessors reads only the first selected row and returns
				// null when nothing is selected.
				if ( SelectedItems.Count <= 0 )
				{
					return null;
				}

				return ( (UDFListItem)SelectedItems[ 0 ] ).Descriptor;
			}
		}

		public UDFValue SelectedValue
		{
			get
			{
				if ( SelectedItems.Count <= 0 )
				{
					return null;
				}

				return ( (UDFListItem)SelectedItems[ 0 ] ).Value;
			}
		}

		public UDFListItem SelectedDescriptorItem
		{
			get
			{
				if ( SelectedItems.Count <= 0 )
				{
					return null;
				}

				return ( (UDFListItem)SelectedItems[ 0 ] );
			}
		}
		#endregion

		#region Designer Helpers
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
    		{
				if( components != null )
				{
					components.Dispose();
				}
		    }

		    base.Dispose( disposing );
		}

		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container();
			this.labelLoading = new System.Windows.Forms.Label();
			this.labelEmpty = new System.Windows.Forms.Label();
			this.timerLoad = new System.Windows.Forms.Timer(this.components);
			// 
			// labelLoading
			// 
			this.labelLoading.AutoSize = true;
			this.labelLoading.Location = new System.Drawing.Point(123, 17);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(172, 16);
			this.labelLoading.TabIndex = 0;
			this.labelLoading.Text = "[ Please wait while loading  list... ]";
			this.labelLoading.Visible = false;
			// 
			// labelEmpty
			// 
			this.labelEmpty.AutoSize = true;
			this.labelEmpty.Location = new System.Drawing.Point(17, 17);
			this.labelEmpty.Name = "labelEmpty";
			this.labelEmpty.Size = new System.Drawing.Size(190, 16);
			this.labelEmpty.TabIndex = 0;
			this.labelEmpty.Text = "[ No User-Defined fields are defined ]";
			this.labelEmpty.Visible = false;
			// 
			// timerLoad
			// 
			this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
		}
		#endregion

		#region Routines
		protected void ToggleLabel( Label inLabel, bool inVisible )
		{
			// The labels live in the parent's controls rather than the list's, so a parent must
			// exist before loading starts.
			if ( ! Parent.Controls.Contains( inLabel ) )
			{
				Parent.Controls.Add( inLabel );
			}

			// Places the label 30 pixels down and 10 right of the list's top-left corner;
			// BringToFront keeps it drawn over the list.
			inLabel.Location = Location;
			inLabel.Top = inLabel.Top + 30;
			inLabel.Left = inLabel.Left + 10;
			inLabel.BackColor = Color.White;
			inLabel.Visible = inVisible;
			inLabel.BringToFront();
		}

		public void AsyncInit( ISurveyStoreFolder inFolderStore, ISurveyStoreSurvey inSurveyStore, int inQuestionID, decimal inInstanceID )
		{
			mFolderStore = inFolderStore;
			mSurveyStore = inSurveyStore;
			mQuestionID = inQuestionID;
			mInstanceID = inInstanceID;

			// A question ID takes precedence over an instance ID; -1 means unset. When both are
			// -1, all descriptors are loaded without values.
			if ( mQuestionID != -1 )
			{
				mIncludeValues = true;
				mUDFFieldType = eUDFFieldType.Question;
			}
			else if ( mInstanceID != new decimal(-1) )
			{
				mIncludeValues = true;
				mUDFFieldType = eUDFFieldType.Instance;
			}
			else
			{
				mIncludeValues = false;
				mUDFFieldType = eUDFFieldType.euftNone;
			}

			labelLoading.Text = "[ Please wait while loading  list... ]";

			ToggleLabel( labelLoading, true );
			ToggleLabel( labelEmpty, false );

			// The actual load runs on the timer tick, so this call returns before any data is
			// fetched.
			timerLoad.Enabled = true;
		}

		public void AddDescriptor( UDFDescriptor inDescriptor )
		{
			UDFListItem lItem = new UDFListItem( inDescriptor );
			Items.Add( lItem );
			labelEmpty.Visible = false;
		}
		#endregion

		#region Event Handlers
		private void timerLoad_Tick( object sender, EventArgs e )
		{
			// Disabling first makes each AsyncInit produce a single load.
			timerLoad.Enabled = false;

			int lFolderID = ( mFolderStore != null ? mFolderStore.ID : -1 );
			Guid lSurveyID = ( mSurveyStore != null ? mSurveyStore.ID : Guid.Empty );

			//try to get the containing folder id for survey
			if ( mFolderStore == null && mSurveyStore != null )
			{
				// With only a survey store given, its parent folder supplies the folder ID for the
				// lookup.
				lFolderID = mSurveyStore.ParentFolder.ID;
			}

			try
			{
				UDFManager lManager = new UDFManager( null );

				//instance and question descriptors and values
				if ( mUDFFieldType == eUDFFieldType.euftNone )
				{
					mValues = null;
					UDFDescriptor[] lDescriptors = lManager.GetDescriptors( true, true, lSurveyID, lFolderID );
					BuildList( lDescriptors );
				}
				//instance or question descriptors and values
				else
				{
					mObjectSet = lManager.GetSetForSurvey( lSurveyID, lFolderID );
					BuildList( );
				}

				OnReady( );
			}
			catch( Exception exc )
			{
				// Any failure from the manager or from building rows ends up here; Ready is not
				// raised in that case.
				OnError( exc.Message );
			}
		}

		protected void BuildList( UDFDescriptor[] inFields )
		{
			Items.Clear( );

			if ( IncludeValues && ! Columns.Contains( mColHeadValue ) )
			{
				Columns.Add( mColHeadValue );
			}
			else if ( ! IncludeValues && Columns.Contains( mColHeadValue ) )
			{
				Columns.Remove( mColHeadValue );
			}

			// Re-fits the Name column after the value column was added or removed.
			OnSizeChanged( EventArgs.Empty );

			if ( inFields != null )
			{
				UDFListItem[] lItems = new UDFListItem[inFields.Length];
				UDFValue lValue = null;

				for ( int i = 0; i < inFields.Length; i++ )
				{
					lValue = null;

					// Each field takes the first value whose UDFID matches its ID, found by a
					// linear scan; fields without a match get a null value.
					if ( IncludeValues && mValues != null )
					{
						foreach ( UDFValue lUDFVal in mValues )
						{
							if ( lUDFVal.UDFID == inFields[ i ].ID )
							{
								lValue = lUDFVal;
								break;
							}
						}
					}

					lItems[ i ] = new UDFListItem( inFields[ i ], lValue );
				}

				if ( lItems.Length > 0 )
				{
					Items.AddRange( lItems );
				}
			}
		}

		protected void BuildList( )
		{
			UDFDescriptor[] lDescriptors = null;
			// Values are reset so a type other than Question or Instance yields descriptors with
			// no values.
			mValues = null;

			if ( mUDFFieldType == eUDFFieldType.Question )
			{
				lDescriptors = mObjectSet.QuestionDescriptors;

				if ( IncludeValues )
				{
					mValues = mObjectSet.GetQuestionValues( mQuestionID );
				}
			}
			else if ( mUDFFieldType == eUDFFieldType.Instance )
			{
				lDescriptors = mObjectSet.InstanceDescriptors;

				if ( IncludeValues )
				{
					mValues = mObjectSet.GetInstanceValues( mInstanceID );
				}
			}

			// A null descriptor array from the object set leaves the list cleared and empty.
			BuildList( lDescriptors );
		}
		#endregion

		#region Operations
		public void SetValue( object inValue )
		{
			// Ignored when values are not shown or no row is selected.
			if ( mIncludeValues )
			{
				UDFListItem lItem = SelectedDescriptorItem;

				if ( lItem != null )
				{
					lItem.SetValue( mValues, inValue );
					mDirty = true;
				}
			}
		}

		public void Commit( )
		{
			// Writes the object set before telling each row to commit, so rows commit only once
			// the set write has returned without throwing.
			mObjectSet.Set( );
			mDirty = false;

			foreach ( UDFListItem lItem in Items )
			{
				lItem.Commit( );
			}
		}
		#endregion
	}

	/// <summary>
	/// Orders UDFListItem rows by one column, delegating the comparison to the item; every object
	/// it compares must be a UDFListItem.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		protected int mColIdx;
		protected bool mAscending = true;

		public int Compare( object x, object y )
		{
			if ( mAscending )
			{
				return ( ( (UDFListItem)x ).Compare( (UDFListItem)y, mColIdx ) );
			}
			else
			{
				// Descending order is produced by swapping the arguments.
				return ( ( (UDFListItem)y ).Compare( (UDFListItem)x, mColIdx ) );
			}
		}

		public int ColIdx
		{
			set
			{
				// mColIdx starts at 0, so the first click on column 0 switches to descending,
				// while the first click on any other column keeps ascending.
				if ( mColIdx == value )
				{
					mAscending = ! mAscending;
				}

				mColIdx = value;
			}
			get
			{
				return mColIdx;
			}
		}
	}
}
