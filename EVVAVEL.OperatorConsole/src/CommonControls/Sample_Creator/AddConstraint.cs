/*
 * A modal dialog that hosts a ConstraintsUC, hands it a location hierarchy and a constraint ID,
 * and passes back the constraint the control produced. Callers go through ShowForm, which builds
 * the form, runs it modally and then reads the control's IsConstraintAdded flag and Constraint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole.UserControls;


namespace CommonControls.Sample_Creator
{
	/// <summary>
	/// Summary description for AddConstraint.
	/// </summary>
	public class AddConstraint : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private ConstraintsUC constraintsUC1;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.constraintsUC1 = new EVVAVEL.OperatorConsole.UserControls.ConstraintsUC();
            this.SuspendLayout();
            // 
            // constraintsUC1
            // 
            this.constraintsUC1.Location = new System.Drawing.Point(0, 0);
            this.constraintsUC1.Name = "constraintsUC1";
            this.constraintsUC1.Size = new System.Drawing.Size(274, 251);
            this.constraintsUC1.TabIndex = 0;
            this.constraintsUC1.Close += new System.EventHandler(this.constraintsUC1_Close);
            // 
            // AddConstraint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 255);
            this.Controls.Add(this.constraintsUC1);
            this.Name = "AddConstraint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AddConstraint";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Returns true with the control's Constraint only if IsConstraintAdded is set once the
        /// dialog ends; otherwise returns false with outConstraint null. Init runs before
        /// ShowDialog so the control has its hierarchy and ID when shown.
        /// </summary>
        public static bool ShowForm(IWin32Window inParent, SOLocationHierarchy inLocHiear, int inConstraintID, out SOConstraint outConstraint)
        {
            bool result = false;
            outConstraint = null;

            AddConstraint frmAC = new AddConstraint();
            frmAC.Init(inLocHiear, inConstraintID);
            frmAC.ShowDialog(inParent);

            if (frmAC.constraintsUC1.IsConstraintAdded)
            {
                outConstraint = frmAC.constraintsUC1.Constraint;
                result = true;
            }

            return result;
        }

        private void Init(SOLocationHierarchy inLocHiear, int inID)
        {
            this.constraintsUC1.SetHierarchy(inLocHiear);
            this.constraintsUC1.SetID(inID);
        }
        /// <summary>
        /// Private, so instances are only created through ShowForm.
        /// </summary>
        private AddConstraint()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The control's Close event closes the form, which ends the ShowDialog call in ShowForm.
        /// </summary>
        private void constraintsUC1_Close(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
