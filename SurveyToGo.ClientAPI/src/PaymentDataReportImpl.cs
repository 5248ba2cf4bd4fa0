/*
 * Presents one PaymentDataReportWire row from the payment report queries as a read-only
 * IPaymentDataReport, each property returning the matching field of the wrapped wire. The payments
 * manager builds these from the arrays its report calls return. The parameterless constructor
 * starts from an empty wire, which nothing here can fill.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.Payments;

namespace SurveyToGo.ClientAPI
{
	internal class PaymentDataReportImpl : IPaymentDataReport
	{
		private PaymentDataReportWire mPaymentDataReportWS;

		public PaymentDataReportImpl()
		{
			this.mPaymentDataReportWS = new PaymentDataReportWire();
		}
		/// <summary>
		/// Shares the given wire rather than copying it.
		/// </summary>
		public PaymentDataReportImpl(PaymentDataReportWire inWire)
		{
			this.mPaymentDataReportWS = inWire;
		}

		/// <summary>
		/// Returns the same wire instance held since construction.
		/// </summary>
		public PaymentDataReportWire GetWire()
		{
			return this.mPaymentDataReportWS;
		}

        public string SurveyName
        {
            get { return this.mPaymentDataReportWS.SurveyName;}
        }
        public decimal TotalAmount
        {
            get { return this.mPaymentDataReportWS.TotalAmount;}
        }
        public DateTime ActionDate
        {
            get { return this.mPaymentDataReportWS.ActionDate;}
        }
        public string UserName
        {
            get { return this.mPaymentDataReportWS.UserName;}
        }
        public decimal BonusValue
        {
            get { return this.mPaymentDataReportWS.BonusValue;}
        }
        public decimal TravelValue
        {
            get { return this.mPaymentDataReportWS.TravelValue;}
        }
        public decimal PurchaseValue
        {
            get { return this.mPaymentDataReportWS.PurchaseValue;}
        }
        public int SubjectID
        {
            get { return this.mPaymentDataReportWS.SubjectID;}
        }
        public decimal BasePay
        {
            get { return this.mPaymentDataReportWS.BasePay;}
        }
        public Guid SurveyID
        {
            get { return this.mPaymentDataReportWS.SurveyID;}
        }
		/// <summary>
		/// MiscPay reads the wire's MiscellaneousPay field; it is the one property whose name
		/// differs from its wire field.
		/// </summary>
		public decimal MiscPay
		{
			get { return this.mPaymentDataReportWS.MiscellaneousPay;}
		}
	}
}
