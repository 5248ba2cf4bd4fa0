/*
 * One payment action record: who acted, when and with what comment, the amount, and the payment
 * info, subject, survey and user it applies to.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface IPaymentData
    {
        int ID { get; }
        DateTime ActionDate { get; }
        string ActionComment { get; set; }
        string ActionUserid { get; }
        string ActionExtraInfo { get; set; }
        decimal Amount { get; set; }
        int PaymentInfoID { get; }
        int SubjectId { get; set; }
        Guid SurveyID { get; set; }
        string UserID { get; set; }
    }
}
