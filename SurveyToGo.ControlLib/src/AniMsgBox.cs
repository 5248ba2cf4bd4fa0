/*
 * Shows a small fixed-size wait dialog, modal or modeless, with an optional OK button and an
 * optional Cancel button, and passes the dialog's OK and Cancel events on to this wrapper's own
 * subscribers. Every ShowMessage overload goes through DoShowMessage, which builds a new inner
 * form, hooks its events and shows it. The inner form applies the caption, message type and button
 * visibility before it is shown. When no caption is given, ResetMessage picks a default caption
 * from the message type. CloseMessage can be called from a worker thread because the form moves
 * the close onto its own thread.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

using Lorbenix.GenericLib;

namespace SurveyToGo.ControlLib
{
	public class AniMsgBox
	{
		/// <summary>
		/// Stays null until the first show call and is replaced on each one, so CloseMessage and
		/// Close only reach the most recently shown form.
		/// </summary>
		AniMsgBoxFrm mFrm;


		/// <summary>
		/// Shows no buttons, modeless, with an empty caption, so the window title falls back to the
		/// default for inMessageType.
		/// </summary>
		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType) 
		{
			DoShowMessage( inParent, inMessageType, false, false, string.Empty, false);
		}

		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn)
		{
			DoShowMessage( inParent, inMessageType, inOkBtn, inCancelBtn, string.Empty, false);
		}

		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption)
		{
			DoShowMessage( inParent, inMessageType, false, false, inCaption, false);
		}

		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, bool inModal)
		{
			DoShowMessage( inParent, inMessageType, inOkBtn, inCancelBtn, string.Empty, inModal);
		}

		public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption, bool inOkBtn, bool inCancelBtn, bool inModal)
		{
			DoShowMessage( inParent, inMessageType, inOkBtn, inCancelBtn, inCaption, inModal);
		}

		/// <summary>
		/// Creates a new form on each call. When inModal is true, ShowDialog blocks this call until
		/// the dialog closes. Otherwise the call returns as soon as the form is shown.
		/// </summary>
		void DoShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, string inCaption,bool inModal)
		{
			mFrm = new AniMsgBoxFrm();
			// The events are hooked before showing, so a modal box's OK and Cancel reach the caller.
			mFrm.OK		+= new EventHandler(mFrm_OK);
			mFrm.Cancel	+= new EventHandler(mFrm_Cancel);

			mFrm.ShowMessage(inParent,inMessageType, inCaption, inOkBtn, inCancelBtn,inModal);
		}

		/// <summary>
		/// Goes through the form's thread-marshalling close, unlike Close below, which calls
		/// Form.Close directly. Both do nothing before the first show call.
		/// </summary>
		public void CloseMessage()
		{
			if (mFrm != null)
				mFrm.CloseMessage();
		}

		public void Close()
		{
			if (mFrm != null)
				mFrm.Close();
		}

		/// <summary>
		/// Raises Cancel again with this wrapper as the sender, so subscribers never see the inner
		/// form.
		/// </summary>
		void mFrm_Cancel(object sender, EventArgs e)
		{
			if (Cancel != null)
				Cancel(this,EventArgs.Empty);
		}

		void mFrm_OK(object sender, EventArgs e)
		{
			if (OK != null)
				OK(this, EventArgs.Empty);
		}

		public event EventHandler OK;

		public event EventHandler Cancel;

		/// <summary>
		/// The dialog itself. Its label always reads "Please wait...", and the caption set here is
		/// the window title.
		/// </summary>
		class AniMsgBoxFrm : System.Windows.Forms.Form
		{
			private System.Windows.Forms.Button buttonCancel;
			private System.Windows.Forms.Button buttonOK;
			
			/// <summary>
			/// Chooses the default caption in ResetMessage.
			/// </summary>
			protected eMessageTypes mMessageType;
			private const string kDefaultDeployCaption = "Deploying...";
			private const string kDefaultImportCaption = "Importing...";
			private const string kDefaultCommCaption = "Connecting to mobile device...";
			private const string kDefaultUploadCaption = "Uploading to web server...";	

			public event EventHandler OK;
			public event EventHandler Cancel;


			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType) 
			{
				DoShowMessage( inParent, inMessageType, false, false, string.Empty, false);
			}

			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn)
			{
				DoShowMessage( inParent, inMessageType, inOkBtn, inCancelBtn, string.Empty, false);
			}

			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption)
			{
				DoShowMessage( inParent, inMessageType, false, false, inCaption, false);
			}

			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, bool inModal)
			{
				DoShowMessage( inParent, inMessageType, inOkBtn, inCancelBtn, string.Empty, inModal);
			}

			public void ShowMessage(IWin32Window inParent, eMessageTypes inMessageType, string inCaption, bool inOkBtn, bool inCancelBtn, bool inModal)
			{
				DoShowMessage(inParent, inMessageType, inOkBtn, inCancelBtn, inCaption, inModal);
			}

			/// <summary>
			/// Caption is assigned before ResetMessage so that an empty caption gets replaced, for
			/// example emtUpload with no caption gets "Uploading to web server...". In the modeless
			/// case, Refresh repaints at once instead of waiting for the message loop.
			/// </summary>
			void DoShowMessage(IWin32Window inParent, eMessageTypes inMessageType, bool inOkBtn, bool inCancelBtn, string inCaption,bool inModal)
			{
				Caption = inCaption;
				mMessageType = inMessageType;
				OkBtn = inOkBtn;
				CancelBtn = inCancelBtn;

				ResetMessage();

				if (inModal)
				{
					ShowDialog(inParent);
				}
				else
				{
					Show(inParent);
					this.BringToFront();
					this.Refresh();
				}
			}

			public bool OkBtn
			{
				set{buttonOK.Visible = value; buttonOK.Enabled = value;}
			}

			public bool CancelBtn
			{
				// The title-bar close box is also tied to this flag, so the window can be closed
				// by the user only when Cancel is offered.
				set{buttonCancel.Visible = value; buttonCancel.Enabled = value; ControlBox = value;}
			}
			public string Caption
			{
				get	{ return Text; }
				set	{ Text = value; }
			}

			public eMessageTypes MessageType
			{
				get	{ return mMessageType; }
				// Running ResetMessage again changes the title only if it is currently empty.
				set	{ mMessageType = value; ResetMessage();}
			}

			public AniMsgBoxFrm()
			{
				InitializeComponent();
			}

			/// <summary>
			/// From a worker thread, Invoke runs DoClose on the form's thread and waits for it to
			/// finish.
			/// </summary>
			public void CloseMessage()
			{
				if (InvokeRequired)
				{
					Invoke(new EventHandler(DoClose));
					return;
				}

				DoClose(null,EventArgs.Empty);
			}

			public void DoClose(object sender, EventArgs args)
			{
				Close();
			}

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
				this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
				this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
				this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
				this.label1.Location = new System.Drawing.Point(45, 24);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(104, 22);
				this.label1.TabIndex = 2;
				this.label1.Text = "Please wait...";
				// 
				// AniMsgBox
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

			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.Label label1;

			/// <summary>
			/// Subscribers hear OK before the form closes.
			/// </summary>
			private void buttonOK_Click(object sender, System.EventArgs e)
			{
				if(OK != null)
					OK(this,EventArgs.Empty);

				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}

			/// <summary>
			/// The form is hidden before Cancel is raised. For a modal dialog, the Cancel result
			/// ends ShowDialog. A modeless form is only hidden here, not closed.
			/// </summary>
			private void buttonCancel_Click(object sender, System.EventArgs e)
			{
				Hide();
				if(Cancel != null)
					Cancel(this,EventArgs.Empty);
			
				this.DialogResult = DialogResult.Cancel;
			}

			protected override void WndProc(ref Message m)
			{
				// Windows uses the low four bits of WParam internally, so it is masked with 0xFFF0
				// before comparing. Cancel is raised before base processing carries out the close.
				const int WM_SYSCOMMAND = 0x0112;
				const int SC_CLOSE = 0xF060;
				// Closing from the window close box counts as Cancel.
				if (m.Msg == WM_SYSCOMMAND && ((int)m.WParam & 0xFFF0) == SC_CLOSE && Cancel != null)
				{
					Cancel(this, EventArgs.Empty);
				}
				base.WndProc(ref m);
			}
			/// <summary>
			/// Runs only while the title is empty. Both import types share one caption, and any
			/// other type leaves the title empty.
			/// </summary>
			public void ResetMessage()
			{
				if (Text == string.Empty)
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
					}
				}
			}

			/// <summary>
			/// Any exception from ResetMessage is caught and discarded, so loading the form carries
			/// on.
			/// </summary>
			private void AnimMessageBox_Load(object sender, System.EventArgs e)
			{
				try
				{
					ResetMessage();
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
		} // internal class AniMsgBoxFrm
	} // class AniMsgBox
} // namespace SurveyToGo.ControlLib
