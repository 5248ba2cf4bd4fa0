/*
 * Declares the account and billing operations a client calls for an organization named by OrgID
 * and OrgName. It covers reading the balance and billing entries, recording usage, moving funds to
 * another organization, and fetching usage, attachment, SMS and storage summaries. Most members
 * report problems through an out error string alongside their result. Summaries take a MonthYear
 * range and an array of survey IDs.
 */
using System;
using System.Data;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
    public interface IAccountManager
    {
        string OrgID { get; }
        string OrgName {get;}
        int GetBalance();
        IBillingInfos GetBillingInfos(DateTime inStart, DateTime inEnd);
        bool InsMasterAccountUsage(eBillingAccountAction inAction, int inReslutValue, string inComment, out string outErrors);
        bool TransferFundsToOtherOrg(string inDestOrgID, int inResultAmount, string inComment, out string outErrors);
        string GetBillingURL(out string outErrors);
        DataTable GetAccountUsage(MonthYear inMonthYear, out string outError);
        DataTable GetResultAttachmentSummaryByMonth(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError);
        DataTable GetResultAttachmentSummaryByMonthSurvey(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError);
        DataTable GetResultAttachmentSummaryByMonthType(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError);
        DataTable GetSMSUseSummaryByMonth(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError);
        DataTable GetSMSUseSummaryByMonthSurvey(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError);
        /// <summary>
        /// Returns the grouped entries for the month range, and hands back three balances through
        /// out parameters: at the period's start, at its end and now.
        /// </summary>
        IGroupedBillingInfoWire[] GetAccountReportForPeriod(MonthYear inStart,MonthYear inEnd,out int outPeriodStartBalance,out int outPeriodEndBalance,out int outPeriodCurrBalance,out string outError);
        long GetOrgStorageUsage(out int outMaxSizePerFile, out int outMaxStorage, out string outError);
        string GetNameForEBillingAccountAction(eBillingAccountAction inAction);
    }
}
