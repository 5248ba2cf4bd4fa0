/*
 * Implements the client API's payments manager on top of the PaymentsService reached through the
 * inherited Provider. Data flows in one direction: client wrappers such as PaymentInfoImpl and
 * PaymentDataImpl are cast back to their concrete types, and their wires go to the service. The
 * wires the service returns are wrapped in new objects. Service error text is passed through
 * outErrors unchanged. Write operations report success as a bool, and most queries return null
 * when the service returns nothing. The report queries wrap PaymentDataReportWire and
 * SurveyDetailsForPaymentsWire arrays into PaymentDataReportImpl and SurveyDetailsForPaymentsImpl
 * objects.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface;

namespace SurveyToGo.ClientAPI
{
    internal class PaymentsMgrImpl : BaseObject, IPaymentsMgr
    {
        private string mOrgId = String.Empty;
        private string mOrgName = String.Empty;

        /// <summary>
        /// Copies the provider from inObj through BaseObject's copy constructor, so every service
        /// call here goes through the same APIProvider as inObj.
        /// </summary>
        public PaymentsMgrImpl(BaseObject inObj)
            : base(inObj)
        {
        }

        #region IPaymentsMgr Members

        /// <summary>
        /// Returns an unsaved info backed by a fresh wire; fill it and pass it to AddPaymentInfo,
        /// which needs this concrete type.
        /// </summary>
        public IPaymentInfo CreateEmptyPaymentInfo()
        {
            return new PaymentInfoImpl();
        }

        public IPaymentData CreateEmptyPaymentData()
        {
            return new PaymentDataImpl();
        }

        /// <summary>
        /// Links a survey to an existing payment info by its ID; the result and errors come
        /// straight from the service.
        /// </summary>
        public bool SetSurveyPaymentInfo(Guid inSurveyID, int inPaymentInfoID, out string outErrors)
        {
            return Provider.PaymentsService.AttachSurveyToExistingPaymentInfo(inSurveyID, inPaymentInfoID, out outErrors);
        }
        /// <summary>
        /// inInfo must be a PaymentInfoImpl, such as one from CreateEmptyPaymentInfo or
        /// GetOrgPaymentInfos, or the cast throws InvalidCastException. On success outInfo wraps
        /// the wire the service returns and is a new object, not inInfo; on failure it stays null.
        /// </summary>
        public bool EditPaymentInfo(IPaymentInfo inInfo, out IPaymentInfo outInfo, out string outErrors)
        {
            PaymentInfoImpl info = (PaymentInfoImpl)inInfo;
            WebServices.Services.Payments.PaymentInfoWire editInfo = info.GetWire();
            bool result = false;
            outInfo = null;
            WebServices.Services.Payments.PaymentInfoWire outInfoWS = null;
            if (Provider.PaymentsService.EditPaymentInfo(editInfo, out outInfoWS, out outErrors))
            {
                outInfo = new PaymentInfoImpl(outInfoWS);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same cast rule as EditPaymentInfo. outInfo wraps the wire the service sends back, so
        /// read the stored values from outInfo rather than from inInfo.
        /// </summary>
        public bool AddPaymentInfo(IPaymentInfo inInfo, out IPaymentInfo outInfo, out string outErrors)
        {
            bool bResult = false;

            PaymentInfoImpl newInfo = (PaymentInfoImpl)inInfo;
            WebServices.Services.Payments.PaymentInfoWire addInfoWS = newInfo.GetWire();
            outInfo = null;

            WebServices.Services.Payments.PaymentInfoWire outInfoWS;
            if (Provider.PaymentsService.AddPaymentInfo(addInfoWS, out outInfoWS, out outErrors))
            {
                outInfo = new PaymentInfoImpl(outInfoWS);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Every element of inDatas must be a PaymentDataImpl or the cast throws, and a null
        /// inDatas throws in the foreach.
        /// </summary>
        public bool AddPaymentData(IPaymentData[] inDatas, out IPaymentData[] outDatas, out string outErrors)
        {
            bool bResult = false;

            List<PaymentDataImpl> paymentDataList = new List<PaymentDataImpl>();
            foreach (IPaymentData paymentData in inDatas)
            {
                paymentDataList.Add((PaymentDataImpl)paymentData);
            }
            PaymentDataImpl[] newDatas = paymentDataList.ToArray();

            List<WebServices.Services.Payments.PaymentDataWire> newWires = new List<WebServices.Services.Payments.PaymentDataWire>();
            outDatas = null;
            if (newDatas != null)
            {
                foreach (PaymentDataImpl newData in newDatas)
                {
                    newWires.Add(newData.GetWire());
                }
            }
            WebServices.Services.Payments.PaymentDataWire[] addDataWS = newWires.ToArray();

            WebServices.Services.Payments.PaymentDataWire[] outDataWS;
            // All entries go to the service in one PostPaymentManual call. On success outDatas
            // holds one new PaymentDataImpl per returned wire, or is empty if the service returns
            // null; on failure it stays null.
            if (Provider.PaymentsService.PostPaymentManual(addDataWS, out outDataWS, out outErrors))
            {
                List<IPaymentData> paymentDataResultList = new List<IPaymentData>();
                if (outDataWS != null)
                {
                    foreach (WebServices.Services.Payments.PaymentDataWire wire in outDataWS)
                    {
                        paymentDataResultList.Add(new PaymentDataImpl(wire));
                    }
                }
                outDatas = paymentDataResultList.ToArray();
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Unlike the other queries, this one returns an empty array, never null, when the service
        /// returns no wires. A failed call and an empty list therefore look the same apart from
        /// outErrors.
        /// </summary>
        public IPaymentInfo[] GetOrgPaymentInfos(out string outErrors)
        {
            WebServices.Services.Payments.PaymentInfoWire[] paymentInfoWireArray = Provider.PaymentsService.GetOrgPaymentInfos(out outErrors);

            IPaymentInfo[] outInfoList = null;
            List<IPaymentInfo> paymentInfoResultList = new List<IPaymentInfo>();
            if (paymentInfoWireArray != null)
            {
                foreach (WebServices.Services.Payments.PaymentInfoWire wire in paymentInfoWireArray)
                {
                    paymentInfoResultList.Add(new PaymentInfoImpl(wire));
                }
            }
            outInfoList = paymentInfoResultList.ToArray();

            return outInfoList;
        }

        /// <summary>
        /// Returns null whenever the service returns no wire for the survey; otherwise it wraps
        /// that wire.
        /// </summary>
        public IPaymentInfo GetSurveyPayemntInfo(Guid inSurveyID, out string outErrors)
        {
            IPaymentInfo paymentInfoReturn = null;
            WebServices.Services.Payments.PaymentInfoWire paymentInfoWireResult = Provider.PaymentsService.GetSurveyPaymentInfo(inSurveyID, out outErrors);
            if (paymentInfoWireResult != null)
            {
                paymentInfoReturn = new PaymentInfoImpl(paymentInfoWireResult);
            }
            return paymentInfoReturn;
        }

        /// <summary>
        /// Passes straight through to the service by ID.
        /// </summary>
        public bool DeletePaymentInfo(int inPaymentInfoID, out string outErrors)
        {
            return Provider.PaymentsService.DeletePaymentInfo(inPaymentInfoID, out outErrors);
        }
        #endregion

		#region IPaymentsMgr Reports
		/// <summary>
		/// Returns null, not an empty array, when the service returns null; otherwise it returns
		/// one PaymentDataReportImpl per wire, in the order the service gave them.
		/// </summary>
		public IPaymentDataReport[] GetMonthlyPaymentByUserId(string inUserID, int inMonth, int inYear, out string outErrors)
		{
			IPaymentDataReport[] returnResult = null;
			WebServices.Services.Payments.PaymentDataReportWire[] tmpResult = Provider.PaymentsService.GetMonthlyPaymentByUserId(inUserID, inMonth, inYear, out outErrors);

			List<IPaymentDataReport> tmpResultList = new List<IPaymentDataReport>();
			if (tmpResult != null)
			{
                foreach (WebServices.Services.Payments.PaymentDataReportWire wire in tmpResult)
                {
                    tmpResultList.Add(new PaymentDataReportImpl(wire));
                }
				returnResult = tmpResultList.ToArray();
			}

			return returnResult;
		}

		/// <summary>
		/// Same as GetMonthlyPaymentByUserId, but all user IDs go to the service in a single call.
		/// </summary>
		public IPaymentDataReport[] GetMonthlyPaymentByUserIds(string[] inUserIDs, int inMonth, int inYear, out string outErrors)
		{
			IPaymentDataReport[] returnResult = null;
			WebServices.Services.Payments.PaymentDataReportWire[] tmpResult = Provider.PaymentsService.GetMonthlyPaymentByUserIds(inUserIDs, inMonth, inYear, out outErrors);

			List<IPaymentDataReport> tmpResultList = new List<IPaymentDataReport>();
			if (tmpResult != null)
			{
                foreach (WebServices.Services.Payments.PaymentDataReportWire wire in tmpResult)
                {
                    tmpResultList.Add(new PaymentDataReportImpl(wire));
                }
				returnResult = tmpResultList.ToArray();
			}

			return returnResult;
		}
		/// <summary>
		/// All five arguments go to the service unchanged; inFrom and inTo are passed even when
		/// inFilterByDate is false. Null rule as in the other reports.
		/// </summary>
		public IPaymentDataReport[] GetPaymentsForSurveyPerUserId(Guid inSurveyID, DateTime inFrom, DateTime inTo, bool inFilterByDate, out string outErrors)
		{
            IPaymentDataReport[] returnResult = null;
			WebServices.Services.Payments.PaymentDataReportWire[] tmpResult = Provider.PaymentsService.GetPaymentForSurveyPerUser(inSurveyID, inFrom, inTo, inFilterByDate, out outErrors);
			
			List<IPaymentDataReport> tmpResultList = new List<IPaymentDataReport>();
			if (tmpResult != null)
			{
                foreach (WebServices.Services.Payments.PaymentDataReportWire wire in tmpResult)
                {
                    tmpResultList.Add(new PaymentDataReportImpl(wire));
                }
                returnResult = tmpResultList.ToArray();
			}

			return returnResult;
		}
		/// <summary>
		/// Organisation-wide monthly report, with the same null-when-nothing rule as the other
		/// reports.
		/// </summary>
		public IPaymentDataReport[] GetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, out string outErrors)
		{
			IPaymentDataReport[] returnResult = null;
			WebServices.Services.Payments.PaymentDataReportWire[] tmpResult = Provider.PaymentsService.GetMonthlyPaymentsForOrgPerUserReport(inMonth, inYear, out outErrors); 
			
			List<IPaymentDataReport> tmpResultList = new List<IPaymentDataReport>();
			if (tmpResult != null)
			{
                foreach (WebServices.Services.Payments.PaymentDataReportWire wire in tmpResult)
                {
                    tmpResultList.Add(new PaymentDataReportImpl(wire));
                }
				returnResult = tmpResultList.ToArray();
			}

			return returnResult;
		}
        /// <summary>
        /// Wraps each returned wire in SurveyDetailsForPaymentsImpl; null when the service returns
        /// null.
        /// </summary>
        public ISurveyDetailsForPayments[] GetSurveysByPaymentInfo(int inPaymentInfoID, out string outErrors)
        {
            ISurveyDetailsForPayments[] returnResult = null;
            WebServices.Services.Payments.SurveyDetailsForPaymentsWire[] tmpResult = Provider.PaymentsService.GetSurveysByPaymentInfo(inPaymentInfoID, out outErrors);

            List<ISurveyDetailsForPayments> tmpResultList = new List<ISurveyDetailsForPayments>();
            if (tmpResult != null)
            {
                foreach (WebServices.Services.Payments.SurveyDetailsForPaymentsWire wire in tmpResult)
                {
                    tmpResultList.Add(new SurveyDetailsForPaymentsImpl(wire));
                }
                returnResult = tmpResultList.ToArray();
            }

            return returnResult;
        }
		#endregion

    }
}
