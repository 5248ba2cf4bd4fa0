/*
 * Checks a web service for a newer installer, downloads it asynchronously into the temp folder and
 * starts it. GetNewestMsi resets the three flags, begins the download and shows a cancellable
 * progress box. OnDownloadVerCompleted runs when the request ends, writes the bytes through
 * StoreUpdateFile and closes the box, unless mAniMsgBox_Cancel aborts the request first. mDone and
 * mCancelled are shared by the cancel handler and the callback, so an abort the user asked for
 * raises no error box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.WebServices;
using SurveyToGo.About.UI;
using SurveyToGo.ControlLib;

namespace SurveyToGo.About
{
    /// <summary>
    /// Update manager contains the code used to check for and download new software releases.
    /// </summary>
    public class VerUpdateMgr
    {
        /// <summary>
        /// True when the OS major version is 6 or higher; a major version of 5 gives false.
        /// </summary>
        public static bool IsVista()
        {
            int vers_major = Environment.OSVersion.Version.Major; // vista & 2008 (server)
            return vers_major >= 6;
        }

        #region constants
        const string kUpdateFileName = "SurveyToGo.msi";

        #endregion constants

        #region Fields
        /// <summary>
        /// Kept so the cancel handler can abort the same pending request that GetNewestMsi started.
        /// </summary>
        protected IAsyncResult mGetMsiResult;

        private MyAniMsgBox     mAniMsgBox = new MyAniMsgBox();

        /// <summary>
        /// Static, so subscribers hear about an update from any instance; it is raised just before
        /// the installer starts and the application exits.
        /// </summary>
        public static event EventHandler RunningUpdate;

        /// <summary>
        /// Set by the callback as soon as it runs; once true, cancelling no longer aborts.
        /// </summary>
        bool mDone = false;
        bool mCompleted = false;
        /// <summary>
        /// Set before aborting, so the callback can tell a user abort from a real failure.
        /// </summary>
        bool mCancelled = false;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public VerUpdateMgr(DBMain inDBMain)
        {
            mAniMsgBox.Cancel += new EventHandler(mAniMsgBox_Cancel);
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Returns the filename of the newly downloaded msi.
        /// </summary>
        public static string NewVerFileName
        {
            // Recomputed on each read, so storing, running and deleting always agree on one fixed
            // file name in the temp folder.
            get
            {
                string tempPath = Path.GetTempPath();
                return Path.Combine(tempPath, kUpdateFileName);
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Checks for updated software by querying the web service.
        /// </summary>
        public eVerStatuses CheckForUpdates()
        {
            // Any failure of the call, such as no connection, leaves the result UnKnown instead of
            // throwing to the caller.
            eVerStatuses ret = eVerStatuses.UnKnown;
            try
            {
                ret = DBMain.Service.IsNewerMSI(AboutForm.GetMainVersion()) ? eVerStatuses.NewVerOfProg : eVerStatuses.UpToDate;
            }
            catch (Exception e)
            {
                //don't show anything.
                e.ToString();
            }
            return ret;
        }
 
        public static eVerStatuses StatCheckForUpdates()
        {
            eVerStatuses ret = eVerStatuses.UnKnown;
            try
            {
                ret = DBMain.Service.IsNewerMSI(AboutForm.GetMainVersion()) ? eVerStatuses.NewVerOfProg : eVerStatuses.UpToDate;
            }
            catch (Exception e)
            {
                //don't show anything.
                e.ToString();
            }
            return ret;
        } 

        public bool GetNewestMsi()
        {
            AsyncCallback asynCallback = new AsyncCallback(OnDownloadVerCompleted);
            
            try
            {
                // Reset before each attempt so flags from an earlier download or cancel do not
                // carry over.
                mDone = false;
                mCompleted = false;
                mCancelled = false;
                // The proxy itself is passed as the async state; the callback casts it back to
                // WSDBMain to finish the call.
                mGetMsiResult = DBMain.Service.BeginGetNewstMsi(asynCallback, DBMain.Service);
                mAniMsgBox.ShowMessage(null, eMessageTypes.emtImport, "Downloading Software Update", false, true, true);
            }
            catch (Exception e)
            {
                OnError(e.Message);
            }

            // Holds whatever the callback has set by the time ShowMessage returns, and stays false
            // if BeginGetNewstMsi threw.
            return mCompleted;
        }

        /// <summary>
        /// On OK, subscribers are notified, the installer starts and the application exits; on
        /// Cancel nothing happens and the file stays in the temp folder.
        /// </summary>
        public void DoVerDownloaded(IWin32Window inParent)
        {
            if (MessageBox.Show(inParent, "Download completed. SurveyToGo will be shut down and will install the update.", "SurveyToGo",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
				if(RunningUpdate != null)
				{
                    RunningUpdate(this, EventArgs.Empty);
				}

                ExecuteUpdate(inParent);
                Application.Exit();
            }
        }

        protected void OnError(string inMsg)
        {
            MessageBox.Show(inMsg, "Sofatware Update");
        }

        public void OnDownloadVerCompleted(IAsyncResult result)
        {
            WSDBMain wsDB = (WSDBMain)result.AsyncState;

            try
            {
                mDone = true;

                byte[] msiArray = wsDB.EndGetNewstMsi(result);

                // A null array is how the service reports a failed download; the auth header flags
                // then choose the message.
                if (msiArray != null)
                {
                    StoreUpdateFile(msiArray);
                    mCompleted = true;
                    mAniMsgBox.CloseMessage();
                }
                else
                {
                    mAniMsgBox.CloseMessage();

                    if (DBMain.AuthInfoHeader.NotAuthorized || DBMain.AuthInfoHeader.NotLoggedin)
                    {
                        OnError(DBMain.AuthInfoHeader.ErrorMessage);
                    }
                    else
                    {
                    OnError("Error while trying to download update from server!");
                }

                }
            }
            catch (Exception e)
            {
                mAniMsgBox.CloseMessage();
                // An abort started by the cancel handler surfaces here as an exception and is not
                // reported.
                if (!mCancelled)
                {
                    OnError(e.Message);
                }
            }
        }

        protected static void StoreUpdateFile(byte[] inByteArray)
        {
            string fileName = NewVerFileName;
            // The old file is removed first because FileMode.CreateNew throws when the file
            // already exists.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            FileStream fs = new FileStream(fileName, FileMode.CreateNew);
            BinaryWriter writer = new BinaryWriter(fs);

            writer.Write(inByteArray, 0, inByteArray.Length);

            writer.Close();
            fs.Close();
        }

		/// <summary>
		/// Executes the downloaded msi file.
		/// </summary>
		public static void ExecuteUpdate(IWin32Window inParent)
		{
            // Opens the .msi through its shell file association rather than running an executable
            // directly.
            Process.Start(NewVerFileName);
		}

        public static void DeleteUpdate()
        {
            try
            {
                System.IO.File.Delete(NewVerFileName);
            }
            catch (Exception e)
            {
                // Failures such as a missing or locked file are ignored.
                e.ToString();
            }
        }

        private void mAniMsgBox_Cancel(object sender, EventArgs e)
        {
            try
            {
                if (!mDone)
                {
                    mCancelled = true;
                    // The proxy's own Abort cancels only a synchronous call; this cancels the download.
                    ((System.Web.Services.Protocols.WebClientAsyncResult)mGetMsiResult).Abort();
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
        }
		#endregion Methods
	}
}
