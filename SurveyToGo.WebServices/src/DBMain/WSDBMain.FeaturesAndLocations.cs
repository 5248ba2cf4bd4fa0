/*
 * Client-side SOAP proxy calls for organization features, location store queries, subject mail
 * data, task location lookups, login and folder operations, all sent through the
 * SoapHttpClientProtocol base. Each remote operation comes in three forms: a blocking call through
 * Invoke, a Begin/End pair built on IAsyncResult, and an event-based Async overload pair whose
 * result is raised through a matching Completed event. Most operations send the object's
 * UserLoginInfoHeaderValue member as a request header and, after the response arrives, overwrite
 * AuthInfoHeaderValue with the header the server returns, so both members are state shared by
 * every call on one instance. Every reply comes back as an object array holding the return value
 * at index 0 and any out parameters after it, and each method casts those slots back to its
 * declared types.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;
using Lorbenix.GenLib.WebServices.Extensions;
using System.Security.Permissions;

namespace SurveyToGo.WebServices.Services.DBMain
{
	public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
		/// <summary>
		/// Runs as the SendOrPostCallback that InvokeAsync fires once a GetFeatures call ends,
		/// posted through the synchronization context captured when the call started, so a UI
		/// caller gets the event on its own thread.
		/// </summary>
		private void OnGetFeaturesOperationCompleted(object arg) {
			if ((this.GetFeaturesCompleted != null)) {
				// The base class always hands this callback an InvokeCompletedEventArgs, and the
				// cast exposes the raw result array, error, cancel flag and caller state, which
				// are copied unchanged into the typed event arguments.
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetFeaturesCompleted(this, new GetFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

        /// <summary>
        /// The attributes tell the base class how to build the request: a wrapped, literal document
        /// whose element is named after the operation, plus the header members named in SoapHeader.
        /// Invoke locates this metadata by the method name it is given, so the method's name and
        /// the string passed to Invoke must stay the same.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetOrgFeatures", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true)][SoapHeader("UserLoginInfoHeaderValue")]        [SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public FeatureItemWire[] GetOrgFeatures(string inOrgID) {
			// The argument array is matched by position to this method's parameters, so its order
			// must follow the signature exactly or the values are serialized under the wrong
			// element names.
			object[] results = Invoke("GetOrgFeatures", new object[] {
						inOrgID});
			// The proxy returns the result array with the return value in slot 0; a server fault
			// surfaces as an exception from Invoke and never reaches this cast.
			return ((FeatureItemWire[])(results[0]));
		}
		
		/// <summary>
		/// Starts the request without blocking; the callback fires when the reply arrives, and the
		/// caller must then pass the same IAsyncResult to EndGetOrgFeatures to get the features or
		/// the error.
		/// </summary>
		public System.IAsyncResult BeginGetOrgFeatures(string inOrgID, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetOrgFeatures", new object[] {
						inOrgID}, callback, asyncState);
		}
		
		/// <summary>
		/// EndInvoke waits if the call is still running and rethrows any fault from the request, so
		/// this cast runs only on a successful reply.
		/// </summary>
		public FeatureItemWire[] EndGetOrgFeatures(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((FeatureItemWire[])(results[0]));
		}
		/// <summary>
		/// Passing null user state means completion events from several overlapping calls cannot be
		/// told apart through UserState.
		/// </summary>
		public void GetOrgFeaturesAsync(string inOrgID) {
			this.GetOrgFeaturesAsync(inOrgID, null);
		}
		
		/// <summary>
		/// The completion delegate is built on first use and kept in a field, so every later call
		/// reuses one delegate instance instead of allocating a new one.
		/// </summary>
		public void GetOrgFeaturesAsync(string inOrgID, object userState) {
			if ((this.GetOrgFeaturesOperationCompleted == null)) {
				this.GetOrgFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgFeaturesOperationCompleted);
			}
			this.InvokeAsync("GetOrgFeatures", new object[] {
						inOrgID}, this.GetOrgFeaturesOperationCompleted, userState);
		}
		
		/// <summary>
		/// If no handler is attached when the call finishes, the result is dropped without raising
		/// anything.
		/// </summary>
		private void OnGetOrgFeaturesOperationCompleted(object arg) {
			if ((this.GetOrgFeaturesCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetOrgFeaturesCompleted(this, new GetOrgFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Same request shape as GetOrgFeatures, but it sends a feature array and the organization
        /// ID in that order.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/UpdateOrgFeatures", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true), SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public bool UpdateOrgFeatures(FeatureItemWire[] inFeatures, string inOrgID) {
			// Both arguments go in one array in signature order; a null feature array is passed
			// along as is, with no check on this side.
			object[] results = Invoke("UpdateOrgFeatures", new object[] {
						inFeatures,
						inOrgID});
            // The service's boolean reply is unboxed straight from slot 0; a missing value there
            // would make this cast throw.
            return ((bool)(results[0]));
		}
		
		/// <summary>
		/// Same argument order as the blocking call, so a reordered parameter list must be changed
		/// in all three forms together.
		/// </summary>
		public System.IAsyncResult BeginUpdateOrgFeatures(FeatureItemWire[] inFeatures, string inOrgID, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("UpdateOrgFeatures", new object[] {
						inFeatures,
						inOrgID}, callback, asyncState);
		}
		
		/// <summary>
		/// Must receive the IAsyncResult that BeginUpdateOrgFeatures returned; EndInvoke rethrows
		/// any fault raised during the call.
		/// </summary>
		public bool EndUpdateOrgFeatures(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
            return ((bool)(results[0]));
		}
		public void UpdateOrgFeaturesAsync(FeatureItemWire[] inFeatures, string inOrgID) {
			this.UpdateOrgFeaturesAsync(inFeatures, inOrgID, null);
		}
		
		/// <summary>
		/// Lazily builds the cached completion delegate, then queues the call; the reply is
		/// reported through UpdateOrgFeaturesCompleted.
		/// </summary>
		public void UpdateOrgFeaturesAsync(FeatureItemWire[] inFeatures, string inOrgID, object userState) {
            if ((this.UpdateOrgFeaturesOperationCompleted == null))
            {
                this.UpdateOrgFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOrgFeaturesOperationCompleted);
            }
            this.InvokeAsync("UpdateOrgFeatures", new object[] {
						inFeatures,
						inOrgID}, this.UpdateOrgFeaturesOperationCompleted, userState);
		}
		
		/// <summary>
		/// Wraps the raw results in the typed event arguments only when a handler is subscribed to
		/// UpdateOrgFeaturesCompleted.
		/// </summary>
		private void OnUpdateOrgFeaturesOperationCompleted(object arg) {
			if ((this.UpdateOrgFeaturesCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.UpdateOrgFeaturesCompleted(this, new UpdateOrgFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}


        /// <summary>
        /// Attribute order differs from the other operations but has no effect; the same two header
        /// members and the compression extension apply.
        /// </summary>
        [SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetStoreData", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true)]
        public System.Data.DataSet GetStoreData(int inLocationStoreID, string inColumns, string inWhere, string inOrder, string inGroup) {
			// The column list, filter, ordering and grouping strings are sent verbatim together
			// with the store ID; nothing here checks or escapes them, so whatever text the caller
			// supplies reaches the service unchanged.
			object[] results = Invoke("GetStoreData", new object[] {
						inLocationStoreID,
						inColumns,
						inWhere,
						inOrder,
						inGroup});
			// The DataSet is rebuilt from the reply's XML by the serializer, so the caller gets a
			// fresh object with no link to any data on the server.
			return ((System.Data.DataSet)(results[0]));
		}
		
		public System.IAsyncResult BeginGetStoreData(int inLocationStoreID, string inColumns, string inWhere, string inOrder, string inGroup, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetStoreData", new object[] {
						inLocationStoreID,
						inColumns,
						inWhere,
						inOrder,
						inGroup}, callback, asyncState);
		}
		
		/// <summary>
		/// Returns the DataSet produced by the request that BeginGetStoreData started; a fault or
		/// cancellation is rethrown here rather than returned.
		/// </summary>
		public System.Data.DataSet EndGetStoreData(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((System.Data.DataSet)(results[0]));
		}
		public void GetStoreDataAsync(int inLocationStoreID, string inColumns, string inWhere, string inOrder, string inGroup) {
			this.GetStoreDataAsync(inLocationStoreID, inColumns, inWhere, inOrder, inGroup, null);
		}
		/// <summary>
		/// Five query values plus user state; the argument array must keep the same order as the
		/// blocking GetStoreData so the same request is built.
		/// </summary>
		public void GetStoreDataAsync(int inLocationStoreID, string inColumns, string inWhere, string inOrder, string inGroup, object userState) {
			if ((this.GetStoreDataOperationCompleted == null)) {
				this.GetStoreDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoreDataOperationCompleted);
			}
			this.InvokeAsync("GetStoreData", new object[] {
						inLocationStoreID,
						inColumns,
						inWhere,
						inOrder,
						inGroup}, this.GetStoreDataOperationCompleted, userState);
		}
		
		private void OnGetStoreDataOperationCompleted(object arg) {
			if ((this.GetStoreDataCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetStoreDataCompleted(this, new GetStoreDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Takes only the store ID and returns a DataSet, using the same header and compression
        /// setup as GetStoreData.
        /// </summary>
        [SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetLocationsInfo", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true)]
        public System.Data.DataSet GetLocationsInfo(int inLocationStoreID) {
			// The single store ID is boxed into the argument array; Invoke serializes it as the
			// only element of the wrapped request.
			object[] results = Invoke("GetLocationsInfo", new object[] {
						inLocationStoreID});
			return ((System.Data.DataSet)(results[0]));
		}
		
		public System.IAsyncResult BeginGetLocationsInfo(int inLocationStoreID, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetLocationsInfo", new object[] {
						inLocationStoreID}, callback, asyncState);
		}
		
		/// <summary>
		/// Completes a BeginGetLocationsInfo call; the cast yields null if the reply carried no
		/// DataSet.
		/// </summary>
		public System.Data.DataSet EndGetLocationsInfo(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((System.Data.DataSet)(results[0]));
		}
		public void GetLocationsInfoAsync(int inLocationStoreID) {
			this.GetLocationsInfoAsync(inLocationStoreID, null);
		}
		public void GetLocationsInfoAsync(int inLocationStoreID, object userState) {
			if ((this.GetLocationsInfoOperationCompleted == null)) {
				this.GetLocationsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationsInfoOperationCompleted);
			}
			this.InvokeAsync("GetLocationsInfo", new object[] {
						inLocationStoreID}, this.GetLocationsInfoOperationCompleted, userState);
		}
		
		private void OnGetLocationsInfoOperationCompleted(object arg) {
			if ((this.GetLocationsInfoCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetLocationsInfoCompleted(this, new GetLocationsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Narrows the lookup of GetLocationsInfo to one entry, chosen by a second integer sent
        /// after the store ID.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetLocationInfo", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true), SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public System.Data.DataSet GetLocationInfo(int inLocationStoreID, int inLocationUnique) {
			// The store ID must come before inLocationUnique in this array, matching the declared
			// parameter order.
			object[] results = Invoke("GetLocationInfo", new object[] {
						inLocationStoreID,
						inLocationUnique});
			return ((System.Data.DataSet)(results[0]));
		}
		
		public System.IAsyncResult BeginGetLocationInfo(int inLocationStoreID, int inLocationUnique, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetLocationInfo", new object[] {
						inLocationStoreID,
						inLocationUnique}, callback, asyncState);
		}
		
		public System.Data.DataSet EndGetLocationInfo(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((System.Data.DataSet)(results[0]));
		}
		public void GetLocationInfoAsync(int inLocationStoreID, int inLocationUnique) {
			this.GetLocationInfoAsync(inLocationStoreID, inLocationUnique, null);
		}
		
		public void GetLocationInfoAsync(int inLocationStoreID, int inLocationUnique, object userState) {
			if ((this.GetLocationInfoOperationCompleted == null)) {
				this.GetLocationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationInfoOperationCompleted);
			}
			this.InvokeAsync("GetLocationInfo", new object[] {
						inLocationStoreID,
						inLocationUnique}, this.GetLocationInfoOperationCompleted, userState);
		}
		
		private void OnGetLocationInfoOperationCompleted(object arg) {
			if ((this.GetLocationInfoCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetLocationInfoCompleted(this, new GetLocationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Returns an array of MailData for one subject ID, with the usual login header out and
        /// auth header back.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetSubjectMailData", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true)][SoapHeader("UserLoginInfoHeaderValue")]        [SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public MailData[] GetSubjectMailData(int inSubjectID) {
			// The integer subject ID is the only argument; the reply's first slot holds the
			// deserialized MailData array.
			object[] results = Invoke("GetSubjectMailData", new object[] {
						inSubjectID});
			return ((MailData[])(results[0]));
		}
		
		public System.IAsyncResult BeginGetSubjectMailData(int inSubjectID, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetSubjectMailData", new object[] {
						inSubjectID}, callback, asyncState);
		}
		
		public MailData[] EndGetSubjectMailData(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((MailData[])(results[0]));
		}
		public void GetSubjectMailDataAsync(int inSubjectID) {
			this.GetSubjectMailDataAsync(inSubjectID, null);
		}
		
		public void GetSubjectMailDataAsync(int inSubjectID, object userState) {
			if ((this.GetSubjectMailDataOperationCompleted == null)) {
				this.GetSubjectMailDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectMailDataOperationCompleted);
			}
			this.InvokeAsync("GetSubjectMailData", new object[] {
						inSubjectID}, this.GetSubjectMailDataOperationCompleted, userState);
		}
		
		private void OnGetSubjectMailDataOperationCompleted(object arg) {
			if ((this.GetSubjectMailDataCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSubjectMailDataCompleted(this, new GetSubjectMailDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		/// <summary>
		/// This operation has one out parameter, so its reply array holds two slots instead of one.
		/// </summary>
		[CompressExtension(true)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetTaskLocationInfo", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet GetTaskLocationInfo(int inLocationID, System.Guid[] inSurveyIDs, out string outErrors) {
			// Only the input parameters go into the request array; the out parameter is not sent
			// and comes back only in the reply.
			object[] results = Invoke("GetTaskLocationInfo", new object[] {
                inLocationID,
                inSurveyIDs });
			// Out values follow the return value in the reply, so the error text sits at slot 1
			// while the DataSet stays at slot 0; adding another out parameter would shift later
			// slots.
			outErrors = ((string)(results[1]));
			return ((System.Data.DataSet)(results[0]));
		}
		
		public System.IAsyncResult BeginGetTaskLocationInfo(int inLocationID, System.Guid[] inSurveyIDs, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetTaskLocationInfo", new object[] {
						inLocationID,
                        inSurveyIDs}, callback, asyncState);
		}
		
		/// <summary>
		/// The async form returns the same two-slot reply, so the error text is handed back through
		/// this End method rather than through BeginGetTaskLocationInfo.
		/// </summary>
		public System.Data.DataSet EndGetTaskLocationInfo(System.IAsyncResult asyncResult, out string outErrors) {
			object[] results = EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((System.Data.DataSet)(results[0]));
		}
		public void GetTaskLocationInfoAsync(int inLocationID, System.Guid[] inSurveyIDs) {
			this.GetTaskLocationInfoAsync(inLocationID, inSurveyIDs, null);
		}
		
		/// <summary>
		/// The Guid array is passed by reference in the argument list and serialized when the
		/// request is written, so changing it before the call is sent could alter what is
		/// transmitted.
		/// </summary>
		public void GetTaskLocationInfoAsync(int inLocationID, System.Guid[] inSurveyIDs, object userState) {
			if ((this.GetTaskLocationInfoOperationCompleted == null)) {
				this.GetTaskLocationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaskLocationInfoOperationCompleted);
			}
			this.InvokeAsync("GetTaskLocationInfo", new object[] {
						inLocationID,
                        inSurveyIDs}, this.GetTaskLocationInfoOperationCompleted, userState);
		}
		
		private void OnGetTaskLocationInfoOperationCompleted(object arg) {
			if ((this.GetTaskLocationInfoCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetTaskLocationInfoCompleted(this, new GetTaskLocationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends an array of LocationInfoWire items and gets back a single DataTable plus an error
        /// string.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/GetLocationsNameAndIDs", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [CompressExtension(true)][SoapHeader("UserLoginInfoHeaderValue")]        [SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public System.Data.DataTable GetLocationsNameAndIDs(LocationInfoWire[] inWires, out string outErrors) {
			object[] results = Invoke("GetLocationsNameAndIDs", new object[] {
						inWires});
			// As with GetTaskLocationInfo, slot 1 of the reply carries the out error text and slot
			// 0 the table.
			outErrors = ((string)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}
		
		public System.IAsyncResult BeginGetLocationsNameAndIDs(LocationInfoWire[] inWires, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("GetLocationsNameAndIDs", new object[] {
						inWires}, callback, asyncState);
		}
		
		/// <summary>
		/// Mirrors the blocking call's result handling, pulling both the table and the error text
		/// from the completed request.
		/// </summary>
		public System.Data.DataTable EndGetLocationsNameAndIDs(System.IAsyncResult asyncResult, out string outErrors) {
			object[] results = EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((System.Data.DataTable)(results[0]));
		}
		public void GetLocationsNameAndIDsAsync(LocationInfoWire[] inWires) {
			this.GetLocationsNameAndIDsAsync(inWires, null);
		}
		
		public void GetLocationsNameAndIDsAsync(LocationInfoWire[] inWires, object userState) {
			if ((this.GetLocationsNameAndIDsOperationCompleted == null)) {
				this.GetLocationsNameAndIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationsNameAndIDsOperationCompleted);
			}
			this.InvokeAsync("GetLocationsNameAndIDs", new object[] {
						inWires}, this.GetLocationsNameAndIDsOperationCompleted, userState);
		}
		
		private void OnGetLocationsNameAndIDsOperationCompleted(object arg) {
			if ((this.GetLocationsNameAndIDsCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetLocationsNameAndIDsCompleted(this, new GetLocationsNameAndIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Unlike the other operations, this one carries no SoapHeader or compression attributes,
        /// so neither header member is sent or updated and the request goes out uncompressed.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/PumpDB", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public void PumpDB(string inGuid, int inCount, string inDateMin, string inDateMax) {
			// The reply array is ignored because the operation declares no return value or out
			// parameters; a server fault still surfaces as an exception.
			this.Invoke("PumpDB", new object[] {
						inGuid,
						inCount,
						inDateMin,
						inDateMax});
		}
		
		public System.IAsyncResult BeginPumpDB(string inGuid, int inCount, string inDateMin, string inDateMax, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("PumpDB", new object[] {
						inGuid,
						inCount,
						inDateMin,
						inDateMax}, callback, asyncState);
		}
		
		/// <summary>
		/// Called only to finish the request and rethrow any fault; there is no result to return.
		/// </summary>
		public void EndPumpDB(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		public void PumpDBAsync(string inGuid, int inCount, string inDateMin, string inDateMax) {
			this.PumpDBAsync(inGuid, inCount, inDateMin, inDateMax, null);
		}
		
		public void PumpDBAsync(string inGuid, int inCount, string inDateMin, string inDateMax, object userState) {
			if ((this.PumpDBOperationCompleted == null)) {
				this.PumpDBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPumpDBOperationCompleted);
			}
			this.InvokeAsync("PumpDB", new object[] {
						inGuid,
						inCount,
						inDateMin,
						inDateMax}, this.PumpDBOperationCompleted, userState);
		}
		
		private void OnPumpDBOperationCompleted(object arg) {
			if ((this.PumpDBCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// With no result to carry, the event uses the plain AsyncCompletedEventArgs, and
				// invokeArgs.Results is never read.
				this.PumpDBCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Takes no arguments: whatever identifies the user goes in the UserLoginInfoHeaderValue
        /// header, and the AuthInfoHeaderValue member is refreshed from the reply.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/Login", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public bool Login(out User outUser) {
			// An empty argument array still yields a wrapped request element; the reply holds the
			// boolean outcome at slot 0 and the User at slot 1.
			object[] results = Invoke("Login", new object[] {});
			// The User is assigned before the boolean is returned, so the caller gets whatever the
			// reply's second slot holds, null included, whatever the outcome.
			outUser = ((User)(results[1]));
			return ((bool)(results[0]));
		}
		
		public System.IAsyncResult BeginLogin(System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("Login", new object[] {}, callback, asyncState);
		}
		
		/// <summary>
		/// Reads the same two reply slots as Login, so the async path delivers both the outcome and
		/// the User.
		/// </summary>
		public bool EndLogin(System.IAsyncResult asyncResult, out User outUser) {
			object[] results = EndInvoke(asyncResult);
			outUser = ((User)(results[1]));
			return ((bool)(results[0]));
		}
		public void LoginAsync() {
			this.LoginAsync(null);
		}
		
		/// <summary>
		/// The event-based form still relies on the header members set on this instance before the
		/// call is queued.
		/// </summary>
		public void LoginAsync(object userState) {
			if ((this.LoginOperationCompleted == null)) {
				this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
			}
			this.InvokeAsync("Login", new object[] {}, this.LoginOperationCompleted, userState);
		}
		
		private void OnLoginOperationCompleted(object arg) {
			if ((this.LoginCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends a name, a description and a parent folder ID, and gets back an integer result.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/CreateFolder", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public int CreateFolder(string inName, string inDesc, int inParentID) {
			object[] results = Invoke("CreateFolder", new object[] {
						inName,
						inDesc,
						inParentID});
			// The integer in slot 0 is unboxed as is; this side does not check or interpret it.
			return ((int)(results[0]));
		}
		
		public System.IAsyncResult BeginCreateFolder(string inName, string inDesc, int inParentID, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("CreateFolder", new object[] {
						inName,
						inDesc,
						inParentID}, callback, asyncState);
		}
		
		public int EndCreateFolder(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		public void CreateFolderAsync(string inName, string inDesc, int inParentID) {
			this.CreateFolderAsync(inName, inDesc, inParentID, null);
		}
		
		public void CreateFolderAsync(string inName, string inDesc, int inParentID, object userState) {
			if ((this.CreateFolderOperationCompleted == null)) {
				this.CreateFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFolderOperationCompleted);
			}
			this.InvokeAsync("CreateFolder", new object[] {
						inName,
						inDesc,
						inParentID}, this.CreateFolderOperationCompleted, userState);
		}
		
		private void OnCreateFolderOperationCompleted(object arg) {
			if ((this.CreateFolderCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.CreateFolderCompleted(this, new CreateFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
        /// <summary>
        /// Sends the folder ID and new name, and gets back a boolean result.
        /// </summary>
        [SoapDocumentMethod("http://lorbenix.net/STG_WebServices/SetFolderName", RequestNamespace = "http://lorbenix.net/STG_WebServices", ResponseNamespace = "http://lorbenix.net/STG_WebServices", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
        public bool SetFolderName(int inFolderID, string inName) {
			object[] results = Invoke("SetFolderName", new object[] {
						inFolderID,
						inName});
			// A reply without a boolean in slot 0 makes this unboxing cast throw rather than
			// return false.
			return ((bool)(results[0]));
		}
		
		public System.IAsyncResult BeginSetFolderName(int inFolderID, string inName, System.AsyncCallback callback, object asyncState) {
			return BeginInvoke("SetFolderName", new object[] {
						inFolderID,
						inName}, callback, asyncState);
		}
		
		public bool EndSetFolderName(System.IAsyncResult asyncResult) {
			object[] results = EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		public void SetFolderNameAsync(int inFolderID, string inName) {
			this.SetFolderNameAsync(inFolderID, inName, null);
		}

		/// <summary>
		/// Builds and caches the completion delegate from OnSetFolderNameOperationCompleted on
		/// first use, then queues the request with the folder ID ahead of the name.
		/// </summary>
		public void SetFolderNameAsync(int inFolderID, string inName, object userState) {
			if ((this.SetFolderNameOperationCompleted == null)) {
				this.SetFolderNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFolderNameOperationCompleted);
			}
			this.InvokeAsync("SetFolderName", new object[] {
						inFolderID,
						inName}, this.SetFolderNameOperationCompleted, userState);
		}
    }
}
