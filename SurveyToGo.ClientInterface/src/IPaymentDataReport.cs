/*
 * Read-only report row for a payment, giving base, bonus, travel, purchase and miscellaneous
 * amounts beside a total, with the survey, user and subject.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface IPaymentDataReport
    {
        string SurveyName { get; }
        DateTime ActionDate { get; }
        string UserName { get; }
        decimal BasePay { get; }
        decimal BonusValue { get; }
        decimal TravelValue { get; }
        decimal PurchaseValue { get; }
        decimal TotalAmount { get; }
        int SubjectID { get; }
        Guid SurveyID { get; }
        decimal MiscPay { get; }
    }
}
