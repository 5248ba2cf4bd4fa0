using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;

namespace SurveyToGo.WebServices.Services.Billing {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSBillingSoap", Namespace="http://STG_WebServices/")]
    public class WSBilling : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private UserLoginInfoHeader userLoginInfoHeaderValueField;

        private AuthInfoHeader authInfoHeaderValueField;

        private System.Threading.SendOrPostCallback GetAccountReportForPeriodOperationCompleted;

        private System.Threading.SendOrPostCallback GetAccountUsagePeriodWithBalanceOperationCompleted;

        private System.Threading.SendOrPostCallback GetSMSUseSummaryOperationCompleted;

        private System.Threading.SendOrPostCallback GetResultAttachmentSummaryOperationCompleted;

        private System.Threading.SendOrPostCallback GetDetailedAccountBalanaceOperationCompleted;

        private System.Threading.SendOrPostCallback GetOrgStorageUsageOperationCompleted;

        private System.Threading.SendOrPostCallback GetAccountBalanaceOperationCompleted;

        private System.Threading.SendOrPostCallback MasterAccountUsageOperationCompleted;

        private System.Threading.SendOrPostCallback TransferFundsToOtherOrgOperationCompleted;

        private System.Threading.SendOrPostCallback GetBillingURLOperationCompleted;

        private System.Threading.SendOrPostCallback GetPackageTransactionsOperationCompleted;

