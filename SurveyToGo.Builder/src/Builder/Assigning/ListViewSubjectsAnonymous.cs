/*
 * Shows the anonymous executes of the current engine instance, fetched from the Assigner web
 * service, and lets the user add or edit them from the context menu. InitSubjects stores the
 * fetched array in mExecutes and reports any failure in a message box. BuildList turns that array
 * into AnonymousSubj rows under five columns, so it shows nothing until a fetch has succeeded.
 * NewSubject and EditSelected both open AnonymousSubjectForm and change the list only when the
 * dialog returns OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.Resources ;
using SurveyToGo.WebServices.Services.Assigner ;
using static SurveyToGo.WebServices.Assigner ;
using SurveyToGo.ServerClientEnums ;

namespace SurveyToGo.Builder.Assigning
{
	public class ListViewSubjectsAnonymous : ListViewSubjects
	{
		private System.Windows.Forms.MenuItem mitNew;
		private System.Windows.Forms.MenuItem mitProps;
		/// <summary>
		/// Result of the last fetch; it is null after a failed fetch, and then BuildList adds
		/// neither columns nor rows.
		/// </summary>
		protected ExecuteInfo[] mExecutes;

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}

		#region Constructors

		/// <summary>
		/// InitializeComponent must run before InitCtxtMenu, because InitCtxtMenu inserts and wires
		/// the menu items that InitializeComponent creates.
		/// </summary>
		public ListViewSubjectsAnonymous(bool inNotStarted, bool inAlreadyBegan, 
			bool inNotBeenNotified) : 
			base(inNotStarted, inAlreadyBegan, inNotBeenNotified)
		{
			InitializeComponent();
			InitCtxtMenu();		
		}

		public ListViewSubjectsAnonymous() : base()
		{
			InitializeComponent();
			InitCtxtMenu();		
		}

		/// <summary>
		/// Inserts New and Properties at positions 0 and 1 of the context menu, ahead of any items
		/// it already holds, and hooks their click handlers.
		/// </summary>
		protected void InitCtxtMenu()
		{
			ContextMenu.MenuItems.Add(0,mitNew);
			ContextMenu.MenuItems.Add(1,mitProps);

			mitNew.Click +=new EventHandler(mitNew_Click);
			mitProps.Click +=new EventHandler(mitProps_Click);
		}
	
		#endregion Constructors

		#region Class overrides

		/// <summary>
		/// Returns true only when the service returned an array. For a null result the message
		/// depends on the auth header: not authorized, not logged in (the server's own error text),
		/// or a generic error. A thrown exception shows its message instead. A box is shown only
		/// when a message was set.
		/// </summary>
		protected override bool InitSubjects()
		{
			mExecutes = null;
			string msg = String.Empty;
		
			try
			{
				mExecutes = SurveyToGo.WebServices.Assigner.Service.GetInstanceFreeSubjects(mEngine.InstanceID,
					SurveyToGo.ServerClientEnums.eSpeicalSubjStoreID.STGAnonymous.ToString(),1);				 

				if(mExecutes == null)
				{
					if(SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
					{
						msg = "You are not authorized to retrieve anonymous execute list";
					}
					else if(SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
					{
						msg = SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage;
					}
					else
					{
						msg = "Error while retrieving anonymous execute list";
					}
				}				
			}
			catch(Exception exc)
			{
				// Restores the default cursor before the message box appears.
				System.Windows.Forms.Cursor.Current = Cursors.Default ;
				msg = exc.Message;
			}
			
			if(msg != string.Empty)
			{
				MessageBox.Show(this,msg,"SurveyToGo");
			}

			return (mExecutes != null);
		}

		/// <summary>
		/// mNumAssigned is raised once per execute and is not reset here, so it adds to whatever
		/// value it already held; OnTotalsChanged runs even when mExecutes is null.
		/// </summary>
		protected override void BuildList(Hashtable inAssignedSubjects)
		{
			Items.Clear();
			Columns.Clear();

			if(mExecutes != null)
			{				
				Columns.Add("Exeucte Name",140,HorizontalAlignment.Left);	
				Columns.Add("Mailing List",140,HorizontalAlignment.Left);
				Columns.Add("Notifies",60,HorizontalAlignment.Left);
				Columns.Add("Date",80,HorizontalAlignment.Left);
				Columns.Add("Link",400,HorizontalAlignment.Left);
	
				// The link format is computed once and shared by every row.
				string linkFormat = GenerateLinkFormat(mEngine);
				AnonymousSubj[] oAnonymousSubj = new AnonymousSubj[mExecutes.Length];
				int i = 0;
				foreach(ExecuteInfo exInfo in mExecutes)
				{
					oAnonymousSubj[i] = new AnonymousSubj(exInfo,linkFormat);
					mNumAssigned++;
					i++;
				}			
	    
				Items.AddRange(oAnonymousSubj);
			}

			OnTotalsChanged();
		}
													
		/// <summary>
		/// The new row is added, counted and reported through OnModified only when the dialog
		/// returns OK; on Cancel the list is left unchanged.
		/// </summary>
		public override  void NewSubject()
		{
			string linkFormat = GenerateLinkFormat(mEngine);
			AnonymousSubj subj = new AnonymousSubj(linkFormat);
			AnonymousSubjectForm f = new AnonymousSubjectForm(subj);

			if(f.ShowDialog(this) == DialogResult.OK)
			{
				mNumAssigned++;
				Items.Add(subj);
				OnModified();
			}
		}

		#endregion Class overrides

		#region Event handlers

		protected override void OnCtxtMenuPopup()
		{
			// New is offered only when nothing is selected; Properties is offered only when
			// exactly one item is selected.
			mitNew.Visible = (SelectedItems.Count == 0);
			mitProps.Visible = (SelectedItems.Count == 1);
			base.OnCtxtMenuPopup();
		}

		private void mitNew_Click(object sender, EventArgs e)
		{
			NewSubject();
		}
				
		private void mitProps_Click(object sender, EventArgs e)
		{
			EditSelected();
		}
		#endregion Event handlers 

		#region Privates
		/// <summary>
		/// Acts only when exactly one row is selected; on OK, BuildItem is called on the same row
		/// object that the form edited.
		/// </summary>
		private void EditSelected()
		{
			if(SelectedItems.Count == 1)
			{
				AnonymousSubj subj = (AnonymousSubj) SelectedItems[0];
				AnonymousSubjectForm f = new AnonymousSubjectForm(subj);

				if(f.ShowDialog(this) == DialogResult.OK)
				{
					subj.BuildItem();
				}
			}
		}
		#endregion Privates

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mitNew			= new System.Windows.Forms.MenuItem();
			this.mitProps		= new System.Windows.Forms.MenuItem();

			this.mitNew.DefaultItem = true;
			this.mitNew.Index = 1;
			this.mitNew.Text = "New...";
			this.mitProps.Index = 2;
			this.mitProps.Text = "Properties...";

		}

		#endregion Component Designer generated code
	}
}
