/*
 * A named payment definition with decimal base pay, bonus, travel and purchase values and a bonus
 * type; its ID, creator and creation date are read-only.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface IPaymentInfo
    {
        int ID { get;}
        string UserCreated { get;}
        DateTime DateCreated { get;}
        string CommentCreated {get;set;}
        decimal BasePay {get;set;}
        ePaymentInfoBonusType BonusType {get;set;}
        decimal BonusValue {get;set;}
        decimal TravelValue {get;set;}
        decimal PurchaseValue {get;set;}
        string PaymentInfoName {get;set;}
    }
}
