/*
 * Lets the user pick a folder by typing it into a textbox, choosing it in a folder browser, or
 * dropping a single item on the control. Directory writes its value into the textbox. Once Load
 * has run, Directory reads its value back from the textbox, so typed edits count. PathChanged is
 * raised after a browse confirmed with OK or after a drop, but not while the user types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	public class FolderPath : System.Windows.Forms.UserControl
	{
		private string mDirectory = string.Empty;
		private string mTitle = "Select a file:";
		/// <summary>
		/// Set by the Load handler; before that, Directory returns the stored field, and afterwards
		/// it returns the textbox text.
		/// </summary>
		private bool mInit;
	
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtPath;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public event EventHandler PathChanged;

		/// <summary>
		/// When true, txtPath_KeyPress marks every key press in the path box as handled, so the
		/// user cannot type into it.
		/// </summary>
		private bool mNoType;

		public FolderPath() {
			InitializeComponent();
			this.txtPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPath_KeyPress);
		}

		private void txtPath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if (this.mNoType) {
				e.Handled = true;
			}
			else {
				base.OnKeyPress(e);
			}
		}

		public bool NoType
		{
			set { this.mNoType = value; }
			get { return this.mNoType; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtPath
			// 
			this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			// FolderPath
			// 
			this.AllowDrop = true;
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtPath);
			this.Name = "FolderPath";
			this.Size = new System.Drawing.Size(280, 32);
			this.Load += new System.EventHandler(this.FilePath_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FilePath_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FilePath_DragEnter);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	
		private void FilePath_Load(object sender, System.EventArgs e)
		{
			mInit = true;
		}

		private void Init()
		{
			txtPath.Text = mDirectory;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if (!DesignMode)
			{
				FolderBrowserDialog oDialog = new FolderBrowserDialog();
				// The dialog opens at the stored folder, shows Title as its description and is
				// owned by the parent form.
				oDialog.SelectedPath = mDirectory;
				oDialog.Description = mTitle;
				if (oDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
				{
					// Assigning Directory also refreshes the textbox. PathChanged fires on every
					// OK, even when the same folder was picked again.
					Directory = oDialog.SelectedPath;
					OnPathChanged();
				}
			}
		}

		protected void OnPathChanged()
		{
			if (this.PathChanged != null)
			{
				this.PathChanged(this, EventArgs.Empty);
			}
		}

		public string Title
		{
			get
			{
				return mTitle;
			}
			set
			{
				mTitle = value;
			}
		}

		public string Directory
		{
			get
			{
				if (mInit)
				{
					mDirectory = txtPath.Text;
				}
				return mDirectory;
			}
			set
			{
				mDirectory = value;
				Init();
			}
		}
	
		#region Drag drop

		private void FilePath_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] strFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
				// A drop of several items is ignored, matching DragEnter, which allows a copy only
				// for exactly one item.
				if (strFiles.Length == 1)
				{
					// A dropped folder, drive root included, is used as it is. A dropped file
					// gives its folder.
					txtPath.Text = System.IO.Directory.Exists(strFiles[0]) ? strFiles[0] : System.IO.Path.GetDirectoryName(strFiles[0]);
					// The drop writes only the textbox, not mDirectory; Directory returns the new
					// path once Load has set mInit.
					OnPathChanged();
				}
			}
		}

		private void FilePath_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			bool blnAccept = false;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] strFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (strFiles.Length == 1)
				{
					blnAccept = true;
				}
			}

			e.Effect = blnAccept ? DragDropEffects.Copy : DragDropEffects.None;
		}

		#endregion
	}
}
