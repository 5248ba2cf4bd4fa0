/*
 * Manages survey attachments held on the server through the DBMain.Service web service.
 * Constructing the manager loads all attachment headers into a local cache that later lookups and
 * name checks use. A new attachment needs two steps in order: UpdateHeader saves the header and
 * gives it an AttachID, then AttachFile uploads the file content under that ID, either whole or in
 * chunks. Most failures are shown in a message box or swallowed, and callers see them only as
 * null, false or empty results. A static helper also builds file-dialog filter strings for each
 * attachment type.
 */
using System;
using System.IO;

using SurveyToGo.Logic;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Builder.Attachments
    {
    public class SrvAttachMgr
    {
        /// <summary>
        /// The constructor is private, so instances come only from here, and each new instance
        /// fetches the header list from the server straight away.
        /// </summary>
        public static SrvAttachMgr CreateNewMgr()
        {
            return new SrvAttachMgr();
        }
        /// <summary>
        /// Header cache. Load replaces it, UpdateHeader appends newly saved headers, and GetHeader
        /// and CreateFromFile search it.
        /// </summary>
        private SrvAttachHeaders mHeaders = new SrvAttachHeaders();

        private SrvAttachMgr()
        {
            Load();
        }

        public SrvAttachHeaders Headers { get { return mHeaders; } }

        /// <summary>
        /// Leaves an empty cache when there is no service or the fetch throws. The exception is
        /// shown rather than rethrown, so construction does not fail here.
        /// </summary>
        private void Load()
        {
            try
            {
                mHeaders = new SrvAttachHeaders();

                if (DBMain.Service != null)
                {
                    System.Data.DataSet ds = DBMain.Service.GetSurveyAttachmentHeaders();
                    mHeaders.LoadFromDataSet(ds);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
    
        }

        public void DeleteAttachment(SrvAttachHeader inAttach)
        {
            // Guid.Empty marks a header that UpdateHeader has never saved, so there is nothing on
            // the server to delete.
            if (inAttach.AttachID != Guid.Empty)
            {
                SurveyToGo.WebServices.DBMain.Service.DeleteAttachement(inAttach.AttachID);
            }
        }

        public void DeleteAttachmentData(SurveyAttachmentDataHeaderWire inDataItem)
        {
            SurveyToGo.WebServices.DBMain.Service.DeleteSurveyAttachmentByID(inDataItem.AttachID, inDataItem.ID);
        }

        public byte[] GetAttachmentData(Guid inAttachID)
        {
            Int32 icounter;
            // The out counter is required by the service call but its value is discarded.
            return SurveyToGo.WebServices.DBMain.Service.GetSurveyAttachmentWithVersion(inAttachID, (int)eClientPlatform.All, -1, out icounter);
        }

        public byte[] GetAttachmentData(SurveyAttachmentDataHeaderWire inDataItem)
        {
            // Fetches one specific data item of an attachment, keyed by both the attachment ID and
            // the data item ID.
            return DBMain.Service.GetSurveyAttachmentByID(inDataItem.AttachID, inDataItem.ID);
        }

        public SrvAttachHeader CreateNew()
        {
            return new SrvAttachHeader();
        }

        /// <summary>
        /// Wraps the single header in a temporary collection so it can be serialized to a DataSet.
        /// Rows are marked Added for a new header and Modified otherwise. New IDs are generated on
        /// the client before the call. Returns true only if every step succeeds.
        /// </summary>
        public bool UpdateHeader(SrvAttachHeader inItem)
        {
            bool rtnVal = false;

            bool isNew = false;
            try
            {
                SrvAttachHeaders headers = new SrvAttachHeaders();
                isNew = inItem.AttachID == Guid.Empty;
                if (isNew)
                {
                    inItem.AttachID = Guid.NewGuid();
                }
                headers.Add(inItem);

                System.Data.DataSet ds = new System.Data.DataSet();
                headers.SaveToDataSet(ds, isNew ? System.Data.DataRowState.Added : System.Data.DataRowState.Modified);
                SurveyToGo.WebServices.DBMain.Service.UpdateSurveyAttachmentHeaders(ds);

                if (isNew)
                {
                    // The cache gets the header only after the server call has returned without
                    // throwing.
                    mHeaders.Add(inItem);
                }

                rtnVal = true;
            }
            catch (Exception e)
            {
                if (isNew && !rtnVal)
                {
                    // Resets the generated ID on failure so a retry is again treated as a new
                    // header and gets the Added row state.
                    inItem.AttachID = Guid.Empty;
                }
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            return rtnVal;
        }

        public SurveyAttachmentDataHeaderWire[] GetDataHeaders(SrvAttachHeader inItem)
        {
            // Returns an empty array rather than null, both for unsaved headers and when the
            // service call throws.
            SurveyAttachmentDataHeaderWire[] rtnVal = new SurveyAttachmentDataHeaderWire[0];
            if (inItem.AttachID != Guid.Empty)
            {
                try
                {
                    rtnVal = SurveyToGo.WebServices.DBMain.Service.GetSurveyAttachmentDataHeader(inItem.AttachID);
                }
                catch { }
            }
            return rtnVal;
        }

        public SrvAttachHeader GetHeader(Guid inAttachID)
        {
            SrvAttachHeader rtnVal = null;
            // Linear search that stops at the first match through the null check in the loop
            // condition. Returns null when the ID is not cached.
            for (int i = 0; rtnVal == null && i < mHeaders.Count; i++)
            {
                if (mHeaders[i].AttachID == inAttachID)
                {
                    rtnVal = mHeaders[i];
                }
            }
            return rtnVal;
        }

        public SrvAttachHeader CreateFromFile(string inSurveyName, string inFileName, string inName, eSurveyAttachmentType inType)
        {
            SrvAttachHeader rtnVal = null;

            try
            {
                SrvAttachHeader cur = CreateNew();

                // On a name clash the survey name is prefixed once, for example "Logo" in survey
                // "Intro" becomes "Intro - Logo". The prefixed name is not checked again.
                if (mHeaders.FindByName(inName) != -1)
                {
                    cur.Name = inSurveyName + " - " + inName;
                }
                else
                {
                    cur.Name = inName;
                }
                cur.Type = inType;
                cur.DoNotCopy = SrvAttachHeader.DefaultDoNotCopy(inType);
                // The header must be saved first because AttachFile needs its AttachID.
                if (!UpdateHeader(cur))
                {
                    return rtnVal;
                }

                // The result of AttachFile is not checked, so the header is returned as soon as it
                // has been saved.
                AttachFile(inFileName, cur.Type, cur.AttachID, eClientPlatform.All);
                rtnVal = cur;
            }
            catch { }

            return rtnVal;
        }

        /// <summary>
        /// Converts picture types whose extension is not .png, .gif or .jpg (for example a .bmp)
        /// into JPEG bytes in memory. Otherwise it opens the raw file. The caller owns the returned
        /// stream and must close it.
        /// </summary>
        private Stream GetFixedFileStream(string inFileName, eSurveyAttachmentType inType)
        {
            Stream rtnVal = null;
            try
            {
                bool ctrlPressed = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0;
                bool shiftPressed = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0;
                // Holding Ctrl and Shift together while this runs skips conversion, so the
                // original file is uploaded unchanged.
                if (!ctrlPressed || !shiftPressed)
                {
                    if (SrvAttachHeader.IsPictureType(inType) &&
                        (String.Compare(".png", Path.GetExtension(inFileName), true) != 0) &&
                        (String.Compare(".gif", Path.GetExtension(inFileName), true) != 0) &&
                        (String.Compare(".jpg", Path.GetExtension(inFileName), true) != 0))
                    {
                        rtnVal = new MemoryStream();
                        System.Drawing.Image tmp = System.Drawing.Image.FromFile(inFileName);
                        tmp.Save(rtnVal, System.Drawing.Imaging.ImageFormat.Jpeg);
                        rtnVal.Position = 0;
                    }
                }
            }
            catch { }
            // Also reached when conversion throws. An error opening the file here propagates to
            // the caller.
            if (rtnVal == null)
            {
                rtnVal = new FileStream(inFileName, FileMode.Open, FileAccess.Read);
            }
            return rtnVal;
        }

        public SurveyAttachmentDataHeaderWire AttachFile(string inFileName, eSurveyAttachmentType inType, Guid inAttachID, eClientPlatform inPlatform)
        {
            SurveyAttachmentDataHeaderWire rtnVal = null;

            // Saved so that the longer timeout set below is restored at the end, even after a
            // caught exception.
            int current_setting = DBMain.Service.Timeout;

            Stream attachmentFileStream = null;
            try
            {
                attachmentFileStream = GetFixedFileStream(inFileName, inType);

                //If file is < (350Kb) we want to upload whole thing
                if ((attachmentFileStream.Length < 358400) || (inType == eSurveyAttachmentType.Picture) || (inType == eSurveyAttachmentType.WordDoc))
                {
                    // Used for files under 358400 bytes and for every Picture or WordDoc
                    // regardless of size.
                    byte[] data = new byte[attachmentFileStream.Length];

                    attachmentFileStream.Read(data, 0, (int)attachmentFileStream.Length);
                    attachmentFileStream.Close();
                    attachmentFileStream = null;

                    //All this does is extend our webservice timeout for complete completion of the full transfer, not for each chunk.
                    DBMain.Service.Timeout = 3000000;
                    rtnVal = DBMain.Service.SetSurveyAttachment(inAttachID, (int)inPlatform, data);
                }
                else
                {
                    //File is big, lets chunk it up.
                    SurveyAttachmentDataHeaderWire newAttach = DBMain.Service.CreateSurveyAttachment(inAttachID, (int)inPlatform);
                    // The server creates the data item first, and its ID is needed for every
                    // append. A non-positive ID skips the upload and leaves the result null.
                    int DataID = (newAttach != null) ? newAttach.ID : -1;

                    if (DataID > 0)
                    {
                        bool complete = false;
                        byte[] stream = null;
                        int pos = 0, cnt = 0;
                        int ret = 0;
                        int retry = 0;

                        // Each pass sends up to 358400 bytes from pos. For an 800000-byte file, if
                        // the server returns each new offset, chunks start at 0, 358400 and
                        // 716800, and the last one (83200 bytes) is flagged complete. Three failed
                        // appends in a row stop the loop, and a success resets the count. Once the
                        // complete flag is set, the loop ends whether or not that append
                        // succeeded.
                        while (!complete && retry < 3)
                        {
                            cnt = (int)attachmentFileStream.Length - pos;
                            if (cnt < 358400)
                            {
                                complete = true;
                            }
                            else
                            {
                                cnt = 358400;
                            }

                            stream = new byte[cnt];
                            attachmentFileStream.Position = pos;
                            attachmentFileStream.Read(stream, 0, cnt);

                            if (DBMain.Service.AppendSurveyAttachment(DataID, inAttachID, pos, complete, stream, out ret))
                            {
                                retry = 0;
                                // The server decides the next offset. If it returns a non-positive
                                // value, pos stays put and the same chunk is sent again.
                                if (ret > 0)
                                {
                                    pos = ret;
                                }
                            }
                            else
                            {
                                retry++;
                            }
                        }

                        // The chunked upload counts as done only if the final position equals the
                        // stream length. Otherwise the method returns null.
                        if (pos == attachmentFileStream.Length)
                        {
                            rtnVal = newAttach;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }

            //Restore Webservice setting.
            DBMain.Service.Timeout = current_setting;
            // Still open only for the chunked path or after an exception, because the whole-file
            // path closes the stream and nulls it.
            if (attachmentFileStream != null)
            {
                attachmentFileStream.Close();
            }

            return rtnVal;
        }

        /// <summary>
        /// Builds a "description|pattern" filter list for a file dialog, with outIdx as the 1-based
        /// filter index to select. ExcelFile gives "Excel Files (*.XLS)|*.XLS|All Files (*.*)|*.*"
        /// with index 1. An unmapped type gets all seven entries with index 7, which selects All
        /// Files.
        /// </summary>
        public static string CreateFilterByType(eSurveyAttachmentType inType, out int outIdx)
        {
            outIdx = GetFilterIdxByType(inType);
            string rtnVal = String.Empty;
            if (outIdx == -1)
            {
                rtnVal = String.Join("|", sAllTypes);
                outIdx = sAllTypes.Length;
            }
            else
            {
                rtnVal = sAllTypes[outIdx] + "|" + sAllTypes[sAllTypes.Length - 1];
                outIdx = 1;
            }
            return rtnVal;
        }

        /// <summary>
        /// All Files must stay last, because CreateFilterByType appends and selects the final
        /// entry.
        /// </summary>
        private static readonly string[] sAllTypes = new string[] { "Excel Files (*.XLS)|*.XLS",
                                                                    "Word Files (*.DOC)|*.DOC",
                                                                    "HTML Files (*.HTML;*.HTM)|*.HTML;*.HTM",
                                                                    "Image Files(*.BMP;*.JPG;*.GIF;*.JPEG;*.PNG)|*.BMP;*.JPG;*.GIF;*.JPEG;*.PNG",
                                                                    "Sound Files(*.WMA;*.WAV;*.MP3)|*.WMA;*.WAV;*.MP3",
                                                                    "Video Files(*.MPG;*.AVI;*.WMV;*.MPEG)|*.MPG;*.AVI;*.WMV;*.MPEG",
                                                                    "All Files (*.*)|*.*" };

        /// <summary>
        /// Maps a type to its position in sAllTypes. Types not listed return -1, which selects the
        /// full filter list.
        /// </summary>
        private static int GetFilterIdxByType(eSurveyAttachmentType inType)
        {
            int rtnVal = -1;
            switch (inType)
            {
				case eSurveyAttachmentType.ExcelFile:
					rtnVal = 0;
					break;
				case eSurveyAttachmentType.WordDoc:
					rtnVal = 1;
					break;
				case eSurveyAttachmentType.Unknown:
					rtnVal = 2;
					break;
				case eSurveyAttachmentType.Video:
				case eSurveyAttachmentType.Picture:
				case eSurveyAttachmentType.Sound:
					rtnVal = 3;
					break;
				case eSurveyAttachmentType.VIDEOFILE:
					rtnVal = 4;
					break;
				case eSurveyAttachmentType.AUDIOFILE:
					rtnVal = 5;
					break;
            }

            return rtnVal;
        }
    }
}
