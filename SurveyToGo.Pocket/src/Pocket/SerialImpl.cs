using System;
using System.Text;
using System.IO.Ports;
using System.Threading ;
using System.IO ;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
    // This is an implementation of the interface (and can be overridden)
    internal class SerialImpl : SurveyToGo.UserLogic.Interfaces.ISerial
    {
        SerialPort mPort = null;
        ReaderThread mThread = null;
        Mutex mFileMutex = null;
        ManualResetEvent mReadEvent = null ;
        FileStream mFile = null;
        ICOMListener mListener = null;
        string mPortName=null;

        #region Construction

        public SerialImpl(string inComPort, ICOMListener inListener)
        {
            mPortName=inComPort;
            mListener = inListener;
        }

        #endregion

        #region File Control

        /// <summary>
        /// Truncates the capture file to zero bytes under the file mutex; returns false when the
        /// port is not open, there is no capture file, or an error occurs.
        /// </summary>
        public bool ClearFile()
        {
            bool done = false;
            bool taken = false;
            try
            {
                if (mPort != null && mFile != null && mFileMutex != null)
                {
                    TakeFileMutext("ClearFile");
                    taken = true;
                    {
                        mFile.Seek(0, SeekOrigin.Begin);
                        mFile.SetLength(0);
                        mFile.Flush();
                        done = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (taken)
                    ReleaseFileMutex("ClearFile");
            }
            return done;
        }
        #endregion

        #region Open & Close

        /// <summary>
        /// Close the port
        /// </summary>
        public bool Close()
        {
            bool done = false;
            try
            {
                // The listener is told before teardown; with no port the name passed is empty.
                if (mListener != null)
                    mListener.Close(mPort==null?string.Empty:mPort.PortName );                

                // Abort the serial thread
                if (mThread != null)
                {
                    mThread.Stop();
                    mThread = null;
                }

                // Close the read event
                if (mReadEvent != null)
                {
                    mReadEvent.Close();
                    mReadEvent = null;
                }
                // Close the mutex
                if (mFileMutex != null)
                {
                    mFileMutex.Close();
                    mFileMutex = null;
                }

                // Close the stream
                if (mFile != null)
                {
                    mFile.Close();
                    mFile = null;
                }

                // Close the port
                if (mPort != null)
                {
                    mPort.Close();
                    mPort = null;
                }
                // Also true when nothing was open, so a second Close reports success.
                done = true;
            }
            catch (System.Exception)
            {
            }
            return done;
        }

        /// <summary>
        /// Safely gets the file position
        /// </summary>
        public int FilePosition
        {
            get
            {
                int pos = -1;
                bool taken = false;
                try
                {
                    // Returns -1 when there is no open port, no capture file, or the position
                    // cannot be read; the cast to int wraps past 2 GB.
                    if (mPort != null && mFile != null && mFileMutex != null)
                    {
                        TakeFileMutext("FilePosition");
                        taken = true;
                        {
                            pos = (int)mFile.Position;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    if (taken)
                        ReleaseFileMutex("FilePosition");

                }
                return pos;
            }
        }

        public bool IsFilePaused
        {
            get
            {
                bool res = false;
                try
                {
                    if (mPort != null)
                        res = mThread.PauseFile;
                }
                catch (System.Exception)
                {
                }
                return res;
            }
        }

        public bool IsOpen
        {
            get
            {
                bool res = false;
                try
                {
                    res = (mPort != null && mPort.IsOpen==true) ;
                }
                catch (System.Exception)
                {
                }
                return res;
            }
        }


        public bool IsPaused
        {
            get
            {
                bool res = false;
                try
                {
                    if (mPort != null)
                        res = mThread.Pause;
                }
                catch (System.Exception)
                {
                }
                return res;
            }
        }
        /// <summary>
        /// Open the port for binary communications
        /// </summary>
        /// <param name="inInitString">Initialization string in MODE format</param>
        /// <returns>True - success, False - something wrong</returns>
        public bool Open(string inInitString)
        {
            return Open(inInitString, null, 0);
        }

        public bool Open(string inInitString, eSerialStartFlags inFlags)
        {
            return Open(inInitString, null, inFlags);
        }

        public bool Open(string inInitString, string inFileName)
        {
            return Open(inInitString, inFileName, 0);
        }

        /// <summary>
        /// Opens only once: with a port already set this does nothing and returns false. If
        /// mPort.Open throws, the port, file and thread stay assigned and later Open calls keep
        /// returning false until Close runs.
        /// </summary>
        public bool Open(string inInitString, string inFileName, eSerialStartFlags inFlags)
        {
            bool res = false;
            try
            {
                if (mPort == null)
                {
                    // Create the port here
                    mPort = new SerialPort (mPortName);

                    // Open the file for writing (append or overwrite)
                    if (inFileName != null && inFileName.Trim() != string.Empty)
                    {
                        mFile = new FileStream(inFileName, (inFlags & eSerialStartFlags.AppendFile) != 0 ? FileMode.OpenOrCreate : FileMode.Create);
                        mFile.Seek(0, SeekOrigin.End);
                    }
                    // Create the mutex
                    mFileMutex = new Mutex();

                    // Create the read event
                    mReadEvent = new ManualResetEvent(false);

                    // Create & start the read thread, thread doesn't start until
                    // there's somewhere to read from/to
                    mThread = new ReaderThread();
                    // The thread gets the same file, mutex and event objects, so both sides lock
                    // and signal through one set.
                    mThread.Create(mPort, mListener, mFile, mFileMutex, mReadEvent);

                    // Should we pause?
                    if ((inFlags & eSerialStartFlags.PauseFile) != 0)
                        mThread.PauseFile = true;

                    // The listener hears of the open before the port is opened, so it is told even
                    // when opening then fails.
                    if (mListener != null)
                        mListener.Open(mPort.PortName);

                    // Open the port
                    mPort.Open();
                    mThread.Start();
                    res = true;
                }

            }
            catch (System.Exception)   // failed
            {
            }

            return res;
        }
        #endregion

        #region Pause/Resume file/port

        /// <summary>
        /// Pause port data
        /// </summary>
        public bool Pause()
        {
            bool res = false;
            try
            {
                // res is set before flushing, so Pause returns true even if the flush throws.
                if (mPort != null && mThread != null)
                {
                    mThread.Pause = true;
                    res = true;
                    if (mFileMutex != null)
                    {
                        // With no capture file, mFile.Flush throws after the mutex is taken; the
                        // finally block still releases it.
                        TakeFileMutext("Pause");
                        mFile.Flush();
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Releases whenever the mutex exists, even if it was never taken; ReleaseMutex on
                // an unowned mutex throws from finally, and that exception escapes Pause.
                if (mFileMutex != null)
                    ReleaseFileMutex("Pause");
            }

            return res;
        }

        /// <summary>
        /// Pause saving the received data to a file
        /// </summary>
        public bool PauseFile()
        {
            bool res = false;
            try
            {
                if (mPort != null && mThread != null)
                {
                    mThread.PauseFile = true;              // Ignore data pause does
                    if (mFileMutex != null)
                    {
                        TakeFileMutext("PauseFile");
                        mFile.Flush();
                    }
                    res = true;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // As in Pause, this release runs even when the mutex was not taken.
                if (mFileMutex != null)
                    ReleaseFileMutex("PauseFile");
            }

            return res;
        }

        /// <summary>
        /// Get the port currently being used
        /// </summary>
        public string Port
        {
            get
            {
                return mPortName;
            }
        }

        /// <summary>
        /// Resumes data port data read/write (if It was paused)
        /// </summary>
        public bool Resume()
        {
            bool res = false;
            try
            {
                if (mPort != null && mThread != null)
                {
                    mThread.Pause =  false;               // If pause is being ignored, then pause will not work
                    res = true;
                }
            }
            catch (System.Exception)
            {
            }

            return res;
        }

        /// <summary>
        /// Resumes writing data to a file
        /// </summary>
        public bool ResumeFile()
        {
            bool res = false;
            try
            {
                if (mPort != null && mThread != null)
                {
                    mThread.PauseFile = false;              // If pause is being ignored, then pause will not work
                    res = true;
                }
            }
            catch (System.Exception)
            {
            }

            return res;
        }
        #endregion

        #region Write methods

        public bool WriteBytes(byte[] inData, int inStart, int inLenght)
        {
            bool res = false;
            try
            {
                if (mPort != null)
                {
                    mPort.Write(inData, inStart, inLenght);   // Just wrrite it
                    res = true;
                }
            }
            catch(System.Exception)
            {
            }

            return res;
        }

        public bool WriteBytes(byte[] inData)
        {
            bool res = false;
            try
            {
                // A null array throws NullReferenceException here and the method returns false.
                res = WriteBytes(inData, 0, inData.Length);
            }
            catch (System.Exception)
            {
            }

            return res;
        }

        /// <summary>
        /// Send a hex string
        /// </summary>
        /// <param name="inHexString">Hex string in {FF1020AABBCC} format</param>
        /// <returns>True - success</returns>
        public bool WriteHexString(string inHexString)
        {
            bool res = false;
            try
            {
                byte[] data = HexEncoding.GetBytes(inHexString);
                res = WriteBytes(data);
            }
            catch (System.Exception)
            {
            }

            return res;
        }

        public bool WriteString(string inString)
        {
            bool res = false;
            try
            {
                if (mPort != null)
                {
                    mPort.Write(inString);   // Just wrrite it
                    res = true;
                }
            }
            catch (System.Exception)
            {
            }

            return res;
        }

        public bool WriteFile(string inFileName)
        {
            bool res = false;
            try
            {
                byte[] data = null;

                using (FileStream fs = System.IO.File.OpenRead(inFileName))
                {
					// Reads the whole file into memory, so the array size is limited by the file
					// length.
					data = new byte[fs.Length ];
                    fs.Read(data, 0, data.Length);
                }
                res = WriteBytes(data);
            }
            catch (System.Exception)
            {
            }

            return res;
        }
        #endregion

        #region Read methods


        #region public
        /// <summary>
        /// With no sync byte, data is collected from the first byte that arrives.
        /// </summary>
        public byte[] ReadBytes(int inMaxBytes, int inMaxTimeMS)
        {
            return ReadBytes(null, inMaxBytes, inMaxTimeMS);
        }

        public byte[] ReadBytes(byte inSyncByte, int inMaxBytes, int inMaxTimeMS)
        {
            return ReadBytes((byte?)inSyncByte, inMaxBytes, inMaxTimeMS);
        }

        public string ReadHexString(int inMaxBytes, int inMaxTimeMS)
        {
            return ReadHexString(null, inMaxBytes, inMaxTimeMS);
        }

        public string ReadHexString(byte inSyncByte, int inMaxBytes, int inMaxTimeMS)
        {
            return ReadHexString((byte?)inSyncByte, inMaxBytes, inMaxTimeMS);
        }
        #endregion

        #region private

        /// <summary>
        /// Returns null if the port is closed or another read is in progress; otherwise it returns
        /// up to inMaxBytes bytes, possibly an empty array on timeout.
        /// </summary>
        private byte[] ReadBytes(byte? inSyncByte, int inMaxBytes, int inMaxTimeMS)
        {
            byte[] received = null;

            if (this.IsOpen == true)
            {
                // Clear the read flag
                this.mReadEvent.Reset();

                // Validate the stop conditions
                inMaxBytes = inMaxBytes > 0 ? Math.Min(inMaxBytes, 1048576) : 1048576;
                // Zero or negative limits mean the maximum: 0 bytes becomes 1048576, and 60000 ms
                // is capped to 30000.
                inMaxTimeMS = inMaxTimeMS > 0 ? Math.Min(inMaxTimeMS, 30000) : 30000;

                // Set up the result storage the thread will use
                byte[] tempData = new byte[inMaxBytes];
                // The reader thread fills tempData in the background; only one buffered read runs
                // at a time.
                if (mThread.SetReadBuffer(inSyncByte, tempData, inMaxBytes))
                {
                    // This waitone forces a timeout if
                    // Signaled : Max bytes were read
                    // Timeout elapsed : Up to the timout value was consumed
                    this.mReadEvent.WaitOne(inMaxTimeMS, true);

                    // Stop the buffer
                    int readLength = mThread.ClearBuffer();

                    // Transfer the resulting data into a non-volitile array
                    received = new byte[readLength];
                    Array.Copy(tempData, received, readLength);
                }
            }

            return received;
        }


        private string ReadHexString(byte? inSyncByte, int inMaxBytes, int inMaxTimeMS)
        {
            byte[] bytes = ReadBytes(inSyncByte, inMaxBytes, inMaxTimeMS);
            string results = null;
            if (bytes != null)
                results = HexEncoding.ToString(bytes);
            return results;
        }
        #endregion

        #endregion

        // By implementing the utility here, we have access to the File Mutex
        // http://msdn2.microsoft.com/en-us/library/6kszwx4y(VS.80).aspx
        #region Utility events

        // We need to take a mutex for any operation on the _file (or _map)
        // This has been observed on Character and Pocket PCs to seriously
        // impact performance . If a Flush is around the file, is gets really
        // bad : race condition.
        private void TakeFileMutext(string inString)
        {
            mFileMutex.WaitOne();
        }

        // Put the mutex up
        private void ReleaseFileMutex(string inString)
        {
            mFileMutex.ReleaseMutex();
        }
        #endregion

        #region Reader thread & utilities

        // The code has 3 internal modes...
        // Streaming : No trigger was included, all data is captured and stored to a file
        // Triggered : A trigger byte is used to activate the port.
        // Reader : This reads a data Bytes and HexStrings
        //
        // Except for bytes and hex strings these can ALSO be combined
        // The inputs are controlled by the thread
        class ReaderThread
        {
            #region Internal members

            // Public 
            public bool Pause = false;
            // This flag is used to pause result reading
            public bool PauseFile = false;              // This flag is used to pause the file saving
            /// <summary>
            /// Set by Stop and read in the loop of the reader thread.
            /// </summary>
            bool mStop = false;                         // When true the thread will end

            // Local only
            const int kMaxBuffer = 128;          		// Max bytes per read operation
            /// <summary>
            /// The reader polls every 10 ms instead of blocking on the port.
            /// </summary>
            const int kMSSleep = 10; 					// Time to sleep between read's
            /// <summary>
            /// With 1024, the file is flushed each time the total crosses a 1 KB boundary, e.g. at
            /// 1024, 2048 and 3072 bytes.
            /// </summary>
            private const int kFlushBuffer = 1024;		// Flush every N bytes
            /// <summary>
            /// Listeners get a progress event each time the captured total crosses a 128-byte step,
            /// e.g. at 128, 256 and 384 bytes.
            /// </summary>
            private const int kMsgSize = 128;			// Amount of bytes to transfer to the buffer for SIGNAGE

            // Internal members
            private SerialPort mPort = null;
            private FileStream mFile = null;
            private Mutex mFileMutex = null;
            // We want to base the read on a byte size or a timing
            private ManualResetEvent mReadEvent = null;
            private Thread mThread = null;

            ICOMListener mListener = null;

            // Pull in 1K of data or until a single sync byte is observed
            // When the sync is observed : Start an 8 byte sequencial collection
            // Look for another sync byte, continue to collect until a chunk is filled
            // This code can only do one or the other, not both
            private byte mSync = 0;
            private byte[] mData = null;
            private int mSyncPos;
            private int mMaxDataSize = 0;
            private bool mReadToBuffer = false;
            private int mBufferReadData = 0;
            private bool mSyncComplete = false;
            private readonly object mBufferLock = new object();
            #endregion

            // Put the data stream to capture into a thread
            #region Interface Methods
            public bool SetReadBuffer(byte? inSyncByte, byte[] ioData, int inMaxSize)
            {
                bool res = false;
                // A second buffer request while one is active is refused, so an earlier reader's
                // buffer is never replaced.
                if (mReadToBuffer == false)
                {
                    mBufferReadData = 0;                // The amount that has been read so far
                    mData = ioData;
                    // If the sync byte is present it will be used
                    // otherwise THIS read will use natural sync
                    if (inSyncByte != null)
                    {
                        mSync = (byte)inSyncByte;
                        mSyncComplete = false;
                    }
                    else
                    {
                        // Without a sync byte, capture starts at the first byte received.
                        mSyncComplete = true;
                    }
                    mMaxDataSize = inMaxSize;
                    mSyncPos = 0;
                    res = mReadToBuffer = true;
                }
                return res;
            }

            // Used by reader thread to stop the buffer
            public int ClearBuffer()
            {
                lock (mBufferLock)
                {
                    mReadToBuffer = false;
                    int readDataSize = mBufferReadData;
                    mBufferReadData = 0;
                    mData = null;
                    mMaxDataSize = 0;
                    return readDataSize;
                }
            }
            public void Create(SerialPort inPort, ICOMListener inListener, FileStream inStream, Mutex inFileMutex, ManualResetEvent inReadEvent)
            {
                mPort = inPort;
                mFile = inStream;
                mFileMutex = inFileMutex;
                mReadEvent = inReadEvent;
                mListener = inListener;
            }

            public void Start()
            {
                // Stop joins any thread already running, so two reader loops never run at once.
                this.Stop();
                mStop = false;
                mThread = new Thread(this.Read);
                mThread.Start();
            }

            public void Stop()
            {
                mStop = true;
                if (mThread != null)
                {
                    // Blocks until the loop sees mStop, which takes up to one 10 ms sleep plus the
                    // current read.
                    mThread.Join();
                    mThread = null;
                }
            }
            #endregion

            // Code follows
            #region File Utility methods
            // We need to take a mutex for any operation on the file
            // This has been observed on Character and Pocket PCs to seriously
            // impact performance . If a Flush is around the file, is gets really
            // bad : race condition.
            private void TakeFileMutext(string inString)
            {
                mFileMutex.WaitOne();
            }

            // Put the mutex up
            private void ReleaseFileMutex(string inString)
            {
                mFileMutex.ReleaseMutex();
            }

            #endregion

            #region Private Methods (utilities)
            // This is the THREAD method, it must scan for a string & issue triggers

            /// <summary>
            /// Init station content acquisition
            /// </summary>
            void Read()
            {
                // We can try to read 128 byte chunks (Hex String Fast Sign)
                byte[] lData = new byte[kMaxBuffer];
                // Running total of bytes written to the file; the progress and flush step counters
                // are derived from it.
                int totalAcquired = 0;
                int curMB = 0;
                int lastSegment = 0;

                while (mStop == false)                   
                {
                    // If paused, do nothing
                    if (Pause == false)
                    {
                        // How much data is available
                        int data = this.mPort.BytesToRead;
                        if (data > 0)
                        {
                            // How much to read?
                            data = Math.Min(kMaxBuffer, data);
                            // At most 128 bytes are taken per pass, and the rest stays in the port
                            // for the next one.
                            this.mPort.Read(lData, 0, data);

                            // Save all data in a file, if appropriate
                            if (!PauseFile && mFile != null)
                            {
                                TakeFileMutext("ReaderThread::Read");
                                {
                                    try
                                    {
                                        mFile.Write(lData, 0, data);

                                        // Update the status every "kMSgSize" byte
                                        totalAcquired += data;
                                        // Only captured bytes count, so progress events and
                                        // periodic flushes stop while the file is paused.
                                        if ((totalAcquired/kMsgSize) != lastSegment)
                                        {
                                            if (mListener != null)
                                                mListener.DataRecieved(this.mPort.PortName, totalAcquired, mReadToBuffer );
						                    lastSegment = totalAcquired/kMsgSize ;
                                        }

                                        if ((totalAcquired / kFlushBuffer) != curMB)
                                        {
                                            mFile.Flush();
                                            curMB = totalAcquired / kFlushBuffer;
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                    finally
                                    {
                                        if (mFileMutex != null)
                                            ReleaseFileMutex("ReaderThread::Read");
                                    }
                                }
                            }

                            // Are we scavenging data?
                            lock (mBufferLock)
                            if (mReadToBuffer)
                            {
                                if (mBufferReadData < mMaxDataSize)
                                {
                                    int syncOffset = 0;
                                    // Look for Sync if Not there yet
                                    if (!mSyncComplete)
                                    {
                                        // Stops at the first sync byte in this chunk; copying
                                        // starts from that byte.
                                        for (int i = 0; !mSyncComplete && i < data; i++)
                                        {
                                            if (lData[i] == mSync)
                                            {
                                                syncOffset = i;
                                                mSyncComplete = true;
                                            }
                                        }
                                    }
                                    // Once Sync is obtained, search for remaining valid data
                                    if (mSyncComplete)
                                    {
                                        // Copy everything to memory
                                        int bytesToCopy = Math.Min(data - syncOffset, mMaxDataSize - mBufferReadData);
                                        Array.Copy(lData, syncOffset, mData, mBufferReadData, bytesToCopy);
                                        mBufferReadData += bytesToCopy;
                                        if (mBufferReadData >= mMaxDataSize)
                                            mReadEvent.Set();
                                    }
                                }
                                else
                                {
                                    // Also signals on a later pass after the buffer is full, when
                                    // more data arrives.
                                    mReadEvent.Set();
                                }
                            }
                        }
                    }
                    // Sleeps even while paused, so a paused port does not spin the CPU.
                    Thread.Sleep(kMSSleep);
                }
            }
            #endregion

        }
        #endregion
    }
}
