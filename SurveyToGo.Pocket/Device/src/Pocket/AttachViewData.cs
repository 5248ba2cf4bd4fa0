/*
 * Wraps a survey attachment for display from a question, pairing the survey's Attachment object
 * with a per-question name, description and auto-start setting. CreateFromQuestions gathers these
 * wrappers from two sources on the question: its QuestionAttachments list and a
 * semicolon-separated string of attachment IDs. Each wrapper maps the attachment type to a viewer
 * kind and a file extension. It also resolves a local file name through AttachmentMgr and picks
 * the name to show.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Pocket.ExtraTools;

namespace SurveyToGo.Pocket
{
    public sealed class AttachViewData
    {
        private Guid mAttachID;
        private string mName = string.Empty;
        private string mDescription = string.Empty;
        private Attachment mAttachment;
        private Survey mSurvey;
        private bool mAutoStart = true;

        // because property doesn't match with parameter name in the constructor (FogBugz case 131823)
        public bool AutoStart { get { return mAutoStart; } }

        #region static methods

        /// <summary>
        /// Wrappers are added in order: the question's attachment list first, then the IDs from the
        /// Attachments string. An ID present in both sources is added twice. Any exception is
        /// logged and the wrappers gathered so far are still returned, so the result is never null
        /// but may be partial or empty.
        /// </summary>
        public static AttachViewData[] CreateFromQuestions(Survey inSurvey, SurveyToGo.ExecuteEngines.ExecuteQuestion inQuestion)
        {
            List<AttachViewData> aResList = new List<AttachViewData>();
            try
            {
                int i;
                if (inQuestion.HasAttachments)
                {
                    foreach (QuestionAttachment aQA in inQuestion.LogicQuestion.QuestionAttachments)
                    {
                        // FindAttachment gives an index into the survey's attachments. -1 means
                        // the survey has no such attachment, and the entry is skipped without
                        // notice.
                        i = inSurvey.Attachments.FindAttachment(aQA.AttachmentID);
                        if (i != -1)
                        {
                            aResList.Add(new AttachViewData(inSurvey, inSurvey.Attachments[i], aQA.Description, aQA.Name, inQuestion.LogicQuestion.DoNotAutoStartAttachment));
                        }
                    }
                }
                {
                    string[] aGUIDs;
                    // Runs whether or not HasAttachments is set. Entries from this string carry no
                    // name or description, so DisplayName falls back to the attachment's own name.
                    if (!string.IsNullOrEmpty(inQuestion.LogicQuestion.Attachments))
                    {
                        aGUIDs = inQuestion.LogicQuestion.Attachments.Split(';');
                        foreach (string aGUID in aGUIDs)
                        {
                            i = inSurvey.Attachments.FindAttachment(aGUID);
                            if (i != -1)
                            {
                                aResList.Add(new AttachViewData(inSurvey, inSurvey.Attachments[i], string.Empty, string.Empty, inQuestion.LogicQuestion.DoNotAutoStartAttachment));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTrace("AttachViewData::CreateFromQuestions", ex);
            }
            return aResList.ToArray();
        }

        #endregion

        #region public

        /// <summary>
        /// The attachment's ID is copied here, and GetAttachmentId and GetFileName use this copy.
        /// </summary>
        public AttachViewData(Survey inSurvey, Attachment inAttachment, string inDescription, string inName, bool inDoNotAutostart)
        {
            mSurvey = inSurvey;
            mAttachment = inAttachment;
            mAttachID = inAttachment.AttachID;
            mDescription = inDescription;
            mName = inName;
            // Stored inverted: DoNotAutoStartAttachment true gives AutoStart false.
            mAutoStart = !inDoNotAutostart;
        }

        public Guid GetAttachmentId()
        {
            return mAttachID;
        }

        /// <summary>
        /// Sound shares the Video viewer, Word and Excel types map to RunProccess, and Unknown or
        /// any unlisted type gives Unknown.
        /// </summary>
        public eViewerType GetViewerType()
        {
            eViewerType aType = eViewerType.Unknown;
            switch (mAttachment.Type)
            {
                case eSurveyAttachmentType.Picture:
                    aType = eViewerType.Picture;
                    break;
                case eSurveyAttachmentType.HTML:
                    aType = eViewerType.HTML;
                    break;
                case eSurveyAttachmentType.Video:
                case eSurveyAttachmentType.Sound:
                    aType = eViewerType.Video;
                    break;
                case eSurveyAttachmentType.WordDoc:
                case eSurveyAttachmentType.ExcelFile:
                    aType = eViewerType.RunProccess;
                    break;
                case eSurveyAttachmentType.Unknown:
                default:
                    aType = eViewerType.Unknown;
                    break;
            }
            return aType;
        }

        /// <summary>
        /// Picture has no case here, so it gets an empty extension, as do Unknown and any other
        /// unlisted type.
        /// </summary>
        public string GetExtension()
        {
            string aRes = string.Empty;
            switch (mAttachment.Type)
            {
                case eSurveyAttachmentType.ExcelFile:
                    aRes = ".xls";
                    break;
                case eSurveyAttachmentType.HTML:
                    aRes = ".html";
                    break;
                case eSurveyAttachmentType.Sound:
                    aRes = ".wma";
                    break;
                case eSurveyAttachmentType.Video:
                    aRes = ".wmv";
                    break;
                case eSurveyAttachmentType.WordDoc:
                    aRes = ".doc";
                    break;
                default:
                    break;
            }
            return aRes;
        }

        /// <summary>
        /// Asks AttachmentMgr for the file of this ID within this survey. If that throws, the
        /// exception is logged and an empty string is returned.
        /// </summary>
        public string GetFileName()
        {
            string fileName = string.Empty;

            try
            {
                fileName = AttachmentMgr.Manager.GetAttachment(mAttachID, mSurvey);
            }
            catch (System.Exception ex)
            {
                Logger.AddExceptionTrace("AttachViewData::GetFileName", ex);
            }
            return fileName;
        }

        /// <summary>
        /// The per-question name wins. If it is null or empty, the Attachment's own Name is used.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string aRes = mName;
                if (string.IsNullOrEmpty(mName))
                {
                    aRes = mAttachment.Name;
                }
                return aRes;
            }
        }

        #endregion

    }
}
