/*
 * Wraps a PaymentDataWire web-service record behind the IPaymentData interface, forwarding every
 * property read and write straight to the wrapped wire. The parameterless constructor starts from
 * a fresh wire for building new entries, while the other adopts a wire returned by the service.
 * GetWire hands back that same wire instance, so values set through the setters are what the
 * payments manager sends.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.Payments;

namespace SurveyToGo.ClientAPI
{
    internal class PaymentDataImpl : IPaymentData
    {
        /// <summary>
        /// Sole backing record; this object keeps no state of its own apart from it.
        /// </summary>
        private PaymentDataWire mPaymentDataWS;

        public PaymentDataImpl()
        {
            this.mPaymentDataWS = new PaymentDataWire();
        }
        /// <summary>
        /// Keeps the given wire as is, shared with the caller; a null wire makes every later
        /// property access throw.
        /// </summary>
        public PaymentDataImpl(PaymentDataWire inWire)
        {
            this.mPaymentDataWS = inWire;
        }

        public PaymentDataWire GetWire()
        {
            return this.mPaymentDataWS;
        }
        #region IPaymentData Members

        /// <summary>
        /// ID, ActionDate, ActionUserid and PaymentInfoID have no setter here; ID can be changed
        /// only through ChangeID.
        /// </summary>
        public int ID
        {
            get { return this.mPaymentDataWS.ID; }
        }
        public DateTime ActionDate
        {
            get { return this.mPaymentDataWS.ActionDate; }
        }
        public string ActionComment
        {
            get { return this.mPaymentDataWS.ActionComment; }
            set { this.mPaymentDataWS.ActionComment = value; }
        }
        public string ActionUserid
        {
            get { return this.mPaymentDataWS.ActionUserid; }
        }
        public string ActionExtraInfo
        {
            get { return this.mPaymentDataWS.ActionExtraInfo; }
            set { this.mPaymentDataWS.ActionExtraInfo = value; }
        }
        public decimal Amount
        {
            get { return this.mPaymentDataWS.Amount; }
            set { this.mPaymentDataWS.Amount = value; }
        }
        public int PaymentInfoID
        {
            get { return this.mPaymentDataWS.PaymentInfoID; }
               
        }
        public int SubjectId
        {
            get { return this.mPaymentDataWS.SubjectId; }
            set { this.mPaymentDataWS.SubjectId = value; }
        }
        public Guid SurveyID
        {
            get { return this.mPaymentDataWS.SurveyID; }
            set { this.mPaymentDataWS.SurveyID = value; }
        }
        public string UserID
        {
            get { return this.mPaymentDataWS.UserID; }
            set { this.mPaymentDataWS.UserID = value; }
        }
        #endregion

        /// <summary>
        /// Internal path for overwriting the ID that the interface exposes as read-only.
        /// </summary>
        internal void ChangeID(int inID)
        {
            this.mPaymentDataWS.ID = inID;
        }
    }
}