        private System.Threading.SendOrPostCallback UpdPackageTransactionOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public WSBilling() {
            this.Url = "http://localhost/stg_Ws_Db/wsbilling.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public UserLoginInfoHeader UserLoginInfoHeaderValue {
            get {
                return this.userLoginInfoHeaderValueField;
            }
            set {
                this.userLoginInfoHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public AuthInfoHeader AuthInfoHeaderValue {
            get {
                return this.authInfoHeaderValueField;
            }
            set {
                this.authInfoHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetAccountReportForPeriodCompletedEventHandler GetAccountReportForPeriodCompleted;
        
        /// <remarks/>
        public event GetAccountUsagePeriodWithBalanceCompletedEventHandler GetAccountUsagePeriodWithBalanceCompleted;
        
        /// <remarks/>
        public event GetSMSUseSummaryCompletedEventHandler GetSMSUseSummaryCompleted;
        
        /// <remarks/>
        public event GetResultAttachmentSummaryCompletedEventHandler GetResultAttachmentSummaryCompleted;
        
        /// <remarks/>
        public event GetDetailedAccountBalanaceCompletedEventHandler GetDetailedAccountBalanaceCompleted;
        
        /// <remarks/>
        public event GetOrgStorageUsageCompletedEventHandler GetOrgStorageUsageCompleted;
        
        /// <remarks/>
        public event GetAccountBalanaceCompletedEventHandler GetAccountBalanaceCompleted;
        
        /// <remarks/>
        public event MasterAccountUsageCompletedEventHandler MasterAccountUsageCompleted;
        
        /// <remarks/>
        public event TransferFundsToOtherOrgCompletedEventHandler TransferFundsToOtherOrgCompleted;
        
        /// <remarks/>
        public event GetBillingURLCompletedEventHandler GetBillingURLCompleted;
        
        /// <remarks/>
        public event GetPackageTransactionsCompletedEventHandler GetPackageTransactionsCompleted;
        
        /// <remarks/>
        public event UpdPackageTransactionCompletedEventHandler UpdPackageTransactionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAccountReportForPeriod", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public GroupedBillingInfoWire[] GetAccountReportForPeriod(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, out int outPeriodStartBalance, out int outPeriodEndBalance, out int outCurrentBalance, out string outErrors) {
            object[] results = this.Invoke("GetAccountReportForPeriod", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate});
            outPeriodStartBalance = ((int)(results[1]));
            outPeriodEndBalance = ((int)(results[2]));
            outCurrentBalance = ((int)(results[3]));
            outErrors = ((string)(results[4]));
            return ((GroupedBillingInfoWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccountReportForPeriod(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountReportForPeriod", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public GroupedBillingInfoWire[] EndGetAccountReportForPeriod(System.IAsyncResult asyncResult, out int outPeriodStartBalance, out int outPeriodEndBalance, out int outCurrentBalance, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outPeriodStartBalance = ((int)(results[1]));
            outPeriodEndBalance = ((int)(results[2]));
            outCurrentBalance = ((int)(results[3]));
            outErrors = ((string)(results[4]));
            return ((GroupedBillingInfoWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountReportForPeriodAsync(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate) {
            this.GetAccountReportForPeriodAsync(inOrgID, inFromDate, inToDate, null);
        }
        
        /// <remarks/>
        public void GetAccountReportForPeriodAsync(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, object userState) {
            if ((this.GetAccountReportForPeriodOperationCompleted == null)) {
                this.GetAccountReportForPeriodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountReportForPeriodOperationCompleted);
            }
            this.InvokeAsync("GetAccountReportForPeriod", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate}, this.GetAccountReportForPeriodOperationCompleted, userState);
        }
        
        private void OnGetAccountReportForPeriodOperationCompleted(object arg) {
            if ((this.GetAccountReportForPeriodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountReportForPeriodCompleted(this, new GetAccountReportForPeriodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAccountUsagePeriodWithBalance", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public BillingInfoWire[] GetAccountUsagePeriodWithBalance(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, out int outPeriodStartBalance, out int outCurrentBalance, out string outErrors) {
            object[] results = this.Invoke("GetAccountUsagePeriodWithBalance", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate});
            outPeriodStartBalance = ((int)(results[1]));
            outCurrentBalance = ((int)(results[2]));
            outErrors = ((string)(results[3]));
            return ((BillingInfoWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccountUsagePeriodWithBalance(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountUsagePeriodWithBalance", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public BillingInfoWire[] EndGetAccountUsagePeriodWithBalance(System.IAsyncResult asyncResult, out int outPeriodStartBalance, out int outCurrentBalance, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outPeriodStartBalance = ((int)(results[1]));
            outCurrentBalance = ((int)(results[2]));
            outErrors = ((string)(results[3]));
            return ((BillingInfoWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountUsagePeriodWithBalanceAsync(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate) {
            this.GetAccountUsagePeriodWithBalanceAsync(inOrgID, inFromDate, inToDate, null);
        }
        
        /// <remarks/>
        public void GetAccountUsagePeriodWithBalanceAsync(string inOrgID, System.DateTime inFromDate, System.DateTime inToDate, object userState) {
            if ((this.GetAccountUsagePeriodWithBalanceOperationCompleted == null)) {
                this.GetAccountUsagePeriodWithBalanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountUsagePeriodWithBalanceOperationCompleted);
            }
            this.InvokeAsync("GetAccountUsagePeriodWithBalance", new object[] {
                        inOrgID,
                        inFromDate,
                        inToDate}, this.GetAccountUsagePeriodWithBalanceOperationCompleted, userState);
        }
        
        private void OnGetAccountUsagePeriodWithBalanceOperationCompleted(object arg) {
            if ((this.GetAccountUsagePeriodWithBalanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountUsagePeriodWithBalanceCompleted(this, new GetAccountUsagePeriodWithBalanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSMSUseSummary", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSMSUseSummary(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eSMSUseSummaryGroup inGroupType, System.Guid[] inSurveyIDs, out string outError) {
            object[] results = this.Invoke("GetSMSUseSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs});
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSMSUseSummary(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eSMSUseSummaryGroup inGroupType, System.Guid[] inSurveyIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSMSUseSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSMSUseSummary(System.IAsyncResult asyncResult, out string outError) {
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSMSUseSummaryAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eSMSUseSummaryGroup inGroupType, System.Guid[] inSurveyIDs) {
            this.GetSMSUseSummaryAsync(inOrgID, inStart, inEnd, inGroupType, inSurveyIDs, null);
        }
        
        /// <remarks/>
        public void GetSMSUseSummaryAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eSMSUseSummaryGroup inGroupType, System.Guid[] inSurveyIDs, object userState) {
            if ((this.GetSMSUseSummaryOperationCompleted == null)) {
                this.GetSMSUseSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSMSUseSummaryOperationCompleted);
            }
            this.InvokeAsync("GetSMSUseSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs}, this.GetSMSUseSummaryOperationCompleted, userState);
        }
        
        private void OnGetSMSUseSummaryOperationCompleted(object arg) {
            if ((this.GetSMSUseSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSMSUseSummaryCompleted(this, new GetSMSUseSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetResultAttachmentSummary", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetResultAttachmentSummary(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, System.Guid[] inSurveyIDs, out string outError) {
            object[] results = this.Invoke("GetResultAttachmentSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs});
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResultAttachmentSummary(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, System.Guid[] inSurveyIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultAttachmentSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetResultAttachmentSummary(System.IAsyncResult asyncResult, out string outError) {
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetResultAttachmentSummaryAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, System.Guid[] inSurveyIDs) {
            this.GetResultAttachmentSummaryAsync(inOrgID, inStart, inEnd, inGroupType, inSurveyIDs, null);
        }
        
        /// <remarks/>
        public void GetResultAttachmentSummaryAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, System.Guid[] inSurveyIDs, object userState) {
            if ((this.GetResultAttachmentSummaryOperationCompleted == null)) {
                this.GetResultAttachmentSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultAttachmentSummaryOperationCompleted);
            }
            this.InvokeAsync("GetResultAttachmentSummary", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inGroupType,
                        inSurveyIDs}, this.GetResultAttachmentSummaryOperationCompleted, userState);
        }
        
        private void OnGetResultAttachmentSummaryOperationCompleted(object arg) {
            if ((this.GetResultAttachmentSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultAttachmentSummaryCompleted(this, new GetResultAttachmentSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDetailedAccountBalanace", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetDetailedAccountBalanace(string inOrgID, int inYear, int inMonth, out string outErrors) {
            object[] results = this.Invoke("GetDetailedAccountBalanace", new object[] {
                        inOrgID,
                        inYear,
                        inMonth});
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDetailedAccountBalanace(string inOrgID, int inYear, int inMonth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDetailedAccountBalanace", new object[] {
                        inOrgID,
                        inYear,
                        inMonth}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDetailedAccountBalanace(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDetailedAccountBalanaceAsync(string inOrgID, int inYear, int inMonth) {
            this.GetDetailedAccountBalanaceAsync(inOrgID, inYear, inMonth, null);
        }
        
        /// <remarks/>
        public void GetDetailedAccountBalanaceAsync(string inOrgID, int inYear, int inMonth, object userState) {
            if ((this.GetDetailedAccountBalanaceOperationCompleted == null)) {
                this.GetDetailedAccountBalanaceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDetailedAccountBalanaceOperationCompleted);
            }
            this.InvokeAsync("GetDetailedAccountBalanace", new object[] {
                        inOrgID,
                        inYear,
                        inMonth}, this.GetDetailedAccountBalanaceOperationCompleted, userState);
        }
        
        private void OnGetDetailedAccountBalanaceOperationCompleted(object arg) {
            if ((this.GetDetailedAccountBalanaceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDetailedAccountBalanaceCompleted(this, new GetDetailedAccountBalanaceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetOrgStorageUsage", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public long GetOrgStorageUsage(System.Guid inOrgID, out int outMaxSizePerFileMB, out int outMaxStorageMB, out string outError) {
            object[] results = this.Invoke("GetOrgStorageUsage", new object[] {
                        inOrgID});
            outMaxSizePerFileMB = ((int)(results[1]));
            outMaxStorageMB = ((int)(results[2]));
            outError = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOrgStorageUsage(System.Guid inOrgID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrgStorageUsage", new object[] {
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndGetOrgStorageUsage(System.IAsyncResult asyncResult, out int outMaxSizePerFileMB, out int outMaxStorageMB, out string outError) {
            object[] results = this.EndInvoke(asyncResult);
            outMaxSizePerFileMB = ((int)(results[1]));
            outMaxStorageMB = ((int)(results[2]));
            outError = ((string)(results[3]));
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrgStorageUsageAsync(System.Guid inOrgID) {
            this.GetOrgStorageUsageAsync(inOrgID, null);
        }
        
        /// <remarks/>
        public void GetOrgStorageUsageAsync(System.Guid inOrgID, object userState) {
            if ((this.GetOrgStorageUsageOperationCompleted == null)) {
                this.GetOrgStorageUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgStorageUsageOperationCompleted);
            }
            this.InvokeAsync("GetOrgStorageUsage", new object[] {
                        inOrgID}, this.GetOrgStorageUsageOperationCompleted, userState);
        }
        
        private void OnGetOrgStorageUsageOperationCompleted(object arg) {
            if ((this.GetOrgStorageUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrgStorageUsageCompleted(this, new GetOrgStorageUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAccountBalanace", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int GetAccountBalanace(string inOrgID, out string outErrors) {
            object[] results = this.Invoke("GetAccountBalanace", new object[] {
                        inOrgID});
            outErrors = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAccountBalanace(string inOrgID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAccountBalanace", new object[] {
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetAccountBalanace(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountBalanaceAsync(string inOrgID) {
            this.GetAccountBalanaceAsync(inOrgID, null);
        }
        
        /// <remarks/>
        public void GetAccountBalanaceAsync(string inOrgID, object userState) {
            if ((this.GetAccountBalanaceOperationCompleted == null)) {
                this.GetAccountBalanaceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountBalanaceOperationCompleted);
            }
            this.InvokeAsync("GetAccountBalanace", new object[] {
                        inOrgID}, this.GetAccountBalanaceOperationCompleted, userState);
        }
        
        private void OnGetAccountBalanaceOperationCompleted(object arg) {
            if ((this.GetAccountBalanaceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountBalanaceCompleted(this, new GetAccountBalanaceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/MasterAccountUsage", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool MasterAccountUsage(eBillingAccountAction inAction, int inReslutValue, string inComment, string inOrgId, out string outErrors) {
            object[] results = this.Invoke("MasterAccountUsage", new object[] {
                        inAction,
                        inReslutValue,
                        inComment,
                        inOrgId});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMasterAccountUsage(eBillingAccountAction inAction, int inReslutValue, string inComment, string inOrgId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MasterAccountUsage", new object[] {
                        inAction,
                        inReslutValue,
                        inComment,
                        inOrgId}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndMasterAccountUsage(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void MasterAccountUsageAsync(eBillingAccountAction inAction, int inReslutValue, string inComment, string inOrgId) {
            this.MasterAccountUsageAsync(inAction, inReslutValue, inComment, inOrgId, null);
        }
        
        /// <remarks/>
        public void MasterAccountUsageAsync(eBillingAccountAction inAction, int inReslutValue, string inComment, string inOrgId, object userState) {
            if ((this.MasterAccountUsageOperationCompleted == null)) {
                this.MasterAccountUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMasterAccountUsageOperationCompleted);
            }
            this.InvokeAsync("MasterAccountUsage", new object[] {
                        inAction,
                        inReslutValue,
                        inComment,
                        inOrgId}, this.MasterAccountUsageOperationCompleted, userState);
        }
        
        private void OnMasterAccountUsageOperationCompleted(object arg) {
            if ((this.MasterAccountUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MasterAccountUsageCompleted(this, new MasterAccountUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/TransferFundsToOtherOrg", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool TransferFundsToOtherOrg(string inDestOrgID, int inResultAmount, string inComment, out string outErrors) {
            object[] results = this.Invoke("TransferFundsToOtherOrg", new object[] {
                        inDestOrgID,
                        inResultAmount,
                        inComment});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTransferFundsToOtherOrg(string inDestOrgID, int inResultAmount, string inComment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TransferFundsToOtherOrg", new object[] {
                        inDestOrgID,
                        inResultAmount,
                        inComment}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndTransferFundsToOtherOrg(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void TransferFundsToOtherOrgAsync(string inDestOrgID, int inResultAmount, string inComment) {
            this.TransferFundsToOtherOrgAsync(inDestOrgID, inResultAmount, inComment, null);
        }
        
        /// <remarks/>
        public void TransferFundsToOtherOrgAsync(string inDestOrgID, int inResultAmount, string inComment, object userState) {
            if ((this.TransferFundsToOtherOrgOperationCompleted == null)) {
                this.TransferFundsToOtherOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransferFundsToOtherOrgOperationCompleted);
            }
            this.InvokeAsync("TransferFundsToOtherOrg", new object[] {
                        inDestOrgID,
                        inResultAmount,
                        inComment}, this.TransferFundsToOtherOrgOperationCompleted, userState);
        }
        
        private void OnTransferFundsToOtherOrgOperationCompleted(object arg) {
            if ((this.TransferFundsToOtherOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransferFundsToOtherOrgCompleted(this, new TransferFundsToOtherOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetBillingURL", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public string GetBillingURL(string inOrgName, string inOrgID, out string outErrors) {
            object[] results = this.Invoke("GetBillingURL", new object[] {
                        inOrgName,
                        inOrgID});
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBillingURL(string inOrgName, string inOrgID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBillingURL", new object[] {
                        inOrgName,
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetBillingURL(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetBillingURLAsync(string inOrgName, string inOrgID) {
            this.GetBillingURLAsync(inOrgName, inOrgID, null);
        }
        
        /// <remarks/>
        public void GetBillingURLAsync(string inOrgName, string inOrgID, object userState) {
            if ((this.GetBillingURLOperationCompleted == null)) {
                this.GetBillingURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBillingURLOperationCompleted);
            }
            this.InvokeAsync("GetBillingURL", new object[] {
                        inOrgName,
                        inOrgID}, this.GetBillingURLOperationCompleted, userState);
        }
        
        private void OnGetBillingURLOperationCompleted(object arg) {
            if ((this.GetBillingURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBillingURLCompleted(this, new GetBillingURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetPackageTransactions", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public PackageTransactionWire[] GetPackageTransactions(PackageTransactionFilterWire inPackageTransactionFilter, out string outErrors) {
            object[] results = this.Invoke("GetPackageTransactions", new object[] {
                        inPackageTransactionFilter});
            outErrors = ((string)(results[1]));
            return ((PackageTransactionWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPackageTransactions(PackageTransactionFilterWire inPackageTransactionFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPackageTransactions", new object[] {
                        inPackageTransactionFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public PackageTransactionWire[] EndGetPackageTransactions(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((PackageTransactionWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPackageTransactionsAsync(PackageTransactionFilterWire inPackageTransactionFilter) {
            this.GetPackageTransactionsAsync(inPackageTransactionFilter, null);
        }
        
        /// <remarks/>
        public void GetPackageTransactionsAsync(PackageTransactionFilterWire inPackageTransactionFilter, object userState) {
            if ((this.GetPackageTransactionsOperationCompleted == null)) {
                this.GetPackageTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPackageTransactionsOperationCompleted);
            }
            this.InvokeAsync("GetPackageTransactions", new object[] {
                        inPackageTransactionFilter}, this.GetPackageTransactionsOperationCompleted, userState);
        }
        
        private void OnGetPackageTransactionsOperationCompleted(object arg) {
            if ((this.GetPackageTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPackageTransactionsCompleted(this, new GetPackageTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdPackageTransaction", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdPackageTransaction(PackageTransactionWire inPackageTransaction, out string outErrors) {
            object[] results = this.Invoke("UpdPackageTransaction", new object[] {
                        inPackageTransaction});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdPackageTransaction(PackageTransactionWire inPackageTransaction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdPackageTransaction", new object[] {
                        inPackageTransaction}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdPackageTransaction(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdPackageTransactionAsync(PackageTransactionWire inPackageTransaction) {
            this.UpdPackageTransactionAsync(inPackageTransaction, null);
        }
        
        /// <remarks/>
        public void UpdPackageTransactionAsync(PackageTransactionWire inPackageTransaction, object userState) {
            if ((this.UpdPackageTransactionOperationCompleted == null)) {
                this.UpdPackageTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdPackageTransactionOperationCompleted);
            }
            this.InvokeAsync("UpdPackageTransaction", new object[] {
                        inPackageTransaction}, this.UpdPackageTransactionOperationCompleted, userState);
        }
        
        private void OnUpdPackageTransactionOperationCompleted(object arg) {
            if ((this.UpdPackageTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdPackageTransactionCompleted(this, new UpdPackageTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
