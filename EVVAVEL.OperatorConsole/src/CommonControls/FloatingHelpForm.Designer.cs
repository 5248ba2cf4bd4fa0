namespace CommonControls
{
    partial class FloatingHelpForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatingHelpForm));
            this.catchAllWebBrowswer1 = new EVVAVEL.OperatorConsole.Operations.CatchAllWebBrowswer();
            this.SuspendLayout();
            // 
            // catchAllWebBrowswer1
            // 
            this.catchAllWebBrowswer1.AllowWebBrowserDrop = false;
            this.catchAllWebBrowswer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catchAllWebBrowswer1.IsWebBrowserContextMenuEnabled = false;
            this.catchAllWebBrowswer1.Location = new System.Drawing.Point(0, 0);
            this.catchAllWebBrowswer1.MinimumSize = new System.Drawing.Size(20, 20);
            this.catchAllWebBrowswer1.Name = "catchAllWebBrowswer1";
            this.catchAllWebBrowswer1.ScriptErrorsSuppressed = true;
            this.catchAllWebBrowswer1.Size = new System.Drawing.Size(792, 576);
            this.catchAllWebBrowswer1.TabIndex = 0;
            this.catchAllWebBrowswer1.WebBrowserShortcutsEnabled = false;
            // 
            // FloatingHelpForm
            // 
            this.ClientSize = new System.Drawing.Size(792, 576);
            this.Controls.Add(this.catchAllWebBrowswer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FloatingHelpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SurveyToGo Help";
            this.ResumeLayout(false);

        }

        #endregion

        private EVVAVEL.OperatorConsole.Operations.CatchAllWebBrowswer catchAllWebBrowswer1;
    }
}
