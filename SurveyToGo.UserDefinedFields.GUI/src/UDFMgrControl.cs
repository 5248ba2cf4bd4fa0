/*
 * A user control that lists user-defined field descriptors in a ListViewUDFs and, when that list
 * includes values, lets the user edit the value of the selected field. The toolbar's Add and
 * Delete buttons change descriptors through a new UDFManager before the list is updated. The
 * toolbar stays disabled from Load until the list raises Ready, and the list gets its stores and
 * IDs only through AsyncInit. Value edits go to the list through SetValue and are passed on only
 * by Commit. UpdateModifyPanel rebuilds the value editor after every selection, edit or commit.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.UserDefinedFields.GUI;
using SurveyToGo.ControlLib;
using SurveyToGo.Storing;
using SurveyToGo.WebServices;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.UserDefinedFields.GUI
{
	public class UDFMgrControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Kept by AsyncInit so that AddNewDescriptor can pass both stores to UDFForm.
		/// </summary>
		protected ISurveyStoreSurvey mSurveyStore;
		protected ISurveyStoreFolder mFolderStore;

		/// <summary>
		/// Holds the last dialog opened by AddNewDescriptor; its Descriptor is read after the
		/// dialog closes with OK.
		/// </summary>
		protected UDFForm mUDFForm;

		/// <summary>
		/// Taken from the list, so it reports only the changes the list tracks.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return listViewUDFs.IsDirty;
			}
		}
		#region " Designer Generated Properties "

		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.ToolBar tlbListCommands;
		private System.Windows.Forms.ToolBarButton tbtAdd;
		private System.Windows.Forms.ToolBarButton tbtDelete;
		private System.Windows.Forms.ImageList imlToolBar;
		private ListViewUDFs listViewUDFs;
		private System.Windows.Forms.Panel panelModifyValues;
		private System.Windows.Forms.DateTimePicker mValDatePicker;
		private SurveyToGo.ControlLib.NumEdit mValNumEdit;
		private System.Windows.Forms.TextBox mValTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonSetValue;
		private System.Windows.Forms.Button buttonSetNull;
		private System.Windows.Forms.CheckBox mValCheckBox;
		private System.Windows.Forms.Button buttonCommit;
		private System.ComponentModel.IContainer components;
		
		#endregion

		#region " Constructors and Destructors "

		// This call is required by the Windows.Forms Designer.
		public UDFMgrControl()
		{
			InitializeComponent();
		}

		// UserControl overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region " Initialization Methods "
		// NOTE: The following procedure is required by the Windows.Forms Designer
		// It can be modified using the Windows.Forms Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UDFMgrControl));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.tlbListCommands = new System.Windows.Forms.ToolBar();
			this.tbtAdd = new System.Windows.Forms.ToolBarButton();
			this.tbtDelete = new System.Windows.Forms.ToolBarButton();
			this.imlToolBar = new System.Windows.Forms.ImageList(this.components);
			this.listViewUDFs = new SurveyToGo.UserDefinedFields.GUI.ListViewUDFs();
			this.panelModifyValues = new System.Windows.Forms.Panel();
			this.buttonCommit = new System.Windows.Forms.Button();
			this.mValCheckBox = new System.Windows.Forms.CheckBox();
			this.buttonSetNull = new System.Windows.Forms.Button();
			this.buttonSetValue = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.mValTextBox = new System.Windows.Forms.TextBox();
			this.mValNumEdit = new SurveyToGo.ControlLib.NumEdit();
			this.mValDatePicker = new System.Windows.Forms.DateTimePicker();
			this.pnlTop.SuspendLayout();
			this.panelModifyValues.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblName);
			this.pnlTop.Controls.Add(this.tlbListCommands);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(520, 24);
			this.pnlTop.TabIndex = 2;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblName.Location = new System.Drawing.Point(0, 5);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(107, 16);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "User-Defined Fields:";
			// 
			// tlbListCommands
			// 
			this.tlbListCommands.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.tlbListCommands.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tlbListCommands.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.tbtAdd,
																								this.tbtDelete});
			this.tlbListCommands.ButtonSize = new System.Drawing.Size(16, 16);
			this.tlbListCommands.Divider = false;
			this.tlbListCommands.Dock = System.Windows.Forms.DockStyle.None;
			this.tlbListCommands.DropDownArrows = true;
			this.tlbListCommands.ImageList = this.imlToolBar;
			this.tlbListCommands.Location = new System.Drawing.Point(472, 0);
			this.tlbListCommands.Name = "tlbListCommands";
			this.tlbListCommands.ShowToolTips = true;
			this.tlbListCommands.Size = new System.Drawing.Size(48, 25);
			this.tlbListCommands.TabIndex = 0;
			this.tlbListCommands.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlbListCommands_ButtonClick);
			// 
			// tbtAdd
			// 
			this.tbtAdd.ImageIndex = 0;
			this.tbtAdd.ToolTipText = "Add";
			// 
			// tbtDelete
			// 
			this.tbtDelete.ImageIndex = 1;
			this.tbtDelete.ToolTipText = "Delete";
			// 
			// imlToolBar
			// 
			this.imlToolBar.ImageSize = new System.Drawing.Size(15, 15);
			this.imlToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolBar.ImageStream")));
			this.imlToolBar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// listViewUDFs
			// 
			this.listViewUDFs.AllowColumnReorder = true;
			this.listViewUDFs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewUDFs.FullRowSelect = true;
			this.listViewUDFs.HideSelection = false;
			this.listViewUDFs.IncludeValues = false;
			this.listViewUDFs.InstanceID = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			-2147483648});
			this.listViewUDFs.Location = new System.Drawing.Point(0, 24);
			this.listViewUDFs.Name = "listViewUDFs";
			this.listViewUDFs.QuestionID = -1;
			this.listViewUDFs.Size = new System.Drawing.Size(520, 224);
			this.listViewUDFs.TabIndex = 3;
			this.listViewUDFs.UDFFieldType = ((SurveyToGo.ServerClientEnums.eUDFFieldType)255);
			this.listViewUDFs.View = System.Windows.Forms.View.Details;
			this.listViewUDFs.Error += new SurveyToGo.UserDefinedFields.GUI.ListViewUDFs.ErrorEventHandler(this.listViewUDFs_Error);
			this.listViewUDFs.Ready += new System.EventHandler(this.listViewUDFs_Ready);
			this.listViewUDFs.SelectedIndexChanged += new System.EventHandler(this.listViewUDFs_SelectedIndexChanged);
			// 
			// panelModifyValues
			// 
			this.panelModifyValues.Controls.Add(this.buttonCommit);
			this.panelModifyValues.Controls.Add(this.mValCheckBox);
			this.panelModifyValues.Controls.Add(this.buttonSetNull);
			this.panelModifyValues.Controls.Add(this.buttonSetValue);
			this.panelModifyValues.Controls.Add(this.label1);
			this.panelModifyValues.Controls.Add(this.mValTextBox);
			this.panelModifyValues.Controls.Add(this.mValNumEdit);
			this.panelModifyValues.Controls.Add(this.mValDatePicker);
			this.panelModifyValues.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelModifyValues.Location = new System.Drawing.Point(0, 248);
			this.panelModifyValues.Name = "panelModifyValues";
			this.panelModifyValues.Size = new System.Drawing.Size(520, 32);
			this.panelModifyValues.TabIndex = 4;
			this.panelModifyValues.Visible = false;
			// 
			// buttonCommit
			// 
			this.buttonCommit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCommit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCommit.Location = new System.Drawing.Point(400, 5);
			this.buttonCommit.Name = "buttonCommit";
			this.buttonCommit.Size = new System.Drawing.Size(104, 23);
			this.buttonCommit.TabIndex = 7;
			this.buttonCommit.Text = "Commit Changes";
			this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
			// 
			// mValCheckBox
			// 
			this.mValCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.mValCheckBox.Location = new System.Drawing.Point(56, 4);
			this.mValCheckBox.Name = "mValCheckBox";
			this.mValCheckBox.Size = new System.Drawing.Size(100, 24);
			this.mValCheckBox.TabIndex = 6;
			this.mValCheckBox.Text = "True";
			this.mValCheckBox.CheckedChanged += new System.EventHandler(this.mValCheckBox_CheckedChanged);
			// 
			// buttonSetNull
			// 
			this.buttonSetNull.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetNull.Location = new System.Drawing.Point(264, 5);
			this.buttonSetNull.Name = "buttonSetNull";
			this.buttonSetNull.TabIndex = 5;
			this.buttonSetNull.Text = "Set Null";
			this.buttonSetNull.Click += new System.EventHandler(this.buttonSetNull_Click);
			// 
			// buttonSetValue
			// 
			this.buttonSetValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetValue.Location = new System.Drawing.Point(176, 5);
			this.buttonSetValue.Name = "buttonSetValue";
			this.buttonSetValue.TabIndex = 4;
			this.buttonSetValue.Text = "Set";
			this.buttonSetValue.Click += new System.EventHandler(this.buttonSetValue_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Value:";
			// 
			// mValTextBox
			// 
			this.mValTextBox.Location = new System.Drawing.Point(56, 6);
			this.mValTextBox.Name = "mValTextBox";
			this.mValTextBox.TabIndex = 2;
			this.mValTextBox.Text = "";
			this.mValTextBox.Visible = false;
			// 
			// mValNumEdit
			// 
			this.mValNumEdit.EmptyValue = new System.Decimal(new int[] {
																		   0,
																		   0,
																		   0,
																		   0});
			this.mValNumEdit.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
			this.mValNumEdit.Location = new System.Drawing.Point(56, 6);
			this.mValNumEdit.Max = new System.Decimal(new int[] {
																	-1,
																	-1,
																	-1,
																	0});
			this.mValNumEdit.Min = new System.Decimal(new int[] {
																	-1,
																	-1,
																	-1,
																	-2147483648});
			this.mValNumEdit.Name = "mValNumEdit";
			this.mValNumEdit.TabIndex = 1;
			this.mValNumEdit.Text = "";
			this.mValNumEdit.Visible = false;
			// 
			// mValDatePicker
			// 
			this.mValDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.mValDatePicker.Location = new System.Drawing.Point(56, 6);
			this.mValDatePicker.Name = "mValDatePicker";
			this.mValDatePicker.Size = new System.Drawing.Size(100, 20);
			this.mValDatePicker.TabIndex = 0;
			this.mValDatePicker.Visible = false;
			// 
			// UDFMgrControl
			// 
			this.Controls.Add(this.listViewUDFs);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.panelModifyValues);
			this.Name = "UDFMgrControl";
			this.Size = new System.Drawing.Size(520, 280);
			this.Load += new System.EventHandler(this.UDFMgrControl_Load);
			this.pnlTop.ResumeLayout(false);
			this.panelModifyValues.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region " Load Methods "

		/// <summary>
		/// Matches the clicked button by identity; any other button is ignored.
		/// </summary>
		private void tlbListCommands_ButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button.Equals(tbtAdd))
			{
				AddNewDescriptor();
				return;
			}
			if(e.Button.Equals(tbtDelete))
			{
				RemoveDescriptor();
				return;
			}
		}
		
		/// <summary>
		/// The list raises Ready later, and listViewUDFs_Ready turns the toolbar back on.
		/// </summary>
		private void UDFMgrControl_Load(System.Object sender, System.EventArgs e)
		{
			//Disable commands while the list is loading
			tlbListCommands.Enabled = false;
			
			//Change Visiblity for the Values Modifier Panel
			UpdateModifyPanel();
		}

		public void AsyncInit(ISurveyStoreFolder inFolderStore,
			ISurveyStoreSurvey inSurveyStore,
			int inQuestionID,
			System.Decimal inInstanceID)
		{
			mFolderStore = inFolderStore;
			mSurveyStore = inSurveyStore;
			// The stores are saved in the fields above before the list gets them, because adding a
			// descriptor needs them too.
			listViewUDFs.AsyncInit(mFolderStore,
				mSurveyStore,
				inQuestionID,
				inInstanceID);
		}
		#endregion

		#region " List Modification Methods "

		protected void AddNewDescriptor()
		{
			mUDFForm = new UDFForm(null, mFolderStore, mSurveyStore); //fill form with empty info

			// Only OK saves anything; Cancel drops the filled form.
			if(mUDFForm.ShowDialog(this)== DialogResult.OK)
			{
				UDFManager m = new UDFManager(null);
				try
				{
					// The descriptor is written through the manager first. If that throws, the
					// list is left unchanged and only the message is shown.
					m.SetUDF(new UDFDescriptor[] { mUDFForm.Descriptor });
					listViewUDFs.AddDescriptor(mUDFForm.Descriptor);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, "SurveyToGo");
				}
			}
		}
		protected void RemoveDescriptor()
		{
			// Does nothing when no descriptor is selected.
			if(listViewUDFs.SelectedDescriptor != null)
			{
				UDFManager m = new UDFManager(null);
				try
				{
					m.RemoveUDF(new int[] { listViewUDFs.SelectedDescriptor.ID });
					// The row is removed only after RemoveUDF returns without an exception.
					listViewUDFs.Items.Remove(listViewUDFs.SelectedDescriptorItem);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, "SurveyToGo");
				}
			}

		}

		#endregion

		#region " List View Event Handlers "
		private void listViewUDFs_Error(string inErrMsg)
		{
			MessageBox.Show(this, inErrMsg, "SurveyToGo");
		}

		private void listViewUDFs_Ready(object sender, System.EventArgs e)
		{
			tlbListCommands.Enabled = true;
		}

		private void listViewUDFs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateModifyPanel();
		}
		#endregion
		
		#region " Modify Panel Methods "
		/// <summary>
		/// Resets all four editors, leaving an empty text box visible. It then shows only the
		/// editor that matches the selected descriptor's ValueType and fills it unless the value is
		/// missing or Null. With no descriptor selected, the empty text box stays.
		/// </summary>
		protected void UpdateModifyPanel()
		{
			/* Values Panel Visibility
			 * -------------------
			 *  True ---- visible
			 *  False ---- invisible
			 */ 
			panelModifyValues.Visible = listViewUDFs.IncludeValues;
			
			//Reset every input method
			mValDatePicker.Visible = false;
			mValDatePicker.Value = DateTime.Now;
			mValNumEdit.Visible = false;
			mValNumEdit.Text = string.Empty;
			mValTextBox.Visible = true;
			mValTextBox.Text = string.Empty;
			mValCheckBox.Visible = false;
			mValCheckBox.Checked = false;
					
			//Fill data for selected Value
			if (listViewUDFs.IncludeValues)
			{
				UDFValue cur_value = listViewUDFs.SelectedValue;
				UDFDescriptor cur_descriptor = listViewUDFs.SelectedDescriptor;

				if (listViewUDFs.IncludeValues && cur_descriptor != null )
				{
					// A ValueType not handled below leaves no editor visible.
					mValTextBox.Visible = false;  //default to not showing if type is not defined below
					switch(cur_descriptor.ValueType)
					{
						case eUDFValueType.Boolean:
							mValCheckBox.Visible = true;
							if(cur_value != null && !cur_value.Null)
								mValCheckBox.Checked = (bool)cur_value.GetValue();
							break;
						case eUDFValueType.DateTime:
							mValDatePicker.Visible = true;
							if(cur_value != null && !cur_value.Null)
								mValDatePicker.Value = (DateTime)cur_value.GetValue(); 
							break;
						case eUDFValueType.Decimal:
							// Decimal and Integer share one NumEdit, so its input type must be set
							// again on every switch.
							mValNumEdit.InputType = SurveyToGo.ControlLib.eSPNumEditType.Double;
							mValNumEdit.Visible = true;
							if(cur_value != null && !cur_value.Null)
								mValNumEdit.Text = cur_value.ToString();
							break;
						case eUDFValueType.Integer:
							mValNumEdit.InputType = SurveyToGo.ControlLib.eSPNumEditType.Integer;
							mValNumEdit.Visible = true;
							if(cur_value != null && !cur_value.Null)
								mValNumEdit.Text = cur_value.ToString();
							break;
						case eUDFValueType.String:
						case eUDFValueType.euvtNone:
							mValTextBox.Visible = true;
							if(cur_value != null && !cur_value.Null)
								mValTextBox.Text = cur_value.ToString();
							break;
					}
				}

			}
			//Enable Commit if there were changes in the list
			buttonCommit.Enabled = listViewUDFs.IsDirty;
		}

		private void mValCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The label follows the state, so it reads "True" or "False".
			mValCheckBox.Text = mValCheckBox.Checked.ToString();
		}

		private void buttonSetValue_Click(object sender, System.EventArgs e)
		{
			SetValue();
			// This runs after SetValue's own UpdateModifyPanel has set Commit from IsDirty, so it
			// enables Commit whatever the list reports.
			buttonCommit.Enabled = true;
		}

		private void buttonCommit_Click(object sender, System.EventArgs e)
		{
			Commit();
		}

		private void buttonSetNull_Click(object sender, System.EventArgs e)
		{
			SetNull();
			buttonCommit.Enabled = true;
		}

		/// <summary>
		/// Reads the editor that matches the selected descriptor's type and passes the result to
		/// the list. With no selection nothing happens. A type not matched below sends null.
		/// </summary>
		protected void SetValue()
		{
			object val = null;

			UDFDescriptor desc = listViewUDFs.SelectedDescriptor;

			if(desc != null)
			{
				switch(desc.ValueType)
				{
					case eUDFValueType.Boolean:
						val = mValCheckBox.Checked;
						break;
					case eUDFValueType.DateTime:
						val = mValDatePicker.Value;
						break;
					case eUDFValueType.Decimal:
						val = mValNumEdit.Value;
						break;
					case eUDFValueType.Integer:
						// The explicit decimal-to-int conversion drops the fraction, so 3.7
						// becomes 3. A value outside the int range throws OverflowException.
						val = (int) mValNumEdit.Value;
						break;
					case eUDFValueType.String:
					case eUDFValueType.euvtNone:
						val = mValTextBox.Text;
						break;
				}

				listViewUDFs.SetValue(val);
				UpdateModifyPanel();
			}
		}

		protected void SetNull()
		{
			// Passes null whether or not a descriptor is selected.
			listViewUDFs.SetValue(null);
			UpdateModifyPanel();
		}
		public void Commit()
		{
			try
			{
				listViewUDFs.Commit();
				MessageBox.Show(this, "Values where commited to server", "SurveyToGo");
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "SurveyToGo");
			}
			// Runs after both success and failure, so the Commit button again follows the list's
			// IsDirty.
			UpdateModifyPanel();
		}

		#endregion
	}
}
