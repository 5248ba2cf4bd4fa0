/*
 * Sends a set of SOAP operations to a web service and hands the replies back to the caller. Most
 * operations come in three forms that share one wire call: a blocking method built on Invoke, a
 * Begin/End pair built on BeginInvoke and EndInvoke, and an event-style Async method built on
 * InvokeAsync. All forms of an operation pass the same argument array in the same order. Each
 * reply arrives as an object array: element 0 holds the return value, and the later elements hold
 * out or ref values in the order the signature declares them. Each event-style call creates its
 * completion delegate on first use and keeps it on the instance; that delegate turns the
 * framework's completion argument into the matching Completed event.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Data;
    


    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts AADBGTest with an empty argument list and returns at once. The returned
        /// IAsyncResult must be passed to EndAADBGTest, which finishes the call and surfaces any
        /// error. The callback, if one is given, runs when the reply arrives.
        /// </summary>
        public System.IAsyncResult BeginAADBGTest(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AADBGTest", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAADBGTest(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply is in and rethrows any exception from the call. The
            // operation returns nothing, so the result array is discarded.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void AADBGTestAsync() {
            // A null user state means the event arguments carry no UserState that could tell
            // overlapping calls apart, and CancelAsync cannot single this call out by state.
            this.AADBGTestAsync(null);
        }
        
        /// <remarks/>
        public void AADBGTestAsync(object userState) {
            // The delegate is created once per instance and stored, so later calls reuse it
            // instead of allocating a new one each time.
            if ((this.AADBGTestOperationCompleted == null)) {
                this.AADBGTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAADBGTestOperationCompleted);
            }
            // InvokeAsync returns immediately. When the reply arrives, the framework calls the
            // stored delegate through the synchronization context captured here, so the Completed
            // event fires on that context, such as a forms UI thread.
            this.InvokeAsync("AADBGTest", new object[0], this.AADBGTestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unpacks the framework's InvokeCompletedEventArgs and raises AADBGTestCompleted. Because
        /// nothing is returned, only the error, the cancel flag and the user state are passed on.
        /// If no handler is attached, the outcome is dropped, including any error.
        /// </summary>
        private void OnAADBGTestOperationCompleted(object arg) {
            if ((this.AADBGTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AADBGTestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestCheckHostname", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestCheckHostname() {
            // The request has no parameters. results[0] is the string from the reply, and the
            // reference cast lets a null value through unchanged.
            object[] results = this.Invoke("TestCheckHostname", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestCheckHostname(System.AsyncCallback callback, object asyncState) {
            // Same wire call as TestCheckHostname with no arguments. The string is read only by
            // EndTestCheckHostname, using the IAsyncResult returned here.
            return this.BeginInvoke("TestCheckHostname", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestCheckHostname(System.IAsyncResult asyncResult) {
            // Blocks until the reply is read, then takes the string from element 0, exactly as the
            // blocking form does.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestCheckHostnameAsync() {
            this.TestCheckHostnameAsync(null);
        }
        
        /// <remarks/>
        public void TestCheckHostnameAsync(object userState) {
            // The delegate is stored in its own field, separate from the fields of the other
            // operations, so each operation's completions go only to its own handler.
            if ((this.TestCheckHostnameOperationCompleted == null)) {
                this.TestCheckHostnameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestCheckHostnameOperationCompleted);
            }
            this.InvokeAsync("TestCheckHostname", new object[0], this.TestCheckHostnameOperationCompleted, userState);
        }
        
        private void OnTestCheckHostnameOperationCompleted(object arg) {
            if ((this.TestCheckHostnameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes the whole Results array into the event
                // arguments so that handlers can get at the returned string.
                this.TestCheckHostnameCompleted(this, new TestCheckHostnameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetPerfTrace", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPerfTrace(string inPassword, bool inValue) {
            // Under the wrapped literal style, each argument becomes a child element named after
            // its parameter, in this order. Renaming inPassword or inValue therefore changes the
            // message the server receives. The reply carries no value.
            this.Invoke("SetPerfTrace", new object[] {
                        inPassword,
                        inValue});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetPerfTrace(string inPassword, bool inValue, System.AsyncCallback callback, object asyncState) {
            // Builds the same two-element array as the blocking form; completion is collected with
            // EndSetPerfTrace.
            return this.BeginInvoke("SetPerfTrace", new object[] {
                        inPassword,
                        inValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetPerfTrace(System.IAsyncResult asyncResult) {
            // Only waits for completion and rethrows any failure, because the reply holds nothing
            // to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetPerfTraceAsync(string inPassword, bool inValue) {
            this.SetPerfTraceAsync(inPassword, inValue, null);
        }
        
        /// <remarks/>
        public void SetPerfTraceAsync(string inPassword, bool inValue, object userState) {
            if ((this.SetPerfTraceOperationCompleted == null)) {
                this.SetPerfTraceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPerfTraceOperationCompleted);
            }
            // Same argument order as the blocking and Begin forms. Completion is reported through
            // SetPerfTraceCompleted.
            this.InvokeAsync("SetPerfTrace", new object[] {
                        inPassword,
                        inValue}, this.SetPerfTraceOperationCompleted, userState);
        }
        
        private void OnSetPerfTraceOperationCompleted(object arg) {
            if ((this.SetPerfTraceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so plain AsyncCompletedEventArgs are used and no result array
                // is passed on.
                this.SetPerfTraceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestConnection", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestConnection() {
            // Sends an empty request and returns the reply's single string from results[0].
            object[] results = this.Invoke("TestConnection", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestConnection(System.AsyncCallback callback, object asyncState) {
            // Pair with EndTestConnection to read the string; without the End call, errors from
            // the call are never observed.
            return this.BeginInvoke("TestConnection", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestConnection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the only value in this reply.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestConnectionAsync() {
            this.TestConnectionAsync(null);
        }
        
        /// <remarks/>
        public void TestConnectionAsync(object userState) {
            // First use creates the TestConnection completion delegate; later calls reuse it.
            if ((this.TestConnectionOperationCompleted == null)) {
                this.TestConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestConnectionOperationCompleted);
            }
            this.InvokeAsync("TestConnection", new object[0], this.TestConnectionOperationCompleted, userState);
        }
        
        private void OnTestConnectionOperationCompleted(object arg) {
            if ((this.TestConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the Results array on so that TestConnectionCompleted handlers can read
                // the returned string.
                this.TestConnectionCompleted(this, new TestConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestLogin", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestLogin(string inUser, string inPass, string inOrg, string inExtRefNum) {
            // All four strings are sent in signature order: user, pass, org, then the external
            // reference number. A null string is left out of the request rather than sent as an
            // empty string.
            object[] results = this.Invoke("TestLogin", new object[] {
                        inUser,
                        inPass,
                        inOrg,
                        inExtRefNum});
            // The reply's single string is at index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestLogin(string inUser, string inPass, string inOrg, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order. The string comes back through EndTestLogin.
            return this.BeginInvoke("TestLogin", new object[] {
                        inUser,
                        inPass,
                        inOrg,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestLogin(System.IAsyncResult asyncResult) {
            // Reads the string from element 0 once the reply is complete; failures from the call
            // are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestLoginAsync(string inUser, string inPass, string inOrg, string inExtRefNum) {
            // Forwards with a null user state to the overload that starts the call.
            this.TestLoginAsync(inUser, inPass, inOrg, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void TestLoginAsync(string inUser, string inPass, string inOrg, string inExtRefNum, object userState) {
            if ((this.TestLoginOperationCompleted == null)) {
                this.TestLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestLoginOperationCompleted);
            }
            // The argument order must match the blocking form, because the same wrapped request
            // element is written.
            this.InvokeAsync("TestLogin", new object[] {
                        inUser,
                        inPass,
                        inOrg,
                        inExtRefNum}, this.TestLoginOperationCompleted, userState);
        }
        
        private void OnTestLoginOperationCompleted(object arg) {
            // Raises TestLoginCompleted with the result array only if a handler is attached;
            // otherwise the reply is dropped.
            if ((TestLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                TestLoginCompleted(this, new TestLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestSign", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestSign(string inPath) {
            // A one-element array carries inPath as the only request parameter. The reply's string
            // comes back at index 0.
            object[] results = this.Invoke("TestSign", new object[] {
                        inPath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestSign(string inPath, System.AsyncCallback callback, object asyncState) {
            // Starts TestSign; finish it with EndTestSign to read the string.
            return this.BeginInvoke("TestSign", new object[] {
                        inPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestSign(System.IAsyncResult asyncResult) {
            // Returns element 0 of the completed reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestSignAsync(string inPath) {
            this.TestSignAsync(inPath, null);
        }
        
        /// <remarks/>
        public void TestSignAsync(string inPath, object userState) {
            // Creates the TestSign completion delegate on first use and reuses it after that.
            if ((this.TestSignOperationCompleted == null)) {
                this.TestSignOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestSignOperationCompleted);
            }
            this.InvokeAsync("TestSign", new object[] {
                        inPath}, this.TestSignOperationCompleted, userState);
        }
        
        private void OnTestSignOperationCompleted(object arg) {
            if ((TestSignCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the result array to TestSignCompletedEventArgs so that handlers can reach
                // the returned string.
                TestSignCompleted(this, new TestSignCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/Test", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Test() {
            // No parameters are sent. The reply's first element holds a boolean.
            object[] results = this.Invoke("Test", new object[0]);
            // Unlike the string results elsewhere, this is an unboxing cast to a value type.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            // Begin form of Test; EndTest unboxes the same boolean.
            return this.BeginInvoke("Test", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndTest(System.IAsyncResult asyncResult) {
            // Reads and unboxes element 0 after the reply arrives; exceptions from the call are
            // rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void TestAsync() {
            this.TestAsync(null);
        }
        
        /// <remarks/>
        public void TestAsync(object userState) {
            // Creates the Test completion delegate once, then reuses it on later calls.
            if ((this.TestOperationCompleted == null)) {
                this.TestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestOperationCompleted);
            }
            this.InvokeAsync("Test", new object[0], this.TestOperationCompleted, userState);
        }
        
        private void OnTestOperationCompleted(object arg) {
            if ((this.TestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so that TestCompleted handlers can read the boolean.
                this.TestCompleted(this, new TestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RelevantTypes", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RelevantTypes(eTableNames inTableName, eColumnNames inColName, eExecuteResult inExecuteResult, eSurveyDataNames inSurveyDataNames, ExceedActionType inTypes) {
            // Sends five enum values in signature order. The serializer writes each one as the
            // name of its member, not as a number. The reply carries nothing back.
            this.Invoke("RelevantTypes", new object[] {
                        inTableName,
                        inColName,
                        inExecuteResult,
                        inSurveyDataNames,
                        inTypes});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRelevantTypes(eTableNames inTableName, eColumnNames inColName, eExecuteResult inExecuteResult, eSurveyDataNames inSurveyDataNames, ExceedActionType inTypes, System.AsyncCallback callback, object asyncState) {
            // Same five values in the same order as the blocking form.
            return this.BeginInvoke("RelevantTypes", new object[] {
                        inTableName,
                        inColName,
                        inExecuteResult,
                        inSurveyDataNames,
                        inTypes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRelevantTypes(System.IAsyncResult asyncResult) {
            // Waits for the void reply and rethrows any error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RelevantTypesAsync(eTableNames inTableName, eColumnNames inColName, eExecuteResult inExecuteResult, eSurveyDataNames inSurveyDataNames, ExceedActionType inTypes) {
            this.RelevantTypesAsync(inTableName, inColName, inExecuteResult, inSurveyDataNames, inTypes, null);
        }
        
        /// <remarks/>
        public void RelevantTypesAsync(eTableNames inTableName, eColumnNames inColName, eExecuteResult inExecuteResult, eSurveyDataNames inSurveyDataNames, ExceedActionType inTypes, object userState) {
            if ((this.RelevantTypesOperationCompleted == null)) {
                this.RelevantTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelevantTypesOperationCompleted);
            }
            // Completion for these five enum arguments is reported through RelevantTypesCompleted,
            // using plain AsyncCompletedEventArgs.
            this.InvokeAsync("RelevantTypes", new object[] {
                        inTableName,
                        inColName,
                        inExecuteResult,
                        inSurveyDataNames,
                        inTypes}, this.RelevantTypesOperationCompleted, userState);
        }
        
        private void OnRelevantTypesOperationCompleted(object arg) {
            if ((this.RelevantTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RelevantTypesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestAllMail", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestAllMail(string inOrgID, string inTo, string inPassword) {
            // Three strings are sent in this order: organization ID, recipient, then password. The
            // reply's single string is returned from index 0.
            object[] results = this.Invoke("TestAllMail", new object[] {
                        inOrgID,
                        inTo,
                        inPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestAllMail(string inOrgID, string inTo, string inPassword, System.AsyncCallback callback, object asyncState) {
            // Finish with EndTestAllMail to read the returned string.
            return this.BeginInvoke("TestAllMail", new object[] {
                        inOrgID,
                        inTo,
                        inPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestAllMail(System.IAsyncResult asyncResult) {
            // Element 0 of the finished reply is the string result.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestAllMailAsync(string inOrgID, string inTo, string inPassword) {
            this.TestAllMailAsync(inOrgID, inTo, inPassword, null);
        }
        
        /// <remarks/>
        public void TestAllMailAsync(string inOrgID, string inTo, string inPassword, object userState) {
            if ((this.TestAllMailOperationCompleted == null)) {
                this.TestAllMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestAllMailOperationCompleted);
            }
            // The argument order matches the blocking form. Completion is raised through
            // TestAllMailCompleted.
            this.InvokeAsync("TestAllMail", new object[] {
                        inOrgID,
                        inTo,
                        inPassword}, this.TestAllMailOperationCompleted, userState);
        }
        
        private void OnTestAllMailOperationCompleted(object arg) {
            if ((this.TestAllMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so that TestAllMailCompleted handlers can read the string.
                this.TestAllMailCompleted(this, new TestAllMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorPackageBlocks", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Data.DataSet GetSurveyorPackageBlocks(ItemVerInfo[] inClientItems, int inRetry, int inPlatform, out ItemRemovingInfo[] outItemsToRemove, out string outCookie, out int outNumOfBlocks, out int outNumOfItems) {
            // Only the three inputs travel in the request; the four out values come only from the
            // reply. This call sends UserLoginInfoHeaderValue as a request header, so set that
            // member before calling. The server's AuthInfoHeaderValue header is copied back from
            // the reply.
            object[] results = this.Invoke("GetSurveyorPackageBlocks", new object[] {
                        inClientItems,
                        inRetry,
                        inPlatform});
            // Reply layout: results[0] is the DataSet, [1] the ItemRemovingInfo array, [2] the
            // cookie, [3] the block count and [4] the item count. The indexes follow the order of
            // the out parameters in the signature.
            outItemsToRemove = ((ItemRemovingInfo[])(results[1]));
            outCookie = ((string)(results[2]));
            // The two counts are unboxed from the reply, so they must arrive as integers.
            outNumOfBlocks = ((int)(results[3]));
            outNumOfItems = ((int)(results[4]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyorPackageBlocks(ItemVerInfo[] inClientItems, int inRetry, int inPlatform, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes only the inputs. The out values, cookie included, are available
            // only from EndGetSurveyorPackageBlocks, and the same header setup applies as for the
            // blocking form.
            return this.BeginInvoke("GetSurveyorPackageBlocks", new object[] {
                        inClientItems,
                        inRetry,
                        inPlatform}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSurveyorPackageBlocks(System.IAsyncResult asyncResult, out ItemRemovingInfo[] outItemsToRemove, out string outCookie, out int outNumOfBlocks, out int outNumOfItems) {
            // Uses the same index mapping as the blocking call: DataSet at 0, then removals,
            // cookie, block count and item count at 1 to 4.
            object[] results = this.EndInvoke(asyncResult);
            outItemsToRemove = ((ItemRemovingInfo[])(results[1]));
            outCookie = ((string)(results[2]));
            outNumOfBlocks = ((int)(results[3]));
            outNumOfItems = ((int)(results[4]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyorPackageBlocksAsync(ItemVerInfo[] inClientItems, int inRetry, int inPlatform) {
            this.GetSurveyorPackageBlocksAsync(inClientItems, inRetry, inPlatform, null);
        }
        
        /// <remarks/>
        public void GetSurveyorPackageBlocksAsync(ItemVerInfo[] inClientItems, int inRetry, int inPlatform, object userState) {
            if ((this.GetSurveyorPackageBlocksOperationCompleted == null)) {
                this.GetSurveyorPackageBlocksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorPackageBlocksOperationCompleted);
            }
            // Sends the same three inputs. The completion handler receives all five reply elements
            // as a single Results array.
            this.InvokeAsync("GetSurveyorPackageBlocks", new object[] {
                        inClientItems,
                        inRetry,
                        inPlatform}, this.GetSurveyorPackageBlocksOperationCompleted, userState);
        }
        
        private void OnGetSurveyorPackageBlocksOperationCompleted(object arg) {
            if ((this.GetSurveyorPackageBlocksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments get the full five-element Results array, so handlers reach
                // the out values by these same positions.
                this.GetSurveyorPackageBlocksCompleted(this, new GetSurveyorPackageBlocksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBlock", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public TransferBlock GetBlock(string inCookie, int inBlockIdx, out bool outNoUnit) {
            // Sends a cookie string and a block index. These are the same kinds of values that the
            // package calls return as outCookie and outNumOfBlocks. The reply holds the
            // TransferBlock at 0 and the outNoUnit flag at 1.
            object[] results = this.Invoke("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx});
            // The flag is unboxed from element 1 before the block is read from element 0.
            outNoUnit = ((bool)(results[1]));
            return ((TransferBlock)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBlock(string inCookie, int inBlockIdx, System.AsyncCallback callback, object asyncState) {
            // Only the cookie and the index are sent. outNoUnit is returned by EndGetBlock.
            return this.BeginInvoke("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx}, callback, asyncState);
        }
        
        /// <remarks/>
        public TransferBlock EndGetBlock(System.IAsyncResult asyncResult, out bool outNoUnit) {
            // Same two-element reply layout as the blocking GetBlock: TransferBlock at 0, flag at
            // 1.
            object[] results = this.EndInvoke(asyncResult);
            outNoUnit = ((bool)(results[1]));
            return ((TransferBlock)(results[0]));
        }
        
        /// <remarks/>
        public void GetBlockAsync(string inCookie, int inBlockIdx) {
            this.GetBlockAsync(inCookie, inBlockIdx, null);
        }
        
        /// <remarks/>
        public void GetBlockAsync(string inCookie, int inBlockIdx, object userState) {
            if ((this.GetBlockOperationCompleted == null)) {
                this.GetBlockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBlockOperationCompleted);
            }
            // The same two arguments go into the request in the same order. Completion is
            // delivered through GetBlockCompleted.
            this.InvokeAsync("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx}, this.GetBlockOperationCompleted, userState);
        }
        
        private void OnGetBlockOperationCompleted(object arg) {
            if ((this.GetBlockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the two-element Results array to GetBlockCompletedEventArgs.
                this.GetBlockCompleted(this, new GetBlockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorPackageByVerBlocks", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public DataSet GetSurveyorPackageByVerBlocks(ItemVerInfo[] inClientSurveys, ref string ioLogicVer, int inRetry, int inPlatform, out ItemRemovingInfo[] outSurveysToRemove, out string outCookie, out int outNumOfBlocks, out int outNumOfItems) {
            // ioLogicVer is both sent and read back. It is request element 1 and reply element 1,
            // and the reply's value overwrites the caller's variable. Every later reply element is
            // therefore one place further along than in GetSurveyorPackageBlocks.
            object[] results = this.Invoke("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform});
            // For example, a caller that passes one version string leaves holding whatever string
            // the reply carried at index 1.
            ioLogicVer = ((string)(results[1]));
            // Reply layout: removals at [2], cookie at [3], block count at [4], item count at [5];
            // the DataSet is still at [0].
            outSurveysToRemove = ((ItemRemovingInfo[])(results[2]));
            outCookie = ((string)(results[3]));
            outNumOfBlocks = ((int)(results[4]));
            outNumOfItems = ((int)(results[5]));
            return ((DataSet)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyorPackageByVerBlocks(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform, System.AsyncCallback callback, object asyncState) {
            // Here ioLogicVer is passed by value. The updated value comes back through the out
            // parameter of the same name on EndGetSurveyorPackageByVerBlocks.
            return this.BeginInvoke("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSurveyorPackageByVerBlocks(System.IAsyncResult asyncResult, out string ioLogicVer, out ItemRemovingInfo[] outSurveysToRemove, out string outCookie, out int outNumOfBlocks, out int outNumOfItems) {
            // Reads the same six-element reply as the blocking form and fills ioLogicVer from
            // element 1 before the remaining out values.
            object[] results = this.EndInvoke(asyncResult);
            ioLogicVer = ((string)(results[1]));
            outSurveysToRemove = ((ItemRemovingInfo[])(results[2]));
            outCookie = ((string)(results[3]));
            outNumOfBlocks = ((int)(results[4]));
            outNumOfItems = ((int)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyorPackageByVerBlocksAsync(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform) {
            // The version string is sent, but this form gives the caller no variable to update.
            // The returned version is only in the event's Results.
            this.GetSurveyorPackageByVerBlocksAsync(inClientSurveys, ioLogicVer, inRetry, inPlatform, null);
        }
        
        /// <remarks/>
        public void GetSurveyorPackageByVerBlocksAsync(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform, object userState) {
            if ((this.GetSurveyorPackageByVerBlocksOperationCompleted == null)) {
                this.GetSurveyorPackageByVerBlocksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorPackageByVerBlocksOperationCompleted);
            }
            // The argument order matches the blocking form: surveys, version, retry, platform.
            this.InvokeAsync("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform}, this.GetSurveyorPackageByVerBlocksOperationCompleted, userState);
        }
        
        private void OnGetSurveyorPackageByVerBlocksOperationCompleted(object arg) {
            if ((this.GetSurveyorPackageByVerBlocksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event arguments receive all six reply elements, with the version at index 1.
                this.GetSurveyorPackageByVerBlocksCompleted(this, new GetSurveyorPackageByVerBlocksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetUDFDescriptors", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public UDFWireDescriptor[] GetUDFDescriptors(bool inIncludingServer, bool inIncludingOrg, System.Guid inSurveyID, int inFolderID) {
            // Sends two flags, a Guid and a folder ID, in that order; the Guid is written as its
            // string form. This call also sends the UserLoginInfoHeaderValue header and reads
            // AuthInfoHeaderValue back. The descriptor array is at results[0].
            object[] results = this.Invoke("GetUDFDescriptors", new object[] {
                        inIncludingServer,
                        inIncludingOrg,
                        inSurveyID,
                        inFolderID});
            return ((UDFWireDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUDFDescriptors(bool inIncludingServer, bool inIncludingOrg, System.Guid inSurveyID, int inFolderID, System.AsyncCallback callback, object asyncState) {
            // Begin form of GetUDFDescriptors; the array is read by EndGetUDFDescriptors.
            return this.BeginInvoke("GetUDFDescriptors", new object[] {
                        inIncludingServer,
                        inIncludingOrg,
                        inSurveyID,
                        inFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public UDFWireDescriptor[] EndGetUDFDescriptors(System.IAsyncResult asyncResult) {
            // Returns element 0 of the completed reply as the descriptor array; errors from the
            // call are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((UDFWireDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public void GetUDFDescriptorsAsync(bool inIncludingServer, bool inIncludingOrg, System.Guid inSurveyID, int inFolderID) {
            this.GetUDFDescriptorsAsync(inIncludingServer, inIncludingOrg, inSurveyID, inFolderID, null);
        }
        
        /// <remarks/>
        public void GetUDFDescriptorsAsync(bool inIncludingServer, bool inIncludingOrg, System.Guid inSurveyID, int inFolderID, object userState) {
            if ((this.GetUDFDescriptorsOperationCompleted == null)) {
                this.GetUDFDescriptorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUDFDescriptorsOperationCompleted);
            }
            // Same four arguments in the same order. The result is delivered through
            // GetUDFDescriptorsCompleted.
            this.InvokeAsync("GetUDFDescriptors", new object[] {
                        inIncludingServer,
                        inIncludingOrg,
                        inSurveyID,
                        inFolderID}, this.GetUDFDescriptorsOperationCompleted, userState);
        }
        
        private void OnGetUDFDescriptorsOperationCompleted(object arg) {
            if ((this.GetUDFDescriptorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so that handlers can read the descriptor array at index 0.
                this.GetUDFDescriptorsCompleted(this, new GetUDFDescriptorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
