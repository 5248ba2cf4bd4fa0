/*
 * Resolves survey attachments to local file paths for emulator runs, fetching them from the web
 * service and caching them on disk. A single shared instance comes from Manager and must be set up
 * with Init before any lookup, because Init sets the attachment folder and wipes cached files. A
 * lookup by type and external number first maps to an attachment ID through mAttachmentHdrs. A
 * lookup by ID then finds or downloads the file and records it in mAttachInfo, so later calls for
 * the same ID answer from memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

using SurveyToGo.WebServices.Services.Clients;

using SurveyToGo.WebServices.Clients;

using SurveyToGo.Logic;

namespace SurveyToGo.Pocket.ExtraTools
{
    public class AttachmentMgr
    {
        /// <summary>
        /// Matches every cached file for one attachment ID, whatever its version and extension.
        /// </summary>
        private const string kSearchAttachIDFormat = "{0}_*.atc*";
        /// <summary>
        /// Cached file name is the ID, the server version, then the extension appended after .atc;
        /// an ID G at version 3 with extension .jpg becomes G_3.atc.jpg.
        /// </summary>
        private const string kNewFileNameFormat = "{0}_{1}.atc{2}";
        private const string kDefAttachPath = @"Emulator\Attachments";
        private const string kAttachHeaderKeyFormat = "{0}_{1}";

        /// <summary>
        /// Attachment ID mapped to the cached file recorded for it in this session.
        /// </summary>
        private Dictionary<Guid, AttachInfo> mAttachInfo = new Dictionary<Guid, AttachInfo>();
        /// <summary>
        /// Keys like "{type}_{number}" mapped to the attachment ID the service returned for them.
        /// </summary>
        private Dictionary<string, Guid> mAttachmentHdrs = new Dictionary<string, Guid>();

        public event AttachmentChangedHandler Added;
        public event AttachmentChangedHandler Removed;
        public event AttachmentChangedHandler Changed;

        String mAttachPath;
        private static AttachmentMgr sThis;

        public delegate void EmulatorDoMessageDelegate(string Message);
        private EmulatorDoMessageDelegate mMessageDele;

        private class AttachInfo
        {
            public string FileName;
            public Guid AttachID;
            public int Version;

            public AttachInfo(string inFileName, Guid inAttachId, int inVersion)
            {
                this.FileName = inFileName;
                this.AttachID = inAttachId;
                this.Version = inVersion;
            }
        }

        private void DoMessage(string inString)
        {
            if (mMessageDele != null)
                mMessageDele(inString);
        }

        public static AttachmentMgr Manager
        {
            get
            {
                if (sThis == null)
                    sThis = new AttachmentMgr();
                return sThis;
            }
        }

        /// <summary>
        /// Must run before any lookup, since it sets mAttachPath; it also clears both in-memory
        /// maps so nothing points at the files deleted below.
        /// </summary>
        public void Init(EmulatorDoMessageDelegate inDele)
        {
            mMessageDele = inDele;

            mAttachPath = Path.Combine(GenInfo.AppDir, kDefAttachPath);

            DoMessage("Attachments are in path: " + mAttachPath);

            if (!Directory.Exists(mAttachPath))
                Directory.CreateDirectory(mAttachPath);

            mAttachInfo.Clear();
            mAttachmentHdrs.Clear();

            // Removes files left from earlier runs, both with a bare .atc ending and with an
            // extension after it, so every session downloads afresh.
            String[] files = Directory.GetFiles(mAttachPath, "*.atc");

            foreach (string fileName in files)
                File.Delete(fileName);

            files = Directory.GetFiles(mAttachPath, "*.atc.*");
            foreach (string fileName in files)
                File.Delete(fileName);
        }

        /// <summary>
        /// Returns an empty string when the service has no attachment for this type and number, or
        /// when the file cannot be loaded; found IDs are kept, so the service is asked once per
        /// key.
        /// </summary>
        public string GetAttachment(eSurveyAttachmentType inType, int inID, Survey inSurvey)
        {
            string strRet = string.Empty;
            bool gotAttachment = true;
            string attachKey = string.Format(kAttachHeaderKeyFormat, inType, inID);
            if (!mAttachmentHdrs.ContainsKey(attachKey))
                gotAttachment = this.LoadAttachmetByType(inType, inID, inSurvey);

            if (gotAttachment)
                strRet = GetAttachment(mAttachmentHdrs[attachKey], inSurvey);

            return strRet;
        }

        /// <summary>
        /// Returns the local path of the attachment, loading it on first request; an empty string
        /// means loading failed, and the error text is dropped.
        /// </summary>
        public string GetAttachment(Guid inAttachID, Survey inSurvey)
        {
            string strRet = string.Empty;
            AttachInfo att = null;

            string outErrors = string.Empty;
            bool okToContinue = true;

            if (!mAttachInfo.ContainsKey(inAttachID))
            {
                if (!LoadAttachmet(inAttachID, inSurvey, out outErrors))
                    okToContinue = false;
            }

            if (okToContinue)
            {
                att = mAttachInfo[inAttachID];
                strRet = att.FileName;
            }

            return strRet;
        }


        public ItemVerInfo[] GetCurrentAttachmentInfo()
        {
            throw new Exception("The method or operation is not implemented in emulator mode.");
        }


        public void Update(DataSet inPackageDS)
        {
            throw new Exception("The method or operation is not implemented in emulator mode.");
        }

        internal bool HandleFiles(ItemRemovingInfo[] inRemoveInfos, Dictionary<Guid, TransferItemInfo> inAttachmentTable)
        {
            throw new Exception("The method or operation is not implemented in emulator mode.");
        }

        /// <summary>
        /// Returns true only after the ID has been added to mAttachInfo. The version of any cached
        /// file is sent to the service with the request; when no bytes come back the cached file is
        /// used, otherwise the new bytes replace it.
        /// </summary>
        private bool LoadAttachmet(Guid inAttachmentID, Survey inSurvey, out string outErrors)
        {
            bool retVal = false;
            int localVer = -1;
            int newVer = -1;
            FileInfo fi = null;
            byte[] bytes = null;
            outErrors = string.Empty;

            try
            {
                string[] files;
                string searchIDStr = string.Format(kSearchAttachIDFormat, inAttachmentID);
                files = Directory.GetFiles(mAttachPath, searchIDStr, SearchOption.TopDirectoryOnly);
                if ((files != null) && (files.Length > 0))
                {
                    fi = new FileInfo(files[0]);
                    //<attachid>_<version>.atc.*
                    string[] sp = fi.Name.Split('_');
                    // For G_3.atc.jpg the split gives 3.atc.jpg, and the text before .atc parses
                    // to 3. Guid text contains hyphens, not underscores, so sp[1] is the version
                    // part.
                    localVer = Int32.Parse(sp[1].Substring(0, sp[1].IndexOf(".atc")));
                }

                // localVer stays -1 when nothing is cached; newVer receives the version of the
                // returned bytes.
                bytes = Service.GetSurveyAttachmentWithVersion(inAttachmentID, (int)Service.eAttachSizes.I240x240_jpg, 
                    localVer, ref newVer);

                if (bytes == null && fi != null && fi.Exists)
                {
                    mAttachInfo.Add(inAttachmentID, new AttachInfo(fi.FullName, inAttachmentID, localVer));
                    retVal = true;
                }
                else if (bytes != null)
                {
                    // The old file is deleted first so that only one file per ID matches the
                    // search pattern on later loads.
                    if (fi != null && fi.Exists)
                    {
                        fi.Delete();
                        fi = null;
                    }

                    eSurveyAttachmentType attachType = eSurveyAttachmentType.undefined;

                    int sqlType = 0;
                    // A failed type lookup is ignored and leaves the type undefined, which is
                    // still passed on to pick the extension.
                    try
                    {
                        sqlType = Service.GetAttachmentTypeByID(inAttachmentID);
                        if (sqlType > 0)
                            attachType = (eSurveyAttachmentType)sqlType;
                    }
                    catch
                    {

                    }

                    String ext = SrvAttachHeader.GuessBestExtension(null, inSurvey, inAttachmentID, attachType);

                    string fileName = Path.Combine(mAttachPath, string.Format(kNewFileNameFormat, inAttachmentID, newVer, ext));
                    File.WriteAllBytes(fileName, bytes);
                    mAttachInfo.Add(inAttachmentID, new AttachInfo(fileName, inAttachmentID, newVer));
                    retVal = true;
                }
                else
                    outErrors = "Attachment does not exist";

                
            }
            catch (Exception ex)
            {
                // Any failure, including an unparsable cached file name or a write error, returns
                // false with the exception text in outErrors.
                DoMessage("LoadAttachment failed: " + ex.ToString());
                outErrors = ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Records the type-and-number key only when the service returns a non-empty ID, so a miss
        /// is asked again next time.
        /// </summary>
        private bool LoadAttachmetByType(eSurveyAttachmentType inType, int inExtRefNum, Survey inSurvey)
        {
            bool retVal = false;
            Guid attachID = Guid.Empty;

            try
            {
                attachID = Service.GetSurveyAttachmentIDByExtRefNum((int)inType, inExtRefNum);
                if (attachID != Guid.Empty)
                {
                    mAttachmentHdrs.Add(string.Format(kAttachHeaderKeyFormat, inType, inExtRefNum), attachID);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                DoMessage("LoadAttachmetByType failed: " + ex.ToString());
            }

            return retVal;
        }


        internal void RemoveFiles(ItemRemovingInfo[] removingInfos)
        {
        }
    }
}
