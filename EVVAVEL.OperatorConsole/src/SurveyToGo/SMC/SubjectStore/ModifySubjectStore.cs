/*
 * A modal dialog for editing the column definitions of one subject store. The constructor fetches
 * the store's header items and a data set for it through the static service API, then hands both
 * to the header-items list control. Save turns that same item array into XML and sends it to the
 * service under the stored store ID before closing with OK; Cancel closes without calling the
 * service.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientAPI;
namespace SurveyToGo.SMC.SubjectStore
{
	public class ModifySubjectStore : System.Windows.Forms.Form
	{
		private ClientAPI.APIProvider				mAPI;
		private int									mStoreID;
		private SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[]		mItems;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private CommonControls.Operations.HeaderItemsList headerItemsList1;

		public ModifySubjectStore(ClientAPI.APIProvider inAPI, int inStoreID, SurveyToGo.ClientInterface.eStoreType inType)
		{
			mAPI		= inAPI;
			mStoreID	= inStoreID;
			InitializeComponent();
			this.headerItemsList1.ShowCheckboxes = false;
			// The three flags are OR-ed into one mask, so only these attributes are marked
			// editable in the list.
			headerItemsList1.EditMask = SurveyToGo.SMC.SubjectStoreManager.eEditMask.FieldName
											| SurveyToGo.SMC.SubjectStoreManager.eEditMask.NotifyType
											| SurveyToGo.SMC.SubjectStoreManager.eEditMask.PropType;
			headerItemsList1.StoreType = inType;
			mItems = EVVAVEL.OperatorConsole.GenUtils.GetLocationHeaderItems ( EVVAVEL.OperatorConsole.StaticUtils.STGAPI, inStoreID );
			DataSet d = EVVAVEL.OperatorConsole.StaticUtils.STGAPI.STGSubjStoreService.GetDataForSubjectTop ( inStoreID, 0, "" );
			// The first returned table is renamed before Init, so the control receives it under
			// the name Data.
			d.Tables[0].TableName = "Data";
			headerItemsList1.Init ( d, mItems );
		}


		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// This serializes the same array passed to Init in the constructor.
			string xml = SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem.ToXML ( mItems );

			EVVAVEL.OperatorConsole.StaticUtils.STGAPI.STGSubjStoreService.ModifySubjectStoreColumns ( mStoreID, xml );
			
			// Setting DialogResult closes the modal dialog; if the service call throws, this line
			// is never reached.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.headerItemsList1 = new CommonControls.Operations.HeaderItemsList();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(438, 214);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(97, 22);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(541, 214);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(97, 22);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// headerItemsList1
			// 
			this.headerItemsList1.Data = null;
			this.headerItemsList1.Location = new System.Drawing.Point(12, 12);
			this.headerItemsList1.Name = "headerItemsList1";
			this.headerItemsList1.Size = new System.Drawing.Size(626, 196);
			this.headerItemsList1.TabIndex = 8;
			this.headerItemsList1.UserAgreeHandler = null;
			// 
			// ModifySubjectStore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(650, 242);
			this.Controls.Add(this.headerItemsList1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModifySubjectStore";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modify Store";
			this.ResumeLayout(false);

        }
		#endregion
	}
}
