/*
 * Singleton that links the builder to a device emulator through window messages. Start looks for
 * the emulator's helper window by its title, and if none exists it launches EmulatorShell.exe and
 * searches again. It then sends an open message carrying the connection data and the proxy's own
 * helper window handle. Messages sent back arrive in DoMessage: Close zeroes the stored window
 * handle, which makes LoadSurvey and DoRestartSurvey do nothing, and UpdateMe raises the static
 * RestartEmulator event. Kill ends a process this proxy launched and sends a kill message to the
 * window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SurveyToGo.Client.Emulator;

namespace SurveyToGo.Emulator {
    public class EmulatorProxy {
        public static event EventHandler RestartEmulator;

        /// <summary>
        /// Handle of the emulator's helper window, where zero means no emulator is connected.
        /// </summary>
        private IntPtr mServerWindow;
        private Client.Emulator.MyWindowHelper mProxyClient;
        /// <summary>
        /// Set only when Start launched the process itself, so Kill does not end an emulator that
        /// was already running.
        /// </summary>
        private Process pEmulator;


        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", SetLastError = true)]
        static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);



        public static EmulatorProxy Instance {
            get { return sEmulatorProxy; }
        }
        private static EmulatorProxy sEmulatorProxy = new EmulatorProxy();
        private EmulatorProxy() {
            this.mProxyClient = new Client.Emulator.MyWindowHelper();
            // DoMessage handles the messages that arrive at the proxy's own helper window.
            this.mProxyClient.Handler = new Client.Emulator.MyWindowHelper.DoMessageHandler(this.DoMessage);
        }

        private void DoMessage(Client.Emulator.MyWindowHelper.eMessages inMessageType, Client.Emulator.MyWindowHelper.MessageData inMessage) {
            switch (inMessageType) {
            default:
                break;
            case Client.Emulator.MyWindowHelper.eMessages.Close:
                this.mServerWindow = IntPtr.Zero;
                break;
            case Client.Emulator.MyWindowHelper.eMessages.UpdateMe:
                if (RestartEmulator != null)
                    RestartEmulator(this, new EventArgs());
                break;
            }
        }

        public void Start(ConnectionMessageData inData) {
            bool bFound = false;
            IntPtr currWindow = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "STG_EMU_HELPER_WINDOW");
            if (currWindow != IntPtr.Zero) {
                bFound = true;
                this.mServerWindow = currWindow;
            }
            if (!bFound) {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The emulator is looked for in an Emulator folder beside the folder that holds
                // the executing assembly.
                path = Path.Combine(path, @"..\Emulator\EmulatorShell.exe".Replace('\\', Path.DirectorySeparatorChar));
                if (File.Exists(path)) {
                    pEmulator = Process.Start(path);
                }
                else {
                    MessageBox.Show("Cannot Find Emulator", "SurveToGo");
                }
                // Waits two seconds for the new process to create its helper window before
                // searching again, and if it is still absent the handle stays zero.
                System.Threading.Thread.Sleep(2000);
                this.mServerWindow = FindWindowEx(IntPtr.Zero, IntPtr.Zero, null, "STG_EMU_HELPER_WINDOW");
            }
            if (this.mServerWindow != IntPtr.Zero) {
                // The proxy's handle travels with the open message, so replies can reach
                // DoMessage.
                MyWindowHelper.SendMessage(mServerWindow, this.mProxyClient.Handle, MyWindowHelper.eMessages.EmuOpen, inData);
            }
            // Runs whether or not a window was found, so it may be called with a zero handle.
            SwitchToThisWindow(mServerWindow, false);
        }

        public void Kill() {
            if (pEmulator != null && !pEmulator.HasExited) {
                pEmulator.Kill();
                pEmulator.Dispose();
                pEmulator = null;
            }

            // The kill message goes out even when no process was launched here or the handle is
            // already zero.
            MyWindowHelper.SendMessage(mServerWindow, MyWindowHelper.eMessages.EmuKill);
        }

        public void LoadSurvey(LoadSurveyData inLoadSurveyData) {
            if (mServerWindow != IntPtr.Zero) {
                MyWindowHelper.SendMessage(this.mServerWindow, IntPtr.Zero, MyWindowHelper.eMessages.EmuStartSurvey, inLoadSurveyData);
            }
        }

        public void DoRestartSurvey() {
            if (mServerWindow != IntPtr.Zero) {
                MyWindowHelper.PostMessage(this.mServerWindow, MyWindowHelper.eMessages.EmuSurveyChanged);
            }
        }
    }
}
