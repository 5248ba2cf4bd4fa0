using System;
using System.IO;
using SurveyToGo.Logic;
using STGClientInt = SurveyToGo.ClientInterface;
using eResultAttachmentFlags = SurveyToGo.ServerClientEnums.eResultAttachmentFlags;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.WebServices.Services.DBMain;
using System.Net;
using System.Threading;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Wraps one attachment of a survey response: reads come from the server record, edits go into
	/// a separate update record with a bit mask, and data is held in memory once uploaded or
	/// downloaded.
	/// </summary>
	internal class ResultAttachmentImpl : BaseObject, IResultAttachment
	{              
		/// <summary>
		/// Upload chunk size in bytes; a trailing chunk shorter than this is sent as the final one.
		/// </summary>
		public const int kMaxSize = 512000;
		private SurveyImpl mSurveyImpl;
		private ResultAttachmentWireEx mAttach;
		private bool mDeleted = false;
		private Byte[] mCachedData;
		private ResultImpl mResultImpl;
		private ResultAttachmentUpdateWire mAttachmentInfo = null;
        private ResultAttachDataDownloadCompleteHandler mCompleteHandler = null;
        private ResultAttachDataDownloadProgressHandler mProgressHandler = null;
		
		public ResultAttachmentImpl(BaseObject inBase, 
			SurveyImpl inSurvey, 
			ResultAttachmentWireEx inAttach,
			ResultImpl inResult) : base(inBase)
		{
			mSurveyImpl = inSurvey;
			mAttach = inAttach;
			// Data may already come with the record; when it does, Size and GetData use it instead
			// of asking the server.
			mCachedData = inAttach.Data;
			mResultImpl = inResult;
		}

		#region IResultAttachment Members

		public int IterationID
		{
			get
			{
				return mAttach.IterationIdx;
			}
		}

		/// <summary>
		/// This will be true if the attachment's name, flags, or description are changed.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// we're dirty if the attachment info is valid and it has a mask set
				return (mAttachmentInfo != null && mAttachmentInfo.Mask != 0);
			}
		}

		public STGClientInt.Surveys.ISurvey Survey
		{
			get
			{
				return mSurveyImpl;
			}
		}

		public bool IsDataAvailable
		{
			get
			{
				// is the image in memory?
				return (mCachedData != null);
			}
		}

		public bool IsLink
		{
			get
			{
				return Utils.IsFlagSet(mAttach.Flags, (int) eResultAttachmentFlags.IsLink);
			}
		}

		public eResultAttachmentFlags Flags
		{
			get
			{
				return (eResultAttachmentFlags) mAttach.Flags;
			}
		}

		public bool IsArchived
		{				
			get
			{
				return Utils.IsFlagSet(mAttach.Flags, (int) eResultAttachmentFlags.IsDataRemoved);
			}
		}

		public Byte[] Data
		{
			get
			{
				return mCachedData;
			}
		}

		public int SubjectID
		{
			get
			{
				return mAttach.SubjectID;
			}
		}

		public string ResultSubjectData
		{
			get
			{
				return mAttach.SubjectData;
			}
		}

		public int Index
		{
			get
			{
				return mAttach.Idx;
			}
		}

		public eResultAttachmentType Type
		{
			get
			{
				return (eResultAttachmentType) mAttach.Type;
			}
		}
		
		/// <summary>
		///	Timestamp of original result, not the attachment
		/// </summary>
		public DateTime ResultTimeStamp
		{
			get
			{
				return mAttach.ResultCreated;
			}
		}
			
		#endregion
		
		public bool Delete()
		{
			if (mDeleted == false && mSurveyImpl != null)
			{
				// Deletion counts only when the server reports exactly one row removed, but the
				// attachment is dropped from the response's list either way.
				int n = Provider.DBMainService.DeleteResultAttachments(mSurveyImpl.ID, new int [] {this.AttachID});
				mDeleted = (n == 1);
				if (mResultImpl != null)
				{
					if (mResultImpl.ResultAttachments != null)
					{
						mResultImpl.ResultAttachmentsImpl.RemoveAttach(this.AttachID);
					}
				}
			}
			return mDeleted;
		}

		public bool Deleted
		{
			get
			{
				return mDeleted;
			}
		}

		#region private methods

		private bool AttachInfoHasValue(eResultAttachmentAnswerUpdate inValue)
		{
			// True only when an update record exists and the given bit is set in its mask.
			return (mAttachmentInfo != null && eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateNone != (mAttachmentInfo.Mask & inValue));
		}

		private void ClearAttachInfoValue(eResultAttachmentAnswerUpdate inValue)
		{
			if (mAttachmentInfo != null)
			{
				mAttachmentInfo.Mask = mAttachmentInfo.Mask & ~inValue;
			}
			// if all the values are back to their original state and the value is set, we can clear the rest of the answer's dirty flags
			if (mResultImpl != null)
			{	// if the result is valid, we should tell the answer to check if it can clear the dirty flag
				// Once no edited field remains, the response is told its attachments are no longer
				// dirty.
				if (mAttachmentInfo != null && mAttachmentInfo.Mask == eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateNone)
				{
					mResultImpl.SetAttachmentsAreDirty(false);
				}
			}
		}

		private ResultAttachmentUpdateWire GetAttachInfo()
		{
			if (mAttachmentInfo == null)
			{
				mAttachmentInfo = new ResultAttachmentUpdateWire();
				mAttachmentInfo.ResultAttachmentID = this.AttachID;
				mAttachmentInfo.SubjectID = this.SubjectID;
				// The name is read through the Name getter, so if a name edit is already pending
				// it is copied here too.
				mAttachmentInfo.AttachmentName = Name;	// has to be set for all attachments
			}
			return mAttachmentInfo;
		}

		#endregion

		public string Name
		{
			get
			{
				if (AttachInfoHasValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateName) == true)
				{
					return mAttachmentInfo.NewAttachmentName;
				}
				else
				{
					return mAttach.Name;
				}
			}
			set
			{
				// Setting the value back to the server's name clears the edit instead of recording
				// a change.
				if (String.Compare(value, mAttach.Name) == 0)
				{	// if this is the original name let's take this flag off
					this.ClearAttachInfoValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateName);
				}
				else
				{	// otherwise let's set the new value and flag as dirty
					ResultAttachmentUpdateWire info = GetAttachInfo();
					info.Mask |= eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateName;
					info.NewAttachmentName = value;
					// The server's name travels alongside the new one, so the update carries both
					// old and new values.
					info.AttachmentName = mAttach.Name;
					if (mResultImpl != null)
					{
						mResultImpl.SetAttachmentsAreDirty(true);
					}
				}
			}
		}

		 
		public int QuestionID
		{
			get
			{
				if (AttachInfoHasValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateQuestionID) == true)
				{
					return mAttachmentInfo.NewQuestionID;
				}
				else
				{
					return mAttach.QuestionID;
				}
			}
			set
			{
				if (value == mAttach.QuestionID)
				{	// if this is the original question let's take this flag off
					this.ClearAttachInfoValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateQuestionID);
				}
				else
				{	// otherwise let's set the new value and flag as dirty
					ResultAttachmentUpdateWire info = GetAttachInfo();
					info.Mask |= eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateQuestionID;
					info.NewQuestionID = value;
					info.QuestionID = mAttach.QuestionID;
					if (mResultImpl != null)
					{
						mResultImpl.SetAttachmentsAreDirty(true);
					}
				}
			}
		}

		public int AttachID
		{
			get
			{    		
				return mAttach.AttachID;
			}
		}

		public String Link
		{
			get
			{
				return mAttach.ImageUrl;
			}
		}

		public String Description
		{
			get
			{
				if (AttachInfoHasValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateDescription) == true)
				{
					return mAttachmentInfo.NewDescription;
				}
				else
				{
					return mAttach.Description;
				}
			}
			set
			{
				if (String.Compare(value, mAttach.Description) == 0)
				{	// if this is the original description let's take this flag off
					this.ClearAttachInfoValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateDescription);
				}
				else
				{	// otherwise let's set the new value and flag as dirty
					ResultAttachmentUpdateWire info = GetAttachInfo();
					info.Mask |= eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateDescription;
					info.NewDescription = value;
					info.Description = mAttach.Description;
					if (mResultImpl != null)
					{
						mResultImpl.SetAttachmentsAreDirty(true);
					}
				}
			}
		}

		public Int32 Size
		{
			get
			{
				// first check to see if there's any cached data
				if (mCachedData == null)
				{	// if there is no data here, just return the one from the server
					return mAttach.Size;
				}
				else
				{	// otherwise, return the size of the data
					return mCachedData.Length;
				}
			}
		}

		public string MimeType
		{
			get
			{
				return mAttach.MimeType;
			}
		}

		public bool HideFromReports
		{
			get
			{
				bool retVal = false;
				if (AttachInfoHasValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateFlags) == true)
				{
					retVal = Utils.IsFlagSet(mAttachmentInfo.Flags, (int) eResultAttachmentFlags.HideFromReports);
				}
				else
				{
					retVal = Utils.IsFlagSet(mAttach.Flags, (int) eResultAttachmentFlags.HideFromReports);
				}
				return retVal;
			}
			set
			{
				// first figure out if the value is the same as the original value
				// if it's changing from false to false or from true to true, then do nothing
				if ((value == true && Utils.IsFlagSet(mAttach.Flags, (int) eResultAttachmentFlags.HideFromReports) == true) 
					|| (value == false && Utils.IsFlagSet(mAttach.Flags, (int) eResultAttachmentFlags.HideFromReports) == false) )
				{
					this.ClearAttachInfoValue(eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateFlags);
					return;
				}

				// if we've gotten here, the value has changed, so we need to update the proper field
				ResultAttachmentUpdateWire info = GetAttachInfo();
				info.Mask |= eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateFlags;
				// Starts from the server's flags, so only the hide bit differs in the update record.
				int attachFlags = mAttach.Flags;
				info.OldFlags = mAttach.Flags;
				Utils.UpdateFlags(ref attachFlags, (int) eResultAttachmentFlags.HideFromReports, value);
				info.Flags = attachFlags;

				if (mResultImpl != null)
				{
					mResultImpl.SetAttachmentsAreDirty(true);
				}
			}
		}
		public Guid SurveyID
		{
			get
			{
				return mAttach.SurveyID;
			}
		}

		public bool TooBig
		{
			get
			{
				return mAttach.DataTooBig;
			}
		}

		public bool SetData(byte [] inData)
		{
			bool success = false;

			// The update record is sent even when the upload fails.
			success = UploadAttachment(this.AttachID, mAttach.SurveyID, inData, Provider.DBMainService);

			ResultAttachmentUpdateWire info = GetAttachInfo();
			info.Flags = mAttach.Flags | (int) eResultAttachmentFlags.IsDataRemoved;
			Provider.DBMainService.UpdateResultAttachments(mAttach.SurveyID, new ResultAttachmentUpdateWire [] {info});
			return success;
		}

		internal static bool UploadAttachment(int inAttachID,  Guid inSurvreyID, byte [] inData, WSDBMain inProxy)
		{
			bool retVal = false;
			// Ids of zero or below are never uploaded and report failure.
			if (inAttachID > 0)
			{
				bool done = false;
				byte [] thisChunk = null;
				int whereLeftOff = 0;
				int lengthOfChunk = 0;
				int thisWhereLeftOff = 0;
				int tries = 0;
				using (System.IO.MemoryStream b = new MemoryStream(inData))
				{
					// Each chunk gets up to three tries; the counter resets after any accepted
					// chunk, so three failures in a row end the upload.
					while (done == false && tries < 3)
					{
						lengthOfChunk = inData.Length - whereLeftOff;
						// A length of exactly kMaxSize is not marked final, so data of 1,024,000
						// bytes is sent as two full chunks plus an empty final one.
						if (lengthOfChunk < kMaxSize)
						{
							done = true;
						}
						else
						{
							lengthOfChunk = kMaxSize;
						}
						thisChunk = new byte[lengthOfChunk];
						// The stream is placed at the offset sent, so a retry reads the same chunk.
						b.Position = whereLeftOff;
						b.Read(thisChunk, 0, lengthOfChunk);
						if (inProxy.AppendResultAttachment(inAttachID, inSurvreyID, whereLeftOff, done, thisChunk, out thisWhereLeftOff) == true)
						{
							tries = 0;
							// The offset advances only on the server's word, and only when it is
							// positive.
							if (thisWhereLeftOff > 0)
							{
								whereLeftOff = thisWhereLeftOff;
							}
						}
						else
						{	// if the append failed, we should retry
							tries++;
							done = false;
						}
					}
				}
				// Success means the server confirmed an offset equal to the whole length, e.g.
				// 600,000 after chunks of 512,000 and 88,000.
				if (whereLeftOff == inData.Length)
				{
					retVal = true;
				}
			}
			return retVal;
		}

		public byte []  GetPart(int inOffset, int inSize, out int outBytesRead, out bool outIsEnd)
		{
			return Provider.DBMain.NoStatService.GetResultAttachmentPart(this.mAttach.AttachID, inOffset, inSize, out outBytesRead, out outIsEnd);
		}

		public byte[] GetData()
		{
            return GetData(null, null);
		}

        public void ThreadGetData(ResultAttachDataDownloadCompleteHandler inCompleteHandler, ResultAttachDataDownloadProgressHandler inProgressHandler)
        {
            mCompleteHandler = inCompleteHandler;
            mProgressHandler = inProgressHandler;
            // Downloads on a new thread; the handlers are kept in fields and both are called on
            // that thread, not the caller's.
            Thread t = new Thread(new ThreadStart(this.DoThread));
            t.Start();
        }

        private void DoThread()
        {
            this.GetData(mCompleteHandler, mProgressHandler);
        }

        public byte[] GetData(ResultAttachDataDownloadCompleteHandler inCompleteHandler, ResultAttachDataDownloadProgressHandler inProgressHandler)
        {
            Byte[] retVal = null;
            if (inProgressHandler != null)
            {
                inProgressHandler(this, 0, this.Size);
            }

            // Parts are fetched only when nothing is cached and the server marked the data too big
            // to arrive with the record; otherwise Data is returned as is, possibly null.
            if (this.IsDataAvailable == false && this.TooBig == true)
            {
                // do the download in parts
                bool keepGoing = true;
                using (MemoryStream b = new MemoryStream())
                {
                    bool end = false;
                    int part = 0;

                    while (end == false && keepGoing != false)
                    {
                        Byte[] thisPart;
                        int bytesRead;
                        // The offset passed here is the running byte count, requesting up to
                        // 102,400 bytes at that position.
                        thisPart = Provider.DBMain.NoStatService.GetResultAttachmentPart(this.AttachID, part, 102400, out bytesRead, out end);
                        if (thisPart != null && thisPart.Length > 0)
                        {
                            b.Write(thisPart, 0, thisPart.Length);
                            part += thisPart.Length;
                            // report progress
                            if (inProgressHandler != null)
                            {
                                // Progress is reported against Size, which is the server's size
                                // while nothing is cached.
                                inProgressHandler(this, part, this.Size);
                            }
                        }
                        else
                        {
                            // An empty or null part stops the loop; the result then stays null and
                            // nothing is cached.
                            keepGoing = false;
                        }
                    }

                    if (keepGoing == true)
                    {
                        // Only a download that reached the end is cached, so later calls and Size
                        // use it.
                        mCachedData = retVal = b.ToArray();
                    }
                    // call complete handler
                    if (null != inCompleteHandler)
                    {
                        inCompleteHandler(this, retVal);
                    }
                }
            }
            else
            {
                // report complete
                if (inProgressHandler != null)
                {
                    inProgressHandler(this, this.Size, this.Size);
                }

                retVal = this.Data;
                // call complete handler
                if (null != inCompleteHandler)
                {
                    inCompleteHandler(this, retVal);
                }
            }
            return retVal;
        }

		public bool WriteToFile(string inFileName)
		{
			return WriteToFile(inFileName, null);
		}

		public bool WriteToFile(string inFileName, ResultAttachDataDownloadProgressHandler inHandler)
		{
			bool retVal = false;
			if (this.IsLink == true)
			{
				try
				{
					WebClient a = new WebClient();
					// Link attachments are fetched straight from their address; any failure is
					// swallowed and reported as false.
					a.DownloadFile(this.Link, inFileName);
					retVal = true;
				}
				catch {}
			}
			else if (this.IsDataAvailable == false && this.TooBig == true)
			{
				if (inHandler != null)
				{
					inHandler(this, 0, this.Size);
				}
				bool keepGoing = true;
				// Create truncates any existing file before the parts are written.
				using (System.IO.FileStream outStream = File.Create(inFileName))
				{
					bool end = false;
					int part = 0;
					// With a size of zero no part is requested and an empty file counts as
					// success.
					if (this.Size > 0)
					{
						while (end == false && keepGoing != false)
						{
							int tries = 0;
							bool thisOneWorked = false;
							// Each part gets up to three tries; an exception or an empty part both
							// count as a failed try.
							while (thisOneWorked == false && tries < 3)
							{
								try
								{
									int bytesRead;
									Byte[] thisPart;
									thisPart = Provider.DBMain.NoStatService.GetResultAttachmentPart(this.AttachID, part, 102400, out bytesRead, out end);
									if (thisPart != null && thisPart.Length > 0)
									{
										if (inHandler != null)
										{
											// Progress here reports the offset before the part is
											// written, so the last call is below Size.
											inHandler(this, part, this.Size);
										}
										outStream.Write(thisPart, 0, thisPart.Length);
										part += thisPart.Length;
										thisOneWorked = true;
									}
								}
								catch {}
								tries++;
							}
							keepGoing = thisOneWorked;
						}
					}
				}
				// A failed download deletes the partial file so a false return leaves no truncated
				// output.
				if (keepGoing == false)
				{
					try
					{
						File.Delete(inFileName);
					}
					catch {}
				}
				retVal = keepGoing;
				
			}
			else {
				// Data may be null here, in which case WriteAllBytes throws rather than returning
				// false.
				System.IO.File.WriteAllBytes(inFileName, Data);
				retVal = true;
			}
			return retVal;
		}

		#region IResultAttachment Members


		public bool Update()
		{
			return false;
		}

		#endregion

		/// <summary>
		/// Returns null once deleted, and also while no field has been edited.
		/// </summary>
		internal ResultAttachmentUpdateWire GetAttachmentUpdateWire()
		{
			ResultAttachmentUpdateWire retVal = null;
			if (mDeleted == false)
			{
				retVal = mAttachmentInfo;
			}

			return retVal;
		}
	}
}
