/*
 * Provides a ListView base whose right-click menu offers New, Refresh, Delete and Properties, each
 * routed to a virtual method a subclass overrides. Init clears the list through RefreshList.
 * Delete runs only after a Yes/No confirmation showing DeleteText. Just before the menu opens, the
 * popup handler shows each item according to the selection count, the Has* flags and ReadOnly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// Summary description for ListViewSpecial.
	/// </summary>
	public class ListViewSpecial : System.Windows.Forms.ListView
	{
		private System.Windows.Forms.ContextMenu ctxtMenuLists;
		private System.Windows.Forms.MenuItem mitNew;
		private System.Windows.Forms.MenuItem mitRefresh;
		private System.Windows.Forms.MenuItem mitDelete;
		private System.Windows.Forms.MenuItem mitProperties;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// When true, the popup handler hides all four menu items, whatever is selected.
		/// </summary>
		private bool mReadOnly;
		public bool ReadOnly 
		{
			get {return mReadOnly;}
			set {mReadOnly = value;}
		}

		public ListViewSpecial()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		public void Init() 
		{
			RefreshList();
		}

		/// <summary>
		/// The base version only clears Items, and both Init and the Refresh menu item call it.
		/// </summary>
		public virtual void RefreshList() 
		{
			this.Items.Clear();
		}

		public virtual void DeleteSelected() 
		{

		}

		public virtual void NewItem()
		{

		}

		public virtual void ShowProperties()
		{

		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.ctxtMenuLists = new System.Windows.Forms.ContextMenu();
			this.mitNew = new System.Windows.Forms.MenuItem();
			this.mitRefresh = new System.Windows.Forms.MenuItem();
			this.mitDelete = new System.Windows.Forms.MenuItem();
			this.mitProperties = new System.Windows.Forms.MenuItem();

			this.ctxtMenuLists.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.mitNew,
																						   this.mitRefresh,
																						   this.mitDelete,
																						   this.mitProperties});
			this.ctxtMenuLists.Popup += new System.EventHandler(this.ctxtMenuLists_Popup);

			this.mitNew.Index = 0;
			this.mitNew.Text = "New...";
			this.mitNew.Click += new System.EventHandler(this.mitNew_Click);
			this.mitRefresh.Index = 1;
			this.mitRefresh.Text = "Refresh";
			this.mitRefresh.Click += new System.EventHandler(this.mitRefresh_Click);
			this.mitDelete.Index = 2;
			this.mitDelete.Text = "Delete";
			this.mitDelete.Click += new System.EventHandler(this.mitDelete_Click);
			this.mitProperties.Index = 3;
			this.mitProperties.Text = "Properties";
			this.mitProperties.Click += new System.EventHandler(this.mitProperties_Click);

			this.ContextMenu = ctxtMenuLists;
		}

		#endregion

		private void mitNew_Click(object sender, System.EventArgs e)
		{
			NewItem();
		}

		private void mitRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshList();
		}

		private void mitDelete_Click(object sender, System.EventArgs e)
		{
			// DeleteSelected runs only when the user answers Yes, and No leaves the selection as
			// it was.
			if (MessageBox.Show(this, DeleteText, "SurveyToGo", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
			{
				DeleteSelected();
			}
		}

		private void mitProperties_Click(object sender, System.EventArgs e)
		{
			ShowProperties();
		}

		protected void ctxtMenuLists_Popup(object sender, System.EventArgs e)
		{
			// Example: with two items selected, only Delete can appear (if HasDelete), because New
			// and Refresh need zero selected and Properties needs exactly one.
			int iNumSel = this.SelectedItems.Count;

			this.mitDelete.Visible = (iNumSel > 0 && HasDelete && !ReadOnly);
			this.mitNew.Visible = (iNumSel == 0 && HasNew && !ReadOnly);
			this.mitRefresh.Visible = (iNumSel == 0 && !ReadOnly);
			this.mitProperties.Visible = (iNumSel == 1 && HasProperties && !ReadOnly);

		}

		public virtual bool HasNew 
		{
			get 
			{
				return true;
			}
		}

		public virtual bool HasProperties 
		{
			get 
			{
				return true;
			}
		}


		/// <summary>
		/// Defaults to false, so Delete stays hidden unless a subclass overrides this.
		/// </summary>
		public virtual bool HasDelete 
		{
			get 
			{
				return false;
			}
		}

		public  virtual string DeleteText 
		{
			get 
			{
				return "Are you sure you wanted to permanently delete the selected item(s) from the system?";
			}
		}

	}

}
