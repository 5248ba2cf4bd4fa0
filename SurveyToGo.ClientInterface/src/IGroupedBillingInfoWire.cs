/*
 * Read-only billing entry grouped by month, with YearMonth held as one integer and the survey name
 * carried next to its ID.
 */
using System;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
    public interface IGroupedBillingInfoWire
    {
        eBillingAccountAction Action { get; }
        string Comment { get; }
        int YearMonth { get; }
        int ResultValue { get; }
        Guid SurveyID { get; }
        string SurveyName { get; }
        int TransID { get; }
        string RefOrgId { get; }
    }
}
