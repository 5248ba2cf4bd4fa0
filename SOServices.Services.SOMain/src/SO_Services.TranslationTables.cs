/*
 * Client-side SOAP proxy calls for a remote service's translation-table operations, plus one call
 * that refreshes project data. Each remote operation can be called four ways: a blocking method, a
 * Begin/End pair, or an event-based Async method whose completion comes back through a private
 * On...OperationCompleted handler. All of them pass the same operation name to the inherited
 * Invoke, BeginInvoke or InvokeAsync. The framework therefore matches each call to the attributed
 * blocking method's SOAP action, headers and extensions. State shared across calls lives on the
 * instance: the header members named in the SoapHeader attributes, the lazily cached
 * SendOrPostCallback fields and the public Completed events.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;
using Lorbenix.GenLib.WebServices.Extensions;

namespace SOServices.Services.SOMain
{
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Document/literal wrapped binding: the request element is named after the operation, and
        /// each argument becomes a child element named after its parameter. The member named
        /// UserLoginInfoHeaderValue is sent as a request header. Because AuthInfoHeaderValue is
        /// marked Out, the framework writes the response header back into that member, so every
        /// call overwrites what an earlier call left there.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RefreshProjectData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool RefreshProjectData(System.Guid inProjectID, int[] inSubjectIDs, out string outErrorMessage)
        {
            // The blocking call waits for the response and throws instead of returning when the
            // transport fails or the server returns a SOAP fault. In that case outErrorMessage is
            // never assigned. The order of the argument array must match the parameter order of
            // this method.
            object[] results = this.Invoke("RefreshProjectData", new object[] {
                        inProjectID,
                        inSubjectIDs});
            // The results array holds the return value at index 0, then each out parameter in
            // declaration order. Here that is {bool, string}, so the error text sits at index 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the same operation without blocking. The returned IAsyncResult must later be
        /// passed to EndRefreshProjectData to collect the outcome and any exception.
        /// </summary>
        public System.IAsyncResult BeginRefreshProjectData(System.Guid inProjectID, int[] inSubjectIDs, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RefreshProjectData", new object[] {
                        inProjectID,
                        inSubjectIDs}, callback, asyncState);
        }

        public bool EndRefreshProjectData(System.IAsyncResult asyncResult, out string outErrorMessage)
        {
            // EndInvoke blocks until the call finishes and throws any error from the call. Its
            // results array uses the same layout as the blocking call, so the casts below mirror
            // RefreshProjectData exactly.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void RefreshProjectDataAsync(System.Guid inProjectID, int[] inSubjectIDs)
        {
            // Passes a null userState, so completion event args carry null in UserState and the
            // caller cannot tell concurrent calls apart by state.
            this.RefreshProjectDataAsync(inProjectID, inSubjectIDs, null);
        }

        public void RefreshProjectDataAsync(System.Guid inProjectID, int[] inSubjectIDs, object userState)
        {
            // The callback delegate is created once per proxy instance and then reused for every
            // later Async call of this operation, so the check only allocates on first use.
            if ((this.RefreshProjectDataOperationCompleted == null))
            {
                this.RefreshProjectDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshProjectDataOperationCompleted);
            }
            // InvokeAsync returns at once. The framework later calls the cached callback with an
            // InvokeCompletedEventArgs, posted through the synchronization context captured when
            // the call began. userState travels with the call and comes back in the completion
            // args. It is also the key that CancelAsync uses.
            this.InvokeAsync("RefreshProjectData", new object[] {
                        inProjectID,
                        inSubjectIDs}, this.RefreshProjectDataOperationCompleted, userState);
        }

        /// <summary>
        /// Runs when the event-based call finishes, after success, failure or cancellation alike. A
        /// failed or cancelled call does not throw here. Its exception arrives in invokeArgs.Error
        /// and its cancel flag in invokeArgs.Cancelled.
        /// </summary>
        private void OnRefreshProjectDataOperationCompleted(object arg)
        {
            // When RefreshProjectDataCompleted is null, the outcome of the call, any error included, is dropped here.
            if ((this.RefreshProjectDataCompleted != null))
            {
                // The framework hands the completion args as object, so they are cast back to read
                // Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is passed on unchanged. Reading typed values from it, and
                // the error check that goes with that, is left to the event args class.
                this.RefreshProjectDataCompleted(this, new RefreshProjectDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike RefreshProjectData, this operation also carries CompressExtension. Because the
        /// async variants pass the same operation name, they get that extension too. Header order
        /// in the attribute list does not change which member is sent or received.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslationTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public DataSet GetTranslationTable(int inTranslationTableID, out string outError)
        {
            // A single integer identifies the table to fetch. Nothing is checked on the client, so
            // zero or negative IDs go to the server as they are.
            object[] results = this.Invoke("GetTranslationTable", new object[] {
                        inTranslationTableID});
            outError = ((string)(results[1]));
            // The DataSet is rebuilt from the response XML. The cast passes null through
            // unchanged, so callers should check for null as well as reading outError.
            return ((System.Data.DataSet)(results[0]));
        }

        public System.IAsyncResult BeginGetTranslationTable(int inTranslationTableID, System.AsyncCallback callback, object asyncState)
        {
            // Same wire operation as GetTranslationTable, so the CompressExtension attribute on
            // the blocking method applies here as well.
            return this.BeginInvoke("GetTranslationTable", new object[] {
                        inTranslationTableID}, callback, asyncState);
        }

        public System.Data.DataSet EndGetTranslationTable(System.IAsyncResult asyncResult, out string outError)
        {
            // Results layout is {DataSet, string}, the same as the blocking call. EndInvoke throws
            // any error from the call instead of returning partial results.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetTranslationTableAsync(int inTranslationTableID)
        {
            // Delegates with a null userState, so callers who need to match completions to
            // requests should use the overload that takes a state object.
            this.GetTranslationTableAsync(inTranslationTableID, null);
        }

        public void GetTranslationTableAsync(int inTranslationTableID, object userState)
        {
            // Each operation caches its callback in its own field, so completions of different
            // operations never reach each other's handler.
            if ((this.GetTranslationTableOperationCompleted == null))
            {
                this.GetTranslationTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTranslationTableOperationCompleted);
            }
            // Only the table ID is sent. The matching On...Completed handler receives the DataSet
            // inside the raw results array.
            this.InvokeAsync("GetTranslationTable", new object[] {
                        inTranslationTableID}, this.GetTranslationTableOperationCompleted, userState);
        }

        private void OnGetTranslationTableOperationCompleted(object arg)
        {
            // When GetTranslationTableCompleted is null, nothing is raised and the result of this call, error included, is
            // lost.
            if ((this.GetTranslationTableCompleted != null))
            {
                // This cast only succeeds because the framework always delivers
                // InvokeCompletedEventArgs to callbacks registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTranslationTableCompleted(this, new GetTranslationTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three integers select the table through a hierarchy position rather than by table ID.
        /// The headers and compression match GetTranslationTable.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslationTableByHierarchy", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public DataSet GetTranslationTableByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, out string outError)
        {
            // The arguments go in the order hierarchy ID, item ID, item type. Swapping two int
            // arguments still compiles and serializes, so the order must be kept by hand.
            object[] results = this.Invoke("GetTranslationTableByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType});
            outError = ((string)(results[1]));
            // A null result passes through the cast, so a caller checks outError and null alike.
            return ((System.Data.DataSet)(results[0]));
        }

        public System.IAsyncResult BeginGetTranslationTableByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, System.AsyncCallback callback, object asyncState)
        {
            // The argument order must match the blocking method, because the framework binds array
            // positions to its parameters.
            return this.BeginInvoke("GetTranslationTableByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType}, callback, asyncState);
        }

        public System.Data.DataSet EndGetTranslationTableByHierarchy(System.IAsyncResult asyncResult, out string outError)
        {
            // Results layout is {DataSet, string}, unpacked the same way as the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetTranslationTableByHierarchyAsync(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType)
        {
            // Calls the overload below with a null userState.
            this.GetTranslationTableByHierarchyAsync(inHierarchyId, inHierarchyItemId, inHierarchyItemType, null);
        }

        public void GetTranslationTableByHierarchyAsync(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, object userState)
        {
            // The callback is allocated on first use and reused by every later call of this
            // operation on the same proxy.
            if ((this.GetTranslationTableByHierarchyOperationCompleted == null))
            {
                this.GetTranslationTableByHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTranslationTableByHierarchyOperationCompleted);
            }
            // Returns at once. Completion arrives through
            // OnGetTranslationTableByHierarchyOperationCompleted.
            this.InvokeAsync("GetTranslationTableByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType}, this.GetTranslationTableByHierarchyOperationCompleted, userState);
        }

        private void OnGetTranslationTableByHierarchyOperationCompleted(object arg)
        {
            // When GetTranslationTableByHierarchyCompleted is null, the result of this call is dropped.
            if ((this.GetTranslationTableByHierarchyCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTranslationTableByHierarchyCompleted(this, new GetTranslationTableByHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Looks up only an ID for the hierarchy position, not the table's data, and reports
        /// success as a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslationTableEntityIDByHierarchy", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public bool GetTranslationTableEntityIDByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, out int outID, out string outError)
        {
            // The three request arguments match GetTranslationTableByHierarchy, but the response
            // shape differs.
            object[] results = this.Invoke("GetTranslationTableEntityIDByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType});
            // With two out parameters the results are {bool, int, string}, for example {true, 42,
            // null}: outID is 42 and the return is true. results[1] is unboxed, so it must hold an
            // int; a null there would throw instead of giving zero.
            outID = ((int)(results[1]));
            outError = ((string)(results[2]));
            // The return value is read last but sits at index 0, because the framework always
            // places the return value first.
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginGetTranslationTableEntityIDByHierarchy(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, System.AsyncCallback callback, object asyncState)
        {
            // Begin/End variant of the ID lookup. The caller must use
            // EndGetTranslationTableEntityIDByHierarchy to read outID.
            return this.BeginInvoke("GetTranslationTableEntityIDByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType}, callback, asyncState);
        }

        public bool EndGetTranslationTableEntityIDByHierarchy(System.IAsyncResult asyncResult, out int outID, out string outError)
        {
            // Uses the same three-slot layout as the blocking call, so the indexes must stay in
            // step with that method's out parameters.
            object[] results = this.EndInvoke(asyncResult);
            outID = ((int)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void GetTranslationTableEntityIDByHierarchyAsync(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType)
        {
            // Calls the userState overload with null.
            this.GetTranslationTableEntityIDByHierarchyAsync(inHierarchyId, inHierarchyItemId, inHierarchyItemType, null);
        }

        public void GetTranslationTableEntityIDByHierarchyAsync(int inHierarchyId, int inHierarchyItemId, int inHierarchyItemType, object userState)
        {
            // Caches the callback on first use for every later async ID lookup.
            if ((this.GetTranslationTableEntityIDByHierarchyOperationCompleted == null))
            {
                this.GetTranslationTableEntityIDByHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTranslationTableEntityIDByHierarchyOperationCompleted);
            }
            // The outID value reaches subscribers only inside the raw results array carried by the
            // completed event args.
            this.InvokeAsync("GetTranslationTableEntityIDByHierarchy", new object[] {
                        inHierarchyId,
                        inHierarchyItemId,
                        inHierarchyItemType}, this.GetTranslationTableEntityIDByHierarchyOperationCompleted, userState);
        }

        private void OnGetTranslationTableEntityIDByHierarchyOperationCompleted(object arg)
        {
            // When GetTranslationTableEntityIDByHierarchyCompleted is null, the outcome, including outID, goes nowhere.
            if ((this.GetTranslationTableEntityIDByHierarchyCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTranslationTableEntityIDByHierarchyCompleted(this, new GetTranslationTableEntityIDByHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a project Guid, a set of entity type codes and a flag. The flag is forwarded
        /// unchanged and has no effect on the client side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectTranslationTableByEntityType", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public DataSet GetProjectTranslationTableByEntityType(System.Guid inProjectID, int[] inEntityTypes, bool inAllowNonProject, out string outErrorMessage)
        {
            // inEntityTypes is serialized as a repeated element. A null array and an empty array
            // may serialize differently, and the server sees whichever was passed.
            object[] results = this.Invoke("GetProjectTranslationTableByEntityType", new object[] {
                        inProjectID,
                        inEntityTypes,
                        inAllowNonProject});
            outErrorMessage = ((string)(results[1]));
            // A null DataSet passes through the cast, so the caller checks it together with
            // outErrorMessage.
            return ((System.Data.DataSet)(results[0]));
        }

        public System.IAsyncResult BeginGetProjectTranslationTableByEntityType(System.Guid inProjectID, int[] inEntityTypes, bool inAllowNonProject, System.AsyncCallback callback, object asyncState)
        {
            // The argument order must match the blocking method's parameters.
            return this.BeginInvoke("GetProjectTranslationTableByEntityType", new object[] {
                        inProjectID,
                        inEntityTypes,
                        inAllowNonProject}, callback, asyncState);
        }

        public System.Data.DataSet EndGetProjectTranslationTableByEntityType(System.IAsyncResult asyncResult, out string outErrorMessage)
        {
            // Results layout is {DataSet, string}. Any error from the call is thrown from
            // EndInvoke.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetProjectTranslationTableByEntityTypeAsync(System.Guid inProjectID, int[] inEntityTypes, bool inAllowNonProject)
        {
            // Calls the userState overload with null.
            this.GetProjectTranslationTableByEntityTypeAsync(inProjectID, inEntityTypes, inAllowNonProject, null);
        }

        public void GetProjectTranslationTableByEntityTypeAsync(System.Guid inProjectID, int[] inEntityTypes, bool inAllowNonProject, object userState)
        {
            // The callback is created once and reused by every later call of this operation.
            if ((this.GetProjectTranslationTableByEntityTypeOperationCompleted == null))
            {
                this.GetProjectTranslationTableByEntityTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectTranslationTableByEntityTypeOperationCompleted);
            }
            this.InvokeAsync("GetProjectTranslationTableByEntityType", new object[] {
                        inProjectID,
                        inEntityTypes,
                        inAllowNonProject}, this.GetProjectTranslationTableByEntityTypeOperationCompleted, userState);
        }

        private void OnGetProjectTranslationTableByEntityTypeOperationCompleted(object arg)
        {
            // When GetProjectTranslationTableByEntityTypeCompleted has no subscribers, the result
            // and any error of the call are dropped without notice.
            if ((this.GetProjectTranslationTableByEntityTypeCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectTranslationTableByEntityTypeCompleted(this, new GetProjectTranslationTableByEntityTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns typed objects instead of a DataSet, and carries no CompressExtension. The async
        /// variants share this method's attributes, so they are not compressed either.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslationTablesInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public TranslationTableWire[] GetTranslationTablesInfo(TranslationTableQueryParams inParams, out string outError)
        {
            // The whole query object is serialized as a single request element. A null inParams is
            // sent as it is, without a client check.
            object[] results = this.Invoke("GetTranslationTablesInfo", new object[] {
                        inParams});
            outError = ((string)(results[1]));
            // The array cast keeps null. An empty response gives whatever the serializer produces,
            // so callers should handle both null and a zero-length array.
            return ((TranslationTableWire[])(results[0]));
        }

        public System.IAsyncResult BeginGetTranslationTablesInfo(TranslationTableQueryParams inParams, System.AsyncCallback callback, object asyncState)
        {
            // Shares the GetTranslationTablesInfo metadata, so it sends no compression either.
            return this.BeginInvoke("GetTranslationTablesInfo", new object[] {
                        inParams}, callback, asyncState);
        }

        public TranslationTableWire[] EndGetTranslationTablesInfo(System.IAsyncResult asyncResult, out string outError)
        {
            // Results layout is {TranslationTableWire[], string}.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((TranslationTableWire[])(results[0]));
        }

        public void GetTranslationTablesInfoAsync(TranslationTableQueryParams inParams)
        {
            // Calls the userState overload with null.
            this.GetTranslationTablesInfoAsync(inParams, null);
        }

        public void GetTranslationTablesInfoAsync(TranslationTableQueryParams inParams, object userState)
        {
            // The callback is created on first use and then reused by every later call.
            if ((this.GetTranslationTablesInfoOperationCompleted == null))
            {
                this.GetTranslationTablesInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTranslationTablesInfoOperationCompleted);
            }
            this.InvokeAsync("GetTranslationTablesInfo", new object[] {
                        inParams}, this.GetTranslationTablesInfoOperationCompleted, userState);
        }

        private void OnGetTranslationTablesInfoOperationCompleted(object arg)
        {
            // When GetTranslationTablesInfoCompleted is null, the returned array and any error are
            // dropped without notice.
            if ((this.GetTranslationTablesInfoCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTranslationTablesInfoCompleted(this, new GetTranslationTablesInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends a whole DataSet to the server, so CompressExtension applies on the request side
        /// here. The bool return plus outError carries the outcome.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateHierarchyTranslationTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public bool UpdateHierarchyTranslationTable(int inHierarchyID, System.Data.DataSet inTranslationTable, bool inIgnoreHeaders, out string outError)
        {
            // The DataSet is serialized to XML as it is when Invoke runs. Changes made to it after
            // this call do not affect the request already sent.
            object[] results = this.Invoke("UpdateHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inTranslationTable,
                        inIgnoreHeaders});
            outError = ((string)(results[1]));
            // A false return with outError set is how a server-side failure shows up when no
            // exception is thrown.
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginUpdateHierarchyTranslationTable(int inHierarchyID, System.Data.DataSet inTranslationTable, bool inIgnoreHeaders, System.AsyncCallback callback, object asyncState)
        {
            // The caller should leave inTranslationTable unchanged until the call completes,
            // because the async call may serialize it after this method returns.
            return this.BeginInvoke("UpdateHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inTranslationTable,
                        inIgnoreHeaders}, callback, asyncState);
        }

        public bool EndUpdateHierarchyTranslationTable(System.IAsyncResult asyncResult, out string outError)
        {
            // Results layout is {bool, string}.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void UpdateHierarchyTranslationTableAsync(int inHierarchyID, System.Data.DataSet inTranslationTable, bool inIgnoreHeaders)
        {
            // Calls the userState overload with null.
            this.UpdateHierarchyTranslationTableAsync(inHierarchyID, inTranslationTable, inIgnoreHeaders, null);
        }

        public void UpdateHierarchyTranslationTableAsync(int inHierarchyID, System.Data.DataSet inTranslationTable, bool inIgnoreHeaders, object userState)
        {
            // The callback is created on first use and then reused by every later call.
            if ((this.UpdateHierarchyTranslationTableOperationCompleted == null))
            {
                this.UpdateHierarchyTranslationTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHierarchyTranslationTableOperationCompleted);
            }
            this.InvokeAsync("UpdateHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inTranslationTable,
                        inIgnoreHeaders}, this.UpdateHierarchyTranslationTableOperationCompleted, userState);
        }

        private void OnUpdateHierarchyTranslationTableOperationCompleted(object arg)
        {
            // When UpdateHierarchyTranslationTableCompleted is null, a failed update goes
            // unnoticed because the error object is never surfaced.
            if ((this.UpdateHierarchyTranslationTableCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHierarchyTranslationTableCompleted(this, new UpdateHierarchyTranslationTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as UpdateHierarchyTranslationTable, but without a hierarchy ID or header
        /// flag, so the DataSet alone has to identify what is updated.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTranslationTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [CompressExtension(true)]
        public bool UpdateTranslationTable(System.Data.DataSet inTranslationTable, out string outError)
        {
            // The DataSet is the only argument and is serialized as it is when Invoke runs.
            object[] results = this.Invoke("UpdateTranslationTable", new object[] {
                        inTranslationTable});
            outError = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginUpdateTranslationTable(System.Data.DataSet inTranslationTable, System.AsyncCallback callback, object asyncState)
        {
            // The DataSet may be serialized after this method returns, so the caller should not
            // change it while the call is pending.
            return this.BeginInvoke("UpdateTranslationTable", new object[] {
                        inTranslationTable}, callback, asyncState);
        }

        public bool EndUpdateTranslationTable(System.IAsyncResult asyncResult, out string outError)
        {
            // Results layout is {bool, string}.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void UpdateTranslationTableAsync(System.Data.DataSet inTranslationTable)
        {
            // Calls the userState overload with null.
            this.UpdateTranslationTableAsync(inTranslationTable, null);
        }

        public void UpdateTranslationTableAsync(System.Data.DataSet inTranslationTable, object userState)
        {
            // The callback is created on first use and then reused by every later call.
            if ((this.UpdateTranslationTableOperationCompleted == null))
            {
                this.UpdateTranslationTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTranslationTableOperationCompleted);
            }
            this.InvokeAsync("UpdateTranslationTable", new object[] {
                        inTranslationTable}, this.UpdateTranslationTableOperationCompleted, userState);
        }

        private void OnUpdateTranslationTableOperationCompleted(object arg)
        {
            // When UpdateTranslationTableCompleted is null, the outcome of the update, error
            // included, is discarded.
            if ((this.UpdateTranslationTableCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTranslationTableCompleted(this, new UpdateTranslationTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Creates a table from six scalar arguments and returns the new ID through
        /// outEntityTypeID. This operation has no CompressExtension.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddNewTranslationTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool AddNewTranslationTable(string inName, System.Guid inProjectID, int inHierarchyID, int inHierarchyItemId, int inHierarchyItemType, bool inDeleted, out int outEntityTypeID, out string outErrorMessage)
        {
            // The six arguments must keep this exact order. Several are ints in a row, so an order
            // mistake compiles and is still sent.
            object[] results = this.Invoke("AddNewTranslationTable", new object[] {
                        inName,
                        inProjectID,
                        inHierarchyID,
                        inHierarchyItemId,
                        inHierarchyItemType,
                        inDeleted});
            // With two out parameters the results are {bool, int, string}. For example, {false, 0,
            // "name exists"} gives outEntityTypeID 0 and that error text. results[1] is unboxed,
            // so it must hold an int.
            outEntityTypeID = ((int)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginAddNewTranslationTable(string inName, System.Guid inProjectID, int inHierarchyID, int inHierarchyItemId, int inHierarchyItemType, bool inDeleted, System.AsyncCallback callback, object asyncState)
        {
            // Same argument order as the blocking call. Use EndAddNewTranslationTable to read the
            // new ID.
            return this.BeginInvoke("AddNewTranslationTable", new object[] {
                        inName,
                        inProjectID,
                        inHierarchyID,
                        inHierarchyItemId,
                        inHierarchyItemType,
                        inDeleted}, callback, asyncState);
        }

        public bool EndAddNewTranslationTable(System.IAsyncResult asyncResult, out int outEntityTypeID, out string outErrorMessage)
        {
            // Uses the three-slot layout of the blocking call, so the indexes must stay in step
            // with its out parameters.
            object[] results = this.EndInvoke(asyncResult);
            outEntityTypeID = ((int)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        public void AddNewTranslationTableAsync(string inName, System.Guid inProjectID, int inHierarchyID, int inHierarchyItemId, int inHierarchyItemType, bool inDeleted)
        {
            // Calls the userState overload with null.
            this.AddNewTranslationTableAsync(inName, inProjectID, inHierarchyID, inHierarchyItemId, inHierarchyItemType, inDeleted, null);
        }

        public void AddNewTranslationTableAsync(string inName, System.Guid inProjectID, int inHierarchyID, int inHierarchyItemId, int inHierarchyItemType, bool inDeleted, object userState)
        {
            // The callback is created on first use and then reused by every later call.
            if ((this.AddNewTranslationTableOperationCompleted == null))
            {
                this.AddNewTranslationTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNewTranslationTableOperationCompleted);
            }
            this.InvokeAsync("AddNewTranslationTable", new object[] {
                        inName,
                        inProjectID,
                        inHierarchyID,
                        inHierarchyItemId,
                        inHierarchyItemType,
                        inDeleted}, this.AddNewTranslationTableOperationCompleted, userState);
        }

        private void OnAddNewTranslationTableOperationCompleted(object arg)
        {
            // When AddNewTranslationTableCompleted is null, the new ID never reaches the caller,
            // even if the table was created on the server.
            if ((this.AddNewTranslationTableCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddNewTranslationTableCompleted(this, new AddNewTranslationTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Deletes by hierarchy ID. The two flags are forwarded unchanged, and the client neither
        /// checks nor combines them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteHierarchyTranslationTable", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool DeleteHierarchyTranslationTable(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader, out string outErrors)
        {
            // Argument order is ID, logical-delete flag, ignore-header flag. Swapping the two
            // bools compiles without error, so the order must be kept by hand.
            object[] results = this.Invoke("DeleteHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inLogicalDelete,
                        inIgnoreHeader});
            // The out parameter is named outErrors, but it sits at index 1 like the error string
            // of every other operation here.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public System.IAsyncResult BeginDeleteHierarchyTranslationTable(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader, System.AsyncCallback callback, object asyncState)
        {
            // The argument order must match the blocking method's parameters.
            return this.BeginInvoke("DeleteHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inLogicalDelete,
                        inIgnoreHeader}, callback, asyncState);
        }

        public bool EndDeleteHierarchyTranslationTable(System.IAsyncResult asyncResult, out string outErrors)
        {
            // Results layout is {bool, string}. Any error from the call is thrown from EndInvoke.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        public void DeleteHierarchyTranslationTableAsync(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader)
        {
            // Calls the userState overload with null.
            this.DeleteHierarchyTranslationTableAsync(inHierarchyID, inLogicalDelete, inIgnoreHeader, null);
        }

        public void DeleteHierarchyTranslationTableAsync(int inHierarchyID, bool inLogicalDelete, bool inIgnoreHeader, object userState)
        {
            // The callback is created on first use and then reused by every later call.
            if ((this.DeleteHierarchyTranslationTableOperationCompleted == null))
            {
                this.DeleteHierarchyTranslationTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHierarchyTranslationTableOperationCompleted);
            }
            this.InvokeAsync("DeleteHierarchyTranslationTable", new object[] {
                        inHierarchyID,
                        inLogicalDelete,
                        inIgnoreHeader}, this.DeleteHierarchyTranslationTableOperationCompleted, userState);
        }

        private void OnDeleteHierarchyTranslationTableOperationCompleted(object arg)
        {
            // When DeleteHierarchyTranslationTableCompleted is null, the result of the delete, error included, is dropped.
            if ((this.DeleteHierarchyTranslationTableCompleted != null))
            {
                // The cast relies on the framework passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteHierarchyTranslationTableCompleted(this, new DeleteHierarchyTranslationTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
