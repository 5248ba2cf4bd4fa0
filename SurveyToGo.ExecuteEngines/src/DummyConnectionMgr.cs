/*
 * Stands in for a connection manager when the engine runs offline. Every member answers with a
 * constant, either false or an empty string, and nothing is stored or contacted.
 */
using System;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// Connection manager for running without a server: never connected, and every connection
    /// setting is empty.
    /// </summary>
    class DummyConnectionMgr : IConnectionMgr
    {

        #region IConnectionMgr Members

        public bool IsConnected
        {
            get
            {
                return false;
            }
        }

        public string BaseURL
        {
            get
            {
                return String.Empty;
            }
        }

        public string UserName
        {
            get
            {
                return String.Empty;
            }
        }

        public string Password
        {
            get
            {
                return String.Empty;
            }
        }

        public string Organization
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Does nothing, so any request or proxy passed in keeps the settings it already had.
        /// </summary>
        public void SetProxyDefaults(object inWebRequestOrProxy)
        {

        }

        #endregion
    }
}
