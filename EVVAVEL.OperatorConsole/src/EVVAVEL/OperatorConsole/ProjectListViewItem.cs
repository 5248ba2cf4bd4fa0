using System.Windows.Forms;

using ALVATRA;
using WebServiceTransformer;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for ProjectListViewItem.
    /// </summary>
    public class ProjectListViewItem : ListViewItem
    {
        #region Private Members
        private SOProject mProject;
        #endregion

        #region cTor
        /// <summary>
        /// Construct a new ProjectListViewItem
        /// </summary>
        public ProjectListViewItem(SOProject inProject)
        {
            // The wrapped project is held as given, and the list shows its name; the Project
            // property hands back the same instance.
            mProject = inProject;
            Text = mProject.ProjectName;
        }
        #endregion
        #region Public Members

        /// <summary>
        /// Return the Project
        /// </summary>
        public SOProject Project
        {
            get { return mProject; }
        }
        #endregion
    }

}
