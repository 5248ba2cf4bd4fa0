using System;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Names the project whose grid columns are to be edited (GenUtils.EditColumns).
    /// </summary>
    public class ProjectGridEventArgs : EventArgs
    {
        private Guid mProjectID;

        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }
    }
}
