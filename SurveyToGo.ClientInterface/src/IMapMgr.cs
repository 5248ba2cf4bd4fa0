/*
 * Provides data for map views: a gateway URL, and byte payloads for filtered survey results,
 * surveyor locations and a surveyor's route.
 */
using System;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientInterface
{
    public interface IMapMgr
    {
        #region URL gateway
        string GetURL();
        byte[] GetPostData(ISurveyFilter inSurveyFilter, IResultFilter inResultFilter, out string outErrors);
        /// <summary>
        /// Takes the end date before the start date, the reverse of GetSurveyorRoute, so callers
        /// must pass arguments in this order.
        /// </summary>
        byte[] GetSurveyorLocations(DateTime inDateEnd, DateTime inDateStart, string inGroup, string inUserId, out string outErrors);
        byte[] GetSurveyorRoute(string inUserId, DateTime inDateStart, DateTime inDateEnd, out string outErrors);

        /// <summary>
        /// These overloads repeat the three calls above with a leading eMapOutputType that selects
        /// the output type; the overloads above take no type.
        /// </summary>
        byte[] GetPostData(eMapOutputType inType, ISurveyFilter inSurveyFilter, IResultFilter inResultFilter, out string outErrors);
        byte[] GetSurveyorLocations(eMapOutputType inType, DateTime inDateEnd, DateTime inDateStart, string inGroup, string inUserId, out string outErrors);
        byte[] GetSurveyorRoute(eMapOutputType inType, string inUserId, DateTime inDateStart, DateTime inDateEnd, out string outErrors);
        #endregion

    }
}
