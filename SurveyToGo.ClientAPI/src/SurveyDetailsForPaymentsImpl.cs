/*
 * Wraps one SurveyDetailsForPaymentsWire, such as those the payments manager returns per payment
 * info, and exposes only its SurveyName, read-only. The wire passed in is kept rather than copied,
 * and GetWire returns that same instance.
 */
using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.Payments;

namespace SurveyToGo.ClientAPI
{
    internal class SurveyDetailsForPaymentsImpl : ISurveyDetailsForPayments
    {
        private SurveyDetailsForPaymentsWire mSurveyDetailsForPaymentsWS;

        /// <summary>
        /// Starts from an empty wire; nothing in this class can set its SurveyName.
        /// </summary>
        public SurveyDetailsForPaymentsImpl()
        {
            this.mSurveyDetailsForPaymentsWS = new SurveyDetailsForPaymentsWire();
        }
        public SurveyDetailsForPaymentsImpl(SurveyDetailsForPaymentsWire inWire)
        {
            this.mSurveyDetailsForPaymentsWS = inWire;
        }

        public SurveyDetailsForPaymentsWire GetWire()
        {
            return this.mSurveyDetailsForPaymentsWS;
        }

        #region ISurveyDetailsForPayments Members
        public string SurveyName
        {
            get { return this.mSurveyDetailsForPaymentsWS.SurveyName;}
        }
        #endregion
    }
}
