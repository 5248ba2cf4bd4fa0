/*
 * Lets the user pick a file filtered to one attachment type and uploads it through
 * SrvAttachMgr.CreateFromFile. The file name without its extension becomes the attachment's name.
 * Returns true only when the picker was confirmed and the upload produced a header. On a failed
 * upload outName is already set while outHeader stays null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Builder.Attachments;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Uploads a file picked by the user to the server's attachments (SrvAttachMgr.CreateFromFile)
    /// under a name; gives back the name and the new header.
    /// </summary>
    public static class CreateAttachFromFile
    {
        public static bool Show(IWin32Window inOwner, SrvAttachMgr inMgr, string inSurveyName, eSurveyAttachmentType inType, out string outName, out SrvAttachHeader outHeader)
        {
            outName = null;
            outHeader = null;
            using (OpenFileDialog lDlg = new OpenFileDialog())
            {
                int lFilterIdx;
                lDlg.Filter = SrvAttachMgr.CreateFilterByType(inType, out lFilterIdx);
                lDlg.FilterIndex = lFilterIdx;
                if (lDlg.ShowDialog(inOwner) != DialogResult.OK)
                    return false;
                outName = Path.GetFileNameWithoutExtension(lDlg.FileName);
                // Without a given manager a fresh one from CreateNewMgr is used.
                SrvAttachMgr lMgr = (inMgr != null) ? inMgr : SrvAttachMgr.CreateNewMgr();
                outHeader = lMgr.CreateFromFile(inSurveyName, lDlg.FileName, outName, inType);
                // A null header means the upload failed: warn and report false.
                if (outHeader == null)
                {
                    MessageBox.Show(inOwner, "The file could not be sent to the server.", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
        }
    }
}
