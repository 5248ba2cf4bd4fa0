/*
 * Holds the state of one subject file in the failed-subjects list: its path, a status that starts
 * as New, an optional subject ID and free-text details. ToLine turns these into one tab-separated
 * text line.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.FailedSubjects
{
  internal class FailedSubjectInfo
  {
    public enum eStatus
    {
      New,
      Uploaded,
      Error,
    }

    private int mSubjectID;
    private eStatus mStatus;
    private string mDetails;
    private string mFilePath;

    public FailedSubjectInfo(string inFilePath)
    {
      mStatus = eStatus.New;
      mFilePath = inFilePath;
      Details = string.Empty;
      // -1 means no subject ID is known yet; ToLine and the list item both check for this value.
      mSubjectID = -1;
    }

    public int SubjectID
    {
      get { return mSubjectID; }
      set { mSubjectID = value; }
    }
    public eStatus Status
    {
      get { return mStatus; }
      set { mStatus = value; }
    }
    public string FilePath
    {
      get { return mFilePath; }
      set { mFilePath = value; }
    }
    public string Details
    {
      get { return mDetails; }
      set { mDetails = value; }
    }

    public string ToLine()
    {
      // For example, status Uploaded with ID 7 and file a.xml gives "Status: Uploaded", then
      // "SubjectID:7", then "File:"a.xml"", then the details, separated by tabs; ID -1 prints
      // nothing.
      return String.Format("Status: {0}\tSubjectID:{1}\tFile:\"{2}\"\tDetails: {3}", mStatus, (mSubjectID == -1) ? string.Empty : mSubjectID.ToString(), mFilePath, mDetails);
    }
  }
}
