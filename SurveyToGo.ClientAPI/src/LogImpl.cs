/*
 * Fetches and clears log entries through the main database service, taking the date range and IDs
 * from an ILogFilter. When a call fails, both methods read the authentication header on
 * Provider.DBMain to choose the error they raise. A not-authorized flag gives a fixed message, and
 * a not-logged-in flag passes on the header's own message.
 */
using System;
using System.Data ;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Misc ;
using SurveyToGo.ClientInterface;
using SurveyToGo.Logic;

namespace SurveyToGo.ClientAPI
{
	#region class LogImpl

	internal class LogImpl : BaseObject, ILog
	{
		#region Ctor

		public LogImpl (BaseObject inObj) : base (inObj)
		{
		}

		#endregion // Ctor

		#region ILog Members

		/// <summary>
		/// Returns the one table of the service's DataSet. A null DataSet, or one with zero or two
		/// tables, counts as a failure and ends in an exception instead of a result.
		/// </summary>
		public DataTable GetLogEntries(ILogFilter inLogFilter)
		{
			DataTable ret = null;
			DataSet retSet = null;
            DateTime startDate = inLogFilter.DateStart;
            DateTime endDate = inLogFilter.DateEnd;
            string userID = inLogFilter.UserID;
			string orgID = inLogFilter.OrgID;

            retSet = Provider.DBMainService.GetLogEntries(orgID, startDate, endDate, userID);
			
			if ((retSet != null) && (retSet.Tables.Count == 1))
			{
				ret = retSet.Tables[0];
			}
			else
			{
                ret = null;
                if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized) throw new Exception("You are not authorized to get log enteries");
                if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin) throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
                // Reached when neither header flag is set, so the caller gets a generic error.
                throw new Exception("Error while getting log enteries");
			}
			return ret;
		}

		/// <summary>
		/// Returns true when the service call succeeds. As in GetLogEntries, a refused call raises
		/// the authorization or login error, and a failed one raises an error.
		/// </summary>
		public bool ClearLogEntries (ILogFilter inLogFilter)
		{
			bool ret = false;
			try
			{
                DateTime startDate = inLogFilter.DateStart;
                DateTime endDate = inLogFilter.DateEnd;
                string userID = inLogFilter.UserID;
				Provider.DBMainService.ClearLog(string.Empty, startDate, endDate, userID);
				ret = true;
			}
			catch (Exception e)
			{
				// Keeps the service's exception as the inner exception.
				throw new Exception("Error while clearing log entries", e);
			}
            // The service answers a refused call without a fault; the header says why.
            if (Provider.DBMain.NoStatAuthInfoHeader.NotAuthorized) throw new Exception("You are not authorized to clear log entries");
            if (Provider.DBMain.NoStatAuthInfoHeader.NotLoggedin) throw new Exception(Provider.DBMain.NoStatAuthInfoHeader.ErrorMessage);
			return ret;
		}
        
		#endregion // ILog Members
	}

	#endregion // class LogImpl
}
