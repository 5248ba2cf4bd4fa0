/*
 * Manages payment definitions and payment records. Empty objects come from the two Create methods.
 * Add and Edit calls take filled objects and hand back a result object through an out parameter. A
 * survey is linked to one payment definition by ID, and report calls return rows per user, per
 * month or per survey. Every member except the Create methods also returns an error string through
 * an out parameter.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface IPaymentsMgr
    {
        //creation
        IPaymentInfo CreateEmptyPaymentInfo();
        IPaymentData CreateEmptyPaymentData();
        //payment infos
        bool SetSurveyPaymentInfo(Guid inSurveyID, int inPaymentInfoID,out string outErrors);
        bool EditPaymentInfo(IPaymentInfo inData,out IPaymentInfo outData,out string outErrors);
        bool AddPaymentInfo(IPaymentInfo inData,out IPaymentInfo outData,out string outErrors);
        IPaymentInfo[] GetOrgPaymentInfos(out string outErrors);
        IPaymentInfo GetSurveyPayemntInfo(Guid inSurveyID,out string outErrors);
        bool AddPaymentData(IPaymentData[] inData,out IPaymentData[] outData,out string outErrors);
        bool DeletePaymentInfo(int inPaymentInfoID, out string errors);
        /// <summary>
        /// Month and year are passed as separate integers here, whereas IAccountManager takes
        /// MonthYear values.
        /// </summary>
        IPaymentDataReport[] GetMonthlyPaymentByUserId(string inUserID,int inMonth,int inYear,out string outErrors);
        IPaymentDataReport[] GetMonthlyPaymentByUserIds(string[] inUserID, int inMonth, int inYear, out string outErrors);
        IPaymentDataReport[] GetPaymentsForSurveyPerUserId(Guid inSurveyID, DateTime inFrom, DateTime inTo, bool inFilterByDate, out string outErrors);
        IPaymentDataReport[] GetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, out string outErrors);
        ISurveyDetailsForPayments[] GetSurveysByPaymentInfo(int inPaymentInfoID, out string outErrors);
    }
}
