/*
 * Runs a hidden helper window that takes messages from a client window and drives one EmulatorForm
 * through them: open it with connection data, start a survey in it, close it, kill it, or flag
 * that the survey changed. Main creates the single proxy and may replay the open and start
 * messages from its arguments. It then runs the message loop on the helper form. Which helper is
 * created depends on the executable's file name, and PC messages are rewritten into the common
 * message data before the shared DoMessage handles them. Payloads are XML strings, and replies
 * (Close, UpdateMe) are posted to the client window handle that arrived with the open message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using SurveyToGo.Client.Emulator;
using SurveyToGo.Client.PCEmulator;
using SurveyToGo.WebServices;


namespace SurveyToGo.Client.Emulator
{
    public class MyProxyServer
    {
        /// <summary>
        /// Set once in Main. Instance and GetHandle read it, so GetHandle can only be called after
        /// Main has run its first line.
        /// </summary>
        private static MyProxyServer sProxy;
        // Started as EmulatorShell.PC.exe (the designer's PCEmulatorProxy starts that), the program is the PC emulator:
        // its helper window is the PC one (MyPCWindowHelper), which that proxy finds and sends its messages to.
        private static readonly bool sIsPCEmulator = string.Equals(Path.GetFileName(Application.ExecutablePath), "EmulatorShell.PC.exe", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// The form passed to Application.Run, so the process's message loop lasts as long as this
        /// window. mForm_Disposed closes and disposes it.
        /// </summary>
        private Form mHelper;
        private EmulatorForm mForm;
        /// <summary>
        /// Taken from WParam of each EmuOpen message. It is the target of every Close and UpdateMe
        /// post.
        /// </summary>
        private IntPtr mClientWindow;
        /// <summary>
        /// Raised by EmuSurveyChanged and cleared by EmuOpen and CheckForChanges, so each burst of
        /// changes is passed to the form once.
        /// </summary>
        private bool mHasWaitingChanges;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        [STAThread]
        public static void Main(string[] args)
        {
            sProxy = new MyProxyServer();

            // Resources and formatting follow the same regional settings, because the UI culture
            // is copied from the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Started without the authoring tool (whose messages cannot reach it under Mono): the
            // organization, user name and password, then optionally the survey file to run and its
            // instance ID, are the arguments.
            if (args.Length >= 3)
            {
                sProxy.OpenFromArguments(args);
            }
            // The loop runs on the helper rather than the emulator form. Closing the form ends the
            // process only through mForm_Disposed, which closes the helper.
            System.Windows.Forms.Application.Run(sProxy.mHelper);
        }

        /// <summary>
        /// Does what the authoring tool's EmuOpen and EmuStartSurvey messages do, with the server of
        /// the local settings (the registry's ServerUrl, else this machine).
        /// </summary>
        private void OpenFromArguments(string[] inArgs)
        {
            // The data layer is set up before any message is replayed. The connection data built
            // next and the EmuOpen handling both come after it.
            DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, null, null, null, null, null, true, 90, false, null, null, null));
            DBMain.Init(new SurveyToGo.WebServices.Services.DBMain.UserInfo(inArgs[0], inArgs[1], inArgs[2], string.Empty), SurveyToGo.WebServices.Services.DBMain.eAuthClientType.Designer, string.Empty, "EmulatorShell");
            MyWindowHelper.MessageData message = new MyWindowHelper.MessageData();
            // The data is serialized to a string so that DoMessage decodes it the same way it
            // decodes a message from the client.
            message.Data = ConnectionMessageData.SerializeToString(ConnectionMessageData.CreateFrom());
            DoMessage(MyWindowHelper.eMessages.EmuOpen, message);
            // For example, "org user pass s.xml 12" starts s.xml with InstanceId 12. The same
            // message object is reused for this second replay, and only its Data is replaced.
            if (inArgs.Length >= 4)
            {
                LoadSurveyData loadSurveyData = new LoadSurveyData();
                // A relative path is resolved against the current directory, so "s.xml" becomes a
                // full path in that directory.
                loadSurveyData.FullSurveyPath = Path.GetFullPath(inArgs[3]);
                if (inArgs.Length >= 5)
                {
                    // The invariant culture makes "12.5" parse the same on any locale. Text that
                    // is not a number makes decimal.Parse throw, and the exception is not caught
                    // here.
                    loadSurveyData.InstanceId = decimal.Parse(inArgs[4], System.Globalization.CultureInfo.InvariantCulture);
                }
                message.Data = LoadSurveyData.SerializeToString(loadSurveyData);
                DoMessage(MyWindowHelper.eMessages.EmuStartSurvey, message);
            }
        }

        public static MyProxyServer Instance
        {
            get { return sProxy; }
        }
    
        public void AnnounceShutdown()
        {
            MyWindowHelper.PostMessage(mClientWindow, MyWindowHelper.eMessages.Close);
        }

        public static IntPtr GetHandle()
        {
            return sProxy.mHelper.Handle;
        }

        /// <summary>
        /// The form is created up front, so DoMessage can call Show, Close or StartSurvey on it
        /// before any EmuOpen. Each helper gets a fixed window title, and a sender can find the
        /// helper by that title.
        /// </summary>
        private MyProxyServer()
        {
            mForm = new EmulatorForm();

            if (sIsPCEmulator)
            {
                MyPCWindowHelper pcHelper = new MyPCWindowHelper();
                pcHelper.Handler = new MyPCWindowHelper.DoMessageHandler(DoPCMessage);
                pcHelper.Text = MyPCWindowHelper.kEmuWindowName;
                mHelper = pcHelper;
            }
            else
            {
                MyWindowHelper helper = new MyWindowHelper();
                helper.Handler = new MyWindowHelper.DoMessageHandler(DoMessage);
                helper.Text = "STG_EMU_HELPER_WINDOW";
                mHelper = helper;
            }
            // Disposing the form tears down the helper. Closing the form first tells the client
            // through AnnounceShutdown.
            mForm.Disposed += new EventHandler(mForm_Disposed);
            mForm.FormClosing += new FormClosingEventHandler(mForm_FormClosing);
        }

        private void mForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exceptions from the post are swallowed, so a failing post cannot stop the form from
            // closing.
            try
            {
                AnnounceShutdown();
            }
            catch { }
        }

        private void mForm_Disposed(object sender, EventArgs e)
        {
            mHelper.Close();
            mHelper.Dispose();
        }


        /// <summary>
        /// mForm is reused across EmuOpen messages. Init runs again with each new connection data.
        /// </summary>
        private void InitEmuForm(ConnectionMessageData inData)
        {
            if (mForm == null)
            {
                mForm = new EmulatorForm();
            }
            mForm.Init(inData);
        }

        private void DoMessage(MyWindowHelper.eMessages inMessageType, MyWindowHelper.MessageData inMessage)
        {
            switch (inMessageType)
            {
                case MyWindowHelper.eMessages.EmuOpen:
                    // A new open starts with no pending changes and re-binds the client window, so
                    // later replies go to the most recent opener.
                    mHasWaitingChanges = false;
                    mClientWindow = inMessage.WParam;
                    ConnectionMessageData connectionData = DecodeMessageData<ConnectionMessageData>(inMessage.Data);
                    InitEmuForm(connectionData);
                    // Show, then restore from minimized, then raise, then switch focus. The form
                    // ends up visible and in front even if it was minimized or hidden.
                    mForm.Show();
                    mForm.WindowState = FormWindowState.Normal;
                    mForm.BringToFront();
                    SwitchToThisWindow(mForm.Handle, false);
                    break;
                case MyWindowHelper.eMessages.EmuClose:
                    mForm.Close();
                    break;
                case MyWindowHelper.eMessages.EmuStartSurvey:
                    if (mForm != null)
                    {
                        LoadSurveyData loadSurveyData = DecodeMessageData<LoadSurveyData>(inMessage.Data);
                        // The decoded survey is started first, and the form is then activated so
                        // it takes focus.
                        mForm.StartSurvey(loadSurveyData);
                        mForm.Activate();
                    }
                    break;
                case MyWindowHelper.eMessages.EmuKill:
                    if (mForm != null)
                    {
                        // Disposing the form fires mForm_Disposed, which closes and disposes the
                        // helper and so ends the message loop.
                        mForm.Dispose();
                    }
                    if (mHelper != null)
                    {
                        mHelper.Dispose();                        
                    }
                    break;
                case MyWindowHelper.eMessages.EmuSurveyChanged:
                    // Only a flag is set here. CheckForChanges delivers the change to the form
                    // later.
                    mHasWaitingChanges = true;
                    break;
            }
        }

        /// <summary>
        /// The PC emulator's messages: the same kinds and connection data, the survey's file in the PC form's
        /// SurveyFullPath.
        /// </summary>
        private void DoPCMessage(MyPCWindowHelper.eMessages inMessageType, MyPCWindowHelper.MessageData inMessage)
        {
            // Handles, parameters and data are copied into the common message type. The cast at
            // the end relies on the two message enums sharing numeric values.
            MyWindowHelper.MessageData message = new MyWindowHelper.MessageData();
            message.LParam = inMessage.LParam;
            message.WParam = inMessage.WParam;
            message.Data = inMessage.Data;
            if (inMessageType == MyPCWindowHelper.eMessages.EmuStartSurvey)
            {
                // Only the start-survey payload differs between the two message kinds. It is
                // re-encoded with SurveyFullPath moved into FullSurveyPath, and the language,
                // question index and instance are carried over.
                PCEmulator.LoadSurveyData pcData = DecodeMessageData<PCEmulator.LoadSurveyData>(inMessage.Data);
                LoadSurveyData loadSurveyData = new LoadSurveyData();
                loadSurveyData.FullSurveyPath = pcData.SurveyFullPath;
                loadSurveyData.CurrLangID = pcData.CurrLangID;
                loadSurveyData.QuestionIdx = pcData.QuestionIdx;
                loadSurveyData.InstanceId = pcData.InstanceId;
                message.Data = LoadSurveyData.SerializeToString(loadSurveyData);
            }
            DoMessage((MyWindowHelper.eMessages)inMessageType, message);
        }

        private T DecodeMessageData<T>(string inData)
        {
            // A new XmlSerializer is built for each call. Malformed XML makes Deserialize throw
            // InvalidOperationException, which reaches the message handler's caller.
            T result = default(T);
            XmlSerializer serial = new XmlSerializer(typeof(T));
            using (StringReader sr = new StringReader(inData))
            {                
                result = (T)serial.Deserialize(sr);
            }
            return result;
        }

        public void RequestUpdate()
        {
            // Asks the client, by posting UpdateMe to the window recorded at EmuOpen, to send its
            // data again.
            MyWindowHelper.PostMessage(mClientWindow, MyWindowHelper.eMessages.UpdateMe);
        }

        /// <summary>
        /// Checks if there are any changes in survey and notify the emulator if needed
        /// </summary>
        internal void CheckForChanges()
        {
            // The flag is cleared before the form is notified. A change flagged while
            // NotifySurveyWasChanged runs stays set and is delivered on the next call.
            if (mHasWaitingChanges)
            {
                mHasWaitingChanges = false;
                mForm.NotifySurveyWasChanged();
            }
        }
    }

    /// <summary>
    /// Describes one emulated screen layout: where the button and screen sit, the screen size, the
    /// SIP area, and which state follows when the SIP, square, portrait or landscape mode is
    /// switched off or on.
    /// </summary>
    public class ScreenDeviceStateParams
    {
        public eOrientation Orintation;
        public Point ButtonLocation = new Point(0, 0);
        public Point ScreenLocation = new Point(0, 0);
        public Point ScreenSize = new Point(0, 0);
        public bool SIPEnabled;
        public bool IsSquare;
        public System.Drawing.Rectangle SipBounds;
        public eButtonImageName ButtonImageName;

        //states after turning a state off or on
        public eScreenDeviceStates StateAfterTurnSIPOff;
        public eScreenDeviceStates StateAfterTurnSIPOn = eScreenDeviceStates.PortWithSIP;
        public eScreenDeviceStates StateAfterTurnSquareOff;
        public eScreenDeviceStates StateAfterTurnSquareOn = eScreenDeviceStates.SquarePortNoSIP;
        public eScreenDeviceStates StateAfterTurnPortOff = eScreenDeviceStates.LandNoSIP;
        public eScreenDeviceStates StateAfterTurnPortOn;
        public eScreenDeviceStates StateAfterTurnLandOff;
        public eScreenDeviceStates StateAfterTurnLandOn = eScreenDeviceStates.LandNoSIP;

        /// <summary>
        /// This is the only constructor, and it assigns every field. The field initializers above
        /// are therefore replaced whenever an instance is built.
        /// </summary>
        public ScreenDeviceStateParams(Point inButtonLocation, Point inScreenLocation, Point inScreenSize, System.Drawing.Rectangle inSipBounds,
                                       eOrientation inOrientation, bool inSIPEnabled, bool inIsSquare, eButtonImageName inButtonImageName,
                                       eScreenDeviceStates inStateAfterTurnSIPOff,
                                       eScreenDeviceStates inStateAfterTurnSIPOn,
                                       eScreenDeviceStates inStateAfterTurnSquareOff,
                                       eScreenDeviceStates inStateAfterTurnSquareOn,
                                       eScreenDeviceStates inStateAfterTurnPortOff,
                                       eScreenDeviceStates inStateAfterTurnPortOn,
                                       eScreenDeviceStates inStateAfterTurnLandOff,
                                       eScreenDeviceStates inStateAfterTurnLandOn)
        {
            ButtonLocation = inButtonLocation;
            ScreenLocation = inScreenLocation;
            ScreenSize = inScreenSize;
            Orintation = inOrientation;
            SIPEnabled = inSIPEnabled;
            IsSquare = inIsSquare;
            ButtonImageName = inButtonImageName;

            StateAfterTurnSIPOff = inStateAfterTurnSIPOff;
            StateAfterTurnSIPOn = inStateAfterTurnSIPOn;
            StateAfterTurnSquareOff = inStateAfterTurnSquareOff;
            StateAfterTurnSquareOn = inStateAfterTurnSquareOn;
            StateAfterTurnPortOff = inStateAfterTurnPortOff;
            StateAfterTurnPortOn = inStateAfterTurnPortOn;
            StateAfterTurnLandOff = inStateAfterTurnLandOff;
            StateAfterTurnLandOn = inStateAfterTurnLandOn;

            SipBounds = inSipBounds;
        }
    }

    public enum eButtonImageName
    {
        sip_botton_no,
        sip_button
    }

    public enum eOrientation
    {
        Portrait,
        Landscape
    }
    /// <summary>
    /// Each state combines orientation (portrait or landscape), square or not, and SIP shown or
    /// not. The StateAfterTurn fields of ScreenDeviceStateParams name targets among these states.
    /// </summary>
    public enum eScreenDeviceStates
    {
        PortNoSIP,
        PortWithSIP,
        LandNoSIP,
        LandWithSIP,
        SquarePortWithSIP,
        SquarePortNoSIP,
        SquareLandWithSIP,
        SquareLandNoSIP
    }
}
