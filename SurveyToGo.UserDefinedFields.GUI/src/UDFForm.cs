/*
 * A modal dialog for one user-defined field. The constructor fills both drop-downs with their enum
 * values and then loads the controls from the descriptor it was given, or from defaults when there
 * is none. The OK handler writes the trimmed name, both selections and the nullable flag into the
 * descriptor, first creating one if needed. The buttons carry DialogResult values, so the form
 * closes itself, and callers read the outcome through Descriptor once ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.Storing;
using SurveyToGo.ServerClientEnums;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.UserDefinedFields.GUI
{
	/// <summary>
	/// Edits one user-defined field: its name, field type, value type and whether it may be null.
	/// Without a descriptor, OK makes a new field of the survey, or of the folder when no survey is
	/// given. Cancel leaves the descriptor as it was.
	/// </summary>
	public class UDFForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// OK sets its properties on the descriptor passed in; it stays null for a new field until
		/// OK builds one.
		/// </summary>
		protected UDFDescriptor mDescriptor;
		/// <summary>
		/// Both stores are read only by OK, when it creates a new field: the survey store wins when
		/// set, otherwise the folder's ID scopes the field.
		/// </summary>
		protected ISurveyStoreFolder mFolderStore;
		protected ISurveyStoreSurvey mSurveyStore;

		#region " Designer Generated Properties "

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblFieldType;
		private System.Windows.Forms.ComboBox cmbFieldType;
		private System.Windows.Forms.Label lblValueType;
		private System.Windows.Forms.ComboBox cmbValueType;
		private System.Windows.Forms.CheckBox chkNullable;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#endregion

		#region " Constructors "

		public UDFForm(UDFDescriptor inDescriptor, ISurveyStoreFolder inFolderStore, ISurveyStoreSurvey inSurveyStore)
		{
			InitializeComponent();

			mDescriptor = inDescriptor;
			mFolderStore = inFolderStore;
			mSurveyStore = inSurveyStore;

			// Adds every enum value from the first up to, but not including, the sentinel, so list
			// order follows enum order and index 0 holds Instance or Integer.
			for(eUDFFieldType type = eUDFFieldType.Instance; type < eUDFFieldType.euftLast; type++)
				cmbFieldType.Items.Add(type);
			for(eUDFValueType type = eUDFValueType.Integer; type < eUDFValueType.euvtLast; type++)
				cmbValueType.Items.Add(type);

			if(mDescriptor != null)
			{
				txtName.Text = mDescriptor.Name;
				// SelectedItem is matched against the boxed enum values added above.
				cmbFieldType.SelectedItem = mDescriptor.FieldType;
				cmbValueType.SelectedItem = mDescriptor.ValueType;
				chkNullable.Checked = mDescriptor.Nullable;
			}
			else
			{
				// New fields start on the first value of each list and as nullable.
				cmbFieldType.SelectedIndex = 0;
				cmbValueType.SelectedIndex = 0;
				chkNullable.Checked = true;
			}
		}

		#endregion

		#region " Initialization Methods "

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblFieldType = new System.Windows.Forms.Label();
			this.cmbFieldType = new System.Windows.Forms.ComboBox();
			this.lblValueType = new System.Windows.Forms.Label();
			this.cmbValueType = new System.Windows.Forms.ComboBox();
			this.chkNullable = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(80, 16);
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(96, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(176, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblFieldType
			// 
			this.lblFieldType.Location = new System.Drawing.Point(8, 39);
			this.lblFieldType.Name = "lblFieldType";
			this.lblFieldType.Size = new System.Drawing.Size(80, 16);
			this.lblFieldType.Text = "Container:";
			// 
			// cmbFieldType
			// 
			this.cmbFieldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFieldType.Location = new System.Drawing.Point(96, 36);
			this.cmbFieldType.Name = "cmbFieldType";
			this.cmbFieldType.Size = new System.Drawing.Size(176, 21);
			this.cmbFieldType.TabIndex = 1;
			// 
			// lblValueType
			// 
			this.lblValueType.Location = new System.Drawing.Point(8, 67);
			this.lblValueType.Name = "lblValueType";
			this.lblValueType.Size = new System.Drawing.Size(80, 16);
			this.lblValueType.Text = "Type:";
			// 
			// cmbValueType
			// 
			this.cmbValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValueType.Location = new System.Drawing.Point(96, 64);
			this.cmbValueType.Name = "cmbValueType";
			this.cmbValueType.Size = new System.Drawing.Size(176, 21);
			this.cmbValueType.TabIndex = 2;
			// 
			// chkNullable
			// 
			this.chkNullable.Location = new System.Drawing.Point(96, 92);
			this.chkNullable.Name = "chkNullable";
			this.chkNullable.Size = new System.Drawing.Size(176, 20);
			this.chkNullable.TabIndex = 3;
			this.chkNullable.Text = "Nullable";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 124);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// UDFForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 156);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblFieldType);
			this.Controls.Add(this.cmbFieldType);
			this.Controls.Add(this.lblValueType);
			this.Controls.Add(this.cmbValueType);
			this.Controls.Add(this.chkNullable);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UDFForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User-Defined Field";
			this.ResumeLayout(false);
		}

		#endregion

		#region " Properties "

		/// <summary>
		/// The field as edited; null for a new field until OK is pressed.
		/// </summary>
		public UDFDescriptor Descriptor
		{
			get
			{
				return mDescriptor;
			}
		}

		#endregion

		#region " Event Handlers "

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A descriptor is created only here, so cancelling a new field never creates one.
			if(mDescriptor == null)
			{
				if(mSurveyStore != null)
					mDescriptor = UDFDescriptor.CreateSurveyDescriptor(mSurveyStore.ID);
				else
				{
					// Folder fields are built through the wire format, with Folder as the scope
					// byte and the folder ID as text.
					DBMainWire.UDFWireDescriptor wire = new DBMainWire.UDFWireDescriptor();
					wire.Scope = (byte)eUDFScope.Folder;
					wire.ObjectID = mFolderStore.ID.ToString();
					mDescriptor = UDFDescriptor.FromWireFormat(wire);
				}
			}
			// Surrounding spaces are trimmed from the name; the casts unbox the enum values the
			// constructor put in the lists.
			mDescriptor.Name = txtName.Text.Trim();
			mDescriptor.FieldType = (eUDFFieldType)cmbFieldType.SelectedItem;
			mDescriptor.ValueType = (eUDFValueType)cmbValueType.SelectedItem;
			mDescriptor.Nullable = chkNullable.Checked;
		}

		#endregion
	}
}
