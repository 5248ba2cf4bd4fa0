/*
 * Wraps a PaymentInfoWire as an IPaymentInfo, forwarding properties to it and converting the bonus
 * type between the client's ePaymentInfoBonusType and the wire's eBonusType by casting. Instances
 * sort and display by PaymentInfoName through CompareTo and ToString. The payments manager sends
 * the instance from GetWire to the service and wraps the wire it returns in a new object, so the
 * setters here edit exactly what will be sent.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.Payments;

namespace SurveyToGo.ClientAPI
{
    internal class PaymentInfoImpl : IPaymentInfo, System.IComparable
    {
        private PaymentInfoWire mPaymentInfoWS;

        public PaymentInfoImpl()
        {
            this.mPaymentInfoWS = new PaymentInfoWire();
        }
        /// <summary>
        /// Shares the given wire rather than copying it, so later edits through this object change
        /// that wire.
        /// </summary>
        public PaymentInfoImpl(SurveyToGo.WebServices.Services.Payments.PaymentInfoWire inPaymentInfoWire)
        {
            this.mPaymentInfoWS = inPaymentInfoWire;
        }

        public SurveyToGo.WebServices.Services.Payments.PaymentInfoWire GetWire()
        {
            return this.mPaymentInfoWS;
        }
        
        #region IPaymentInfo Members
        public int ID
        {
            get { return this.mPaymentInfoWS.ID; }
        }
        public string UserCreated
        {
            get { return this.mPaymentInfoWS.UserCreated; }
        }
        public DateTime DateCreated
        {
            get { return this.mPaymentInfoWS.DateCreated; }
        }

        public string CommentCreated
        {
            get { return this.mPaymentInfoWS.CommentCreated; }
            set { this.mPaymentInfoWS.CommentCreated = value; }
        }
        public decimal BasePay
        {
            get { return this.mPaymentInfoWS.BasePay; }
            set { this.mPaymentInfoWS.BasePay = value; }
        }
        /// <summary>
        /// The casts convert by underlying numeric value, not by member name, so both enums must
        /// keep the same value for each bonus kind.
        /// </summary>
        public ePaymentInfoBonusType BonusType
        {
            get { return (ePaymentInfoBonusType)this.mPaymentInfoWS.BonusType; }
            set { this.mPaymentInfoWS.BonusType = (eBonusType)value; }
        }
        public decimal BonusValue
        {
            get { return this.mPaymentInfoWS.BonusValue; }
            set { this.mPaymentInfoWS.BonusValue = value; }
        }
        public decimal TravelValue
        {
            get { return this.mPaymentInfoWS.TravelValue; }
            set { this.mPaymentInfoWS.TravelValue = value; }
        }
        public decimal PurchaseValue
        {
            get { return this.mPaymentInfoWS.PurchaseValue; }
            set { this.mPaymentInfoWS.PurchaseValue = value; }
        }
        public string PaymentInfoName
        {
            get { return this.mPaymentInfoWS.PaymentInfoName; }
            set { this.mPaymentInfoWS.PaymentInfoName = value; }
        }
        #endregion

        /// <summary>
        /// Only way to set ID, which the interface exposes as read-only.
        /// </summary>
        internal void ChangeID(int inID)
        {
            this.mPaymentInfoWS.ID = inID;
        }

        #region IComparable Members
        /// <summary>
        /// Orders by PaymentInfoName using string.CompareTo. obj must be a PaymentInfoImpl and this
        /// name must be non-null: as turns any other type into null, and the comparison then
        /// throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            PaymentInfoImpl paymentInfo = obj as PaymentInfoImpl;
            return this.PaymentInfoName.CompareTo(paymentInfo.PaymentInfoName);
        }
        #endregion

        /// <summary>
        /// Shows the object by its name, as used when it is listed or printed.
        /// </summary>
        public override string ToString()
        {
            return mPaymentInfoWS.PaymentInfoName;
        }
    }
}
