/*
 * Appends timestamped lines to one text log file through a lazily created single Logger. The
 * static methods take either a resource string keyed by an eLogEntry name or a caller's format,
 * fill in any arguments and write the result under a mutex. DisableLog stops writing, while the
 * Hard variants clear that flag for one call and then restore it. Most entry points carry
 * Conditional attributes, so their calls drop out of builds that lack the named symbols.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace SurveyToGo.Pocket
{
    #region Log entry enumeration

    /// <summary>
    /// Keys of entries in the log resources
    /// </summary>
    public enum eLogEntry
    {
        /// <summary>
        /// Add looks up the resource string by the member's name, so renaming a member needs a
        /// matching resource key.
        /// </summary>
        PPCINFO,
        PPCERROR,  // Mobile device specific error

        PPCTRACE,
    }

    #endregion

    public class Logger
    {
        #region Constants

        // The device's root; off Windows the current folder (a leading "\\" would be the file-system root).
        static readonly string kLogFile = Path.DirectorySeparatorChar == '\\' ? @"\STGLog.txt" : "STGLog.txt";
        /// <summary>
        /// 1 MB (1,048,576 bytes); an existing file larger than this is deleted when the logger is
        /// created.
        /// </summary>
        const int kMaxLogSize = 1024 * 1024;

        #endregion

        #region Fields

        string mLog;
        Mutex mMutex;

        ResourceManager mResMgr;

        bool mDisabled = false;

        #endregion

        #region Properties

        static Logger sLog;

        static Logger Log
        {
            get {
                // Locking on the type makes concurrent first calls create only one Logger.
                lock (typeof(Logger))
                {
                    if (sLog == null) 
                    { 
                        sLog = new Logger(kLogFile); 
                    }
                }
                return sLog; 
            }
        }

        #endregion

        #region Constructor

        Logger(string inLogFile)
        {
            mLog = inLogFile;
            mMutex = new Mutex();

            try
            {
                // If the resources cannot be loaded, mResMgr stays null and resource-keyed entries
                // fall into Add's fallback text.
                mResMgr = new ResourceManager("SurveyToGo.Pocket.Logger", System.Reflection.Assembly.GetExecutingAssembly());
            }
            catch { }

            FileInfo fi = new FileInfo(kLogFile);
            // Example: a 2 MB file is deleted so logging starts over, while a 900 KB file is kept
            // and appended to.
            if ((fi.Exists) && (fi.Length > kMaxLogSize))
            {
                fi.Delete();
            }
        }

        #endregion

        #region Implementation

        void Add(bool fShowTime, eLogEntry inEntry, string inFormat, params object[] inParams)
        {
            if (mDisabled)
            {
                return;
            }
            StreamWriter writer = null;
            try
            {
                string entry;
                try
                {
                    if (inFormat == null)
                    {
                        entry = mResMgr.GetString(inEntry.ToString());
                    }
                    else
                    {
                        entry = inFormat;
                    }
                    // Formatting only when arguments are given lets plain text that contains
                    // braces be written as is.
                    if (inParams.Length > 0)
                    {
                        entry = String.Format(entry, inParams);
                    }
                }
                catch
                {
                    // A missing resource or a bad format still logs a line: four asterisks and the
                    // raw format, which is empty for resource-keyed entries.
                    entry = "**** " + inFormat;
                }

                // The unnamed mutex serialises writers within this process, and the file is also
                // opened without sharing.
                mMutex.WaitOne();
                FileStream st = new FileStream(mLog, FileMode.Append, FileAccess.Write, FileShare.None);
                writer = new StreamWriter(st);

                DateTime now = DateTime.Now;
                if (fShowTime)
                {
                    // Writes the date and time, the entry name and then the text, separated by
                    // tabs.
                    writer.WriteLine("{0:yyyy-MM-dd|HH:mm:ss}\t{1}\t{2}", now, inEntry, entry);
                }
                else
                {
                    writer.WriteLine(entry);
                }
            }
            catch (Exception e)
            {
                // ignore error, just eat it
                e.ToString();
            }
            finally
            {
                mMutex.ReleaseMutex();
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }


        #endregion

        #region Public methods
        

        public static void DisableLog()
        {
            Log.mDisabled = true;
        }

        [Conditional("LOG")]
        public static void AddEntry(eLogEntry inEntry, params object[] inParams)
        {
            Log.Add(true, inEntry, null, inParams);
        }

        [Conditional("LOG")]
        public static void AddEntryHard(eLogEntry inEntry, params object[] inParams)
        {
            // Saves the disabled flag, forces logging on for this one entry, then restores the
            // flag.
            bool dis = Log.mDisabled;

            Log.mDisabled = false;
            Log.Add(true, inEntry, null, inParams);
            Log.mDisabled = dis;
        }

        /// <summary>
        /// Replacement for Trace.WriteLine() 
        /// </summary>
        [Conditional("LOG")]
        public static void AddReleaseTrace(string inFormat, params object[] inParams)
        {
            Log.Add(true, eLogEntry.PPCTRACE, inFormat, inParams);
        }

        /// <summary>
        /// Replacement for Debug.WriteLine() 
        /// </summary>
        [Conditional("DEBUG")]
        public static void AddTraceDEBUG(string inFormat, params object[] inParams)
        {
			// Because AddTrace is itself conditional on TRACE or LOG, this writes only when DEBUG
			// and one of those symbols are both defined.
			AddTrace(inFormat, inParams);
        }

        /// <summary>
        /// Replacement for Trace.WriteLine() 
        /// </summary>
        [Conditional("TRACE")]
        [Conditional("LOG")]
        public static void AddTrace(string inFormat, params object[] inParams)
        {
            Log.Add(true, eLogEntry.PPCTRACE, inFormat, inParams);
        }

        public static void AddTraceHard(string inFormat, params object[] inParams)
        {
            // Same save, clear and restore as AddEntryHard, but this method has no Conditional
            // attribute, so its calls stay in every build.
            bool dis = Log.mDisabled;

            Log.mDisabled = false;
            Log.Add(true, eLogEntry.PPCTRACE, inFormat, inParams);
            Log.mDisabled = dis;
        }

        // Another set of Add methods for exceptions
        public static void AddExceptionTraceHard(Exception e)
        {
            AddTraceHard("*************Exception :{0}", e);
        }
        public static void AddExceptionTrace(Exception e)
        {
            AddTrace("*************Exception :{0}", e);
        }
        public static void AddExceptionTraceHard(string inPrefix, Exception e)
        {
            // The exception fills {0} and the prefix fills {1}, so a prefix of Sync gives
            // asterisks, then Sync Exception :, then the exception text.
            AddTraceHard("*************{1} Exception :{0}", e, inPrefix);
        }
        public static void AddExceptionTrace(string inPrefix, Exception e)
        {
            AddTrace("*************{1} Exception :{0}", e, inPrefix);
        }
        #endregion
    }
}
