using System;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using SurveyToGo.Client.PCEmulator;

namespace SurveyToGo.Client.PCEmulator
{

    // A class to communicate with the PC emulator
    public class MyPCWindowHelper : System.Windows.Forms.Form {

        //Window to be used by PC emulator to send messages back to the designer
        public const string kEmuWindowName = "STG_PCEMU_HELPER_WINDOW";

        // Member data:
        // PC Emu message values
        public enum eMessages : uint
        {
            /// <summary>
            /// Values are offsets added to WM_USER or placed in dwData, so existing members must
            /// keep their order on both sides.
            /// </summary>
            EmuOpen = 0,
            EmuClose,
            EmuStartSurvey,
            EmuKill,
            EmuSurveyChanged,
            Close,
            UpdateMe,
        }

        // message passed back to the caller
        public class MessageData
        {
            public int      LParam;
            public IntPtr   WParam;
            public string   Data;
        }

        // delegate to the message handler of the caller
        public delegate void DoMessageHandler(eMessages inMessageType, MessageData inMessage);

        // message handler of the caller
        public DoMessageHandler Handler;

        // Standard Win32 defs
        private const int WM_USER = 0x400;
        private const int WM_COPYDATA = 0x004A;
        // Mono's WinForms sends its own messages from WM_USER up (WM_MOUSE_ENTER is WM_USER+1), and
        // no other process's messages reach this window there.
        static readonly bool sIsMono = Type.GetType("Mono.Runtime") != null;

        protected struct COPYDATASTRUCT
        {
            public IntPtr dwData;  // Specifies data to be passed 
            public int cbData;  // Specifies the length, in bytes, of the data pointed to by the lpData member. 
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;  // Pointer to data to be passed to the receiving application. This member can be null. 
        }

        private System.Windows.Forms.Label label1;

        // constructor
        public MyPCWindowHelper() {
            InitializeComponent();
        }

        // This overload is used when we don't want to pass anything.  We use SendMessage here for a reason - a guarantee
        //  that we don't think messages are on the queue when they just weren't delivered yet.
        [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        // send a message
        static public void SendMessage(IntPtr inWnd, eMessages inMessage) {
            // Message numbers are WM_USER plus the enum value, so EmuOpen arrives as WM_USER and
            // UpdateMe as WM_USER + 6.
            SendMessage(inWnd, WM_USER + (uint)inMessage, IntPtr.Zero, IntPtr.Zero);
        }

        // This overload is used when we don't actually want to pass data within the message
        [DllImport("user32.dll", EntryPoint="PostMessage", CharSet=CharSet.Auto)]
        static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        // send a message
        static public void PostMessage(IntPtr inWnd, eMessages inMessage) {
            // PostMessage returns at once, before the target has handled the message, unlike the
            // SendMessage overloads.
            PostMessage(inWnd, WM_USER + (uint)inMessage, IntPtr.Zero, IntPtr.Zero);
        }
       
        [DllImport("User32.dll", EntryPoint="SendMessage")]
        static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        // send a message
        static public void SendMessage(IntPtr inWnd, IntPtr inWParam, eMessages inMessage, ConnectionMessageData inConnData) {
            string sData;
            sData = ConnectionMessageData.SerializeToString(inConnData);
            SendMessage(inWnd, inWParam, inMessage, sData);
        }

        static public void SendMessage(IntPtr inWnd, IntPtr inWParam, eMessages inMessage, LoadSurveyData inLoadSurveyData) {
            string sData;
            sData = LoadSurveyData.SerializeToString(inLoadSurveyData);
            SendMessage(inWnd, inWParam, inMessage, sData);
        }

        static public void SendMessage(IntPtr inWnd, IntPtr inWParam, eMessages inMessage, string inData) {
            COPYDATASTRUCT cds;

            // The message kind travels in dwData, not in the message number, since every copy-data
            // message uses WM_COPYDATA.
            cds.dwData = (IntPtr)(uint)inMessage;
            cds.lpData = inData;
            // The length counts the bytes lpData is marshaled to in the ANSI code page (two for a
            // double-byte character) and one more for its terminating null. Example: "abc" gives
            // cbData 4.
            cds.cbData = System.Text.Encoding.Default.GetByteCount(inData)+1;
            // The string is marshaled only for the duration of the synchronous send, so the
            // receiver must copy Data before returning.
            SendMessage(inWnd, WM_COPYDATA, inWParam, ref cds);
        }
        
        // send a message
        static public void SendMessage(IntPtr inWnd, eMessages inMessage, IntPtr inWParam, IntPtr inLParam) {
            SendMessage(inWnd, WM_USER + (uint)inMessage, inWParam, inLParam);
        }
            
        // Override the function that processes the windows messages
        protected override void WndProc(ref Message m) {
            MessageData md;

            //Check if it is the right message
            if (m.Msg >= WM_USER && !sIsMono)
            {
                md = new MessageData();
                // LParam is narrowed to int, so on 64-bit only the low 32 bits are kept.
                md.LParam = (int)m.LParam;
                md.WParam = m.WParam;
                // Any message at or above WM_USER is handed to Handler (not under Mono) as an eMessages
                // value of Msg minus WM_USER, so out-of-range messages reach Handler too. Handler must be
                // set first or this throws.
                Handler((eMessages)(uint)(m.Msg-WM_USER), md);
            }
            else if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

                md = new MessageData();
                md.Data = cds.lpData;       // string message data
                md.WParam = m.WParam;       // emu HWND that sent us the message
                // The kind comes back from dwData, set by the sender as in the string overload of
                // SendMessage.
                Handler((eMessages)(uint)(int)cds.dwData, md);
            }

            // Always pass it back to the base object for default processing
            base.WndProc(ref m);
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(34, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Loading Emulator...";
            // 
            // MyPCWindowHelper
            // 
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyPCWindowHelper";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.VisibleChanged += new System.EventHandler(this.MyWindowHelper_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void MyWindowHelper_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the form again on every visibility change keeps the helper invisible while
            // its handle stays alive to receive messages.
            this.Visible = false;
        }

    }

}
