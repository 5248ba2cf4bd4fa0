/*
 * User control pairing a path text box with a browse button that opens an Open or Save file
 * dialog, and in Open mode accepting exactly one dropped file. The dialog's filter, title and
 * starting folder come from properties set beforehand. PathChanged fires only after a dialog OK or
 * a drop, not when the path is typed or set in code. Until the Load event the path lives in
 * mFilePath; afterwards FullFilePath reads it straight from the text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
    public class FilePath : UserControl
    {
        #region Fields

        bool mInit = false;
        string mFilePath = string.Empty;
        string mInitialDirectory = string.Empty;
        string mFilter = "All Files (*.*)|*.*";
        string mTitle = "Select a file:";
        int mFilterIndex = 0;
        eMode mMode = eMode.Open;
        bool mNoType = false;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtPath;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Delegates

        /// <summary>
        /// Backing delegate for PathChanged, combined and removed by hand in the accessors; null
        /// while no handler is attached.
        /// </summary>
        private EventHandler mPathChanged;
        public event EventHandler PathChanged
        {
            add
            {
                mPathChanged = (EventHandler)System.Delegate.Combine(mPathChanged, value);
            }
            remove
            {
                mPathChanged = (EventHandler)System.Delegate.Remove(mPathChanged, value);
            }
        }

        #endregion

        #region Constructors

        public FilePath()
        {
            InitializeComponent();
            txtPath.KeyPress += new KeyPressEventHandler(txtPath_KeyPress);
        }

        void txtPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With NoType set, typed characters are swallowed so the path can only come from the
            // dialog, a drop or code; otherwise the key is passed to this control's own KeyPress
            // event.
            if ( NoType )
            {
                e.Handled = true;
            }
            else
                base.OnKeyPress(e);
        }

        #endregion

        #region Public Properties

        public bool NoType
        {
            get 
            { 
                return mNoType; 
            }
            set 
            {
                mNoType = value; 
            }
        }

        #endregion

        #region Protected Functions

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtPath.Location = new System.Drawing.Point(8, 6);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(232, 20);
            this.txtPath.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(248, 5);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(24, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // FilePath
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtPath);
            this.Name = "FilePath";
            this.Size = new System.Drawing.Size(280, 32);
            this.Load += new System.EventHandler(this.FilePath_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FilePath_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FilePath_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    
        #region Public Properties

        public string Title
        {
            set { mTitle = value; }
            get { return mTitle; }
        }

        public string Filter
        {
            set { mFilter = value; }
            get { return mFilter; }
        }

        public int FilterIndex
        {
            set { mFilterIndex = value; }
            get { return mFilterIndex; }
        }

        public string FullFilePath
        {
            set
            {
                // Writing stores the path and copies it into the text box at once, whether or not
                // the control has loaded.
                mFilePath = value;
                Init();
            }
            get 
            {
                if ( mInit == true )
                    mFilePath = txtPath.Text;
                return mFilePath; 
            }
        }

        public string InitialDirectory
        {
            set { mInitialDirectory = value; }
            get { return mInitialDirectory; }
        }

        public eMode Mode
        {
            set { mMode = value; }
            get { return mMode; }
        }

        #endregion

        #region Private Functions

        private void FilePath_Load(object sender, EventArgs e)
        {
            mInit = true;
        }

        private void Init()
        {
            txtPath.Text = mFilePath;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // At design time the button opens no dialog.
            if (this.DesignMode == false)
            {
                FileDialog fDlg;
                if (mMode == eMode.Open)
                    fDlg = new OpenFileDialog();
                else
                    fDlg = new SaveFileDialog();

                fDlg.Filter = mFilter;
                fDlg.FilterIndex = mFilterIndex;
                fDlg.InitialDirectory = mInitialDirectory;
                fDlg.Title = mTitle;
                // The dialog is owned by the parent form; Cancel leaves the path unchanged and
                // raises nothing. Assigning through FullFilePath updates the text box before
                // PathChanged fires.
                if (fDlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    FullFilePath = fDlg.FileName;
                    OnPathChanged();
                }
            }
        }

        protected void OnPathChanged()
        {
            if (mPathChanged != null)
                mPathChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Private Functions

        private void FilePath_DragDrop(object sender, DragEventArgs e)
        {
            if (this.mMode == eMode.Open && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Multi-file drops are ignored here and refused in DragEnter; in Save mode drops
                // are refused entirely.
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (paths.Length == 1)
                {
                    txtPath.Text = paths[0];
                    OnPathChanged();
                }
            }
        }

        private void FilePath_DragEnter(object sender, DragEventArgs e)
        {
            bool allow = false;
            if (this.mMode == eMode.Open)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if (paths.Length == 1)
                    {
                        allow = true;
                    }
                }
            }
            // Copy is the only effect offered, and only when DragDrop would accept the data.
            e.Effect = (allow == true ? DragDropEffects.Copy : DragDropEffects.None);
        }


        #endregion



        /// <summary>
        /// Save is 0 and Open is 1; the control starts in Open mode.
        /// </summary>
        public enum eMode : int { Save, Open };

    }
}
