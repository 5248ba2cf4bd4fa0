/*
 * Gives the task demo one object for its lookups: clients, a client's projects, a project's rounds
 * and a filtered task table, each returned from a single call.
 */
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using ALVATRA;
using System.Data;
using SurveyToGo.ClientInterface.Tasks;

namespace TaskDemo
{
    /// <summary>
    /// Client, project and round lookups go through the static StaticUtils.ALVATRA; only task queries
    /// use the provider given to the constructor.
    /// </summary>
    class APIBridge
    {
        private SurveyToGo.ClientAPI.APIProvider mProv;

        public APIBridge(SurveyToGo.ClientAPI.APIProvider inAPI)
        {
            mProv = inAPI;
        }

        public ALVATRA.SOClient[] GetCustomers()
        {
            ALVATRA.SOClient[] aClients;
            string erroMsg;

            // The error message is dropped, so the caller gets whatever the call left in aClients.
            EVVAVEL.OperatorConsole.StaticUtils.ALVATRA.GetClients(true, out aClients, out erroMsg);
            return aClients;
        }

        public ALVATRA.SOProject[] GetCustomerProjects(SOClient inCustomer)
        {
            ALVATRA.SOProject[] aProjects = null;
            string errorMsg;

            // inCustomer must not be null, because its ClientId is read before the call. Any error
            // text is discarded here as well.
            EVVAVEL.OperatorConsole.StaticUtils.ALVATRA.GetClientProjects(inCustomer.ClientId, out aProjects, out errorMsg);
            return aProjects;
        }

        public SurveyToGo.ClientInterface.IRounds GetProjectRounds(SOProject inProject)
        {
            return EVVAVEL.OperatorConsole.StaticUtils.ALVATRA.GetProjectRounds(inProject.ID);
        }
        /// <summary>
        /// The rows come straight from the provider's TaskManager for the given filter, and nothing
        /// is cached between calls.
        /// </summary>
        public DataTable GetTasks(ITaskFilter inFilter)
        {
            return mProv.TaskManager.GetTasksDataTable(inFilter);
        }
    }
}
