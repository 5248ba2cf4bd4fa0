/*
 * Keeps one serial port object per trimmed port name behind a lazily created shared instance. The
 * collection is passed as the listener to each port it creates, so port open, close and progress
 * notices come back here and are re-raised as SerialEvent. Open and close are raised on the
 * caller's thread, while progress is raised on a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
    internal class SerialEventArgs : EventArgs
    {
        /// <summary>
        /// Position and Reading are filled only for Progress events; Position holds the running
        /// byte total reported by the port's reader.
        /// </summary>
        public eEventType EventType;
        public string Name;
        public int Position;
        public bool  Reading;
    }

    internal class SerialCollection : ICOMListener
    {
        private static SerialCollection sInstance = null;
        public event EventHandler<SerialEventArgs> SerialEvent;
        Dictionary<string, SerialImpl> mTable = new Dictionary<string, SerialImpl>();
        #region Creation & Destruction

        public SerialCollection()
        {
        }

        /// <summary>
        /// Closes every port and then drops the table; any exception along the way is swallowed.
        /// </summary>
        public static void KillIfRunning()
        {
            try
            {
                if (sInstance != null)
                {
                    sInstance.KillAll();
                    if (sInstance.mTable != null)
                    {
                        sInstance.mTable.Clear();
                        sInstance.mTable = null ;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only closes the ports and keeps their entries, so the same objects are returned again by
        /// name and can be reopened.
        /// </summary>
        public static void CloseAllIfRunning()
        {
            if (sInstance != null)
            {
                sInstance.KillAll();
            }
        }

        private void KillAll()
        {
            if (mTable != null)
            {
                foreach (SerialImpl impl in mTable.Values)
                {
                    try
                    {
                        if (impl != null)
                            impl.Close();
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Unlike Instance, this never creates the collection and returns null if it does not exist
        /// yet.
        /// </summary>
        public static SerialCollection TryInstance
        {
            get
            {
                return sInstance;
            }
        }

        public static SerialCollection Instance
        {
            get
            {
                if (sInstance == null)
                    sInstance = new SerialCollection();
                return sInstance;
            }
        }

        /// <summary>
        /// Returns null for a null or blank name or an unknown port, and never creates one; " COM1
        /// " and "COM1" map to the same entry.
        /// </summary>
        public ISerial TryGet(string inName)
        {
            ISerial impl = null;
            if (inName != null && inName.Trim() != string.Empty)
            {
                inName = inName.Trim();
                if (mTable.ContainsKey(inName))
                {
                    impl = mTable[inName];
                }
            }
            return impl;
        }

        /// <summary>
        /// Creates and stores a port object on the first request for a name, so repeated lookups
        /// share one object; a blank name gives null.
        /// </summary>
        public ISerial this[string inName]
        {
            get
            {
                ISerial impl = null;
                if (inName != null && inName.Trim() != string.Empty)
                {
                    inName = inName.Trim();
                    if (!mTable.ContainsKey(inName))
                    {
                        SerialImpl impl2 = new SerialImpl(inName, this);
                        mTable.Add(inName, impl2);
                    }
                    impl = mTable[inName];
                }
                return impl;
            }
        }

        #region ICOM events

        /// <summary>
        /// Raised synchronously on the thread that is opening the port, before the port itself is
        /// opened.
        /// </summary>
        public void Open(string inPort)
        {
            if (SerialEvent != null)
            {
                SerialEventArgs args = new SerialEventArgs();
                args.EventType = eEventType.Open;
                args.Name = inPort;
                SerialEvent(this, args );
            }
        }

        public void Close(string inPort)
        {
            if (SerialEvent != null)
            {
                SerialEventArgs args = new SerialEventArgs();
                args.EventType = eEventType.Close;
                args.Name = inPort;
                SerialEvent(this, args );
            }
        }

        /// <summary>
        /// The reader thread calls this while it still holds the file mutex, so handing the event
        /// to the thread pool returns at once and keeps handlers out of that lock and out of the
        /// read loop.
        /// </summary>
        public void DataRecieved(string inPort, int inTotalCounter, bool inReading )
        {
            if (SerialEvent != null)
            {
                SerialEventArgs args = new SerialEventArgs();
                args.EventType = eEventType.Progress;
                args.Name = inPort;
                args.Position = inTotalCounter;
                args.Reading = inReading;
                // On a separate thread. ESSENTIAL !
                System.Threading.ThreadPool.QueueUserWorkItem(CallDataRecieved, args );
            }
        }

        /// <summary>
        /// SerialEvent is read again here; if every handler was removed after queuing, nothing is
        /// raised.
        /// </summary>
        private void CallDataRecieved(Object inState)
        {
            SerialEventArgs args = inState as SerialEventArgs;
            // Copying the delegate to a local keeps a handler that is removed between the check
            // and the call from causing a null invocation.
            EventHandler<SerialEventArgs> handler = SerialEvent;
            if (handler != null)
                handler(this, args);
        }
        #endregion
    }
}
