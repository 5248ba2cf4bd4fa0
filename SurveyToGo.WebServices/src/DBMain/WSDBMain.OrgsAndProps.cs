/*
 * Exposes a group of SOAP operations as methods on a client proxy: listing and adding
 * organizations, reading, adding and updating location and surveyor property lists, and reading
 * feature lists. Most operations come in three forms. A blocking form calls Invoke and casts
 * result slot 0. A Begin/End pair follows the framework's IAsyncResult pattern. An event-based
 * Async form lazily caches a SendOrPostCallback, and its private handler raises a typed Completed
 * event. In all forms the name string must match the attributed proxy method and the argument
 * array must follow its parameter order. Every attributed call sends UserLoginInfoHeaderValue and
 * reads AuthInfoHeaderValue back, so those members are state shared by all calls on one instance.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Lorbenix.GenLib.WebServices.Extensions;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts GetManagedOrgsTest without blocking the caller. inUser, inPass and inOrg travel
        /// as the request arguments in that order. userState comes back untouched in the completed
        /// event args, so a caller can tell overlapping calls apart.
        /// </summary>
        public void GetManagedOrgsTestAsync(string inUser, string inPass, string inOrg, object userState) {
            // The completion delegate is created on the first call and kept in the field, so later
            // calls reuse the same delegate instead of allocating a new one each time.
            if ((this.GetManagedOrgsTestOperationCompleted == null)) {
                this.GetManagedOrgsTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManagedOrgsTestOperationCompleted);
            }
            // InvokeAsync finds the operation by name among this proxy's methods, so this array's
            // order must match that method's parameter list or the wrong values are serialized
            // under each element.
            object[] parameters = new object[] {
                    inUser,
                    inPass,
                    inOrg};
            // Returns at once. When the reply or an error arrives, the framework posts the cached
            // delegate with an InvokeCompletedEventArgs through the synchronization context
            // captured here, so a UI caller is called back on its own thread.
            this.InvokeAsync("GetManagedOrgsTest", parameters, this.GetManagedOrgsTestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the framework's InvokeCompletedEventArgs boxed as object, which is why the cast
        /// below is made without a type check.
        /// </summary>
        private void OnGetManagedOrgsTestOperationCompleted(object arg) {
            // With no subscriber, the result and any error are dropped here and never thrown to
            // anyone.
            if ((this.GetManagedOrgsTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the typed args; a handler
                // should look at Error and Cancelled before reading the result.
                this.GetManagedOrgsTestCompleted(this, new GetManagedOrgsTestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped binding: the request body is one element named after the
        /// operation in the given namespace. The action URI must match the server's, or the server
        /// won't dispatch the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetManagedOrgs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public OrgPropsWire[] GetManagedOrgs() {
            // The operation takes no arguments, so an empty array is sent. Invoke blocks until the
            // reply arrives and throws a SoapException on a fault or a WebException on transport
            // failure, so nothing is returned then.
            object[] results = this.Invoke("GetManagedOrgs", new object[0]);
            // The return value sits in slot 0 of the results array; the cast succeeds for an
            // OrgPropsWire array or null.
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Sends the same request as GetManagedOrgs but returns at once. callback runs when the
        /// reply is in, and asyncState is handed back as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetManagedOrgs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetManagedOrgs", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginGetManagedOrgs on this same proxy. It blocks while the
        /// call is still running and rethrows the call's failure here, not in Begin.
        /// </summary>
        public OrgPropsWire[] EndGetManagedOrgs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so handlers of GetManagedOrgsCompleted can't tell apart several
        /// calls started through this overload.
        /// </summary>
        public void GetManagedOrgsAsync() {
            this.GetManagedOrgsAsync(null);
        }
        
        public void GetManagedOrgsAsync(object userState) {
            // Same lazy caching as in the other Async methods; each operation keeps its own
            // delegate field, so operations don't share callbacks.
            if ((this.GetManagedOrgsOperationCompleted == null)) {
                this.GetManagedOrgsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManagedOrgsOperationCompleted);
            }
            // An empty array, not null, is passed to match the parameterless operation.
            this.InvokeAsync("GetManagedOrgs", new object[0], this.GetManagedOrgsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the posted callback to the public GetManagedOrgsCompleted event.
        /// </summary>
        private void OnGetManagedOrgsOperationCompleted(object arg) {
            // Checked before the cast so that nothing is built when nobody listens.
            if ((this.GetManagedOrgsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed is the proxy itself, so one handler can serve several proxy
                // instances by looking at sender.
                this.GetManagedOrgsCompleted(this, new GetManagedOrgsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same headers and return type as GetManagedOrgs; only this action URI and element name
        /// tell the two operations apart on the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetManagedOrgsWithNames", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public OrgPropsWire[] GetManagedOrgsWithNames() {
            // No arguments are sent; what sets this reply apart from GetManagedOrgs is decided by
            // the server for this operation name.
            object[] results = this.Invoke("GetManagedOrgsWithNames", new object[0]);
            // Same slot-0 cast as GetManagedOrgs; both replies deserialize into OrgPropsWire
            // arrays.
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Returns immediately with the pending call's IAsyncResult; pair it with
        /// EndGetManagedOrgsWithNames, not with EndGetManagedOrgs.
        /// </summary>
        public System.IAsyncResult BeginGetManagedOrgsWithNames(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetManagedOrgsWithNames", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if needed, then rethrows any fault before the cast is reached.
        /// </summary>
        public OrgPropsWire[] EndGetManagedOrgsWithNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload, like GetManagedOrgsAsync().
        /// </summary>
        public void GetManagedOrgsWithNamesAsync() {
            this.GetManagedOrgsWithNamesAsync(null);
        }
        
        /// <summary>
        /// userState is stored with the pending operation and returned in the completed args.
        /// </summary>
        public void GetManagedOrgsWithNamesAsync(object userState) {
            if ((this.GetManagedOrgsWithNamesOperationCompleted == null)) {
                this.GetManagedOrgsWithNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManagedOrgsWithNamesOperationCompleted);
            }
            // Completion is routed to OnGetManagedOrgsWithNamesOperationCompleted through the
            // cached delegate.
            this.InvokeAsync("GetManagedOrgsWithNames", new object[0], this.GetManagedOrgsWithNamesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the generic completion args into GetManagedOrgsWithNamesCompletedEventArgs
        /// for subscribers.
        /// </summary>
        private void OnGetManagedOrgsWithNamesOperationCompleted(object arg) {
            if ((this.GetManagedOrgsWithNamesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised on the thread the synchronization context picks, normally the one that
                // started the call.
                this.GetManagedOrgsWithNamesCompleted(this, new GetManagedOrgsWithNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding style and header pair as the managed-org calls, bound to the
        /// GetChildOrgProps action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetChildOrgProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public OrgPropsWire[] GetChildOrgProps(string inParentUser) {
            // inParentUser is sent as the only child element inside the request wrapper.
            object[] results = this.Invoke("GetChildOrgProps", new object[] {
                        inParentUser});
            // The reply is read from slot 0 as an OrgPropsWire array, the same shape the
            // managed-org calls return.
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Builds its argument array the same way as the blocking form, so both send identical
        /// requests for the same inParentUser.
        /// </summary>
        public System.IAsyncResult BeginGetChildOrgProps(string inParentUser, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetChildOrgProps", new object[] {
                        inParentUser}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault of the call, then casts slot 0 the same way as the blocking form.
        /// </summary>
        public OrgPropsWire[] EndGetChildOrgProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OrgPropsWire[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetChildOrgPropsAsync(string inParentUser) {
            this.GetChildOrgPropsAsync(inParentUser, null);
        }
        
        public void GetChildOrgPropsAsync(string inParentUser, object userState) {
            // Creates the completion delegate once and reuses it on later calls.
            if ((this.GetChildOrgPropsOperationCompleted == null)) {
                this.GetChildOrgPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChildOrgPropsOperationCompleted);
            }
            // Completion is posted to OnGetChildOrgPropsOperationCompleted.
            this.InvokeAsync("GetChildOrgProps", new object[] {
                        inParentUser}, this.GetChildOrgPropsOperationCompleted, userState);
        }
        
        private void OnGetChildOrgPropsOperationCompleted(object arg) {
            // Nothing is raised when the event has no subscribers.
            if ((this.GetChildOrgPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChildOrgPropsCompleted(this, new GetChildOrgPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Creates an organization from a name, admin credentials and a property object, returning
        /// a status of type eRegisterError.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddOrgWithProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public eRegisterError AddOrgWithProps(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps) {
            // Four arguments whose order must match the method signature; ioOrgProps is serialized
            // as a nested element of the request.
            object[] results = this.Invoke("AddOrgWithProps", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps});
            // Only results[0] is read, so the call yields just the eRegisterError status and
            // nothing from the response is written into ioOrgProps here.
            return ((eRegisterError)(results[0]));
        }
        
        /// <summary>
        /// Same four arguments in the same order as the blocking form, then the callback and state.
        /// </summary>
        public System.IAsyncResult BeginAddOrgWithProps(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrgWithProps", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call finishes and rethrows its failure, then unboxes the status from
        /// slot 0.
        /// </summary>
        public eRegisterError EndAddOrgWithProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((eRegisterError)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void AddOrgWithPropsAsync(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps) {
            this.AddOrgWithPropsAsync(inOrgName, inAdminUserName, inAdminPassword, ioOrgProps, null);
        }
        
        public void AddOrgWithPropsAsync(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, object userState) {
            // Caches the completion delegate on first use.
            if ((this.AddOrgWithPropsOperationCompleted == null)) {
                this.AddOrgWithPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrgWithPropsOperationCompleted);
            }
            // The argument order matches the blocking form, so the server sees the same request
            // either way.
            this.InvokeAsync("AddOrgWithProps", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps}, this.AddOrgWithPropsOperationCompleted, userState);
        }
        
        private void OnAddOrgWithPropsOperationCompleted(object arg) {
            // No event is raised and the status is dropped when nobody has subscribed.
            if ((this.AddOrgWithPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers read the status from AddOrgWithPropsCompletedEventArgs after
                // checking Error.
                this.AddOrgWithPropsCompleted(this, new AddOrgWithPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same as AddOrgWithProps with the added inMailIsMust flag, sent under its own action URI
        /// rather than as an option of the other operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddOrgWithPropsMail", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public eRegisterError AddOrgWithPropsMail(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, bool inMailIsMust) {
            // inMailIsMust goes last, after the property object, to follow the method's parameter
            // order.
            object[] results = this.Invoke("AddOrgWithPropsMail", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps,
                        inMailIsMust});
            // As with AddOrgWithProps, only the status in slot 0 comes back.
            return ((eRegisterError)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same five request arguments.
        /// </summary>
        public System.IAsyncResult BeginAddOrgWithPropsMail(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, bool inMailIsMust, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrgWithPropsMail", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps,
                        inMailIsMust}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult from BeginAddOrgWithPropsMail on this proxy.
        /// </summary>
        public eRegisterError EndAddOrgWithPropsMail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((eRegisterError)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload that forwards all five request arguments.
        /// </summary>
        public void AddOrgWithPropsMailAsync(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, bool inMailIsMust) {
            this.AddOrgWithPropsMailAsync(inOrgName, inAdminUserName, inAdminPassword, ioOrgProps, inMailIsMust, null);
        }
        
        public void AddOrgWithPropsMailAsync(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, bool inMailIsMust, object userState) {
            // Lazily creates the completion delegate, as in the other Async methods.
            if ((this.AddOrgWithPropsMailOperationCompleted == null)) {
                this.AddOrgWithPropsMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrgWithPropsMailOperationCompleted);
            }
            // Five-element array in the same order as the blocking form.
            this.InvokeAsync("AddOrgWithPropsMail", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword,
                        ioOrgProps,
                        inMailIsMust}, this.AddOrgWithPropsMailOperationCompleted, userState);
        }
        
        private void OnAddOrgWithPropsMailOperationCompleted(object arg) {
            // Drops the result when there is no subscriber.
            if ((this.AddOrgWithPropsMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrgWithPropsMailCompleted(this, new AddOrgWithPropsMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Carries CompressExtensionAttribute(true), which the org calls above don't. The attribute
        /// order differs between methods in this file, but that order doesn't change behavior.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetLocationProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public LocationPropsInfoWire[] GetLocationProps() {
            // Parameterless request; the reply is the list of location property entries.
            object[] results = this.Invoke("GetLocationProps", new object[0]);
            // Slot 0 is cast to LocationPropsInfoWire[].
            return ((LocationPropsInfoWire[])(results[0]));
        }
        
        /// <summary>
        /// Returns the pending call's IAsyncResult without waiting.
        /// </summary>
        public System.IAsyncResult BeginGetLocationProps(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationProps", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the call's failure before casting slot 0.
        /// </summary>
        public LocationPropsInfoWire[] EndGetLocationProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LocationPropsInfoWire[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetLocationPropsAsync() {
            this.GetLocationPropsAsync(null);
        }
        
        /// <summary>
        /// The extension attribute sits on GetLocationProps, and the event-based path calls that
        /// same operation, so it is processed the same way.
        /// </summary>
        public void GetLocationPropsAsync(object userState) {
            if ((this.GetLocationPropsOperationCompleted == null)) {
                this.GetLocationPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationPropsOperationCompleted);
            }
            // Empty argument array, matching the parameterless operation.
            this.InvokeAsync("GetLocationProps", new object[0], this.GetLocationPropsOperationCompleted, userState);
        }
        
        private void OnGetLocationPropsOperationCompleted(object arg) {
            // Raises GetLocationPropsCompleted only when someone has subscribed.
            if ((this.GetLocationPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationPropsCompleted(this, new GetLocationPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Surveyor counterpart of GetLocationProps, with the same attributes apart from the action
        /// URI.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public SurveyorPropsInfoWire[] GetSurveyorProps() {
            // No arguments; the reply is a SurveyorPropsInfoWire array.
            object[] results = this.Invoke("GetSurveyorProps", new object[0]);
            return ((SurveyorPropsInfoWire[])(results[0]));
        }
        
        /// <summary>
        /// Begin form for GetSurveyorProps.
        /// </summary>
        public System.IAsyncResult BeginGetSurveyorProps(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorProps", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginGetSurveyorProps and rethrows any failure.
        /// </summary>
        public SurveyorPropsInfoWire[] EndGetSurveyorProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SurveyorPropsInfoWire[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetSurveyorPropsAsync() {
            this.GetSurveyorPropsAsync(null);
        }
        
        public void GetSurveyorPropsAsync(object userState) {
            // Creates the completion delegate once per proxy instance.
            if ((this.GetSurveyorPropsOperationCompleted == null)) {
                this.GetSurveyorPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorPropsOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorProps", new object[0], this.GetSurveyorPropsOperationCompleted, userState);
        }
        
        private void OnGetSurveyorPropsOperationCompleted(object arg) {
            // Raises the event only with subscribers present.
            if ((this.GetSurveyorPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorPropsCompleted(this, new GetSurveyorPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds one location property entry and returns an int. The meaning of the number is set by
        /// the server and isn't interpreted here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddLocationProp", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int AddLocationProp(LocationPropsInfoWire inNewProp) {
            // The single LocationPropsInfoWire is sent as the only argument.
            object[] results = this.Invoke("AddLocationProp", new object[] {
                        inNewProp});
            // Unboxes slot 0 as an int; the cast requires the deserialized value to be an int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin form taking the same single entry.
        /// </summary>
        public System.IAsyncResult BeginAddLocationProp(LocationPropsInfoWire inNewProp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLocationProp", new object[] {
                        inNewProp}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the call's failure, then unboxes the int from slot 0.
        /// </summary>
        public int EndAddLocationProp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void AddLocationPropAsync(LocationPropsInfoWire inNewProp) {
            this.AddLocationPropAsync(inNewProp, null);
        }
        
        public void AddLocationPropAsync(LocationPropsInfoWire inNewProp, object userState) {
            // Lazily creates the completion delegate.
            if ((this.AddLocationPropOperationCompleted == null)) {
                this.AddLocationPropOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLocationPropOperationCompleted);
            }
            this.InvokeAsync("AddLocationProp", new object[] {
                        inNewProp}, this.AddLocationPropOperationCompleted, userState);
        }
        
        private void OnAddLocationPropOperationCompleted(object arg) {
            // Drops the result when there are no subscribers.
            if ((this.AddLocationPropCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLocationPropCompleted(this, new AddLocationPropCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Surveyor counterpart of AddLocationProp, with the same int result taken from slot 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddSurveyorProp", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int AddSurveyorProp(SurveyorPropsInfoWire inNewProp) {
            // The single SurveyorPropsInfoWire is sent as the only argument.
            object[] results = this.Invoke("AddSurveyorProp", new object[] {
                        inNewProp});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin form of AddSurveyorProp.
        /// </summary>
        public System.IAsyncResult BeginAddSurveyorProp(SurveyorPropsInfoWire inNewProp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddSurveyorProp", new object[] {
                        inNewProp}, callback, asyncState);
        }
        
        /// <summary>
        /// Must get the IAsyncResult from BeginAddSurveyorProp.
        /// </summary>
        public int EndAddSurveyorProp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void AddSurveyorPropAsync(SurveyorPropsInfoWire inNewProp) {
            this.AddSurveyorPropAsync(inNewProp, null);
        }
        
        public void AddSurveyorPropAsync(SurveyorPropsInfoWire inNewProp, object userState) {
            // Caches the completion delegate on first use.
            if ((this.AddSurveyorPropOperationCompleted == null)) {
                this.AddSurveyorPropOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddSurveyorPropOperationCompleted);
            }
            this.InvokeAsync("AddSurveyorProp", new object[] {
                        inNewProp}, this.AddSurveyorPropOperationCompleted, userState);
        }
        
        private void OnAddSurveyorPropOperationCompleted(object arg) {
            // Raises AddSurveyorPropCompleted only when it has subscribers.
            if ((this.AddSurveyorPropCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddSurveyorPropCompleted(this, new AddSurveyorPropCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a whole array of entries in one request, unlike AddLocationProp's single item, and
        /// gets one bool back for the batch.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateLocationProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateLocationProps(LocationPropsInfoWire[] inNewProp) {
            // The array is wrapped in a one-element object[] so Invoke treats it as one argument;
            // passing it bare would let array covariance spread its items as separate arguments.
            object[] results = this.Invoke("UpdateLocationProps", new object[] {
                        inNewProp});
            // Slot 0 holds the single bool result for the whole array.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Also wraps the array in a one-element object[], for the same reason as the blocking
        /// form.
        /// </summary>
        public System.IAsyncResult BeginUpdateLocationProps(LocationPropsInfoWire[] inNewProp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLocationProps", new object[] {
                        inNewProp}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the call's failure, then unboxes the bool.
        /// </summary>
        public bool EndUpdateLocationProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void UpdateLocationPropsAsync(LocationPropsInfoWire[] inNewProp) {
            this.UpdateLocationPropsAsync(inNewProp, null);
        }
        
        public void UpdateLocationPropsAsync(LocationPropsInfoWire[] inNewProp, object userState) {
            // Lazily creates the completion delegate.
            if ((this.UpdateLocationPropsOperationCompleted == null)) {
                this.UpdateLocationPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLocationPropsOperationCompleted);
            }
            // Same one-element wrapping of the array argument.
            this.InvokeAsync("UpdateLocationProps", new object[] {
                        inNewProp}, this.UpdateLocationPropsOperationCompleted, userState);
        }
        
        private void OnUpdateLocationPropsOperationCompleted(object arg) {
            // Drops the result when there are no subscribers.
            if ((this.UpdateLocationPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLocationPropsCompleted(this, new UpdateLocationPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Surveyor counterpart of UpdateLocationProps, sending the array in one request with one
        /// bool result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateSurveyorProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateSurveyorProps(SurveyorPropsInfoWire[] inNewProp) {
            // The array is wrapped in a one-element object[] so that it counts as a single
            // argument.
            object[] results = this.Invoke("UpdateSurveyorProps", new object[] {
                        inNewProp});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form, with the array wrapped the same way.
        /// </summary>
        public System.IAsyncResult BeginUpdateSurveyorProps(SurveyorPropsInfoWire[] inNewProp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSurveyorProps", new object[] {
                        inNewProp}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginUpdateSurveyorProps and rethrows any failure.
        /// </summary>
        public bool EndUpdateSurveyorProps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void UpdateSurveyorPropsAsync(SurveyorPropsInfoWire[] inNewProp) {
            this.UpdateSurveyorPropsAsync(inNewProp, null);
        }
        
        public void UpdateSurveyorPropsAsync(SurveyorPropsInfoWire[] inNewProp, object userState) {
            // Caches the completion delegate on first use.
            if ((this.UpdateSurveyorPropsOperationCompleted == null)) {
                this.UpdateSurveyorPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSurveyorPropsOperationCompleted);
            }
            this.InvokeAsync("UpdateSurveyorProps", new object[] {
                        inNewProp}, this.UpdateSurveyorPropsOperationCompleted, userState);
        }
        
        private void OnUpdateSurveyorPropsOperationCompleted(object arg) {
            // Raises UpdateSurveyorPropsCompleted only when it has subscribers.
            if ((this.UpdateSurveyorPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSurveyorPropsCompleted(this, new UpdateSurveyorPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same header pair and compression attribute as the property calls; inExtRefNum is the
        /// only argument, and the reply is a FeatureItemWire array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetFeatures", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public FeatureItemWire[] GetFeatures(string inExtRefNum) {
            // inExtRefNum is sent as the single element inside the request wrapper.
            object[] results = this.Invoke("GetFeatures", new object[] {
                        inExtRefNum});
            // Slot 0 is cast to FeatureItemWire[].
            return ((FeatureItemWire[])(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetFeatures.
        /// </summary>
        public System.IAsyncResult BeginGetFeatures(string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFeatures", new object[] {
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until done, rethrows any failure and casts slot 0.
        /// </summary>
        public FeatureItemWire[] EndGetFeatures(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FeatureItemWire[])(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void GetFeaturesAsync(string inExtRefNum) {
            this.GetFeaturesAsync(inExtRefNum, null);
        }
        
        public void GetFeaturesAsync(string inExtRefNum, object userState) {
            // Creates the completion delegate once and keeps it for later calls.
            if ((this.GetFeaturesOperationCompleted == null)) {
                this.GetFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFeaturesOperationCompleted);
            }
            // Completion is posted to OnGetFeaturesOperationCompleted with the userState given
            // here.
            this.InvokeAsync("GetFeatures", new object[] {
                        inExtRefNum}, this.GetFeaturesOperationCompleted, userState);
        }
    }
}
