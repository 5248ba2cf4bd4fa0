/*
 * Filter criteria for log queries, extending IFilter with a settable date range, the initiator's
 * client type, and user and organization IDs.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface
{
    public interface ILogFilter : IFilter
    {
        DateTime DateStart { get; set; }
        DateTime DateEnd { get; set; }
        eLogClientType InitiatorType { get; set; }
        string UserID { get; set; }
        string OrgID { get; set; }
    }
}
