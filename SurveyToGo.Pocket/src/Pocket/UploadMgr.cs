/*
 * Sends collected survey results and their media attachments to the server through the static
 * Service client. DoUploadDataToServer uploads the subject data set, remaps local subject IDs to
 * the returned ones in the results store, the bucket store and MuMeHolder.MultiMedia, and reports
 * the outcome through UILogic.Instance.ObneVan.FinishUpload. Small attachments are sent whole, in
 * repeated batches, and removed from the holder once accepted. Big attachments first register
 * their metadata to obtain server IDs, then each file is streamed in chunks, and its offset is
 * written back after every accepted chunk.
 */
using System;
using System.Data;
using System.Net;
using System.Collections.Generic;
using SurveyToGo.WebServices.Clients;
using SurveyToGo.ExecuteEngines.BackgroundMgrs;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.WebServices.Services.Clients;
using SurveyToGo.Resources;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// upload manager
    /// </summary>
	public static class UploadMgr
	{
        /// <summary>
        /// Upload all results to the server.
        /// </summary>
        /// <param name="inData">Dataset with results data</param>
        public static bool DoUploadDataToServer(DataSet inData,
                                                int[] inCurrentSubjectIDs,
                                                out int[] outSubjectsIDs,
                                                out bool outNoCredis,
                                                out string outErrorMsg)
        {
            // Returns true only when the server returned one new ID per subject row. On a
            // mismatch, outErrorMsg comes from the first matching cause; after an exception, it
            // comes from the exception type.
            bool retVal = false;

            outSubjectsIDs = null;
            outNoCredis = false;
            outErrorMsg = string.Empty;

            string errorString;

            try
            {
                // The Subjects row count is the number of IDs expected back.
                int origSubjectCnt = inData.Tables["Subjects"].Rows.Count;

                // Upload the data
                int timeout = Service.Timeout;
                // The shared Service.Timeout is raised for this call only and restored in finally,
                // even when the call throws.
                try
                {
                    Service.Timeout = (int)(3 * 60 * 1000); // allow 3 mins   
                    outSubjectsIDs = Service.AddResultsDataPDA(inData ,out errorString);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    Service.Timeout = timeout;
                }//finally

                // A count mismatch is a failure, and the causes are checked in this order: not
                // authorized, not logged in, server version rejected through errorString, no
                // credits, and otherwise a generic message with the header's error text. For
                // example, 5 rows and 0 IDs with only NoCredits set gives outNoCredis true. A null
                // ID array throws here and ends in the unknown-error message.
                if (outSubjectsIDs.Length != origSubjectCnt)
                {
                    retVal = false;
                    if (AuthInfoHeader.NotAuthorized)
                    {     
                        outErrorMsg = AuthInfoHeader.ErrorMessage;
                    }
                    else if (AuthInfoHeader.NotLoggedin)
                    {
                        outErrorMsg = AuthInfoHeader.ErrorMessage;
                    }
                    else if (!ExtraTools.LoginMgr.Manager.CheckServerVersion(errorString))
                    {
                        outErrorMsg = ResMgr.GetString(eResStringsResultsDal.err_ResultsDal_UploadResults_ServerVersion);
                    }
                    else if (AuthInfoHeader.NoCredits)
                    {
                        outErrorMsg = AuthInfoHeader.ErrorMessage;
                        outNoCredis = true;
                    }
                    else 
                    {
                        outErrorMsg = String.Format(ResMgr.GetString(eResStringsResultsDal.err_ResultsDal_UploadResults), AuthInfoHeader.ErrorMessage);
                    }

                    // The failure is reported before returning, so no local IDs are changed.
                    UILogic.Instance.ObneVan.FinishUpload(false, null);
                    return false;
                }

                //set the parent IDs
                ResultsDAL.DAL.UpdateChildSubjectsParentIDAndMark(inCurrentSubjectIDs, outSubjectsIDs);

                // remove bucket data from old ids
                try
                {
                    // Buckets of the old local IDs are deleted; a failure here is only logged, and
                    // the upload still counts as successful.
                    if (inCurrentSubjectIDs != null && inCurrentSubjectIDs.Length > 0)
                        ExtraTools.BucketMgr.Manager.DeleteSubjectsBuckets(inCurrentSubjectIDs, true);
                }
                catch (Exception ex)
                {
                    Logger.AddExceptionTraceHard("DoUploadDataToServer::DeleteSubjectsBuckets failed", ex);
                }

                // The media ID remapping and the success notice share one try whose exceptions are
                // dropped, so retVal becomes true once the data upload itself succeeded.
                try
                {
                    // Change the IDs after success
                    MuMeHolder.MultiMedia.ChangeSubjectIDsAndMark(inCurrentSubjectIDs, outSubjectsIDs);

                    UILogic.Instance.ObneVan.FinishUpload(true,outSubjectsIDs);
                }
                catch (Exception)
                {
                }
                catch
                {
                }


                retVal = true;    
            }
            catch (WebException ex)
            {
                // Web errors whose message contains "proxy" get the proxy message, and all others
                // get the online-settings message. WebException and InvalidOperationException are
                // caught ahead of the general handlers.
                if (ex.Message.IndexOf("proxy") != -1)
                {
                    outErrorMsg =
                        ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_ProxyError);
                }
                else
                {
                    outErrorMsg =
                        ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_BadOnLineSettings);
                }
            }
            catch (InvalidOperationException)
            {
                outErrorMsg =
                  ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_ServerError);
            }
            catch (Exception)
            {
                outErrorMsg =
                    ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_UnKnown);
            }
            catch
            {
                outErrorMsg =
                    ResMgr.GetString(UILogic.eResStringsLoginErr.msg_err_LoginForm_UnKnown);
            }

            return retVal;
        }

        // uploads the small attachments with their data,
        // repeated as long as a batch was sent successfully
        public static bool UploadSmallAttachments()
        {
            ResultAttachmentWire attachment;

            bool finished = false;
            // Returns false only when an exception escapes; a round with nothing sent or nothing
            // accepted just ends the loop.
            bool retVal = true;

            List<ResultAttachmentWire> attachments = new List<ResultAttachmentWire>();
            List<MultimediaItem> sent = new List<MultimediaItem>();
            try
            {
                do
                {
                    finished = false;
                    attachments.Clear();
                    sent.Clear();
                    Logger.AddTrace("UploadSmallAttachments before: MultimediaItem[] pics = MuMeHolder.MultiMedia.GetSmallMarkedPictures()");
                    // Marked small items are fetched anew each round, so items removed in the
                    // previous round are not sent again.
                    MultimediaItem[] pics = MuMeHolder.MultiMedia.GetSmallMarkedPictures();
                    if (pics != null)
                        Logger.AddTrace("UploadSmallAttachments after pics=GetSmallMarkedPictures pics.Length = {0}", pics.Length);

                    if (pics != null && pics.Length > 0)
                    {
                        foreach (MultimediaItem item in pics)
                        {
                            attachment = item.GetAsAttachment(true);
                            if (item != null && attachment != null)
                                Logger.AddTrace("UploadSmallAttachments after attachment = pic.GetAsAttachment(true): pic.FullPath = {0},attachment.AttachID={1}", item.FullPath, attachment.AttachID);
                            // attachments and sent are filled together, which keeps index i of the
                            // server reply aligned with sent[i]. Items whose GetAsAttachment
                            // returns null are left out of both lists.
                            if (attachment != null)
                            {
                                attachments.Add(attachment);
                                sent.Add(item);
                            }
                        }
                    }
                    if (attachments != null)
                    {
                        Logger.AddTrace("UploadSmallAttachments attachments.count= {0}", attachments.Count);

                    }

                    if (attachments.Count > 0)
                    {
                        ResultAttachmentWire[] toSend = attachments.ToArray();
                        Logger.AddTrace("UploadSmallAttachments before int[] attach = Clients.Service.AddResultsAttachments(toSend);");
                        int[] attach = Service.AddResultsAttachments(toSend);
                        // A reply of a different length is ignored and stops the loop. Otherwise,
                        // positive IDs mark accepted items: a reply {5, 0, 7} removes sent[0] and
                        // sent[2], keeps sent[1], and runs another round because something was
                        // removed.
                        if (attach != null && attach.Length == toSend.Length)
                        {
                            List<MultimediaItem> toDel = new List<MultimediaItem>();
                            for (int i = 0; i < attach.Length; i++)
                            {
                                if (attach[i] > 0)
                                {
                                    toDel.Add(sent[i]);
                                }
                            }
                            Logger.AddTrace("UploadSmallAttachments before MuMeHolder.MultiMedia.RemovePictures(pics);");
                            MuMeHolder.MultiMedia.RemovePictures(toDel.ToArray());
                            finished = toDel.Count > 0;
                        }
                    }
                }
                while (finished);
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("UploadSmallAttachments", ex);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadSmallAttachments2", new Exception("UNKNOWN"));
                retVal = false;
            }
            return retVal;
        }

        public static bool UploadBigAttachments()
        {
            // Chunks are sent only after UploadAttachHeaders succeeds; if it fails, true is still
            // returned without sending anything.
            bool retVal = true;

            try
            {
                if (UploadAttachHeaders())
                {
                    MultimediaItem[] pics = MuMeHolder.MultiMedia.GetServerPictures();
                    foreach (MultimediaItem item in pics)
                    {
                        // A failed item makes the result false for good, but the remaining items
                        // are still tried.
                        retVal = UploadBigItem(item) ? retVal : false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("UploadBigAttachments", ex);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadBigAttachments2", new Exception("UNKNOWN"));
                retVal = false;
            }

            return retVal;
        }

        private static bool UploadBigItem(MultimediaItem inItem)
        {
            // Streams one item chunk by chunk and returns the result of the last
            // AppendResultAttachment call, or of the removal when the file is gone. Exceptions are
            // logged and give false.
            bool retVal = false;
            int retNewLen;
            try
            {
                bool last = false;
                byte[] data;
                // UpdateTranseferBytes takes an array, so the single item is wrapped once here.
                MultimediaItem[] items = new MultimediaItem[] { inItem };
                if (inItem.Exists)
                {
                    do
                    {
                        data = inItem.GetDataPart(out last);
                        retVal = Service.AppendResultAttachment(inItem.ServerID, inItem.SurveyID, inItem.BytesTransfered, last, data, out retNewLen);
                        // The item is removed after its last chunk is accepted or when retNewLen
                        // is -999. Otherwise, a positive retNewLen is stored as the new offset,
                        // for example 153600 after a first full chunk, and the next GetDataPart
                        // reads from there.
                        if ((retVal && last) || retNewLen == -999)
                        {
                            MuMeHolder.MultiMedia.RemovePicture(inItem);
                        }
                        else if (retNewLen > 0)
                        {
                            inItem.BytesTransfered = retNewLen;
                            MuMeHolder.MultiMedia.UpdateTranseferBytes(items);
                        }
                        // A rejected chunk stops the loop, and the stored offset stays where the
                        // last accepted chunk ended.
                        if (!retVal)
                            break;
                    }
                    while (last == false);
                }
                else
                {
                    // A missing file is dropped from the holder, and the removal result is
                    // returned.
                    retVal = MuMeHolder.MultiMedia.RemovePicture(inItem);
                    Logger.AddTrace("item not found - removing", inItem.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("UploadBigItem", ex);
                Logger.AddTrace("cannot upload big attach: {0}", ex.ToString());
            }

            return retVal;
        }


        private static bool UploadAttachHeaders()
        {
            ResultAttachmentWire attachment;
            // Returns true when there are no big marked items, or when the server answered with
            // one ID per item and UpdateServerIDs succeeded. If every item fails GetAsAttachment,
            // the result is false.
            bool retVal = false;
            List<ResultAttachmentWire> attachments = new List<ResultAttachmentWire>();
            List<MultimediaItem> pictures = new List<MultimediaItem>();
            try
            {
                Logger.AddTrace("UploadAttachHeaders: before MultimediaItem[] pics = MuMeHolder.MultiMedia.GetBigMarkedPictures();");
                MultimediaItem[] pics = MuMeHolder.MultiMedia.GetBigMarkedPictures();
                if (pics != null && pics.Length > 0)
                {
                    foreach (MultimediaItem item in pics)
                    {
                        // Only metadata is sent here, with empty Data and IsComplete false.
                        attachment = item.GetAsAttachment(false);
                        if (attachment != null && item != null)
                            Logger.AddTrace("UploadAttachHeaders: after  attachment = pic.GetAsAttachment(false); pic.fullPath = {0}, attachment.AttachID = {1}", item.FullPath, attachment.AttachID);
                        if (attachment != null)
                        {
                            pictures.Add(item);
                            attachments.Add(attachment);
                        }
                    }
                }
                else
                {
                    retVal = true;
                }
                //now the data to server
                if (attachments.Count > 0)
                {
                    ResultAttachmentWire[] toSend = attachments.ToArray();
                    int[] IDs = Service.AddResultsAttachments(toSend);
                    if (IDs != null && IDs.Length == toSend.Length)
                    {
                        List<MultimediaItem> toUpdt = new List<MultimediaItem>();
                        // Positive IDs become the ServerID of the matching item: a reply {12, 0,
                        // 15} updates pictures[0] and pictures[2] and leaves pictures[1]
                        // unchanged.
                        for (int i = 0; i < IDs.Length; i++)
                        {
                            if (IDs[i] > 0)
                            {
                                pictures[i].ServerID = IDs[i];
                                toUpdt.Add(pictures[i]);
                            }
                        }
                        if (MuMeHolder.MultiMedia.UpdateServerIDs(toUpdt))
                        {
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("UploadAttachHeaders", ex);
                retVal = false;
            }
            catch
            {
                Logger.AddExceptionTraceHard("UploadAttachHeaders", new Exception("UNKNOWN"));
                retVal = false;
            }
            return retVal;
        }

        private static object getResultsLock = new object();
    
    }//managen class
}//namespace
