/*
 * Shows a wait dialog ("Please wait...") whose caption falls back to a default chosen by message
 * type, and relays its buttons to the caller. Every public ShowMessage overload ends in
 * DoShowMessage, which builds a fresh inner form, subscribes to its OK and Cancel, and shows it
 * modal or modeless. On the form, OK raises OK and then closes; Cancel hides the form and raises
 * Cancel; the window close box also raises Cancel. CloseMessage and Close act on the newest form
 * only, and do nothing before the first ShowMessage.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Wrapper that creates a new dialog for each ShowMessage call and passes on its OK and Cancel
	/// events with itself as the sender.
	/// </summary>
	public class AniMsgBox
	{
		/// <summary>
		/// With no buttons and modeless display, the dialog shows only its label and caption, and
		/// the call returns at once.
		/// </summary>
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType)
		{
			DoShowMessage(inParent, inMessageType, false, false, String.Empty, false);
		}
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn)
		{
			DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, String.Empty, false);
		}
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption)
		{
			DoShowMessage(inParent, inMessageType, false, false, inCaption, false);
		}
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, bool inModal)
		{

			DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, String.Empty, inModal);
		}
		/// <summary>
		/// The only overload that sets both a caption and modality; the others pass an empty
		/// caption, which gets the type's default caption, or modeless display.
		/// </summary>
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption, bool inOkBtn, bool inCancelBtn, bool inModal)
		{
			DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, inCaption, inModal);
		}

		private void DoShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, string inCaption, bool inModal)
		{
			// The previous form is not closed here, so calling Close or CloseMessage afterwards
			// reaches only the newest form.
			mFrm = new AniMsgBoxFrm();
			// Handlers are attached before the form is shown because a modal ShowDialog blocks,
			// and button clicks during that time must already reach this wrapper.
			mFrm.OK += new EventHandler(mFrm_OK);
			mFrm.Cancel += new EventHandler(mFrm_Cancel);
			mFrm.ShowMessage(inParent, inMessageType, inCaption, inOkBtn, inCancelBtn, inModal);
		}

		public void CloseMessage()
		{
			if (mFrm != null)
			{
				mFrm.CloseMessage();
			}
		}
		/// <summary>
		/// Unlike CloseMessage, this calls Form.Close directly without checking InvokeRequired, so
		/// it is meant to be called on the form's UI thread.
		/// </summary>
		public void Close()
		{
			if (mFrm != null)
			{
                mFrm.Close();
			}
		}

		void mFrm_Cancel(object sender, EventArgs e)
		{
			if (Cancel!=null)
			{
				Cancel(this, EventArgs.Empty);
			}
		}

		void mFrm_OK(object sender, EventArgs e)
		{
			if (OK!=null)
			{
				OK(this, EventArgs.Empty);
			}
		}

		public event EventHandler OK;
		public event EventHandler Cancel;
		/// <summary>
		/// Holds only the latest form; it is null until the first ShowMessage.
		/// </summary>
		private AniMsgBoxFrm mFrm;

		private class AniMsgBoxFrm : System.Windows.Forms.Form
		{
			public event EventHandler OK;
			public event EventHandler Cancel;
			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType)
			{
				DoShowMessage(inParent, inMessageType, false, false, String.Empty, false);
			}
			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn)
			{
				DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, String.Empty, false);
			}
			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption)
			{
				DoShowMessage(inParent, inMessageType, false, false, inCaption, false);
			}
			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, bool inModal)
			{

				DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, String.Empty, inModal);
			}
			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption, bool inOkBtn, bool inCancelBtn, bool inModal)
			{
				DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, inCaption, inModal);
			}

			private void DoShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, string inCaption, bool inModal)
			{
				// The caption is set before ResetMessage runs. An empty caption clears the
				// designer default, so ResetMessage picks one by type: emtUpload with an empty
				// caption gives "Uploading to web server...".
				Caption = inCaption;
				mMessageType = inMessageType;
				OkBtn = inOkBtn;
				CancelBtn = inCancelBtn;
				ResetMessage();
				if (inModal)
				{
					// Modal display blocks until the dialog closes; modeless display returns at
					// once.
					this.ShowDialog(inParent);
				}
				else
				{
					this.Show(inParent);
					this.BringToFront();
					this.Refresh();
				}
			}

			/// <summary>
			/// Write-only; false both hides and disables the button.
			/// </summary>
			public bool OkBtn
			{
				set
				{
					buttonOK.Visible = value;
					buttonOK.Enabled = value;
				}
			}

			public bool CancelBtn
			{
				set
				{
					buttonCancel.Visible = value;
					buttonCancel.Enabled = value;
					// The window close box is shown only when Cancel is offered.
					this.ControlBox = value;
				}
			}

			public string Caption
			{
				get { return this.Text; }
				set {this.Text = value; }
			}

			/// <summary>
			/// Setting a new type re-runs ResetMessage, but it changes nothing once the caption is
			/// non-empty, so the caption follows the new type only while it is empty.
			/// </summary>
			public eMessageTypes MessageType
			{
				get {return mMessageType; }
				set
				{
					mMessageType = value; 
					ResetMessage();
				}
			}


			const string kDefaultDeployCaption = "Deploying...";
			const string kDefaultImportCaption = "Importing...";
			const string kDefaultCommCaption = "Connecting to mobile device...";
			const string kDefaultUploadCaption = "Uploading to web server...";

			public AniMsgBoxFrm()
			{
				InitializeComponent();
			}
			public void CloseMessage()
			{
				if (this.InvokeRequired)
				{
					// Closing is marshalled to the form's UI thread so it can be called from a
					// worker thread.
					this.Invoke(new EventHandler(DoClose));
				}
				else
				{
					// A null sender is enough because DoClose ignores both arguments.
					DoClose(null, EventArgs.Empty);
				}
			}
			public void DoClose(object sender, EventArgs args)
			{
				this.Close();
			}

			#region Windows Form Designer generated code

			private System.Windows.Forms.Button buttonCancel;
			private System.Windows.Forms.Button buttonOK;
			private System.ComponentModel.IContainer components;
			protected eMessageTypes mMessageType;
			private System.Windows.Forms.Label label1;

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

			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				this.buttonCancel = new System.Windows.Forms.Button();
				this.buttonOK = new System.Windows.Forms.Button();
				this.label1 = new System.Windows.Forms.Label();
				this.SuspendLayout();
				// 
				// buttonCancel
				// 
				this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
				this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.buttonCancel.Location = new System.Drawing.Point(103, 64);
				this.buttonCancel.Name = "buttonCancel";
				this.buttonCancel.TabIndex = 1;
				this.buttonCancel.Text = "Cancel";
				this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
				// 
				// buttonOK
				// 
				this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
				this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.buttonOK.Location = new System.Drawing.Point(18, 64);
				this.buttonOK.Name = "buttonOK";
				this.buttonOK.TabIndex = 1;
				this.buttonOK.Text = "OK";
				this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
				// 
				// label1
				// 
				this.label1.AutoSize = true;
				this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
				this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
				this.label1.Location = new System.Drawing.Point(45, 24);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(104, 22);
				this.label1.TabIndex = 2;
				this.label1.Text = "Please wait...";
				// 
				// AniMsgBoxFrm
				// 
				this.AcceptButton = this.buttonOK;
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.CancelButton = this.buttonCancel;
				this.ClientSize = new System.Drawing.Size(194, 96);
				this.ControlBox = false;
				this.Controls.Add(this.label1);
				this.Controls.Add(this.buttonCancel);
				this.Controls.Add(this.buttonOK);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "AniMsgBox";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text = kDefaultDeployCaption;
				this.Load += new System.EventHandler(this.AnimMessageBox_Load);
				this.ResumeLayout(false);

			}
			#endregion
			#region Self Coded

			private void buttonOK_Click(object sender, EventArgs e)
			{
				// we call this first just in case the client is waiting for one of our events
				// to return the DialogResult
				if (OK!=null)
				{
					OK(this, EventArgs.Empty);
				}
				// Setting DialogResult ends only a modal ShowDialog; Close is still needed for a
				// modeless form.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}

			private void buttonCancel_Click(object sender, EventArgs e)
			{
				// The form is hidden rather than closed, so a modeless dialog stays alive until
				// CloseMessage or Close.
				this.Hide();
				if (Cancel!=null)
				{
					Cancel(this, EventArgs.Empty);
				}
				this.DialogResult = DialogResult.Cancel;
			}

			protected override void WndProc(ref Message m)
			{
				const int WM_SYSCOMMAND = 0x0112;
				// The low four bits of wParam in WM_SYSCOMMAND are used by the system, so they are
				// masked off before comparing with SC_CLOSE.
				const int SC_CLOSE = 0xF060;
				// Closing from the window close box counts as Cancel.
				if (m.Msg == WM_SYSCOMMAND && ((int)m.WParam & 0xFFF0) == SC_CLOSE && Cancel != null)
				{
					Cancel(this, EventArgs.Empty);
				}
				// The message is always passed on, so the window still closes after Cancel has
				// been raised.
				base.WndProc(ref m);
			}

			/// <summary>
			/// emtImport and emtImportFromFile share one caption. Any other type leaves an empty
			/// caption empty.
			/// </summary>
			public void ResetMessage()
			{
				// Defaults apply only when the caption is empty, so a caption the caller gives is
				// kept.
				if (this.Text == String.Empty)
				{
					switch (mMessageType)
					{
						case eMessageTypes.emtDeploy:
							Caption = kDefaultDeployCaption;
							break;
						case eMessageTypes.emtCommunicate:
							Caption = kDefaultCommCaption;
							break;
						case eMessageTypes.emtImport:
							Caption = kDefaultImportCaption;
							break;
						case eMessageTypes.emtImportFromFile:
							Caption = kDefaultImportCaption;
							break;
						case eMessageTypes.emtUpload:
							Caption = kDefaultUploadCaption;
							break;
						default:
							break;
					}
				}
			}

			/// <summary>
			/// Load re-applies ResetMessage, so a caption that is still empty when the form first
			/// appears gets its type's default.
			/// </summary>
			private void AnimMessageBox_Load(object sender, EventArgs e)
			{
				try
				{
					ResetMessage();
				}
				catch (Exception ex)
				{
					string str = ex.ToString();
				}
			}
			#endregion
		}
	}
}
