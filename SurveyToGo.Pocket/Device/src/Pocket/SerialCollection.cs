/*
 * Manages serial ports by name. One shared SerialCollection keeps a SerialImpl per trimmed port
 * name, created on first indexer access, and acts as the listener that turns port open, close and
 * progress callbacks into SerialEvent notifications. Each SerialImpl owns a SerialPort, an
 * optional capture file, a mutex guarding that file and a ReaderThread that polls the port. The
 * reader writes incoming bytes to the file unless paused and reports progress every 128 bytes
 * written. While a ReadBytes call waits, it also copies bytes into the caller's buffer from an
 * optional sync byte onward. Close releases everything and sets the port back to null, so the same
 * SerialImpl can be opened again.
 */
using System;
using System.IO;
using System.Threading;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.Pocket
{
	// ******************************************************************
	internal class SerialCollection : ICOMListener
	{
		// REMINDER - only when you are going to KILL application and do not care about other state !!!
		public static void KillIfRunning()
		{
			// Closes every port, then clears and drops the table. Any exception is swallowed.
			try
			{
				if (sInstance != null)
				{
					sInstance.KillAll();
					if (sInstance.mTable != null)
					{
						sInstance.mTable.Clear();
						sInstance.mTable = null;
					}
				}
			}
			catch { }
		}
		// REMINDER - only when you are going to KILL application and do not care about other state !!!
		public static void CloseAllIfRunning()
		{
			// Unlike KillIfRunning, this leaves the table in place, so the same SerialImpl objects
			// stay reachable through the indexer and can be reopened.
			if (sInstance != null)
			{
				sInstance.KillAll();
			}
		}

		private void KillAll()
		{
			if (mTable != null)
			{
				// Each Close is wrapped on its own, so an exception from one port does not stop
				// the rest from closing.
				IEnumerator<SerialImpl> iter = mTable.Values.GetEnumerator();
				while (iter.MoveNext())
				{
					try
					{
						SerialImpl impl = iter.Current;
						if (impl != null)
						{
							impl.Close();
						}
					}
					catch { }
				}
			}
		}

		public static SerialCollection TryInstance
		{
			get
			{
				// Never creates the instance; it is null until Instance has been read.
				return sInstance;
			}
		}

		public static SerialCollection Instance
		{
			get	
			{
				if (sInstance == null)
				{
					sInstance = new SerialCollection();
				}
				return sInstance;
			}
		}
			
		
		private static SerialCollection sInstance;
		/// <summary>
		/// Keyed by trimmed port name. Only the indexer adds entries; TryGet only looks them up.
		/// </summary>
		private Dictionary<string, SerialImpl> mTable = new Dictionary<string, SerialImpl>();

		public SerialCollection()
		{
		}

		/// <summary>
		/// Returns null for a null or blank name, or for a port never requested through the
		/// indexer. Example: " COM1 " is trimmed and finds the "COM1" entry.
		/// </summary>
		public ISerial TryGet(string inName)
		{
			ISerial aRes = null;
			if (inName != null && inName.Trim() != string.Empty)
			{
                inName = inName.Trim();
				if (mTable.ContainsKey(inName))
				{
					aRes = mTable[inName];
				}
			}
			return aRes;
		}

		/// <summary>
		/// Creates the SerialImpl on first request, passing this collection as its listener so its
		/// port events come out as SerialEvent. A null or whitespace name gives null and adds
		/// nothing.
		/// </summary>
		public ISerial this [string inName]
		{
			get
			{
                ISerial aRes = null;
                if (inName != null && inName.Trim() != string.Empty)
                {
                    inName = inName.Trim();
                    if (!mTable.ContainsKey(inName))
                    {
                        SerialImpl impl = new SerialImpl(inName, this);
                        mTable.Add(inName, impl);
                    }
                    aRes = mTable[inName];
                }
				return aRes;
			}
		}

		// events
		public event EventHandler<SerialEventArgs> SerialEvent;

		/// <summary>
		/// Open and Close raise SerialEvent on the calling thread.
		/// </summary>
		public void Open(string inPort)
		{
			if (SerialEvent != null)
			{
				SerialEventArgs aArgs = new SerialEventArgs();
				aArgs.EventType = eEventType.Open;
				aArgs.Name = inPort;
				SerialEvent(this, aArgs);
			}
		}

		public void Close(string inPort)
		{
			if (SerialEvent != null)
			{
				SerialEventArgs aArgs = new SerialEventArgs();
				aArgs.EventType = eEventType.Close;
				aArgs.Name = inPort;
				SerialEvent(this, aArgs);
			}
		}

		/// <summary>
		/// Called from the reader thread while it holds the file mutex. The event is raised on a
		/// thread-pool thread instead, so handlers do not run inside the reader loop.
		/// </summary>
		public void DataRecieved(string inPort, int inTotalCounter, bool inReading)
		{
			if (SerialEvent != null)
			{
				SerialEventArgs aArgs = new SerialEventArgs();
				aArgs.EventType = eEventType.Progress;
				aArgs.Name = inPort;
				aArgs.Position = inTotalCounter;
				aArgs.Reading = inReading;
				ThreadPool.QueueUserWorkItem(CallDataRecieved, aArgs);
			}
		}

		private void CallDataRecieved(object inState)
		{
			SerialEventArgs aArgs = inState as SerialEventArgs;
			// SerialEvent is read again here; a handler removed after the item was queued
			// leaves it null and nothing is raised.
			EventHandler<SerialEventArgs> aHandler = SerialEvent;
			if (aHandler != null)
			{
				aHandler(this, aArgs);
			}
		}


	}

	// ******************************************************************
	class SerialImpl : ISerial
	{
		/// <summary>
		/// A null mPort means not open. Open creates it together with the file, mutex, event and
		/// thread, and Close sets them all back to null.
		/// </summary>
		private SerialPort mPort;
		private ReaderThread mThread;
		/// <summary>
		/// Guards mFile between the reader thread and ClearFile, FilePosition, Pause and PauseFile.
		/// </summary>
		private Mutex mFileMutex;
		/// <summary>
		/// Set by the reader thread when a ReadBytes buffer fills, and reset at the start of each
		/// ReadBytes.
		/// </summary>
		private ManualResetEvent mReadEvent;
		private FileStream mFile;
		private ICOMListener mListener;
		private string mPortName;

		public SerialImpl(string inComPort, ICOMListener inListener)
		{
			mPortName = inComPort;
			mListener = inListener;
		}

		/// <summary>
		/// Truncates the capture file to zero length under the mutex, so the reader's next write
		/// lands at offset 0. Returns false when the port is not open, no file is being captured,
		/// or the file operation throws.
		/// </summary>
		public bool ClearFile()
		{
			bool aRes = false;
			bool aTaken = false;
			try
			{
				if (mPort != null && mFile != null && mFileMutex != null)
				{
					try
					{
						TakeFileMutext("ClearFile");
						aTaken = true;
						mFile.Seek(0, SeekOrigin.Begin);
						mFile.SetLength(0);
						mFile.Flush();
						aRes = true;
					}
					catch (Exception)
					{
					}
				}
			}
			finally
			{
				if (aTaken && mFileMutex != null)
				{
					ReleaseFileMutex("ClearFile");
				}
			}
			return aRes;
		}


		/// <summary>
		/// Notifies the listener first, then stops the reader thread before closing the objects
		/// that thread uses. Returns true only if nothing threw.
		/// </summary>
		public bool Close()
		{
			bool aRes = false;
			try
			{
				if (mListener != null)
				{
					mListener.Close(mPort == null ? string.Empty : mPort.PortName);
				}

				// Stop joins the thread, so its loop has ended before the event, mutex, file and
				// port below are closed.
				if (mPort != null && mThread != null)
				{
					mThread.Stop();
					mThread = null;
				}

				if (mReadEvent != null)
				{
					mReadEvent.Close();
					mReadEvent = null;
				}
				if (mFileMutex != null)
				{
					mFileMutex.Close();
					mFileMutex = null;
				}
				if (mFile != null)
				{
					mFile.Close();
					mFile = null;
				}
				if (mPort != null)
				{
					mPort.Close();
					mPort = null;
				}
				aRes = true;
			}
			catch (Exception)
			{
			}
			return aRes;
		}


		/// <summary>
		/// The string argument is not used.
		/// </summary>
		private void TakeFileMutext(string inString)
		{
			mFileMutex.WaitOne();
		}

		private void ReleaseFileMutex(string inString)
		{
			mFileMutex.ReleaseMutex();
		}

		/// <summary>
		/// Returns -1 when the port is not open, no file is attached, or the read throws. The long
		/// position is cast to int.
		/// </summary>
		public int FilePosition
		{
			get 
			{
				int aRes = -1;
				bool aTaken = false;
				try
				{
					if (mPort != null && mFile != null && mFileMutex != null)
					{
						try
						{
							TakeFileMutext("FilePosition");
							aTaken = true;
							aRes = (int) mFile.Position;
						}
						catch (Exception)
						{
						}
					}
				}
				finally
				{
					if (aTaken && mFileMutex != null)
					{
						ReleaseFileMutex("FilePosition");
					}
				}
				return aRes;
			}
		}

		/// <summary>
		/// Returns false when the port is not open.
		/// </summary>
		public bool IsFilePaused
		{
			get 
			{
				bool aRes = false;
				try
				{
					if (mPort != null)
					{
						aRes = mThread.PauseFile;
					}
				}
				catch (Exception)
				{
				}
				return aRes;
			}
		}

		public bool IsOpen
		{
			get 
			{
				bool aRes = false;
				try
				{
					aRes = mPort != null && mPort.IsOpen;
				}
				catch (Exception)
				{
				}
				return aRes;
			}
		}

		public bool IsPaused
		{
			get 
			{
				bool aRes = false;
				try
				{
					if (mPort != null)
					{
						aRes = mThread.Pause;
					}
				}
				catch (Exception)
				{
				}
				return aRes;
			}
		}

		/// <summary>
		/// These overloads forward with no capture file and/or no flags.
		/// </summary>
		public bool Open(string inInitString)
		{
			return Open(inInitString, null, eSerialStartFlags.None);
		}

		public bool Open(string inInitString, eSerialStartFlags inFlags)
		{
			return Open(inInitString, null, inFlags);
		}

		public bool Open(string inInitString, string inFileName)
		{
			return Open(inInitString, inFileName, eSerialStartFlags.None);
		}

		/// <summary>
		/// Does nothing and returns false if the port object already exists. Objects are created
		/// first, then the listener is told, and only then is the port opened and the reader
		/// started. An exception leaves the objects created so far in place for Close to release.
		/// </summary>
		public bool Open(string inInitString, string inFileName, eSerialStartFlags inFlags)
		{
			bool aRes = false;
			try
			{
				if (mPort == null)
				{
					mPort = new SerialPort(mPortName);
					// With no file name, mFile stays null and the reader skips all file writing.
					if (inFileName != null&& inFileName.Trim() != string.Empty)
					{
						// The Append flag keeps earlier recordings; otherwise an existing file is
						// overwritten. Appending opens at the end rather than in Append mode, so
						// ClearFile can still seek to the start and truncate.
						mFile = new FileStream(inFileName, (inFlags & eSerialStartFlags.AppendFile) != 0 ? FileMode.OpenOrCreate : FileMode.Create);
						mFile.Seek(0, SeekOrigin.End);
					}
					mFileMutex = new Mutex();
					mReadEvent = new ManualResetEvent(false);
					mThread = new ReaderThread();
					mThread.Create(mPort, mListener, mFile, mFileMutex, mReadEvent);
					// Recording starts paused. Bytes are still read from the port and still fed to
					// ReadBytes buffers.
					if ((inFlags & eSerialStartFlags.PauseFile) != 0)
					{
						mThread.PauseFile = true;
					}

					if (mListener != null)
					{
						mListener.Open(mPort.PortName);
					}
					
					mPort.Open();
					mThread.Start();
					aRes = true;
				}
			}
			catch (Exception) { }
			return aRes;
		}

		/// <summary>
		/// Stops the reader from touching the port at all, then flushes the file under the mutex.
		/// Resume only clears the flag.
		/// </summary>
		public bool Pause()
		{
			bool aRes = false;
			try
			{
				if (mPort != null && mThread != null)
				{
					mThread.Pause = true;
					aRes = true;
					if (mFileMutex != null)
					{
						try
						{
							TakeFileMutext("Pause");
							mFile.Flush();
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception) {}
			finally
			{
				if (mFileMutex != null)
				{
					ReleaseFileMutex("Pause");
				}
			}
			return aRes;
		}

		/// <summary>
		/// Unlike Pause, the reader keeps pulling bytes and filling ReadBytes buffers; only file
		/// writes stop.
		/// </summary>
		public bool PauseFile()
		{
			bool aRes = false;
			try
			{
				if (mPort != null && mThread != null)
				{
					mThread.PauseFile = true;
					if (mFileMutex != null)
					{
						try
						{
							TakeFileMutext("PauseFile");
							mFile.Flush();
						}
						catch (Exception)
						{
						}
					}
					aRes = true;

				}
			}
			catch (Exception){}
			finally
			{
				if (mFileMutex != null)
				{
					ReleaseFileMutex("PauseFile");
				}
			}
			return aRes;
		}

		public string Port
		{
			get 
			{
				return mPortName;
			}
		}

		public bool Resume()
		{
			bool aRes = false;
			try
			{
				if (mPort != null && mThread != null)
				{
					mThread.Pause = false;
					aRes = true;
				}
			}
			catch (Exception){}
			return aRes;
		}

		public bool ResumeFile()
		{
			bool aRes = false;
			try
			{
				if (mPort != null && mThread != null)
				{
					mThread.PauseFile = false;
					aRes = true;
				}
			}
			catch (Exception){}
			return aRes;
		}

		/// <summary>
		/// Returns false when the port is not open or Write throws.
		/// </summary>
		public bool WriteBytes(byte[] inData, int inStart, int inLenght)
		{
			bool aRes = false;
			try
			{
				if (mPort != null)
				{
					mPort.Write(inData, inStart, inLenght);
					aRes = true;
				}
			}
			catch (Exception){}
			return aRes;
		}

		public bool WriteBytes(byte[] inData)
		{
			bool aRes = false;
			try
			{
				aRes = WriteBytes(inData, 0, inData.Length);
			}
			catch (Exception){}
			return aRes;
		}

		/// <summary>
		/// Converts the text with HexEncoding and writes the bytes. A conversion failure returns
		/// false.
		/// </summary>
		public bool WriteHexString(string inHexString)
		{
			bool aRes = false;
			try
			{
				byte[] aBytes = HexEncoding.GetBytes(inHexString);
				aRes = WriteBytes(aBytes);
			}
			catch (Exception){}
			return aRes;
		}

		public bool WriteString(string inString)
		{
			bool aRes = false;
			try
			{
				if (mPort != null)
				{
					mPort.Write(inString);
					aRes = true;
				}
			}
			catch (Exception){}
			return aRes;
		}

		/// <summary>
		/// Loads the whole file into memory and sends it in one write. Any I/O error returns false.
		/// </summary>
		public bool WriteFile(string inFileName)
		{
			bool aRes = false;
			try
			{
				byte[] aData = null;
				using (FileStream aFile = File.OpenRead(inFileName))
				{
					aData = new byte[aFile.Length];
					aFile.Read(aData, 0, aData.Length);
				}
				aRes = WriteBytes(aData);
			}
			catch (Exception){}
			return aRes;
		}

		public byte[] ReadBytes(int inMaxBytes, int inMaxTimeMS)
		{
			return ReadBytes(null, inMaxBytes, inMaxTimeMS);
		}

		public byte[] ReadBytes(byte inSyncByte, int inMaxBytes, int inMaxTimeMS)
		{
			return ReadBytes((byte?)inSyncByte, inMaxBytes, inMaxTimeMS);
		}

		/// <summary>
		/// Returns null if the port is not open, or if another read already has a buffer armed,
		/// since SetReadBuffer refuses. Size is capped at 1 MiB and time at 30 s, and zero or
		/// negative means the cap; ReadBytes(0, -5) allocates 1048576 bytes and waits up to 30000
		/// ms. After the wait ends, by a full buffer or by timeout, ClearBuffer disarms it and
		/// reports how many bytes arrived.
		/// </summary>
		private byte[] ReadBytes(byte? inSyncByte, int inMaxBytes, int inMaxTimeMS)
		{
			byte[] aRes = null;
			if (IsOpen)
			{
				// Reset before the buffer is armed, so a Set left from an earlier read cannot end
				// this wait at once.
				mReadEvent.Reset();
				inMaxBytes = inMaxBytes > 0 ? Math.Min(inMaxBytes, 1024 * 1024) : (1024 * 1024);
				inMaxTimeMS = inMaxTimeMS > 0 ? Math.Min(inMaxTimeMS, 30 * 1000) : (30 * 1000);
				byte[] aBuffer = new byte[inMaxBytes];
				if (mThread.SetReadBuffer(inSyncByte, aBuffer, inMaxBytes))
				{
					mReadEvent.WaitOne(inMaxTimeMS, true);
					// clear Buffer
					int aSize = mThread.ClearBuffer();
					aRes = new byte[aSize];
					Array.Copy(aBuffer, aRes, aSize);
				}
			}
			return aRes;
		}

		public string ReadHexString(int inMaxBytes, int inMaxTimeMS)
		{
			return ReadHexString(null, inMaxBytes, inMaxTimeMS);
		}

		public string ReadHexString(byte inSyncByte, int inMaxBytes, int inMaxTimeMS)
		{
			return ReadHexString((byte?)inSyncByte, inMaxBytes, inMaxTimeMS);
		}

		/// <summary>
		/// Returns null when ReadBytes returns null.
		/// </summary>
		private string ReadHexString(
			byte? inSyncByte, 
			int inMaxBytes, 
			int inMaxTimeMS)
		{
			byte[] aData = ReadBytes(inSyncByte, inMaxBytes, inMaxTimeMS);
			string aResult = null;
			if (aData != null)
			{
				aResult = HexEncoding.ToString(aData);
			}
			return aResult;
		}

#region Private Slassses
		/// <summary>
		/// Polls the port every 10 ms, taking up to 128 bytes per pass. The ReadBytes buffer fields
		/// are shared with caller threads; ClearBuffer and the copy step use mBufferLock.
		/// </summary>
		private class ReaderThread
		{
		
			// not modified from another variables
			private const int kMaxBuffer = 128;	// Constant offer compiler optimization because is accesed several times !!!
			private const int kMSSleep = 10;
			/// <summary>
			/// The capture file is flushed each time the total written crosses a 1024-byte
			/// boundary.
			/// </summary>
			private const int kFlushBuffer = 1024;  // 1kB
			/// <summary>
			/// The listener gets a progress call each time the total written crosses a 128-byte
			/// boundary.
			/// </summary>
			private const int kMsgSize = 128;

			// input	
			private SerialPort mPort;
			private FileStream mFile;
			private Mutex mFileMutex;
			private ManualResetEvent mReadEvent;
			private Thread mThread;
			private ICOMListener mListener;
			// shared variables
			private byte mSync;			// where we start read before is mSync
			private byte[] mData;				// buffer where we read data from mSync
			private int mSyncPos;		// counter
			private int mMaxDataSize;
			private bool mReadToBuffer;
			private int mBufferReadData;		// if gCnt = gMaxSize we will stop reading	
			private bool mSyncComplete;
			private readonly object mBufferLock = new object();
			// control parameters
			public bool Pause = false;
			public bool PauseFile = false;
			private bool mStop;
			
			/// <summary>
			/// Arms a caller buffer. With no sync byte, copying starts with the next chunk;
			/// otherwise bytes before the first sync byte are skipped. Returns false while a buffer
			/// is already armed.
			/// </summary>
			public bool SetReadBuffer(byte? inSyncByte, byte[] ioData, int inMaxSize)
			{
				bool aRes = false;
				if (!mReadToBuffer)
				{
					mBufferReadData = 0;
					mData = ioData;
					if (inSyncByte != null)
					{
						mSync = (byte) inSyncByte;
						mSyncComplete = false;
					}
					else
					{
						mSyncComplete = true;
					}
					mMaxDataSize = inMaxSize;
					mSyncPos = 0;
					aRes = mReadToBuffer = true;
				}
				return aRes;
			}

			/// <summary>
			/// Takes mBufferLock so it cannot run mid-copy. It disarms the buffer and returns the
			/// count copied so far.
			/// </summary>
			public int ClearBuffer()
			{
				lock (mBufferLock)
				{
					mReadToBuffer = false;
					int aRes = mBufferReadData;
					mBufferReadData = 0;
					mData = null;
					mMaxDataSize = 0;
					return aRes;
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

			/// <summary>
			/// Any running loop is stopped first, so only one reader loop runs per instance.
			/// </summary>
			public void Start()
			{
				Stop();
				mStop = false;
				mThread = new Thread(this.Read);
				mThread.Start();
			}

			/// <summary>
			/// The loop checks mStop once per pass, so Join can wait up to one sleep plus one port
			/// read.
			/// </summary>
			public void Stop()
			{
				mStop = true;
				if (mThread != null)
				{
					mThread.Join();
					mThread = null;
				}
			}

			private void TakeFileMutext(string inString)
			{
				mFileMutex.WaitOne();
			}

			private void ReleaseFileMutex(string inString)
			{
				mFileMutex.ReleaseMutex();
			}

			/// <summary>
			/// The loop ends on mStop, or when BytesToRead or Read throws, for example after the
			/// port is closed underneath it.
			/// </summary>
			private void Read()
			{
				int aCnt;
				byte[] aData = new byte[kMaxBuffer];
				int aCounter = 0;
				int aFlush = 0;
				int aListenCounter = 0;
				while (!mStop)
				{
					if (!Pause)
					{
						try
						{
							aCnt = mPort.BytesToRead;
						}
						catch (Exception)
						{
							break;
						}
						if (aCnt > 0)
						{
							aCnt = Math.Min(kMaxBuffer, aCnt);
							try
							{
								mPort.Read(aData, 0, aCnt);
							}
							catch (Exception)
							{
								break;
							}
							if (!PauseFile && mFile != null)
							{
								try
								{
									TakeFileMutext("ReaderThread::Read");
									mFile.Write(aData, 0, aCnt);
									aCounter += aCnt;
									// Example: if aCounter goes from 100 to 228 after a 128-byte
									// chunk, 228/128 = 1 differs from 0, so one progress call is
									// made. The flush check uses the same scheme with 1024.
									if ((aCounter / kMsgSize) != aListenCounter)
									{ 
										if (mListener != null)
										{
											mListener.DataRecieved(mPort.PortName, aCounter, mReadToBuffer);
										}
										aListenCounter = aCounter / kMsgSize;
									}

									if ((aCounter / kFlushBuffer) != aFlush)
									{
										mFile.Flush();
										aFlush = aCounter / kFlushBuffer;
									}
								}
								catch (Exception)
								{
								}
								finally
								{
									if (mFileMutex != null)
									{
										ReleaseFileMutex("ReaderThread::Read");
									}
								}
							}

							lock (mBufferLock)
							{
							if (mReadToBuffer)
							{
								if (mBufferReadData < mMaxDataSize)
								{
									// looking for start byte 
									int aStart = 0;
									if (!mSyncComplete)
									{
										// The loop stops at the first match. aStart is the match's
										// own index, so the sync byte is copied too.
										for (int i = 0; !mSyncComplete && i < aCnt; i++)
										{	
											if (aData[i] == mSync)
											{
												aStart = i;
												mSyncComplete = true;
												// we have to read mSync also !!!
											}
										}
									}
									// A chunk without the sync byte is dropped from the buffer
									// entirely, and the search continues in the next chunk.
									if (mSyncComplete)
									{
										// The copy is capped at the room left in the caller's
										// buffer. Once it is full, the waiting ReadBytes is
										// signalled.
										int aSize = Math.Min(aCnt - aStart, mMaxDataSize - mBufferReadData);
										// Example: buffer size 10 with 8 filled and a 5-byte chunk
										// from aStart 0 copies min(5, 2) = 2 bytes, reaching 10
										// and setting the event. The other 3 bytes reach only the
										// file.
										Array.Copy(aData, aStart, mData, mBufferReadData, aSize);
										mBufferReadData += aSize;
										if (mBufferReadData >= mMaxDataSize)
										{
											mReadEvent.Set();
										}
									}
								}
								else
								{
									// Also signals on a later pass after the buffer is full,
									// when more data arrives.
									mReadEvent.Set();
								}
							}
							}

						}
					}
					// The thread also sleeps while paused, so it still wakes every 10 ms to check
					// mStop.
					Thread.Sleep(kMSSleep);
				}
			}
		}
#endregion

	}
}
