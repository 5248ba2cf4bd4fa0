/*
 * Shows an OperationsPanel in its own window for a given API, folder, survey and result filter. A
 * caller creates the form, calls one of the MyInit overloads to set the title and pass these on,
 * then shows it; the short overload forwards with OperationsPanel.eFlags.None. MyInit keeps the
 * arguments in fields and hands the panel the folder and survey IDs rather than the objects.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using EVVAVEL.OperatorConsole;

#endregion

namespace SurveyToGo.SMC {
	/// <summary>
	/// Hosts an OperationsPanel that fills the client area. MyInit must be called before showing,
	/// or the panel stays unset.
	/// </summary>
	public class OperationsForm : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
        private OperationsPanel operationsControl;

        private IFolder mFolder;
        private ISurvey mSurvey;
        private ISTGAPI mAPI;

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The panel starts with IsDirty false and the include-inactive-surveys box shown, docked
		/// to fill the 778 by 513 client area.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationsForm));
            this.operationsControl = new EVVAVEL.OperatorConsole.OperationsPanel();
            this.SuspendLayout();
            // 
            // operationsControl
            // 
            this.operationsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.operationsControl.IsDirty = false;
            this.operationsControl.Location = new System.Drawing.Point(0, 0);
            this.operationsControl.Name = "operationsControl";
            this.operationsControl.ShowIncludeInactiveSurveysCheckBox = true;
            this.operationsControl.Size = new System.Drawing.Size(778, 513);
            this.operationsControl.TabIndex = 0;
            // 
            // OperationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 513);
            this.Controls.Add(this.operationsControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OperationsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OperationsForm";
            this.ResumeLayout(false);
		}


		public OperationsForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Same as the full overload with no flags.
        /// </summary>
        public void MyInit(ISTGAPI inSTGAPI, IFolder inFolder, ISurvey inSurvey, string inFormText, IResultFilter inBaseFilter) {
            MyInit(inSTGAPI, inFolder, inSurvey, inFormText, inBaseFilter, OperationsPanel.eFlags.None);
        }

        /// <summary>
        /// The window title is set before the panel is initialised, and String.Empty fills the
        /// panel's last argument.
        /// </summary>
        public void MyInit(ISTGAPI inSTGAPI, IFolder inFolder, ISurvey inSurvey, string inFormText, IResultFilter inBaseFilter, OperationsPanel.eFlags inFlags) {
            this.Text = inFormText;
            mFolder = inFolder;
            mSurvey = inSurvey;
            mAPI = inSTGAPI;

            // A null folder is passed as -1 and a null survey as Guid.Empty. The cast throws
            // InvalidCastException if inSTGAPI is some other ISTGAPI implementation.
            operationsControl.MyInit((APIProvider)inSTGAPI, inFolder != null ? inFolder.ID : -1, inSurvey != null ? inSurvey.ID : Guid.Empty, inBaseFilter, inFlags, String.Empty);
        }
    }
}
