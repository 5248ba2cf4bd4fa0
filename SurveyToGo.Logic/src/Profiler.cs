/*
 * Appends profiling lines to a file through one lazily created Profiler instance. The compiler
 * removes calls to the public AddEntry methods unless the PROFILE symbol is defined. When the
 * calls are kept, each entry waits on the instance's mutex, opens the file for append, writes,
 * closes it and releases the mutex, so entries from different threads do not interleave.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SurveyToGo.Logic
{
    // This class provides a static object for storing profiling information to a pipe text file in the 
    // event we are running a PROFILE build.  When we are not running a PROFILE build then this does nothing.
    public class Profiler
    {
        string m_log;
        Mutex m_mutex;

        private static Profiler sProfile;

        private static Profiler Profile
        {
            get
            {
                if (sProfile == null)
                {
                    sProfile = new Profiler("Program Files\\SurveyToGo\\profile.txt");
                }
                return sProfile;
            }
        }

        private Profiler(string inLogFile)
        {
            m_log = inLogFile;
            m_mutex = new Mutex();
        }

        /// <summary>
        /// MinValue marks that nothing has been written yet; the first Add replaces it with the
        /// current time, so no gap separator is printed before the first entry.
        /// </summary>
        private DateTime mLastEntry = DateTime.MinValue;

        private void Add(string inEntry)
        {
        }

        private void Add(bool fShowTime, string inEntry)
        {
            FileStream aStream = null;
            bool fLocked = false;
            try
            {
                m_mutex.WaitOne();
                fLocked = true;
                if (mLastEntry == DateTime.MinValue)
                    mLastEntry = DateTime.Now;
                aStream = new FileStream(m_log, FileMode.Append, FileAccess.Write, FileShare.None);
                StreamWriter aTextStream = new StreamWriter(aStream);
                DateTime now = DateTime.Now;
                int ticks = System.Environment.TickCount;
                TimeSpan ts = now.Subtract(mLastEntry);
                // A gap of more than one second since the previous entry writes a ***** line
                // first, which splits the log into bursts; for example, entries at 10:00:00.2 and
                // 10:00:01.5 are 1.3 s apart and get a separator.
                if (ts.TotalSeconds > 1.0)
                    aTextStream.WriteLine("*****");
                mLastEntry = DateTime.Now;
                if (fShowTime)
                    aTextStream.WriteLine("{0:yyyy-MM-dd|HH:mm:ss}|{1}|{2}", now, ticks, inEntry);
                else
                    aTextStream.WriteLine(inEntry);
                aTextStream.Flush();
                aTextStream.Close();
            }
            catch (Exception ee)
            {
                string blah = ee.ToString();
            }
            finally
            {
                // The stream is closed even when writing failed, and the mutex is released only if
                // WaitOne returned, so the lock is never released without being held; an I/O
                // failure is caught above and the entry is lost rather than thrown to the caller.
                if (aStream != null)
                    aStream.Close();
                if (fLocked)
                    m_mutex.ReleaseMutex();
            }
        }

        [Conditional("PROFILE")]
        public static void AddEntry(string inEntry)
        {
            Profile.Add(inEntry);
        }

        [Conditional("PROFILE")]
        public static void AddEntry( bool fShowTime, string inEntry)
        {
            Profile.Add(fShowTime, inEntry);
        }
    }
}
