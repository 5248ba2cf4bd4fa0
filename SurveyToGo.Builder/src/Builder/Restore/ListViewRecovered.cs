/*
 * Lists auto-backup survey files (*.srv) from a common storing folder in a checkable details list,
 * one row per file. Unchecked rows can be deleted from disk in one call. ListViewRecovered builds
 * the columns and rows when Init is called, and each row is a RecoveredItem. The item reads its
 * file name to get a survey ID and display name, and reads the file's last write time for the date
 * and time columns. Checking a row swaps its icon through OnItemCheck, except while the list is
 * being rebuilt. Init must run first, because DeleteUnChecked only walks rows that already exist.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using    SurveyToGo.ControlLib;
using    SurveyToGo.SurveyModel;

using    SurveyToGo.Storing;
using    SurveyToGo.RegistryServices;

namespace SurveyToGo.Builder.Restore
{
	/// <summary>
	/// Summary description for ListView.
	/// </summary>
	public class ListViewRecovered : System.Windows.Forms.ListView
	{
		/// <summary>
		/// True only while BuildList replaces the rows, so OnItemCheck does not pass check events
		/// raised during that time on to the items.
		/// </summary>
		protected bool mIgnoreCheckChange;

		private System.Windows.Forms.ImageList imgListSubjects;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ListViewRecovered()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// RecoveredItem uses image 0 of this list for unchecked rows and image 1 for checked
			// rows.
			SmallImageList = imgListSubjects;
			View = View.Details;
			MultiSelect = false;
			CheckBoxes = true;
			HideSelection = false;
		}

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

		
		public void Init()
		{
			BuildList();
		}

		protected void BuildList()
		{			
			mIgnoreCheckChange = true;
			// Clear current items
			this.Items.Clear();
			this.Columns.Clear();
			this.Columns.Add("Name", 140, HorizontalAlignment.Left);
			this.Columns.Add("Backup Date", 100, HorizontalAlignment.Left);
            this.Columns.Add("Backup Time", 90, HorizontalAlignment.Left);
			this.Columns.Add("Ever Saved?", 90, HorizontalAlignment.Left);

			string lsPath = RegServices.GetCommonStoringPath(eCommonPaths.AutoBackup);

			foreach (string lsEachSRF in Directory.GetFiles(lsPath, "*.srv"))
			{
				this.Items.Add(new RecoveredItem(lsEachSRF));
			}		
			mIgnoreCheckChange = false;
		}

		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			// ice.NewValue is the state about to be applied, so the icon changes before the
			// Checked property does.
			if (!mIgnoreCheckChange)
			{
				((RecoveredItem)(Items[ice.Index])).CheckWillChange(ice.NewValue == CheckState.Checked);				
			}
			base.OnItemCheck (ice);
		}

		public void DeleteUnChecked()
		{
			// Removal waits for a second pass, because removing from Items while the foreach walks
			// it would break the enumeration.
			ArrayList loToDelete = new ArrayList();
			foreach (RecoveredItem loEach in this.Items)
			{
				if (!loEach.Checked)
				{
					// The file is deleted before its row is removed. If File.Delete throws, the
					// exception leaves the method before the second loop, so no rows are removed
					// from the list.
					loEach.DeleteFile();					
					loToDelete.Add(loEach);
				}
			}

			foreach (RecoveredItem loEach in loToDelete)
			{
				this.Items.Remove(loEach);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListViewRecovered));
			this.imgListSubjects = new System.Windows.Forms.ImageList(this.components);
			// 
			// imgListSubjects
			// 
			this.imgListSubjects.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListSubjects.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListSubjects.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSubjects.ImageStream")));
			this.imgListSubjects.TransparentColor = System.Drawing.Color.Transparent;
		}
		#endregion								
	}

	/// <summary>
	/// One row per backup file, with these columns: survey name, last write date, last write time,
	/// and Yes/No for whether the survey was ever saved.
	/// </summary>
	public class RecoveredItem : ListViewItem
	{
		protected string mFullPath;		

		public RecoveredItem(string inFullPath)
		{		
			mFullPath = inFullPath;	
			BuildItem();						
		}

		public string FullPath
		{
			get {return mFullPath;}
		}

		public string SurveyName
		{
			get {return ExtractName();}
		}
		
		public Guid SurveyID
		{
			get {return ExtractID();}
		}

		public bool EverSaved
		{
			// Only true when the part of the file name before the first underscore parses as a
			// GUID; a file named "draft_x.srv" gives Guid.Empty, so it reads "No" and is named
			// "New Survey".
			get {return SurveyID != Guid.Empty;}
		}
		
		public void BuildItem()				
		{
			this.SubItems.Clear();

			// EverSaved and SurveyName each parse the file name again on every read, so building
			// one row parses it several times.
			string lsEverSaved = this.EverSaved ? "Yes" : "No";			
			
			this.Text = SurveyName;
			this.SubItems.Add(File.GetLastWriteTime(mFullPath).ToShortDateString());			
			this.SubItems.Add(File.GetLastWriteTime(mFullPath).ToShortTimeString());			
			this.SubItems.Add(lsEverSaved);
			
			ImageIndex = 0;
		}

		public void DeleteFile()
		{
			File.Delete(mFullPath);
		}

		protected string ExtractName()
		{
			string lsRes = "New Survey";

			string lsOnlyFile = Path.GetFileNameWithoutExtension(mFullPath);

			if (this.EverSaved)
			{				
				// Keeps everything after the first underscore, so "<guid>_My_Survey" gives
				// "My_Survey". With no underscore, IndexOf returns -1, +1 gives 0, and the whole
				// name (the GUID text itself) is shown.
				lsRes = 
					lsOnlyFile.Substring(lsOnlyFile.IndexOf("_")+1);
			}

			return lsRes;
		}

		protected Guid ExtractID()
		{
			Guid lcRes = Guid.Empty;
			
			string lsOnlyFile = Path.GetFileNameWithoutExtension(mFullPath);

			string[] laSplit = lsOnlyFile.Split('_');

			// Split always returns at least one element, so index 0 exists even when the name has
			// no underscore.
			string lsID = laSplit[0];

			try
			{
				// Text that is not a GUID raises FormatException, which is caught, so the result
				// stays Guid.Empty.
				lcRes = new Guid(lsID);
			}
			catch (FormatException lcEx)
			{
				lcEx.ToString();
			}

			return lcRes;
		}

		
		public void CheckWillChange(bool inNewValue)
		{			
			// Chooses the icon to match the ImageList order: 1 for checked, 0 for unchecked.
			ImageIndex = inNewValue ? 1 : 0;
		}	
	}	
}
