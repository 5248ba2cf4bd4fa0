using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using Lorbenix.GenericLib;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    #region Net work Actions
    /// <summary>
    /// One list row per time a subject was viewed: date, user, action, then an optional comment.
    /// </summary>
    class SubjectViewedItem : ListViewItem
    {
        private SOSubjectViewedDetails mViewDetails;

        public SubjectViewedItem(SOSubjectViewedDetails inViewDetails)
        {
            mViewDetails = inViewDetails;
            BuildItem();
        }

        private void BuildItem()
        {
            Text = mViewDetails.DateViewed.ToString();
            SubItems.Add(mViewDetails.UserName);
            // The stored action is cast to eSubjectViewedAction for display; a number with no
            // named member shows as digits.
            SubItems.Add(((eSubjectViewedAction)mViewDetails.Action).ToString());
            // With no comment the row has only three columns, so a null or empty comment leaves
            // the fourth cell blank.
            if (!String.IsNullOrEmpty(mViewDetails.Comment))
            {
                SubItems.Add(mViewDetails.Comment.ToString());
            }
        }
    }
    #endregion
}
