/*
 * Holds one media attachment of a survey subject and turns it into upload payloads. An item is
 * built either from UI values or from a database row, and ToRow writes the same fields back using
 * the column layout 0 to 14, keeping the row in mRow. Size, Exists and Type are derived from the
 * file at FullPath unless flag value 4 marks the item as a link, in which case no file is read.
 * GetAsAttachment builds a whole-item wire object, while GetDataPart reads the next chunk from the
 * BytesTransfered offset, which the caller advances between calls.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SurveyToGo.Storing.FileSystem;

using SurveyToGo.ControlLib;
using SurveyToGo.WebServices.Clients;
using SurveyToGo.ExecuteEngines.BackgroundMgrs;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.WebServices.Services.Clients;
using SurveyToGo.Resources;
using System.Data.SqlServerCe;
using SurveyToGo.Storing;

namespace SurveyToGo.Pocket
{
    // <summary>
    // Single multimedia element - now on all platforms (not only pda) 
    // </summary>
    public sealed class MultimediaItem
    {
        #region members

        string mFullPath;
        int mSubjectID;
        Guid mSurveyID;
        int mIdx = -1;
        int mQuestionId = -1;
        string mName = String.Empty;
        int mID = -1;
        bool mSubjectSubmitted;
        /// <summary>
        /// Owning holder, set only by the database constructor; it stays null for items built from
        /// UI values.
        /// </summary>
        MuMeHolder mColl;
        DataRow mRow; // if read from db
        string mDesc = String.Empty;
        int mServerID = -1;
        /// <summary>
        /// Offset of the next chunk GetDataPart reads; 0 reads from the start of the file.
        /// </summary>
        int mByteTransfered = 0;
        int mIterationIdx = -1;
        int mFlags = 0;
        /// <summary>
        /// Null means no stored type, so the Type property derives one from the file extension; it
        /// is persisted as -1 in column 12.
        /// </summary>
        ServerClientEnums.eAttachmentType? mType = null;
        /// <summary>
        /// -1 marks the size as not yet computed; Size fills it on first access and keeps it.
        /// </summary>
        int mSize = -1;

        #endregion

        #region ctor
        // <summary>
        // UI ctor
        // </summary>
        public MultimediaItem(
                    int inID,
                    string inFullPath,
                    int inSubjectID,
                    Guid inSurveyID,
                    int idx,
                    int inQuestionID,
                    string inName,
                    string inDesc,
                    ServerClientEnums.eAttachmentType? inType,
                    int inFlags,
                    int inIterationIdx)
        {
            // Fields not taken here keep their initializers: ServerID -1, BytesTransfered 0, not
            // submitted, no holder, and no row until ToRow runs.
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
        public override string ToString()
        {
            return mFullPath;
        }
        // <summary>
        // database initialized
        // </summary>
        internal MultimediaItem(MuMeHolder inHolder, DataRow inRow)
        {
            // Columns 0 to 5 are cast without guards, so a null or wrongly typed value in any of
            // them throws out of the constructor.
            mColl = inHolder;
            mFullPath = (string)inRow[1];
            mSubjectID = (int)inRow[2];
            mSurveyID = (Guid)inRow[3];
            mSubjectSubmitted = (bool)inRow[4];
            mIdx = (int)inRow[5];

            // Each remaining column is read in its own try, so a missing column or an unexpected
            // type falls back to that field's initializer value instead of failing the whole row.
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
                    mName = string.Empty;
                else
                    mName = (String)inRow[7];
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
                    mDesc = String.Empty;
                else
                    mDesc = (string)inRow[8];
            }
            catch
            {
                mDesc = String.Empty;
            }
            try
            {
                if (inRow.IsNull(9))
                    mByteTransfered = 0;
                else
                    mByteTransfered = (int)inRow[9];
            }
            catch
            {
                mByteTransfered = 0;
            }
            try
            {
                if (inRow.IsNull(10))
                    mFlags = 0;
                else
                    mFlags = (int)inRow[10];
            }
            catch
            {
                mFlags = 0;
            }
            try
            {
                if (inRow.IsNull(11))
                    mServerID = -1;
                else
                    mServerID = (int)inRow[11];
            }
            catch
            {
                mServerID = -1;
            }
            try
            {
                if (inRow.IsNull(12))
                    mType = null;
                else
                {
                    // -1 is what ToRow writes for an untyped item, so it maps back to null; a
                    // stored 2 becomes enum value 2.
                    int tp = (int)inRow[12];
                    if (tp != -1)
                        mType = (ServerClientEnums.eAttachmentType)tp;
                    else
                        mType = null;
                }
            }
            catch
            {
                mType = null;
            }
            try
            {
                // Column 13 holds the surveyor ID, which ToRow writes but this constructor does
                // not read back.
                mIterationIdx = (int)inRow[14];
            }
            catch
            {
                mIterationIdx = -1;
            }
            return;
        }

        // <summary>
        // insert from memory
        // </summary>
        internal void ToRow(DataRow ioRow, bool inWithID)
        {
            // int, string, int, Guid, int, int
            ioRow[1] = mFullPath;
            // The column layout mirrors the database constructor, so a written row reads back into
            // the same field values.
            ioRow[2] = mSubjectID;
            ioRow[3] = mSurveyID;
            ioRow[4] = mSubjectSubmitted;
            ioRow[5] = mIdx;
            ioRow[6] = mQuestionId;
            // A null name or description is stored as an empty string, which the reader also
            // yields for null cells.
            ioRow[7] = (mName == null ? string.Empty : mName);
            ioRow[8] = (mDesc == null ? string.Empty : mDesc);
            ioRow[9] = mByteTransfered;
            ioRow[10] = mFlags;
            ioRow[11] = mServerID;
            // An untyped item is stored as -1, the value the database constructor turns back into
            // null.
            if (mType != null && mType.HasValue)
                ioRow[12] = mType.Value;
            else
                ioRow[12] = -1;
            // When inWithID is false, column 0 is left untouched and keeps whatever value the row
            // already had.
            if (inWithID)
                ioRow[0] = mID;
            // Stamps the row with the current surveyor's ID, so UILogic.Instance.Surveyor must be
            // set before this call.
            ioRow[13] = UILogic.Instance.Surveyor.ID;
            ioRow[14] = mIterationIdx;
            mRow = ioRow;
        }
        #endregion

        internal DataRow Row
        {
            get { return mRow; }
        }

        public int ID
        {
            get { return mID; }
        }

        public int Flags { get { return mFlags; } }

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

        public int IterationIdx { get { return mIterationIdx; } }

        public int QuestionID { get { return mQuestionId; } }

        public Guid SurveyID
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
        public string Description { get { return mDesc; } }

        public string Name { get { return mName; } }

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
        
        public int Size
        {
            get
            {
                // Computed once: a link reports 0, and otherwise the file length is read and cast
                // to int. Later changes to FullPath or to the file do not refresh it.
                if (mSize == -1)
                {
                    if (IsLink == false)
                    {
                        FileInfo fi = new FileInfo(mFullPath);
                        mSize = (int)fi.Length;
                    }
                    else
                        mSize = 0;
                }
                return mSize;
            }
        }

        public ServerClientEnums.eAttachmentType Type
        {
            get
            {
                // Without a stored type, AttachmentTypeHandler decides from the extension of
                // FullPath, such as ".jpg".
                if (mType == null || mType.HasValue == false)
                {
                    return AttachmentTypeHandler.GetAttachemntType(Path.GetExtension(mFullPath));
                }
                else
                    return mType.Value;
            }
        }

        public bool Exists
        {
            get
            {
                return IsLink || File.Exists(mFullPath);
            }
        }

        bool IsLink
        {
            get
            {
                // Flag value 4 marks a link; for a link, FullPath itself is the payload and no
                // file is opened.
                return (0 != (mFlags & 4));
            }
        }

        public byte[] GetDataPart(out bool outLast)
        {
            byte[] data = null;

            outLast = false;
            // Opens the file on every call and reads at most 153600 bytes, starting from
            // BytesTransfered; the offset is not advanced here. For example, with a 400000-byte
            // file, offset 0 gives 153600 bytes with outLast false, offset 153600 gives another
            // 153600, and offset 307200 gives the remaining 92800 bytes with outLast true.
            FileStream fs = new FileStream(mFullPath, FileMode.Open);
            try
            {
                fs.Seek(mByteTransfered, SeekOrigin.Begin);
                int torecv = (int)(fs.Length - mByteTransfered);
                if (torecv <= 153600)
                    outLast = true;
                else
                    torecv = 153600;

                data = new byte[torecv];
                fs.Read(data, 0, torecv);
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            return data;
        }

        public ResultAttachmentWire GetAsAttachment(bool inWithData)
        {
            ResultAttachmentWire retVal = null;
            FileStream fs = null;
            try
            {

                // A missing non-link file yields null. Any exception is logged, closes the stream
                // and also yields null.
                if (this.Exists)
                {
                    retVal = new ResultAttachmentWire();
                    retVal.Size = Size;
                    // With data, a link sends the UTF-8 bytes of its path and a file sends its
                    // whole content. Without data, only metadata goes out, with an empty Data
                    // array.
                    if (inWithData)
                    {
                        if (IsLink)
                        {
                            retVal.Data = Encoding.UTF8.GetBytes(FullPath);
                        }
                        else
                        {
                            fs = File.Open(mFullPath, FileMode.Open, FileAccess.Read);
                            retVal.Data = new byte[fs.Length];
                            fs.Read(retVal.Data, 0, (int)fs.Length);
                            fs.Close();
                            fs = null;
                        }
                    } // if no data - only meta, then return ResultAttachmentWire object without its Data
                    else
                    {
                        retVal.Data = new byte[0];
                    }

                    retVal.Type = (int)Type;
                    // An empty stored name falls back to the file-name part of FullPath.
                    if (mName == string.Empty)
                    {
                        try
                        {
                            retVal.Name = Path.GetFileName(FullPath);
                        }
                        catch (Exception ex)
                        {
                            Logger.AddExceptionTraceHard("expection in pictures.GetAsAttachment: after retVal.Name = Path.GetFileName(FullPath);", ex);
                        }//catch	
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
                    // IsComplete mirrors inWithData, so it is true only when Data carries the
                    // content.
                    retVal.IsComplete = inWithData;
                    retVal.IterationIdx = mIterationIdx;
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("expection in pictures.GetAsAttachment: ", ex);
                if (fs != null)
                    fs.Close();
                retVal = null;
            }

            return retVal;
        }
    }//class MultimediaItem 

}//namespace
