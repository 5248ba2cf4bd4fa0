#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetFormattedResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetFormattedResults(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.Invoke("GetFormattedResults", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams});
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFormattedResults(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFormattedResults", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetFormattedResults(System.IAsyncResult asyncResult, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.EndInvoke(asyncResult);
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetFormattedResultsAsync(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams) {
            this.GetFormattedResultsAsync(inFilter, inFormattor, inFormattorVersion, inReturnEmptyTables, inFormattorParams, null);
        }
        
        public void GetFormattedResultsAsync(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, object userState) {
            if ((this.GetFormattedResultsOperationCompleted == null)) {
                this.GetFormattedResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormattedResultsOperationCompleted);
            }
            this.InvokeAsync("GetFormattedResults", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, this.GetFormattedResultsOperationCompleted, userState);
        }
        
        private void OnGetFormattedResultsOperationCompleted(object arg) {
            if ((this.GetFormattedResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormattedResultsCompleted(this, new GetFormattedResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBatchFormattedResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBatchFormattedResults(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.Invoke("GetBatchFormattedResults", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams});
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBatchFormattedResults(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBatchFormattedResults", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetBatchFormattedResults(System.IAsyncResult asyncResult, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.EndInvoke(asyncResult);
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetBatchFormattedResultsAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams) {
            this.GetBatchFormattedResultsAsync(inSurveyFilter, inFilter, inFormattor, inFormattorVersion, inReturnEmptyTables, inFormattorParams, null);
        }
        
        public void GetBatchFormattedResultsAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, object userState) {
            if ((this.GetBatchFormattedResultsOperationCompleted == null)) {
                this.GetBatchFormattedResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBatchFormattedResultsOperationCompleted);
            }
            this.InvokeAsync("GetBatchFormattedResults", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, this.GetBatchFormattedResultsOperationCompleted, userState);
        }
        
        private void OnGetBatchFormattedResultsOperationCompleted(object arg) {
            if ((this.GetBatchFormattedResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBatchFormattedResultsCompleted(this, new GetBatchFormattedResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBatchFormattedFile", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBatchFormattedFile(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.Invoke("GetBatchFormattedFile", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams});
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetBatchFormattedFile(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBatchFormattedFile", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, callback, asyncState);
        }
        
        public byte[] EndGetBatchFormattedFile(System.IAsyncResult asyncResult, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.EndInvoke(asyncResult);
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((byte[])(results[0]));
        }
        
        public void GetBatchFormattedFileAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams) {
            this.GetBatchFormattedFileAsync(inSurveyFilter, inFilter, inFormattor, inFormattorVersion, inReturnEmptyTables, inFormattorParams, null);
        }
        
        public void GetBatchFormattedFileAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, object userState) {
            if ((this.GetBatchFormattedFileOperationCompleted == null)) {
                this.GetBatchFormattedFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBatchFormattedFileOperationCompleted);
            }
            this.InvokeAsync("GetBatchFormattedFile", new object[] {
                        inSurveyFilter,
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inReturnEmptyTables,
                        inFormattorParams}, this.GetBatchFormattedFileOperationCompleted, userState);
        }
        
        private void OnGetBatchFormattedFileOperationCompleted(object arg) {
            if ((this.GetBatchFormattedFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBatchFormattedFileCompleted(this, new GetBatchFormattedFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetFormattedResultsFile", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormattedResultsFile(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, string[] inFormattorParams, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.Invoke("GetFormattedResultsFile", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inFormattorParams});
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetFormattedResultsFile(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, string[] inFormattorParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFormattedResultsFile", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inFormattorParams}, callback, asyncState);
        }
        
        public byte[] EndGetFormattedResultsFile(System.IAsyncResult asyncResult, out int outLineCount, out int outResultCount, out System.DateTime outFirstResult, out System.DateTime outLastResult, out string outErrorString) {
            object[] results = this.EndInvoke(asyncResult);
            outLineCount = ((int)(results[1]));
            outResultCount = ((int)(results[2]));
            outFirstResult = ((System.DateTime)(results[3]));
            outLastResult = ((System.DateTime)(results[4]));
            outErrorString = ((string)(results[5]));
            return ((byte[])(results[0]));
        }
        
        public void GetFormattedResultsFileAsync(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, string[] inFormattorParams) {
            this.GetFormattedResultsFileAsync(inFilter, inFormattor, inFormattorVersion, inFormattorParams, null);
        }
        
        public void GetFormattedResultsFileAsync(ResultFilterWire inFilter, System.Guid inFormattor, int inFormattorVersion, string[] inFormattorParams, object userState) {
            if ((this.GetFormattedResultsFileOperationCompleted == null)) {
                this.GetFormattedResultsFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFormattedResultsFileOperationCompleted);
            }
            this.InvokeAsync("GetFormattedResultsFile", new object[] {
                        inFilter,
                        inFormattor,
                        inFormattorVersion,
                        inFormattorParams}, this.GetFormattedResultsFileOperationCompleted, userState);
        }
        
        private void OnGetFormattedResultsFileOperationCompleted(object arg) {
            if ((this.GetFormattedResultsFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFormattedResultsFileCompleted(this, new GetFormattedResultsFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetXmlResultsForExport", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetXmlResultsForExport(System.Guid surveyId, int[] subjectIDs, bool inIgnoreNulls, int[] inQuestionIDs, out string outErrorMessage) {
            object[] results = this.Invoke("GetXmlResultsForExport", new object[] {
                        surveyId,
                        subjectIDs,
                        inIgnoreNulls,
                        inQuestionIDs});
            outErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetXmlResultsForExport(System.Guid surveyId, int[] subjectIDs, bool inIgnoreNulls, int[] inQuestionIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetXmlResultsForExport", new object[] {
                        surveyId,
                        subjectIDs,
                        inIgnoreNulls,
                        inQuestionIDs}, callback, asyncState);
        }
        
        public string EndGetXmlResultsForExport(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetXmlResultsForExportAsync(System.Guid surveyId, int[] subjectIDs, bool inIgnoreNulls, int[] inQuestionIDs) {
            this.GetXmlResultsForExportAsync(surveyId, subjectIDs, inIgnoreNulls, inQuestionIDs, null);
        }
        
        public void GetXmlResultsForExportAsync(System.Guid surveyId, int[] subjectIDs, bool inIgnoreNulls, int[] inQuestionIDs, object userState) {
            if ((this.GetXmlResultsForExportOperationCompleted == null)) {
                this.GetXmlResultsForExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetXmlResultsForExportOperationCompleted);
            }
            this.InvokeAsync("GetXmlResultsForExport", new object[] {
                        surveyId,
                        subjectIDs,
                        inIgnoreNulls,
                        inQuestionIDs}, this.GetXmlResultsForExportOperationCompleted, userState);
        }
        
        private void OnGetXmlResultsForExportOperationCompleted(object arg) {
            if ((this.GetXmlResultsForExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetXmlResultsForExportCompleted(this, new GetXmlResultsForExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBulkResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBulkResults(ResultFilterWire inFilter) {
            object[] results = this.Invoke("GetBulkResults", new object[] {
                        inFilter});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBulkResults(ResultFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBulkResults", new object[] {
                        inFilter}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetBulkResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetBulkResultsAsync(ResultFilterWire inFilter) {
            this.GetBulkResultsAsync(inFilter, null);
        }
        
        public void GetBulkResultsAsync(ResultFilterWire inFilter, object userState) {
            if ((this.GetBulkResultsOperationCompleted == null)) {
                this.GetBulkResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBulkResultsOperationCompleted);
            }
            this.InvokeAsync("GetBulkResults", new object[] {
                        inFilter}, this.GetBulkResultsOperationCompleted, userState);
        }
        
        private void OnGetBulkResultsOperationCompleted(object arg) {
            if ((this.GetBulkResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBulkResultsCompleted(this, new GetBulkResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBulkResultsParams", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBulkResultsParams(ResultFilterWire inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo, bool inWithFullLocationData) {
            object[] results = this.Invoke("GetBulkResultsParams", new object[] {
                        inFilter,
                        inWithAnswers,
                        inWithAttachments,
                        inWithScores,
                        inWithLocationInfo,
                        inWithFullLocationData});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetBulkResultsParams(ResultFilterWire inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo, bool inWithFullLocationData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBulkResultsParams", new object[] {
                        inFilter,
                        inWithAnswers,
                        inWithAttachments,
                        inWithScores,
                        inWithLocationInfo,
                        inWithFullLocationData}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetBulkResultsParams(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetBulkResultsParamsAsync(ResultFilterWire inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo, bool inWithFullLocationData) {
            this.GetBulkResultsParamsAsync(inFilter, inWithAnswers, inWithAttachments, inWithScores, inWithLocationInfo, inWithFullLocationData, null);
        }
        
        public void GetBulkResultsParamsAsync(ResultFilterWire inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo, bool inWithFullLocationData, object userState) {
            if ((this.GetBulkResultsParamsOperationCompleted == null)) {
                this.GetBulkResultsParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBulkResultsParamsOperationCompleted);
            }
            this.InvokeAsync("GetBulkResultsParams", new object[] {
                        inFilter,
                        inWithAnswers,
                        inWithAttachments,
                        inWithScores,
                        inWithLocationInfo,
                        inWithFullLocationData}, this.GetBulkResultsParamsOperationCompleted, userState);
        }
        
        private void OnGetBulkResultsParamsOperationCompleted(object arg) {
            if ((this.GetBulkResultsParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBulkResultsParamsCompleted(this, new GetBulkResultsParamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://lorbenix.net/STG_WebServices", IsNullable=false)]
    public class UserLoginInfoHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string organizationField;
        
        private string userNameField;
        
        private string extRefNumField;
        
        private string clientNameField;
        
        private string passwordField;
        
        private string keyField;
        
        private string appNameField;
        
        private eAuthClientType clientTypeField;
        
        private bool isActiveField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string ExtRefNum {
            get {
                return this.extRefNumField;
            }
            set {
                this.extRefNumField = value;
            }
        }
        
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
        
        public eAuthClientType ClientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
            }
        }
        
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}

#pragma warning restore 1591
