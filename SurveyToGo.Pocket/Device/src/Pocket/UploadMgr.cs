/*
 * Uploads collected survey results and their multimedia attachments to the server web service, and
 * models one stored attachment record. DoUploadDataToServer sends a DataSet of subjects; when the
 * server returns one ID per subject row, local results, buckets and multimedia are rewritten to
 * those IDs. Small attachments are sent whole, in repeated batches, until nothing more is
 * accepted. Big attachments take two steps: UploadAttachHeaders first registers them without data
 * to obtain a ServerID, then UploadBigItem streams each file in 150 KB chunks, resuming from the
 * saved BytesTransfered offset. MultimediaItem reads and writes its DataRow by fixed column
 * position and builds the ResultAttachmentWire objects that are sent.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlServerCe;


using System.Web.Services;
using System.Net;
using System.Web.Services.Protocols;

using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Resources;

using SurveyToGo.ServerClientEnums;

using System.ComponentModel;
using SurveyToGo.WebServices.Services.Clients;


namespace SurveyToGo.Pocket
{
	static public class UploadMgr
    {
        /// <summary>
        /// All out parameters are set before the try, so on any exception the caller gets null IDs,
        /// no-credits false and a localized message, with a false result. Success needs exactly one
        /// returned ID per row of the "Subjects" table.
        /// </summary>
        public static bool DoUploadDataToServer(DataSet inData, int[] inCurrentSubjectIDs, out int[] outSubjectsIDs, out bool outNoCredis, out string outErrorMsg)
        {
            bool retVal = false;
            outSubjectsIDs = null;
            outNoCredis = false;
            outErrorMsg = string.Empty;
            try
            {
                    string verRet;
                    // The row count is taken before the call and compared with the reply. With 3
                    // subject rows, a reply of 3 IDs takes the success path; 2 IDs, or an empty
                    // array, takes the failure path.
                    int toUploadCount = inData.Tables["Subjects"].Rows.Count;
                    // Timeout is a static setting on the shared client. It is raised to 180000 ms
                    // for this call only and restored in the finally block, so later calls keep
                    // their timeout even when the upload throws.
                    int savedTimeout = SurveyToGo.WebServices.Clients.Service.Timeout;
                    try
                    {
                        SurveyToGo.WebServices.Clients.Service.Timeout = 180000;
                        // verRet receives the server's version string, which is checked only on
                        // the failure path.
                        outSubjectsIDs = SurveyToGo.WebServices.Clients.Service.AddResultsDataPDA(inData, out verRet);
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        SurveyToGo.WebServices.Clients.Service.Timeout = savedTimeout;
                    }

                    // A null reply makes Length throw, and the generic Exception handler below
                    // then reports the unknown-error message.
                    if (outSubjectsIDs.Length != toUploadCount)
                    {
                        retVal = false;

                        // Checks run in this order: not authorized, not logged in, server version,
                        // no credits, then a generic message. The first match wins, and only the
                        // no-credits case sets outNoCredis.
                        if (SurveyToGo.WebServices.Clients.AuthInfoHeader.NotAuthorized)
                        {
                            outErrorMsg = SurveyToGo.WebServices.Clients.AuthInfoHeader.ErrorMessage;
                        }
                        else if (SurveyToGo.WebServices.Clients.AuthInfoHeader.NotLoggedin)
                        {
                            outErrorMsg = SurveyToGo.WebServices.Clients.AuthInfoHeader.ErrorMessage;
                        }

                        else if (!LoginMgr.Manager.CheckServerVersion(verRet))
                        {
                            outErrorMsg = ResMgr.GetString(eResStringsResultsDal.err_ResultsDal_UploadResults_ServerVersion);
                        }
                        else if (SurveyToGo.WebServices.Clients.AuthInfoHeader.NoCredits)
                        {
                            outErrorMsg = SurveyToGo.WebServices.Clients.AuthInfoHeader.ErrorMessage;
                            outNoCredis = true;
                        }
                        else
                        {
                            // The header's error message is placed into the localized upload-error
                            // template.
                            outErrorMsg = string.Format(ResMgr.GetString(eResStringsResultsDal.err_ResultsDal_UploadResults),
                                SurveyToGo.WebServices.Clients.AuthInfoHeader.ErrorMessage);
                        }

                        // The UI is told the upload failed and is given no IDs.
                        UILogic.Instance.ObneVan.FinishUpload(false, null);
                    }
                    else
                    {
                        // This call has no inner try. An exception here reaches the outer
                        // handlers, so the method returns false even though the server already
                        // accepted the data.
                        ResultsDAL.DAL.UpdateChildSubjectsParentIDAndMark(inCurrentSubjectIDs, outSubjectsIDs);

                        try
                        {
                            // Bucket deletion is skipped for a null or empty ID list. A failure is
                            // only logged and does not change the result.
                            if (inCurrentSubjectIDs != null && inCurrentSubjectIDs.Length > 0)
                            {
                                BucketMgr.Manager.DeleteSubjectsBuckets(inCurrentSubjectIDs, true);
                            }
                        }
                        catch (Exception exc)
                        {
                            Logger.AddExceptionTraceHard("DoUploadDataToServer::DeleteSubjectsBuckets failed", exc);
                        }

                        try
                        {
                            // Remapping multimedia to the new IDs and telling the UI of success
                            // share one try. Exceptions here are caught without logging, and the
                            // result still becomes true.
                            MuMeHolder.MultiMedia.ChangeSubjectIDsAndMark(inCurrentSubjectIDs, outSubjectsIDs);
                            UILogic.Instance.ObneVan.FinishUpload(true, outSubjectsIDs);
                        }
                        catch (Exception exc)
                        {
                        }
                        catch
                        {
                        }

                        retVal = true;
                    }
            }
            catch (WebException exc)
            {
                // The match on "proxy" is case-sensitive. Any other WebException is reported as
                // bad online settings.
                if (exc.Message.IndexOf("proxy") != -1)
                {
                    outErrorMsg = ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_ProxyError);
                }
                else
                {
                    outErrorMsg = ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_BadOnLineSettings);
                }
            }
            catch (InvalidOperationException exc)
            {
                // An InvalidOperationException from the upload is reported with the server-error
                // message.
                outErrorMsg = ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_ServerError);
            }
            catch (Exception exc)
            {
                outErrorMsg = ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_UnKnown);
            }
            catch
            {
                // This handler catches thrown objects that are not Exception instances and reports
                // them as unknown errors.
                outErrorMsg = ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_UnKnown);
            }
            return retVal;
        }
        
        #region Attachments
        static object getResultsLock = new object();
        /// <summary>
        /// Uploads small attachments (pictures, textual notes).
        /// </summary>
        /// <returns>True if attahcments uploaded successfuly, False in case of error</returns>
        public static bool UploadSmallAttachments()
        {
            MultimediaItem[] pics;
            ResultAttachmentWire attachment;
            bool turn = false;
            bool retVal = true;

            List<ResultAttachmentWire> attachments = new List<ResultAttachmentWire>();
            List<MultimediaItem> sentPics = new List<MultimediaItem>();
            try
            {
                // Each pass asks the holder again for items still marked. Accepted items were
                // removed in the previous pass, so the next pass gets the remaining or newly
                // marked items.
                do
                {
                    turn = false;
                    attachments.Clear();
                    sentPics.Clear();

                    Logger.AddTrace("UploadSmallAttachments before: MultimediaItem[] pics = MuMeHolder.MultiMedia.GetSmallMarkedPictures()");
                    pics = MuMeHolder.MultiMedia.GetSmallMarkedPictures();

                    if (pics != null)
                    {
                        Logger.AddTrace("UploadSmallAttachments after pics=GetSmallMarkedPictures pics.Length = {0}", pics.Length);
                    } 

                    if (pics != null && pics.Length > 0)
                    {
                        foreach (MultimediaItem pic in pics)
                        {
                            // GetAsAttachment(true) reads the whole file into Data. It returns
                            // null for a missing file or a failed read; such items are skipped and
                            // stay marked.
                            attachment = pic.GetAsAttachment(true);

                            if (pic != null && attachment != null)
                            {
                                Logger.AddTrace("UploadSmallAttachments after attachment = pic.GetAsAttachment(true): pic.FullPath = {0},attachment.AttachID={1}",
                                                  pic.FullPath,
                                                  attachment.AttachID);
                            }

                            if (attachment != null)
                            {
                                // sentPics and attachments are filled together, so index i in the
                                // server reply refers to the same item in both lists.
                                sentPics.Add(pic);
                                attachments.Add(attachment);
                            }
                        }
                    }

                    if (attachments != null)
                        Logger.AddTrace("UploadSmallAttachments attachments.count= {0}", attachments.Count);

                    if (attachments.Count > 0)
                    {
                        ResultAttachmentWire[] toSend = attachments.ToArray();
                        Logger.AddTrace("UploadSmallAttachments before int[] attach = Clients.Service.AddResultsAttachments(toSend);");
                        
                        int[] attach = SurveyToGo.WebServices.Clients.Service.AddResultsAttachments(toSend);
                        // The reply is matched to the batch by position, and a positive entry
                        // means the item was accepted. For example, a reply of [12, 0, 15] removes
                        // the first and third items and keeps the second for a later pass.
                        if (attach != null && attach.Length == toSend.Length)
                        {
                            List<MultimediaItem> toRemove = new List<MultimediaItem>();

                            for (int i = 0; i < attach.Length; i++)
                            {
                                if (attach[i] > 0)
                                    toRemove.Add(sentPics[i]);
                            }
                            Logger.AddTrace("UploadSmallAttachments before MuMeHolder.MultiMedia.RemovePictures(pics);");
                            MuMeHolder.MultiMedia.RemovePictures(toRemove.ToArray());

                            // Loops again to fetch the next batch of marked small items once one
                            // was accepted. The loop ends when nothing marked is left, when no item
                            // yields an attachment, when the server accepts none of the batch, or
                            // when the server reply is null or of the wrong length.
                            turn = toRemove.Count > 0;

                        }
                    }
                }
                while (turn);
            }
            catch (Exception exc)
            {
                // Any exception ends the loop and returns false. Items removed in earlier passes
                // stay removed.
                Logger.AddExceptionTraceHard("UploadSmallAttachments", exc);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadSmallAttachments2", new Exception("UNKNOWN"));
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Uploads big-size attachments (audio-files and video-files).
        /// </summary>
        /// <returns>True if attahcments uploaded successfuly, False in case of error</returns>
        public static bool UploadBigAttachments()
        {
            bool retVal = true;
            List<ResultAttachmentWire> attachments = new List<ResultAttachmentWire>();
            List<MultimediaItem> picsI = new List<MultimediaItem>();
            
            try
            {
                // If header registration returns false, no chunks are sent in this call and the
                // method still returns true.
                if (UploadAttachHeaders())
                {
                    MultimediaItem[] pics = MuMeHolder.MultiMedia.GetServerPictures();
                    foreach (MultimediaItem pic in pics)
                    {
                        // Every item is attempted even after one fails, and a single failure makes
                        // the overall result false. With three items where the second fails, all
                        // three are tried and the method returns false.
                        retVal = UploadBigItem(pic) ? retVal : false;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard("UploadBigAttachments", exc);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadBigAttachments2", new Exception("UNKNOWN"));

                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Streams one file through AppendResultAttachment, keyed by ServerID and SurveyID,
        /// starting at BytesTransfered. The server reports back how many bytes it now holds. The
        /// method returns the last reply, or RemovePicture's result when the file is gone.
        /// </summary>
        static bool UploadBigItem(MultimediaItem inItem)
        {
            bool retVal = false;
            int writedBytes=0;
            try
            {
                bool last = false;
                byte[] dataToWrite;
                MultimediaItem[] items = new MultimediaItem[] {inItem};
                // For a missing file that is not a link, the record is removed instead of
                // uploaded.
                if (inItem.Exists)
                {
                    do
                    {
                        // GetDataPart reads at most 150 KB from the saved offset and sets last
                        // when this chunk reaches the end of the file.
                        dataToWrite = inItem.GetDataPart(out last);
                        retVal = SurveyToGo.WebServices.Clients.Service.AppendResultAttachment(inItem.ServerID, inItem.SurveyID, inItem.BytesTransfered, last, dataToWrite, out writedBytes);
                        // Because && binds tighter than ||, this reads as (retVal && last) ||
                        // writedBytes == -999. The record is removed once the final chunk is
                        // accepted or the server reports -999.
                        if (retVal && last != false || writedBytes == -999) //-999: the file is already on the server
                        {
                            MuMeHolder.MultiMedia.RemovePicture(inItem);
                        }
                        else if (writedBytes > 0)
                        {
                            // The server's count becomes the new offset and is persisted, so an
                            // interrupted upload resumes from there. A 400 KB file goes out as 150
                            // KB, 150 KB and 100 KB; after the first chunk the offset is 153600.
                            inItem.BytesTransfered = writedBytes;
                            MuMeHolder.MultiMedia.UpdateTranseferBytes(items);
                        }

                        // A false reply stops the loop, and the offset stays at the last persisted
                        // value.
                        if (!retVal)
                        {
                            break;
                        }
                    }
                    while (!last);
                }
                else
                {
                    retVal = MuMeHolder.MultiMedia.RemovePicture(inItem);
                    Logger.AddTrace("item not found - removing", inItem.ToString());
                }
            }
            catch (Exception exc)
            {
                // On an exception the method logs it and returns whatever retVal last held.
                Logger.AddExceptionTraceHard("UploadBigItem", exc);
                Logger.AddTrace("cannot upload big attach: {0}", exc.ToString());

            }
            return retVal;
        }
        /// <summary>
        /// Registers marked big items by sending them without file data, so the server issues IDs.
        /// Each positive ID is stored in ServerID and persisted through UpdateServerIDs, which the
        /// chunk upload in UploadBigItem then relies on.
        /// </summary>
        static bool UploadAttachHeaders()
        {
            ResultAttachmentWire attachment;
            bool retVal = false;
            List<ResultAttachmentWire> attachments = new List<ResultAttachmentWire>();
            List<MultimediaItem> picsI = new List<MultimediaItem>(); 
            try
            {
                Logger.AddTrace("UploadAttachHeaders: before MultimediaItem[] pics = MuMeHolder.MultiMedia.GetBigMarkedPictures();");

                MultimediaItem[] pics = MuMeHolder.MultiMedia.GetBigMarkedPictures();
                if (pics != null && pics.Length > 0)
                {
                    foreach (MultimediaItem pic in pics)
                    {
                        // With false, Data is an empty array and IsComplete is false; only
                        // metadata and Size are sent.
                        attachment = pic.GetAsAttachment(false);

                        if (attachment != null && pic != null)
                        {
                            Logger.AddTrace("UploadAttachHeaders: after  attachment = pic.GetAsAttachment(false); pic.fullPath = {0}, attachment.AttachID = {1}",
                                pic.FullPath, attachment.AttachID);
                        }

                        if (attachment != null)
                        {
                            picsI.Add(pic);
                            attachments.Add(attachment);
                        }
                    }   
                }
                else
                {
                    // Having nothing marked counts as success, so UploadBigAttachments goes on to
                    // stream items that were registered earlier. If items exist but none yield an
                    // attachment, retVal stays false.
                    retVal = true;
                }

                if (attachments.Count > 0)
                {
                    ResultAttachmentWire[] toSend = attachments.ToArray();
                    int[] attach = SurveyToGo.WebServices.Clients.Service.AddResultsAttachments(toSend);
                    // A null reply, or one of the wrong length, leaves the result false and
                    // assigns no IDs.
                    if (attach != null && attach.Length == toSend.Length)
                    {
                        List<MultimediaItem> toChange = new List<MultimediaItem>();
                        for (int i = 0; i < attach.Length; i++)
                        {
                            // A non-positive entry leaves that item's ServerID unchanged.
                            if (attach[i] > 0)
                            {
                                picsI[i].ServerID = attach[i];
                                toChange.Add(picsI[i]);
                            }
                        }

                        // The result follows UpdateServerIDs' return, even when no item was
                        // accepted.
                        if (MuMeHolder.MultiMedia.UpdateServerIDs(toChange))
                        {
                            retVal = true;                
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.AddExceptionTraceHard("UploadAttachHeaders", exc);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadAttachHeaders", new Exception("UNKNOWN"));
                retVal = false;
            }

            return retVal;
        }
        
        #endregion
    }

	#region MultimediaItem
	/// <summary>
	/// One attachment record: file path, owning subject and survey, question, flags, upload
	/// progress and server ID. It is kept in a DataRow whose columns are addressed by fixed index.
	/// </summary>
	public sealed class MultimediaItem
	{ 
		string mFullPath;
		int mSubjectID;
		System.Guid mSurveyID;
		bool mSubjectSubmitted;
		MuMeHolder mColl;
		DataRow mRow;
		/// <summary>
		/// Number of bytes the server has already accepted. It is the read offset for the next
		/// chunk.
		/// </summary>
		int mByteTransfered;
		int mFlags;
		
		/// <summary>
		/// Null means the type is derived from the file extension in Type.
		/// </summary>
		eAttachmentType? mType;
		int mIdx = -1;
		int mQuestionId = -1;

        string mName = string.Empty;

        public override string ToString()
        {
            return mFullPath;
        }

		int mID = -1;

        string mDesc = string.Empty;

        /// <summary>
        /// Builds an item that has no row yet. mColl and mRow stay null, ServerID is -1 and
        /// BytesTransfered is 0 until ToRow stores the item.
        /// </summary>
        public MultimediaItem(int inID, string inFullPath, int inSubjectID, System.Guid inSurveyID, 
                                int idx, int inQuestionID, string inName, string inDesc, eAttachmentType? inType, 
                                int inFlags, int inIterationIdx)
		{
			mID = inID;
			mFullPath = inFullPath;
			mSubjectID = inSubjectID;
			mSurveyID = inSurveyID;
			mIdx = idx;
			mQuestionId = inQuestionID;
            mName = inName;
            mDesc = inDesc;
			mType = inType;
			mFlags = inFlags;
            mIterationIdx = inIterationIdx;
		}
		
		/// <summary>
		/// -1 until UploadAttachHeaders assigns the server's ID.
		/// </summary>
		int mServerID = -1;

		int mIterationIdx = -1;

		/// <summary>
		/// -1 means the size has not been computed yet; Size caches it on first use.
		/// </summary>
		int mSize = -1;

		public int Flags
		{
			get
			{
				return mFlags;
			}
		}	

		public int IterationIdx
		{
			get
			{
				return mIterationIdx;
			}
		}
		
		/// <summary>
		/// Column layout: 0 ID, 1 path, 2 subject, 3 survey, 4 submitted flag, 5 index, 6 question,
		/// 7 name, 8 description, 9 bytes transferred, 10 flags, 11 server ID, 12 type, 14
		/// iteration. Columns 0 to 5 are cast without guards and throw on a null or mistyped value.
		/// The later columns fall back to defaults.
		/// </summary>
		internal MultimediaItem(MuMeHolder inHolder, DataRow inRow)
		{ 
			mColl = inHolder;
			mFullPath = (string)inRow[1];
			mSubjectID = (int)inRow[2];
			mSurveyID = (Guid)inRow[3];
			mSubjectSubmitted = (bool)inRow[4];
			mIdx = (int)inRow[5];
			try
			{
				mQuestionId = (int)inRow[6];
			}
			catch
			{
				mQuestionId = -1;
			}

            try
            {
                if (inRow.IsNull(7))
                {
                    mName = string.Empty;
                }
                else
                {
                    mName = (string)inRow[7];
                }
            }
            catch
            {
                mName = string.Empty;
            }
			mID = (int)inRow[0];
			mRow = inRow;

			try
			{
                if (inRow.IsNull(8))
                {
                    mDesc = string.Empty;
                }
                else
                {
                    mDesc = (string)inRow[8];
                }
			}
			catch
			{
				mDesc = string.Empty;
			}

			try
			{
                if (inRow.IsNull(9))
                {
                    mByteTransfered = 0;
                }
                else
                {
                    mByteTransfered = (int)inRow[9];
                }
			}
			catch
			{
				mByteTransfered = 0;
			}

			try
			{
                if (inRow.IsNull(10))
                {
                    mFlags = 0;
                }
                else
                {
                    mFlags = (int)inRow[10];
                }
			}
			catch 
			{ 
				mFlags = 0; 
			}

			try
			{
                if (inRow.IsNull(11))
                {
                    mServerID = -1;
                }
                else
                {
                    mServerID = (int)inRow[11];
                }
			}
			catch
			{
				mServerID = -1;
			}

			try
			{
                if (inRow.IsNull(12))
                {
                    mType = null;
                }
                else
                {
                    // A stored -1 means no type, which is what ToRow writes when mType is null.
                    int i = (int)inRow[12];
                    if (i != -1)
                    {
                        mType = (eAttachmentType)i;
                    }
                    else
                    {
                        mType = null;
                    }
                }
			}
			catch
			{
                mType = null;
			}

			try
			{
                mIterationIdx = (int)inRow[14];
			}
			catch
			{
				mIterationIdx = -1;
			}

		}
        public int QuestionID
        {
            get
            {
                return mQuestionId;
            }
        }
        public string Description
        {
            get
            {
                return mDesc;
            }
        }
        public string Name
        {
            get
            {
                return mName;
            }
        }
		/// <summary>
		/// Writes the same column layout back. Column 0 is set only when inWithID is true. Column
		/// 13 receives the current surveyor's ID. The row is then kept as this item's Row.
		/// </summary>
		internal void ToRow(DataRow ioRow, bool inWithID)
		{
			ioRow[1] = mFullPath;
			ioRow[2] = mSubjectID;
			ioRow[3] = mSurveyID;
			ioRow[4] = mSubjectSubmitted;
			ioRow[5] = mIdx;
			ioRow[6] = mQuestionId;
            // A null name or description is stored as an empty string.
            ioRow[7] = (mName == null) ? string.Empty : mName; ;
            ioRow[8] = (mDesc == null)? string.Empty: mDesc;
			ioRow[9] = mByteTransfered;
			ioRow[10] = mFlags;
			ioRow[11] = mServerID;
			if (mType != null && mType.HasValue)
			{
				ioRow[12] = mType.Value;
			}
			else
			{
				ioRow[12] = -1;
			}
			if (inWithID)
			{
				ioRow[0] = mID;
			}
            ioRow[13] = UILogic.Instance.Surveyor.ID;
			ioRow[14] = mIterationIdx;
			mRow = ioRow;
		}

		public eAttachmentType Type
		{
			get
			{
				// With no stored type, the type is looked up from the path's extension.
				if (mType == null || !mType.HasValue)
				{
					return AttachmentTypeHandler.GetAttachemntType(Path.GetExtension(mFullPath));
				}
				else
				{
					return mType.Value;
				}
			}
		}
		
		internal DataRow Row
		{
			get
			{
				return mRow;
			}
		}
		
		public int ID
		{
			get
			{
				return mID;
			}
		}
		
		public int SubjectID
		{
			get
			{
				return mSubjectID;
			}
			set
			{
				mSubjectID = value;
			}
		}
		
		public int ServerID
		{
			get
			{
				return mServerID;
			}
			set
			{
				mServerID = value;
			}
		}
		
		public int BytesTransfered
		{
			get
			{
				return mByteTransfered;
			}
			set
			{
				mByteTransfered = value;
			}
		}
		
		public System.Guid SurveyID
		{
			get
			{
				return mSurveyID;
			}
			set
			{
				mSurveyID = value;
			}
		}
		
		public string FullPath
		{
			get
			{
				return mFullPath;
			}
			set
			{
				mFullPath = value;
			}
		}

		/// <summary>
		/// Computed once and cached. Link items report 0 without touching the file; otherwise the
		/// file length is cast to int.
		/// </summary>
		public int Size
		{
			get
			{   
				if (mSize == -1)
				{   
					if (IsLink)
					{   
					    mSize = 0;
					}
					else
					{   
						FileInfo fi = new FileInfo(mFullPath);
						mSize = (int) fi.Length;
					}
				}
				return mSize;
			}
		}

		/// <summary>
		/// Flag bit with value 4 marks the item as a link rather than a local file. For example,
		/// Flags 5 gives 5 &amp; 4 = 4, so the item is a link.
		/// </summary>
		const int gLinkFlag = 4;

		private bool IsLink
		{   
			get
			{   
				return (0 != (mFlags & gLinkFlag));
			}
		}
		
		/// <summary>
		/// Links always count as existing; other items need their file on disk.
		/// </summary>
		public bool Exists
		{
			get
			{
				return (IsLink || File.Exists(mFullPath));
			}
		}

		/// <summary>
		/// 1024 × 150 = 153600 bytes per chunk.
		/// </summary>
		const int gChunkSize = 1024 * 150;

		
		/// <summary>
		/// Opens the file, seeks to the saved offset and returns the rest of the file, up to one
		/// chunk. It does not advance the offset; the caller sets it from the server's reply. For a
		/// 200000-byte file at offset 153600, count is 46400 and outLast is true. At an offset
		/// equal to the file length, it returns an empty array with outLast true.
		/// </summary>
		public byte[] GetDataPart(out bool outLast)
		{
			byte[] retVal = null;
			outLast = false;
			int count;

		    FileStream fs = new FileStream(mFullPath, FileMode.Open);
		    try
		    {
				fs.Seek(mByteTransfered, SeekOrigin.Begin);
    			
				count = (int) (fs.Length - mByteTransfered);
				if (count <= gChunkSize)
				{
					outLast = true;
				}
				else
				{
					count = gChunkSize;
				}
				retVal = new byte[count];
				fs.Read(retVal, 0, count);
    			
		    }
		    finally
		    {
		        fs?.Dispose();
		    }

		    return retVal;
		}
		
		/// <summary>
		/// Builds the wire object sent to the server. With data, the whole file is read, or for a
		/// link the UTF-8 bytes of its path; without data, an empty array is sent. IsComplete
		/// mirrors inWithData. The result is null when the item does not exist or any step throws.
		/// </summary>
		public ResultAttachmentWire GetAsAttachment(bool inWithData)
		{
			ResultAttachmentWire retVal = null;
			FileStream fr = null;
			try
			{
				if (Exists)
				{

					retVal = new ResultAttachmentWire();
					retVal.Size = Size;

					if (inWithData)
					{
						if (IsLink)
						{   
							retVal.Data = Encoding.UTF8.GetBytes(FullPath);
						}
						else
						{
							fr = File.Open(mFullPath, FileMode.Open, FileAccess.Read);
							retVal.Data = new byte[fr.Length];
							fr.Read(retVal.Data, 0, (int) fr.Length);
							fr.Close();
							fr = null;	
						}
					}
					else
					{
						retVal.Data = new byte[0];
					}
					retVal.Type = (int) Type;
					// An empty stored name falls back to the file name taken from FullPath.
					if (mName == String.Empty)
					{
					    try
					    {
    						retVal.Name = Path.GetFileName(this.FullPath);
					    }
					    catch (Exception exc)
					    {
					        Logger.AddExceptionTraceHard("expection in pictures.GetAsAttachment: after retVal.Name = Path.GetFileName(FullPath);", exc);
					    }
					}
					else
					{
						retVal.Name = mName;
					}
					retVal.SubjectID = mSubjectID;
					retVal.SurveyID = mSurveyID;
					retVal.QuestionID = mQuestionId;
					retVal.Flags = mFlags;
					retVal.Description = mDesc;
					retVal.IsComplete = inWithData;
					retVal.IterationIdx = mIterationIdx;
				}
			}
			catch (Exception exc)
			{
                // Closes a stream left open by a failed read before returning null.
                Logger.AddExceptionTraceHard("expection in pictures.GetAsAttachment: ", exc);
                if (fr != null)
                {
                    fr.Close();
                }
				retVal = null;
			}
			return retVal;
		}
	}
	#endregion
}
