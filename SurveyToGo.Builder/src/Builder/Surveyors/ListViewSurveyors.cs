/*
 * A WinForms list control loads the surveyor assignment records for one instance from the Assigner
 * web service, shows each record as an item, and sends edited subject assignments back to the
 * service. Init must run first: it stores the instance ID, shows a loading label and calls
 * BuildList, which replaces every item. Each SurveyorItem wraps one record and gets its own
 * subject list from InitListView. Selecting a single item shows only that item's subject list, and
 * CommitChangesNew gathers records from all subject lists into one update call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Surveyors
{
	using System.Collections;

	public class ListViewSurveyors : System.Windows.Forms.ListView
	{
		private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelLoading;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListViewSurveyors));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelLoading = new System.Windows.Forms.Label();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelLoading
            // 
            this.labelLoading.Location = new System.Drawing.Point(463, 17);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.TabIndex = 0;
            this.labelLoading.Text = "Loading list...";
        }

		/// <summary>
		/// Returns null when no items or several items are selected, so callers get an item only
		/// for a single selection.
		/// </summary>
		public SurveyorItem SelectedItem
		{
			get
			{
				if (SelectedItems.Count != 1)
					return null;
				return (SurveyorItem)SelectedItems[0];
			}
		}

		protected bool mNoticeCheckChange = true;
		/// <summary>
		/// Stays -1 until Init stores the instance the list is loaded for.
		/// </summary>
		protected decimal mInstanceID = -1;

		public ListViewSurveyors()
		{
			InitializeComponent();

			SmallImageList = imageList1;
			CheckBoxes = false;
			View = View.List;
		}

		public void Init(decimal inInstanceID)
		{
			mInstanceID = inInstanceID;

			labelLoading.Visible = true;
			labelLoading.Text = "Loading list...";
			// The label is attached only on the first Init, as a sibling on the list's parent
			// placed 5 pixels in from the list's top-left corner, so it is drawn over the list.
			if (labelLoading.Parent == null)
			{
				labelLoading.Parent = Parent;
				labelLoading.Left = Left+5;
				labelLoading.Top = Top+5;
			}

			if (BuildList())
			{
				labelLoading.Visible = false;
			}
			else
			{
				labelLoading.Text = "Error loading surveyors list.";
			}
			CheckBoxes = false;
		}

		/// <summary>
		/// Items are cleared before the fetch, so on any failure the list is left empty. Returns
		/// true only when the service returned a non-null array. A null result or an exception
		/// shows a message box with the reason and returns false.
		/// </summary>
		protected bool BuildList()
		{
			bool retVal = false;

			Items.Clear();

			Cursor.Current = Cursors.WaitCursor;

			WebServices.Services.Assigner.SurveyorAssigningRecord[] _records = null;
			string alertStr = String.Empty;
			try
			{
				_records = WebServices.Assigner.Service.GetSurveyorAssigingFromVIEW(mInstanceID);

				// A null result counts as failure. The auth header picks the message: not
				// authorized, not logged in (the service's own error text), or a generic error.
				if (_records == null)
				{
					if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
						alertStr = "You are not authorized to retrieve surveyors list";
					else if (WebServices.Assigner.AuthInfoHeader.NotLoggedin)
						alertStr = WebServices.Assigner.AuthInfoHeader.ErrorMessage;
					else
						alertStr = "Error while retrieving surveyors list";
				}
				else
				{
					mNoticeCheckChange = false;
					SurveyorItem [] items =new SurveyorItem[_records.Length];
					int i = 0;
					foreach (WebServices.Services.Assigner.SurveyorAssigningRecord rec in _records)
					{
						// Each record is stamped with this list's instance ID before it is
						// wrapped, so every item's record carries it.
						rec.InstanceID = mInstanceID;
						SurveyorItem item = new SurveyorItem(rec);
						items[i] = item;
						i++;
					}
					Items.AddRange(items);

					retVal = true;
					mNoticeCheckChange = true;
				}
			}
			catch (Exception ex)
			{
				alertStr = ex.Message;
			}

			// Reached on every path, because exceptions are caught above, so the wait cursor is
			// always reset here.
			Cursor.Current = Cursors.Default;
			if (!retVal)
				MessageBox.Show(this, alertStr, "SurveyToGo");

			return retVal;
		}

		/// <summary>
		/// Every item must have had InitListView called first, because each item's subject list is
		/// used here. All subject lists append to one shared ArrayList. If nothing was appended,
		/// the method returns true without calling the service or showing a message. Otherwise one
		/// update call is made, and its outcome is shown: success without an icon, failure with the
		/// error icon.
		/// </summary>
		public bool CommitChangesNew()
		{
			bool retVal = false;

			Cursor.Current = Cursors.WaitCursor;

			ArrayList alSurveyorSubjectAssignings = new ArrayList();
			foreach(SurveyorItem item in Items)
			{
				item.ListViewSubjects.CommitChanges(alSurveyorSubjectAssignings);
			}

			string alertStr = String.Empty;

			if (alSurveyorSubjectAssignings.Count > 0)
			{
				WebServices.Services.Assigner.SurveyorSubjectAssigningRecord[] surveyorSubjectAssignings = 
					(WebServices.Services.Assigner.SurveyorSubjectAssigningRecord[])alSurveyorSubjectAssignings.ToArray(
							typeof(WebServices.Services.Assigner.SurveyorSubjectAssigningRecord)
					);
				try
				{
					if (!WebServices.Assigner.Service.UpdateSurveyorSubjectAssigings(surveyorSubjectAssignings))
					{
						if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
							alertStr = "You are not authorized to modify surveyors assignments for this survey.";
						else if (WebServices.Assigner.AuthInfoHeader.NotLoggedin)
							alertStr = WebServices.Assigner.AuthInfoHeader.ErrorMessage;
						else
							alertStr = "Error while modifying surveyors assignments.";
					}
					else
					{
						alertStr = "Surveyors list was modified successfuly!";
						retVal = true;
					}
				}
				catch (Exception ex)
				{
					alertStr = ex.Message;
				}
				Cursor.Current = Cursors.Default;
				if (alertStr != String.Empty)
					MessageBox.Show(this, 
									alertStr, 
									"SurveyToGo", 
									MessageBoxButtons.OK,
									retVal ? MessageBoxIcon.None : MessageBoxIcon.Error);
			}
			else
			{
				retVal = true;
			}
			
			return retVal;
		}

		/// <summary>
		/// When exactly one item is selected, only that item's subject list is made visible. When
		/// none or several are selected, visibility is left as it was.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);

			if (SelectedItems.Count != 1)
				return;

			foreach (SurveyorItem item in Items)
			{
				item.ListViewSubjects.Visible = (item == SelectedItems[0]);
			}
		}

		public void ModifySelectedAssignment()
		{
			if (SelectedItem != null)
				SelectedItem.ListViewSubjects.Modify();
		}
	}

	/// <summary>
	/// A list item that wraps one assigning record. Its text is the record's GroupName, and it
	/// shows image 1 when IsUser is set and image 0 otherwise. UserName and UserID read the
	/// record's group fields. The item owns the subject list that InitListView creates, and
	/// StatusChanged reads that list, so StatusChanged needs InitListView to have run.
	/// </summary>
	public class SurveyorItem : ListViewItem
	{
		WebServices.Services.Assigner.SurveyorAssigningRecord mRecord;
		ListViewSubjectHeaders mListViewSubjects;

		public string UserName
		{
			get
			{
				return mRecord.GroupName;
			}
		}

		public string UserID
		{
			get
			{
				return mRecord.GroupID;
			}
		}

		public bool IsUser
		{
			get
			{
				return mRecord.IsUser;
			}
		}
		
		public SurveyorItem(WebServices.Services.Assigner.SurveyorAssigningRecord inRecord)
		{
			mRecord = inRecord;
			UpdateItem();
		}

		public void UpdateItem()
		{
			Text = mRecord.GroupName;
			ImageIndex = mRecord.IsUser ? 1 : 0;
		}

		public WebServices.Services.Assigner.SurveyorAssigningRecord Record
		{
			get
			{
				return mRecord;
			}
		}

		public ListViewSubjectHeaders ListViewSubjects
		{
			get
			{
				return mListViewSubjects;
			}
		}

		/// <summary>
		/// Each call creates a new subject list. The list fills the parent's client width and
		/// reaches from its Top down to the parent's full Height, then it is initialized with the
		/// engine and this item's record.
		/// </summary>
		public void InitListView(SurveyEngine inEngine, Control inParent)
		{
			mListViewSubjects = new ListViewSubjectHeaders();
			mListViewSubjects.Parent = inParent;
			mListViewSubjects.Width = inParent.ClientSize.Width;
			mListViewSubjects.Height = inParent.Height - mListViewSubjects.Top;
			
			mListViewSubjects.Init(inEngine, mRecord);
		}

		public void Commit(decimal inInstanceID)
		{
		}

		public bool StatusChanged
		{
			get
			{
				return mListViewSubjects.WasModified;
			}
		}
	}
}
