using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SurveyToGo.Client.Emulator
{
	/// <summary>
	/// Basically this is used so we can pass messages around between processes
	/// and also so the window can associate itself with a main window.
	/// </summary>
	public class MyWindowHelper : System.Windows.Forms.Form
	{
		public const string kEmuWindowName = "STG_EMU_HELPER_WINDOW";
		const int WM_USER = 0x0400;
		const int WM_COPYDATA = 0x004A;
		// Mono's WinForms sends its own messages from WM_USER up (WM_MOUSE_ENTER is WM_USER+1), and
		// no other process's messages reach this window there.
		static readonly bool sIsMono = Type.GetType("Mono.Runtime") != null;


		public class MessageData
		{
			public int LParam;
			public System.IntPtr WParam;
			public string Data;
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(
			IntPtr hWnd,      // Handle of the window
			uint Msg,         // Message to be sent
			IntPtr wParam,    // First message parameter
			IntPtr lParam     // Second message parameter
		);
		
		[DllImport("User32.dll",EntryPoint="SendMessage")]
		private static extern int SendMessage(IntPtr hWnd, // handle to destination window 
			uint Msg,                             // message
			IntPtr wParam,                            // first message parameter
			ref COPYDATASTRUCT lParam);            // second message parameter

		[DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "PostMessage")]
		private static extern IntPtr PostMessage(
			IntPtr hWnd,      // Handle of the window
			uint Msg,         // Message to be sent
			IntPtr wParam,    // First message parameter
			IntPtr lParam     // Second message parameter
		);


		public enum eMessages : uint
		{
			EmuOpen = 0,
			EmuClose,
			EmuStartSurvey,
			EmuKill,
			EmuSurveyChanged,
			Close,
			UpdateMe
		}

		private System.Windows.Forms.Label label1;


		public delegate void DoMessageHandler(eMessages inMessageType, MessageData inMessage);
		public DoMessageHandler Handler;

		public MyWindowHelper()
		{
			InitializeComponent();
		}

		public static void SendMessage(IntPtr inWnd, eMessages inMessage)
		{
			// The message id is WM_USER plus the enum value, e.g. UpdateMe (6) becomes 0x406.
			SendMessage( inWnd, (uint)WM_USER+(uint)inMessage, IntPtr.Zero, IntPtr.Zero );
		}

		public static void PostMessage(IntPtr inWnd, eMessages inMessage)
		{
			// Returns without waiting for the target window to process the message.
			PostMessage( inWnd, (uint)WM_USER+(uint)inMessage, IntPtr.Zero, IntPtr.Zero );
		}

		public static void SendMessage( IntPtr inWnd, IntPtr inWParam, eMessages inMessage, ConnectionMessageData inConnData  )
		{
			string theXml = ConnectionMessageData.SerializeToString( inConnData );
			SendMessage( inWnd, inWParam, inMessage, theXml );
		}

		public static void SendMessage( IntPtr inWnd, IntPtr inWParam, eMessages inMessage, LoadSurveyData inLoadSurveyData )
		{
			string theXml = LoadSurveyData.SerializeToString( inLoadSurveyData);
			SendMessage( inWnd, inWParam, inMessage, theXml);
		}

		public static void SendMessage( IntPtr inWnd, IntPtr inWParam, eMessages inMessage, string inData )
		{
			COPYDATASTRUCT cds;
			// The message type rides in dwData because wParam carries the caller's own value; the
			// receiver casts it back below.
			cds.dwData = (IntPtr)(long)(uint)inMessage;
			cds.lpData = inData;
			// The count is in the bytes the LPStr marshaller writes in the ANSI code page (two for a
			// double-byte character), plus one for its terminating null.
			cds.cbData = System.Text.Encoding.Default.GetByteCount(inData) + 1;
			// SendMessage blocks until the target has processed the copy, which keeps the
			// marshalled string alive while the receiver reads it.
			SendMessage( inWnd, (uint)WM_COPYDATA, inWParam, ref cds );

		}

		public static void SendMessage( IntPtr inWnd, eMessages inMessage, IntPtr inWParam, IntPtr inLParam )
		{
			SendMessage( inWnd, (uint)WM_USER+(uint)inMessage, inWParam, inLParam );
		}

		protected override void WndProc(ref Message m)
		{
			MessageData theData;
			// WM_COPYDATA (0x4A) lies below WM_USER, so it never falls into this branch; any
			// message at or above WM_USER reaches Handler (not under Mono), not only those built from
			// eMessages.
			if      ( m.Msg >= WM_USER && !sIsMono )
			{
				theData = new MessageData();

				theData.LParam = (int) m.LParam;
				theData.WParam = m.WParam;
				
				//calls the method specified by Handler
				Handler( (eMessages) (m.Msg-WM_USER), theData );
			}
			else if ( m. Msg == WM_COPYDATA )
			{
				COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
				theData = new MessageData();
				theData.Data = cds.lpData;
				theData.WParam = m.WParam ;

				//calls the method specified by Handler
				Handler( (eMessages) (int)cds.dwData , theData );

			}
			base.WndProc (ref m);
		}

		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.label1.Location = new System.Drawing.Point(34, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Loading Emulator...";
			// 
			// MyWindowHelper
			// 
			this.ClientSize = new System.Drawing.Size(0, 0);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MyWindowHelper";
			this.Opacity = 0;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.VisibleChanged += new System.EventHandler(this.MyWindowHelper_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Hides the form whenever it is shown, so its window handle can receive messages without
		/// anything appearing.
		/// </summary>
		private void MyWindowHelper_VisibleChanged(object sender, EventArgs e)
		{
			this.Visible = false;
		}

		protected struct COPYDATASTRUCT 
		{     
			public IntPtr dwData;
			public int cbData;
			[MarshalAs(UnmanagedType.LPStr)] 
			public string lpData; 
		}
	}
}
