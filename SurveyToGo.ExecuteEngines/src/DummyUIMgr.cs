/*
 * Stands in for the UI manager where there is no user interface: both flags read false and drop
 * any value set, and idle tracking does nothing.
 */
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.Logic;

namespace SurveyToGo.ExecuteEngines
{
    class DummyUIMgr : IUIMgr
    {

        #region IUIMgr Members


        public bool WaitCursor
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool ShowNavigationBar
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public int IdleSeconds
        {
            get
            {
                // Always -1, since no idle time is tracked.
                return -1;
            }
        }

        public void ResetIdleTimer()
        {

        }

        #endregion
    }
}
