/*
 * Describes one billing entry as read-only values: its action, date and result value, the
 * transaction, survey, user and other organization it concerns, and a CalcBalance figure.
 */
using System;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
    public interface IBillingInfo
    {
        eBillingAccountAction Action { get; }
        string Comment { get; }
        DateTime Date { get; }
        int ResultValue { get; }
        int TransID { get; }
        Guid SurveyID { get; }
        string UserID { get; }
        string RefOrgID { get; }
        int CalcBalance { get; }
    }
}
