/*
 * Wraps the server's survey attachment headers, and the data stored under each, behind client
 * interfaces. The collection loads every header from DBMainService when it is constructed. It then
 * creates one wrapper per header only when that header is first reached by index, name or ID, and
 * caches it in a parallel array; enumeration passes the loaded list, the creator and that array to
 * ArrayEnum. Each header wrapper tracks whether it is dirty or new, so that Update sends only
 * changed headers. Data is uploaded in one call or in appended chunks of 350 KB, and data wrappers
 * download their bytes on request.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Summary description for SrvAttachmentHeaders.
	/// </summary>
	internal class SrvAttachmentHeadersImpl : BaseObject, SurveyToGo.ClientInterface.ISrvAttachmentHeaders
	{
		/// <summary>
		/// Header records loaded from the server; their count sizes the wrapper cache.
		/// </summary>
		private SrvAttachHeaders mSrvAttachmentHeadersLog;
		/// <summary>
		/// Wrapper cache, null until InitImpl runs; each slot stays null until GetAt fills it.
		/// </summary>
		private SrvAttachmentHeaderImpl[] mSrvAttachmentHeadersImpl;
		private SrvAttachmentHeaderCreator mCreator;

		public SrvAttachmentHeadersImpl(BaseObject inObj) : base(inObj)
		{
			try
			{			
				// A failure while fetching or loading is rethrown as STGAPIServerError with the
				// original as its inner exception.
				System.Data.DataSet ds = Provider.DBMainService.GetSurveyAttachmentHeaders();
				mSrvAttachmentHeadersLog = new SrvAttachHeaders();
				mSrvAttachmentHeadersLog.LoadFromDataSet(ds);
			}
			catch (Exception e)
			{
				throw new STGAPIServerError("While retrieving attachments", e);
			}

			// The creator is given this collection through SetBase; its Create passes mBaseObject
			// to each header wrapper it builds.
			mCreator = new SrvAttachmentHeaderCreator();
			mCreator.SetBase(this);
		}

		public ISrvAttachmentHeader this[string name]
		{
			get 
			{
				InitImpl();
				ISrvAttachmentHeader rhs = null;
				// Linear, case-insensitive search that stops at the first match and returns null
				// if none matches. GetAt builds wrappers along the way, so finding the last name
				// builds them all.
				for (int i = mSrvAttachmentHeadersImpl.Length, j = 0; rhs == null && j < i; j++) {
					SrvAttachmentHeaderImpl temp = GetAt(j);
					if(String.Compare(temp.Name, name, true) == 0) {
						rhs = temp;
					}
				}
				return rhs;
			}
		}

		/// <summary>
		/// Explicit implementation, reachable only through an ISrvAttachmentHeaders reference. It
		/// needs an exact Guid match and returns the first match or null.
		/// </summary>
		ISrvAttachmentHeader ISrvAttachmentHeaders.this[Guid id]
		{
			get 
			{
				InitImpl();
				ISrvAttachmentHeader rhs = null;
				for (int i = mSrvAttachmentHeadersImpl.Length, j = 0; rhs == null && j < i; j++) {
					SrvAttachmentHeaderImpl temp = GetAt(j);
					if( temp.ID== id)
					{
						rhs = temp;
					}
				}
				return rhs;
			}
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get 
			{
				InitImpl();
				return mSrvAttachmentHeadersImpl.Length;
			}
		}

		public void CopyTo(Array array, int index)
		{
			throw new STGAPINotImplException();
		}

		public object SyncRoot
		{
			get { return null; }
		}
 
		public System.Collections.IEnumerator GetEnumerator()
		{
			// InitImpl must run first, or a null cache would be passed to ArrayEnum.
			InitImpl();
			return new ArrayEnum(mSrvAttachmentHeadersLog, mSrvAttachmentHeadersLog.Count, mCreator, mSrvAttachmentHeadersImpl);
		}		

		/// <summary>
		/// Allocates the cache only once, sized to the loaded count. Anything that touches
		/// mSrvAttachmentHeadersImpl must call this first.
		/// </summary>
		protected void InitImpl()
		{
			if (mSrvAttachmentHeadersImpl == null)
			{
				mSrvAttachmentHeadersImpl = new SrvAttachmentHeaderImpl[mSrvAttachmentHeadersLog.Count];
			}
		}

		/// <summary>
		/// Requires InitImpl and an index from 0 to Count-1. Storing the wrapper means later calls
		/// return the same instance, together with its unsaved edits.
		/// </summary>
		protected SrvAttachmentHeaderImpl GetAt(int inIdx)
		{
			SrvAttachmentHeaderImpl retHeaderImpl = mSrvAttachmentHeadersImpl[inIdx];
			if (retHeaderImpl == null)
			{
				retHeaderImpl = new SrvAttachmentHeaderImpl(this, mSrvAttachmentHeadersLog[inIdx]);
				mSrvAttachmentHeadersImpl[inIdx] = retHeaderImpl;				
			}
			return retHeaderImpl;
		}
	}

	internal class SrvAttachmentHeaderCreator : ObjectCreatorBase
	{
		public override System.Object Create(System.Object inObject)
		{
			// The argument must be a SrvAttachHeader, or the cast throws InvalidCastException.
			return new SrvAttachmentHeaderImpl(mBaseObject, (SrvAttachHeader)inObject);
		}
	}

	/// <summary>
	/// Summary description for SrvAttachmentHeaderImpl.
	/// </summary>
	internal class SrvAttachmentHeaderImpl : BaseObject, ISrvAttachmentHeader
	{
		private SrvAttachHeader mSrvAttachmentHeaderLog;
		/// <summary>
		/// Set by every property setter; cleared only by a successful Update.
		/// </summary>
		private bool mDirty;
		/// <summary>
		/// True for a header not yet saved on the server; this decides between insert and modify,
		/// and whether Delete calls the server.
		/// </summary>
		private bool mNew;

		/// <summary>
		/// Wraps a record loaded from the server, so it starts clean and not new.
		/// </summary>
		public SrvAttachmentHeaderImpl(BaseObject inObj, SrvAttachHeader inSrvAttachmentHeader) : base(inObj)
		{
			mSrvAttachmentHeaderLog = inSrvAttachmentHeader;
			mDirty = false;
			mNew = false;
		}

		/// <summary>
		/// Builds a new header with a fresh Guid, marked dirty and new so that the first Update
		/// inserts it.
		/// </summary>
		public SrvAttachmentHeaderImpl(BaseObject inObj) : base(inObj)
		{
			mSrvAttachmentHeaderLog = new SrvAttachHeader();
			mSrvAttachmentHeaderLog.AttachID = Guid.NewGuid();
			mDirty = true;
			mNew = true;
		}

		public string Comment
		{
			get { return mSrvAttachmentHeaderLog.Comments; }
			set 
			{
				mSrvAttachmentHeaderLog.Comments = value;
				mDirty = true;
			}
		}

		public uint Flags
		{
			get { return mSrvAttachmentHeaderLog.Flags; }
			set 
			{
				mSrvAttachmentHeaderLog.Flags = value;
				mDirty = true;
			}

		}

		public Guid ID
		{
			get { return mSrvAttachmentHeaderLog.AttachID; }
		}

		public bool DoNotCopy
		{
			get { return mSrvAttachmentHeaderLog.DoNotCopy; }
			set 
			{
				mSrvAttachmentHeaderLog.DoNotCopy = value;
				mDirty = true;
			}
		}

		#region ISrvAttachmentHeader Members

		/// <summary>
		/// Deletes on the server straight away, apart from Update.
		/// </summary>
		public void RemoveAttachmentData(ISrvAttachmentData inDataToRemove)
		{
			Provider.DBMainService.DeleteSurveyAttachmentByID(ID, inDataToRemove.ID);
		}

		public string Name
		{
			get 
			{
				return mSrvAttachmentHeaderLog.Name;
			}
			set 
			{
				mSrvAttachmentHeaderLog.Name = value;
				mDirty = true;
			}
		}

		/// <summary>
		/// Returns null rather than an empty array when the server returns null; every wire entry
		/// is wrapped with this header as its parent.
		/// </summary>
		public ISrvAttachmentData[] GetAttachmentData()
		{
			SrvAttachmentDataImpl[] dataImpls = null;
			WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire dataHeaderWire = null;
			WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire [] temp = Provider.DBMainService.GetSurveyAttachmentDataHeader(mSrvAttachmentHeaderLog.AttachID);

			if (temp != null)
			{
				dataImpls = new SrvAttachmentDataImpl[temp.Length];
				for (int i = 0; i < temp.Length; i++) {
					dataHeaderWire = temp[i];
					dataImpls[i] =  new SrvAttachmentDataImpl(this, dataHeaderWire);			
				}
			}
			return dataImpls;
		}

		public eSurveyAttachmentType Type
		{
			get { return mSrvAttachmentHeaderLog.Type; }
			set
			{
				mSrvAttachmentHeaderLog.Type = value;
				mDirty = true;
			}
		}

		public ISrvAttachmentData SetAttachmentData(byte[] inData, eClientPlatform inPlatform)
		{
			SrvAttachmentDataImpl dataImpl = null;
			int inDataLength = (inData != null ? inData.Length : -1);
			// Data under 350 KB (358,400 bytes) goes up in one call; so does null data, since its
			// length counts as -1.
			if (inDataLength < 1024 * 350)
			{
				WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire dataHeader = Provider.DBMainService.SetSurveyAttachment(mSrvAttachmentHeaderLog.AttachID, (int)inPlatform, inData);
				if (dataHeader != null)
				{
					dataImpl = new SrvAttachmentDataImpl(this, dataHeader);
				}
			}
			else
			{
				// Larger data first creates an empty attachment record, then sends it in chunks.
				// For 800,000 bytes: 358,400 from offset 0, 358,400 from 358,400, then the last
				// 83,200 with last=true.
				using (System.IO.MemoryStream stream = new System.IO.MemoryStream(inData))
				{
					WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire dataHeader = Provider.DBMainService.CreateSurveyAttachment(mSrvAttachmentHeaderLog.AttachID, (int)inPlatform);
					// A null header or an ID of zero or less ends the upload, and null is
					// returned.
					int id = (dataHeader != null ? dataHeader.ID : -1);
					
					if (id > 0)
					{
						bool last = false;
						byte[] data = null;
						int startPoint = 0;
						int length = 0;
						int newStartPoint = 0;
						int currLoop = 0;
						// Stops once the last chunk is accepted or after three failures in a row;
						// each success resets the count.
						while (!last && currLoop < 3)
						{
							length = (int)stream.Length - startPoint;
							if (length < 1024 * 350)
							{
								last = true;
							}
							else
							{
								length = 1024 * 350;
							}
				
							data = new byte[length];
							stream.Position = startPoint;
							stream.Read(data, 0, length);
							// Only a positive newStartPoint from the server moves the offset, so
							// with 0 the same offset is sent again.
							if(Provider.DBMainService.AppendSurveyAttachment(id, mSrvAttachmentHeaderLog.AttachID, startPoint, last, data, out newStartPoint))
							{//if append succeeds then set currLoop back to zero and our new start point 
								currLoop = 0;
								if(newStartPoint > 0)
								{
									startPoint = newStartPoint;
								}
							}
							else 
							{//otherwise increment our currLoop
								currLoop += 1;
								// Clearing last makes the final chunk go out again after a
								// failure.
								last = false;
							}
						}
						// A data wrapper is returned only if the server-reported offset reaches
						// the full length; otherwise the result is null.
						if (startPoint == stream.Length)
						{
							dataImpl = new SrvAttachmentDataImpl(this, dataHeader);
						}
					}
				}
			}
			return dataImpl;
		}

		/// <summary>
		/// Sends this one record as a dataset row marked Added when new or Modified otherwise, then
		/// clears both flags. If the service throws, the flags stay set; a clean header returns
		/// false with no server call.
		/// </summary>
		public bool Update()
		{
			bool updated = false;
			if (mDirty)
			{			
				SrvAttachHeaders currHeaderObj = new SrvAttachHeaders();
				currHeaderObj.Add(mSrvAttachmentHeaderLog);
				System.Data.DataSet ds = new System.Data.DataSet();
				currHeaderObj.SaveToDataSet(ds, (mNew ? System.Data.DataRowState.Added : System.Data.DataRowState.Modified));
				Provider.DBMainService.UpdateSurveyAttachmentHeaders(ds);
				mDirty = false;
				mNew = false;
				updated = true;
			}
			return updated;
		}

		/// <summary>
		/// A header that was never saved needs no server call; both branches return true.
		/// </summary>
		public bool Delete()
		{
			bool deleted = false;
			if (!mNew)
			{
				Provider.DBMainService.DeleteAttachement(mSrvAttachmentHeaderLog.AttachID);
				deleted = true;
			}
			else 
			{
				deleted = true;
			}
			return deleted;
		}
		#endregion
	}

	/// <summary>
	/// Holds one wire data header and the header wrapper it belongs to.
	/// </summary>
	internal class SrvAttachmentDataImpl : BaseObject, ISrvAttachmentData
	{
		private SurveyToGo.WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire mSurveyAttachmentDataHeaderWireLog;
		private SrvAttachmentHeaderImpl mSrvAttachmentHeaderImpl;

		public SrvAttachmentDataImpl(SrvAttachmentHeaderImpl inObj, 
			SurveyToGo.WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire inSurveyAttachmentDataHeaderWire) : base(inObj)
		{
			mSurveyAttachmentDataHeaderWireLog = inSurveyAttachmentDataHeaderWire;
			mSrvAttachmentHeaderImpl = inObj;
		}
		#region ISrvAttachmentData Members

		public byte[] GetBytes()
		{
			// Downloads from the server on every call; nothing is cached.
			return Provider.DBMainService.GetSurveyAttachmentByID(mSurveyAttachmentDataHeaderWireLog.AttachID, mSurveyAttachmentDataHeaderWireLog.ID);
		}

		public ISrvAttachmentHeader Header
		{
			get { return mSrvAttachmentHeaderImpl; }
		}

		public int Version
		{
			get { return mSurveyAttachmentDataHeaderWireLog.Version; }
		}

		public eClientPlatform Platform
		{
			// The wire carries the platform as an int, which is cast back to the enum.
			get { return (eClientPlatform)mSurveyAttachmentDataHeaderWireLog.Platform; }
		}

		public int ID
		{
			get { return mSurveyAttachmentDataHeaderWireLog.ID; }
		}
		#endregion
	}

}
