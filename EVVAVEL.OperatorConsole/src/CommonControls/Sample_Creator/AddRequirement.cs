/*
 * A modal dialog that lets the user add a requirement through a hosted requirement user control.
 * ShowForm builds the dialog, passes the location hierarchy and ID to the control, and blocks
 * until the dialog closes. It then reports whether the control recorded an added requirement. The
 * control's Close event is what ends the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;

namespace CommonControls.Sample_Creator
{
	/// <summary>
	/// Summary description for AddRequirement.
	/// </summary>
    public class AddRequirement : System.Windows.Forms.Form
	{
        private EVVAVEL.OperatorConsole.UserControls.RequirementUC requirementUC1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
            if (disposing)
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
            this.requirementUC1 = new EVVAVEL.OperatorConsole.UserControls.RequirementUC();
            this.SuspendLayout();
            // 
            // requirementUC1
            // 
            this.requirementUC1.Location = new System.Drawing.Point(0, 0);
            this.requirementUC1.Name = "requirementUC1";
            this.requirementUC1.Size = new System.Drawing.Size(274, 202);
            this.requirementUC1.TabIndex = 0;
            this.requirementUC1.Close += new System.EventHandler(this.requirementUC1_Close);
            // 
            // AddRequirement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 206);
            this.Controls.Add(this.requirementUC1);
            this.Name = "AddRequirement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AddRequirement";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The return value is true, and outRequiremnt holds the control's Requirement, only when
        /// IsRequirementAdded is set after the dialog closes; otherwise it returns false with null.
        /// </summary>
        public static bool ShowForm(IWin32Window inParent, SOLocationHierarchy inLocHiear, int inReqID, out SORequirement outRequiremnt)
        {
            bool retVal = false;
            outRequiremnt = null;
            AddRequirement oForm = new AddRequirement();
            // Runs after the constructor has created requirementUC1 and before ShowDialog, so the
            // control has its hierarchy and ID when it is displayed.
            oForm.Init(inLocHiear, inReqID);
            oForm.ShowDialog(inParent);
            if (oForm.requirementUC1.IsRequirementAdded)
            {
                outRequiremnt = oForm.requirementUC1.Requirement;
                retVal = true;
            }
            return retVal;
        }

        private void Init(SOLocationHierarchy inLocHiear, int inID)
        {
            requirementUC1.SetHierarchy(inLocHiear);
            requirementUC1.SetID(inID);
        }
        /// <summary>
        /// Private, so ShowForm is the only way to create the dialog.
        /// </summary>
        private AddRequirement()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Wired in InitializeComponent, so the hosted control can close the dialog.
        /// </summary>
        private void requirementUC1_Close(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
