/*
 * Shows one FailedSubjectInfo as a list view row, with the file path as the row text followed by
 * status, subject ID and details columns. The constructor and Update both change the wrapped info
 * first and then call SetItem, so the row stays in step with the data.
 */
using System.Windows.Forms;

namespace SurveyToGo.Builder.FailedSubjects
{
  internal class FailedSubjectListViewItem : ListViewItem
  {
    private FailedSubjectInfo mFailedSubjectInfo;

    public FailedSubjectListViewItem(string inFilePath) : base()
    {
      mFailedSubjectInfo = new FailedSubjectInfo(inFilePath);
      mFailedSubjectInfo.Status = FailedSubjectInfo.eStatus.New;
      mFailedSubjectInfo.FilePath = inFilePath;
      SetItem();
    }

    public FailedSubjectInfo Item
    {
      get { return mFailedSubjectInfo; }
    }

    public void Update(FailedSubjectInfo.eStatus inStatus, int inSubjectID, string inDetails)
    {
      mFailedSubjectInfo.Status = inStatus;
      mFailedSubjectInfo.Details = inDetails;
      mFailedSubjectInfo.SubjectID = inSubjectID;
      SetItem();
    }

    private void SetItem() 
    {
      // Clearing first means each Update replaces the three columns instead of adding more after
      // the old ones.
      SubItems.Clear();
      Text = mFailedSubjectInfo.FilePath;
      SubItems.Add(mFailedSubjectInfo.Status.ToString());
      // The column shows <NONE> while the ID is still -1.
      SubItems.Add((mFailedSubjectInfo.SubjectID != -1) ? mFailedSubjectInfo.SubjectID.ToString() : "<NONE>");
      SubItems.Add(mFailedSubjectInfo.Details);
    }
  }
}
