/*
 * A WinForms control that lists each column of an imported DataSet's "Data" table as a checkable
 * row, lets the operator edit each field's properties in a dialog, and then builds a new typed
 * table from the checked columns. Init(DataSet) guesses each field's settings from its column name
 * and hands them to Init(DataSet, HeaderItem[]), which sets Data and fills the list. ValidateTable
 * runs ConvertToData, which keeps only checked columns, requires exactly one user tag as the
 * primary key, and copies the rows in. When a name field is missing or a tag value repeats, the
 * caller-supplied agreement handler decides whether to go on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.SMC.SubjectStoreManager;
using SurveyToGo.ClientInterface;

namespace CommonControls.Operations
{
	public class HeaderItemsList : UserControl
	{

		#region windows common funcs

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvwHeader;
		private System.Windows.Forms.ColumnHeader colhName;
		private System.Windows.Forms.ColumnHeader colhCodeName;
		private System.Windows.Forms.ColumnHeader colhType;
		private System.Windows.Forms.ColumnHeader colhNotifyType;
		private System.Windows.Forms.ColumnHeader colhTag;
		private System.Windows.Forms.ColumnHeader colhisName;
       #endregion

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



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvwHeader = new System.Windows.Forms.ListView();
			this.colhName = new System.Windows.Forms.ColumnHeader();
			this.colhCodeName = new System.Windows.Forms.ColumnHeader();
			this.colhType = new System.Windows.Forms.ColumnHeader();
			this.colhNotifyType = new System.Windows.Forms.ColumnHeader();
			this.colhTag = new System.Windows.Forms.ColumnHeader();
			this.colhisName = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvwHeader
			// 
			this.lvwHeader.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lvwHeader.CheckBoxes = true;
			this.lvwHeader.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colhName,
            this.colhCodeName,
            this.colhType,
            this.colhNotifyType,
            this.colhTag,
            this.colhisName});
			this.lvwHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwHeader.FullRowSelect = true;
			this.lvwHeader.GridLines = true;
			this.lvwHeader.Location = new System.Drawing.Point(0, 0);
			this.lvwHeader.Name = "lvwHeader";
			this.lvwHeader.Size = new System.Drawing.Size(478, 352);
			this.lvwHeader.TabIndex = 16;
			this.lvwHeader.UseCompatibleStateImageBehavior = false;
			this.lvwHeader.View = System.Windows.Forms.View.Details;
			this.lvwHeader.ItemActivate += new System.EventHandler(this.lvwHeader_ItemActivate);
			// 
			// colhName
			// 
			this.colhName.Text = "Name";
			this.colhName.Width = 123;
			// 
			// colhCodeName
			// 
			this.colhCodeName.Text = "Code Name";
			this.colhCodeName.Width = 124;
			// 
			// colhType
			// 
			this.colhType.Text = "Field Type";
			this.colhType.Width = 86;
			// 
			// colhNotifyType
			// 
			this.colhNotifyType.Text = "Notify Field";
			this.colhNotifyType.Width = 75;
			// 
			// colhTag
			// 
			this.colhTag.Text = "Is User Tag";
			this.colhTag.Width = 89;
			// 
			// colhisName
			// 
			this.colhisName.Text = "Is Name";
			this.colhisName.Width = 80;
			// 
			// HeaderItemsList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lvwHeader);
			this.Name = "HeaderItemsList";
			this.Size = new System.Drawing.Size(478, 352);
			this.ResumeLayout(false);

		}
		#endregion




		/// <summary>
		/// Not shown in the designer or serialized; reads and writes the list view's checkbox mode
		/// directly.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool ShowCheckboxes
		{
			get
			{
				return lvwHeader.CheckBoxes;
			}
			set
			{
				lvwHeader.CheckBoxes = value;
			}
		}

		// edit ability
		private eEditMask mEditMask = eEditMask.All;

		/// <summary>
		/// Defaults to eEditMask.All and is passed unchanged to the field editing dialog on each
		/// edit.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public eEditMask EditMask
		{
			get
			{
				return mEditMask;
			}
			set
			{
				mEditMask = value;
			}
		}

		/// <summary>
		/// Store kind, passed to the edit dialog; ConvertToData also checks it to require a numeric
		/// user tag for Locations stores.
		/// </summary>
		private eStoreType mStoreType;
		[System.ComponentModel.Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public eStoreType StoreType
		{
			get
			{
				return mStoreType;
			}
			set
			{
				mStoreType = value;
			}
		}

		public HeaderItemsList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
         // The location properties are fetched once here and reused for every edit dialog this
         // control opens.
         mLocationProps = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.LocationPropsManager.GetLocationProps();
		}

		public void Init( DataSet inDataSet )
		{
			if (inDataSet != null) 
			{
				int count = inDataSet.Tables[0].Columns.Count;
				HeaderItem[] header = new HeaderItem[count];
				bool tag = false;
				bool name = false;
				bool mail = false;
				for (int i = 0; i < count; i++) 
				{
					header[i] = new HeaderItem();
					header[i].name = inDataSet.Tables["Data"].Columns[i].ColumnName;
					header[i].codeName = SubjStoreUtils.CreateFieldName(i, inDataSet.Tables["Data"].Columns[i].ColumnName);
					// Once a column has been guessed as mail, every later column gets None, so at
					// most the first matching column is marked Mail.
					if(mail) 
					{
						header[i].notify = (uint)NotifyType.None;
					}
					else 
					{
						if((mail = SubjStoreUtils.GuessMail(header[i].name))) 
							header[i].notify = (uint)NotifyType.Mail;
						else
							header[i].notify = (uint)NotifyType.None;
					}
					// Short-circuit evaluation means that after the first match, GuessTag is no
					// longer called. If columns 1 and 3 both match, only column 1 gets isTag.
					header[i].isTag = !tag && (tag = SubjStoreUtils.GuessTag(header[i].name));
					header[i].isName = !name && (name = SubjStoreUtils.GuessName(header[i].name));
					// Only double columns become Number; every other data type, including integer
					// types, is treated as String.
					header[i].type = (inDataSet.Tables[0].Columns[i].DataType == typeof(double)) ? FieldType.Number : FieldType.String;
				}
				Init(inDataSet, header);
			} else {
				Init(null, null);
			}
		}

		/// <summary>
		/// Collects the nonzero PropIDs of every list item, checked or not, for the edit dialog.
		/// </summary>
		private int [] GetUsedPropIDs() 
		{
			System.Collections.Generic.List<int> lst = new System.Collections.Generic.List<int>();
			foreach(HeaderListItem item in lvwHeader.Items) 
			{
				HeaderItem hi = item.Item;
				if(hi != null && hi.PropID > 0) 
				{
					lst.Add(hi.PropID);
				}
			}
			return lst.ToArray();
		}

		#region Fields, Properties and Events

		private System.Data.DataSet mData;
		public System.Data.DataSet Data 
		{
			get 
			{
				return mData;
			}
			set 
			{
				// DataChanged fires before the list is cleared, and the list is cleared only for
				// null; a non-null value leaves existing rows in place.
				mData = value;
				if(DataChanged != null) 
				{
					DataChanged(this, EventArgs.Empty);
				}
				if(mData == null) 
				{
					lvwHeader.Items.Clear();
				}
			}
		}

		public event System.EventHandler DataChanged;

		#endregion

		private SurveyToGo.ClientInterface.ILocationPropInfo[] mLocationProps;

		/// <summary>
		/// A list row bound to one HeaderItem; the five empty subitems make indices 1 to 5 exist
		/// for the other columns.
		/// </summary>
		public class HeaderListItem : ListViewItem 
		{
			
			
			private HeaderItem mItem;

			public HeaderListItem(HeaderItem inItem) 
			{
				mItem = inItem;
				// New rows start checked, so every column is kept unless the operator unchecks it.
				Checked = true;
				SubItems.Add("");
				SubItems.Add("");
				SubItems.Add("");
				SubItems.Add("");
				SubItems.Add("");
				Refresh();
			}

			/// <summary>
			/// Redraws all six cells from the wrapped HeaderItem; EditItem calls it after the
			/// dialog returns OK.
			/// </summary>
			public void Refresh() 
			{
				Text = mItem.name;
				SubItems[1].Text = mItem.codeName;
				SubItems[2].Text = mItem.type.ToString();
				SubItems[3].Text = ((NotifyType.eNotifyTag)mItem.notify).ToString();
				SubItems[4].Text = mItem.isTag.ToString();
				SubItems[5].Text = mItem.isName.ToString();
			}

			public HeaderItem Item 
			{
				get 
				{
					return mItem;
				}
			}
		}

		/// <summary>
		/// Row i is paired with inHeader[i], so inHeader needs at least as many entries as the
		/// "Data" table has columns. A null DataSet clears the list through the Data setter.
		/// </summary>
		public void Init(System.Data.DataSet inDataSet, HeaderItem[] inHeader) 
		{
			Data = inDataSet;
			if(mData != null) 
			{
				for (int i = 0; i < inDataSet.Tables["Data"].Columns.Count; i++)
				{
					lvwHeader.Items.Add(new HeaderListItem(inHeader[i]));
				}
			}
		}

		public bool ValidateTable(out string outErrorText) 
		{
			System.Data.DataSet ds;
			HeaderItem[] hi;
			return ValidateTable(out ds, out hi, out outErrorText);
		}

		public delegate bool GetUserAgrementHandler(string inMessage);

		#region Fields & Properties

		private GetUserAgrementHandler mUserAgreeHandler;

		public GetUserAgrementHandler UserAgreeHandler
		{
			get
			{
				return mUserAgreeHandler;
			}
			set
			{
				mUserAgreeHandler = value;
			}
		}

		#endregion

		/// <summary>
		/// With no handler set, this returns false, so every question counts as a refusal.
		/// </summary>
		private bool GetUserAgreement(string inMessage) 
		{
			bool ret = false;
			if(mUserAgreeHandler != null) 
			{
				ret = mUserAgreeHandler(inMessage);
			}
			return ret;
		}

		public bool ValidateTable(out System.Data.DataSet outDS, out HeaderItem[] outHeader, out string outErrorText) 
		{
			bool ret = false;
			outErrorText = string.Empty;
			// ConvertToData replaces outErrorText, and it returns null on any failure.
			outDS = ConvertToData(out outHeader, out outErrorText);
			if(outDS != null) 
			{
				ret = true;
				// check that a name exists
				bool bNameExists = false;
				for(int i = 0; !bNameExists && i < outHeader.Length; i++) 
				{
					bNameExists = outHeader[i].isName;
				}
				// requirement: store should have a name
				if(!bNameExists && !(ret = GetUserAgreement("Store doesn't contain name. Is that OK???"))) 
				{
					// Reached only when no field is marked as name and the user declined; ret is
					// false from the assignment above.
					outErrorText = "Store does not contain name";
				}
			}
			return ret;
		}

		/// <summary>
		/// just get all the data from the header and generate a new table from the items that are checked
		/// and set their type
		/// </summary>
		private System.Data.DataSet ConvertToData(out HeaderItem[] outHeader, out string outError) 
		{
			// Clone copies the schema without rows, which is why column types can be changed
			// below.
			System.Data.DataSet ds = mData.Clone();
			outError = string.Empty;
			System.Data.DataSet ret = null;
			System.Data.DataTable dst = ds.Tables["Data"];
			HeaderItem hi;
			HeaderItem [] hia = new HeaderItem[lvwHeader.CheckedIndices.Count];
			int [] map = new int[lvwHeader.CheckedIndices.Count];
			// Columns are walked from the last one down and idx counts down, so map and hia end in
			// ascending column order. With 5 columns and 0, 2 and 4 checked, map becomes {0, 2,
			// 4}. Removing from the end keeps index i valid for both the list and the remaining
			// columns.
			int idx = lvwHeader.CheckedIndices.Count - 1;
			int tag = -1;
			System.Data.DataRow newRow;
			bool fOk = false;
			bool fError = false;
			System.Data.DataRowCollection rows = null;
			outHeader = null;
			try 
			{
				// delete all unchecked items and their values in the rows
				for (int i = dst.Columns.Count - 1; i >= 0; i--) 
				{
					if (lvwHeader.CheckedIndices.Contains(i)) 
					{
						// save the order of checked items for later manipulating
						map[idx] = i;
						hi = ((HeaderListItem)lvwHeader.Items[i]).Item;
						hia[idx] = hi;
						dst.Columns[i].DataType = hi.type.Type;
						dst.Columns[i].ColumnName = hi.codeName;
						if (hi.isTag) 
						{
							if(mStoreType == eStoreType.Locations && hi.type.Value != (FieldType.eFieldType)FieldType.Number) 
							{
								throw new Exception("You can only use a number as a user tag");
							}
							// tag holds the column's position in the new, compacted table, not its
							// original index.
							if (tag == -1) 
							{
								tag = idx;
							}
							else 
							{
								throw new Exception("Only one user tag can be defined");
							}
						}						
						idx--;
					}
					else
						dst.Columns.RemoveAt(i);
				}
				if (tag != -1) 
				{
					// With the tag as primary key, Rows.Add throws ConstraintException for a
					// repeated tag value.
					dst.PrimaryKey = new DataColumn[] {dst.Columns[tag]};
				}
				else 
				{
					throw new Exception("No user tag defined");
				}
				// check if the user tag is filled in for all items
				rows = mData.Tables[0].Rows;
				for (int j = 0; j < rows.Count && !fError; j++) 
				{ 
					newRow = dst.NewRow();
					// copy the values from old row into the new row, according to the map
					for (int i = 0; i < map.Length && !fError; i++) 
					{
						// A null or empty tag cell (DBNull prints as empty) stops all copying. The
						// reported cell is the 1-based row and the tag's position in the new
						// table.
						if ( i == tag && ( rows[j][map[i]] == null || rows[j][map[i]].ToString() == string.Empty ) ) 
						{
							outError = "Table fields integrity Check Failed!\nReason: There is a missing value in cell (" + (j + 1) + "," + (tag + 1) + ")";
							fError = true;
						}
						if( !fError ) 
						{
							// Values that don't fit the new column type throw here, and the
							// catches below report them.
							newRow[i] = rows[j][map[i]];
						}
					}
					try 
					{
						if ( !fError ) 
						{
							dst.Rows.Add(newRow);
						}
					}
					catch ( ConstraintException ex ) 
					{
						string str = "Table fields integrity Check Failed!\nReason: " + ex.Message;
						// If the user agrees, the duplicate row is skipped and copying continues;
						// otherwise the run stops with this message.
						if (!GetUserAgreement(str + "\nPress Yes to continue the process (Will not insert the repeating subject).\nPress No to fix the file.")) 
						{
							fError = true;
							outError = str;
						}
					}
				}
				fOk = !fError;
			}
			catch (ArgumentException exc) 
			{
				// Every failure, including the user tag exceptions thrown above, ends here with
				// fOk still false and a null result.
				outError = "Table fields integrity Check Failed!\nReason: " + exc.Message;
			}
			catch (InvalidCastException exc) 
			{
				outError = "Table fields integrity Check Failed!\nReason: " + exc.Message;
			}
			catch (NoNullAllowedException exc) 
			{
				outError = "Table fields integrity Check Failed!\nReason: " + exc.Message;
			}
			catch (Exception ex) 
			{
				outError = "Table fields integrity Check Failed!\nReason: " + ex.Message;
			}
			// The table and header are handed out only on full success; otherwise outHeader stays
			// null.
			if (fOk) 
			{
				try 
				{ 
					outHeader = hia; 
					ret = ds;
				} 
				catch (Exception ex) 
				{
					outError = ex.Message;
				}
			}
			return ret;
		}

		private void lvwHeader_ItemActivate(object sender, EventArgs e)
		{
			// One-click activation opens the editor for the first selected row.
			if (lvwHeader.SelectedItems.Count > 0) 
			{
				HeaderListItem hli = (HeaderListItem)lvwHeader.SelectedItems[0];
				EditItem(hli);
			}
		}

		private void EditItem(HeaderListItem inItem) 
		{
			// If the dialog returns OK, the row is redrawn from its HeaderItem.
			EditFieldProps dlg = new EditFieldProps(inItem.Item, mStoreType, mEditMask, mLocationProps, GetUsedPropIDs());
			try 
			{
				if(dlg.ShowDialog() == DialogResult.OK) 
				{
					inItem.Refresh();
				}
			}
			catch ( Exception exc ) 
			{
				// Exceptions from the dialog are caught and discarded, and the row is not
				// refreshed.
				exc.ToString();
			}
		}

		/// <summary>
		/// Goes through the Data setter, so DataChanged fires and the list is emptied.
		/// </summary>
		internal void Clear() 
		{
			DataSet ds = null;
			Data = ds;
		}
	}
}
