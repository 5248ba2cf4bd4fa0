/*
 * Works in the same way as EmulatorProxy, but targets the PC emulator. It searches for the
 * STG_PCEMU_HELPER_WINDOW title and launches EmulatorShell.PC.exe, and its messages use the
 * MyPCWindowHelper types. Once Start stores a window handle, LoadSurvey and DoRestartSurvey reach
 * that window, until a Close message from the emulator zeroes the handle. An UpdateMe message
 * raises this class's own static RestartEmulator event, which is separate from the one on
 * EmulatorProxy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SurveyToGo.Client.PCEmulator;

namespace SurveyToGo.Emulator {
    public class PCEmulatorProxy {
        public static event EventHandler RestartEmulator;

        /// <summary>
        /// Zero until Start finds the PC emulator window, and zeroed again when the emulator sends
        /// Close.
        /// </summary>
        private IntPtr mServerWindow;
        private MyPCWindowHelper mProxyClient;
        /// <summary>
        /// Holds only a process launched by Start, and a window found already running leaves it
        /// null.
        /// </summary>
        private Process pEmulator;


        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", SetLastError = true)]
        static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);


        public static PCEmulatorProxy Instance {
            get { return sEmulatorProxy; }
        }
        private static PCEmulatorProxy sEmulatorProxy = new PCEmulatorProxy();
        private PCEmulatorProxy() {
            this.mProxyClient = new MyPCWindowHelper();
            // Messages the emulator sends to the proxy's helper window are routed to DoMessage.
            this.mProxyClient.Handler = new MyPCWindowHelper.DoMessageHandler(this.DoMessage);
        }

        private void DoMessage(MyPCWindowHelper.eMessages inMessageType, MyPCWindowHelper.MessageData inMessage) {
            switch (inMessageType) {
            default:
                break;
            case MyPCWindowHelper.eMessages.Close:
                this.mServerWindow = IntPtr.Zero;
                break;
            case MyPCWindowHelper.eMessages.UpdateMe:
                if (RestartEmulator != null)
                    RestartEmulator(this, new EventArgs());
                break;
            }
        }

        public void Start(ConnectionMessageData inData) {
            bool bFound = false;
            IntPtr currWindow = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "STG_PCEMU_HELPER_WINDOW");
            if (currWindow != IntPtr.Zero) {
                bFound = true;
                this.mServerWindow = currWindow;
            }
            if (!bFound) {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The separator is rewritten for the current platform before the relative path is
                // combined with the assembly's folder.
                path = Path.Combine(path, @"..\Emulator\EmulatorShell.PC.exe".Replace('\\', Path.DirectorySeparatorChar));
                if (File.Exists(path)) {
                    pEmulator = Process.Start(path);
                }
                else {
                    MessageBox.Show("Cannot Find Emulator", "SurveToGo");
                }
                // Sleeps even when the executable was missing, and the second search then returns
                // zero unless another instance appeared.
                System.Threading.Thread.Sleep(2000);
                this.mServerWindow = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "STG_PCEMU_HELPER_WINDOW");
            }
            if (this.mServerWindow != IntPtr.Zero) {
                // The open message carries the connection data together with the proxy's own
                // handle.
                MyPCWindowHelper.SendMessage(mServerWindow, this.mProxyClient.Handle, MyPCWindowHelper.eMessages.EmuOpen, inData);
            }
            SwitchToThisWindow(mServerWindow, false);
        }

        public void Kill() {
            if (pEmulator != null && !pEmulator.HasExited) {
                pEmulator.Kill();
                pEmulator.Dispose();
                // Clearing the field keeps a later Kill from touching a disposed process.
                pEmulator = null;
            }

            MyPCWindowHelper.SendMessage(mServerWindow, MyPCWindowHelper.eMessages.EmuKill);
        }

        public void LoadSurvey(LoadSurveyData inLoadSurveyData) {
            if (mServerWindow != IntPtr.Zero) {
                // The sender handle is zero here, unlike in Start.
                MyPCWindowHelper.SendMessage(this.mServerWindow, IntPtr.Zero, MyPCWindowHelper.eMessages.EmuStartSurvey, inLoadSurveyData);
            }
        }

        public void DoRestartSurvey() {
            if (mServerWindow != IntPtr.Zero) {
                MyPCWindowHelper.PostMessage(this.mServerWindow, MyPCWindowHelper.eMessages.EmuSurveyChanged);
            }
        }
    }
}
