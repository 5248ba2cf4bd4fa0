/*
 * Decides whether a new project is simple or full, and asks the user only when both kinds are
 * allowed. The static ShowChooseNewProjectType first checks through StaticUtils.STGAPI that the
 * local user may create surveys and which project kinds are allowed. It builds and shows this
 * modal dialog only when both kinds are allowed. In the dialog, Enter and Escape act as OK and
 * Cancel through AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole;

namespace EVVAVEL.OperatorConsole
{
	public class ChooseNewProjectType : System.Windows.Forms.Form
	{
        /// <summary>
        /// eNone means no project should be made: the user lacks the right, cancelled the dialog,
        /// or an exception was thrown.
        /// </summary>
        public enum eNewProject : int
        {
            eNone,
            eSimple,
            eFull
        }

		private System.Windows.Forms.RadioButton rbFull;
		private System.Windows.Forms.RadioButton rbSimple;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Private, so the dialog can only be created through ShowChooseNewProjectType.
		/// </summary>
		private ChooseNewProjectType()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rbFull = new System.Windows.Forms.RadioButton();
            this.rbSimple = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbFull
            // 
            this.rbFull.AutoSize = true;
            this.rbFull.Location = new System.Drawing.Point(56, 44);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new System.Drawing.Size(77, 17);
            this.rbFull.TabIndex = 0;
            this.rbFull.Text = "Full Project";
            this.rbFull.UseVisualStyleBackColor = true;
            // 
            // rbSimple
            // 
            this.rbSimple.AutoSize = true;
            this.rbSimple.Checked = true;
            this.rbSimple.Location = new System.Drawing.Point(56, 12);
            this.rbSimple.Name = "rbSimple";
            this.rbSimple.Size = new System.Drawing.Size(92, 17);
            this.rbSimple.TabIndex = 1;
            this.rbSimple.TabStop = true;
            this.rbSimple.Text = "Simple Project";
            this.rbSimple.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(159, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(78, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ChooseNewProjectType
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(246, 119);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rbSimple);
            this.Controls.Add(this.rbFull);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseNewProjectType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose New Project Type";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Any exception is swallowed by the empty catch and the method returns whatever lResult
        /// held at that point, normally eNone.
        /// </summary>
        public static eNewProject ShowChooseNewProjectType(IWin32Window inWindow)
        {
            eNewProject lResult = eNewProject.eNone;

            try
            {
                if (StaticUtils.STGAPI.LocalUser.CanCreateSurvey)
                {
                    if ((StaticUtils.STGAPI.AllowFullProjects) && (StaticUtils.STGAPI.AllowSimpleProjects))
                    {
                        var lFm = new ChooseNewProjectType();
                        var lDR = lFm.ShowDialog(inWindow);
                        if (lDR == DialogResult.OK)
                        {
                            // rbSimple starts checked, so pressing OK at once yields eSimple; the
                            // two radio buttons share the form, so unchecked simple means full.
                            if (lFm.rbSimple.Checked)
                            {
                                lResult = eNewProject.eSimple;
                            }
                            else
                            {
                                lResult = eNewProject.eFull;
                            }
                        }
                    }
                    else if (StaticUtils.STGAPI.AllowSimpleProjects)
                    {
                        // Only simple is allowed, so simple it is!
                        lResult = eNewProject.eSimple;
                    }
                    else
                    {
                        // Either we allow only full projects or no projects at all (shouldn't happen).
                        lResult = eNewProject.eFull;
                    }
                }
            }
            catch { }

            return lResult;
        }
    }
}
