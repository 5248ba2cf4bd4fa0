namespace SurveyToGo.WebServices.Services.Payments
{

	using System.Diagnostics;
	using System.Web.Services;
	using System.ComponentModel;
	using System.Web.Services.Protocols;
	using System;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="WSPaymentsSoap", Namespace="http://STG_WebServices/")]
	public class WSPayments : System.Web.Services.Protocols.SoapHttpClientProtocol
	{

		private UserLoginInfoHeader userLoginInfoHeaderValueField;

		private AuthInfoHeader authInfoHeaderValueField;

		private System.Threading.SendOrPostCallback EditPaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback AddPaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback DeletePaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback AttachSurveyToExistingPaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback PostPaymentManualOperationCompleted;

		private System.Threading.SendOrPostCallback GetOrgPaymentInfosOperationCompleted;

		private System.Threading.SendOrPostCallback GetSurveyPaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback GetSurveysByPaymentInfoOperationCompleted;

		private System.Threading.SendOrPostCallback GetMonthlyPaymentByUserIdOperationCompleted;

		private System.Threading.SendOrPostCallback GetMonthlyPaymentByUserIdsOperationCompleted;

		private System.Threading.SendOrPostCallback GetPaymentForSurveyPerUserOperationCompleted;

		private System.Threading.SendOrPostCallback GetMonthlyPaymentsForOrgPerUserReportOperationCompleted;

		private bool useDefaultCredentialsSetExplicitly;

		public WSPayments()
		{
			this.Url = "http://localhost/stg_ws_Db/wspayments.asmx";
			if ((this.IsLocalFileSystemWebService(this.Url) == true))
			{
				this.UseDefaultCredentials = true;
				this.useDefaultCredentialsSetExplicitly = false;
			}
			else
			{
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public UserLoginInfoHeader UserLoginInfoHeaderValue
		{
			get
			{
				return this.userLoginInfoHeaderValueField;
			}
			set
			{
				this.userLoginInfoHeaderValueField = value;
			}
		}

		public AuthInfoHeader AuthInfoHeaderValue
		{
			get
			{
				return this.authInfoHeaderValueField;
			}
			set
			{
				this.authInfoHeaderValueField = value;
			}
		}

		public new string Url
		{
			get
			{
				return base.Url;
			}
			set
			{
				if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
							&& (this.useDefaultCredentialsSetExplicitly == false)) 
							&& (this.IsLocalFileSystemWebService(value) == false)))
				{
					base.UseDefaultCredentials = false;
				}
				base.Url = value;
			}
		}

		public new bool UseDefaultCredentials
		{
			get
			{
				return base.UseDefaultCredentials;
			}
			set
			{
				base.UseDefaultCredentials = value;
				this.useDefaultCredentialsSetExplicitly = true;
			}
		}

		public event EditPaymentInfoCompletedEventHandler EditPaymentInfoCompleted;

		public event AddPaymentInfoCompletedEventHandler AddPaymentInfoCompleted;

		public event DeletePaymentInfoCompletedEventHandler DeletePaymentInfoCompleted;

		public event AttachSurveyToExistingPaymentInfoCompletedEventHandler AttachSurveyToExistingPaymentInfoCompleted;

		public event PostPaymentManualCompletedEventHandler PostPaymentManualCompleted;

		public event GetOrgPaymentInfosCompletedEventHandler GetOrgPaymentInfosCompleted;

		public event GetSurveyPaymentInfoCompletedEventHandler GetSurveyPaymentInfoCompleted;

		public event GetSurveysByPaymentInfoCompletedEventHandler GetSurveysByPaymentInfoCompleted;

		public event GetMonthlyPaymentByUserIdCompletedEventHandler GetMonthlyPaymentByUserIdCompleted;

		public event GetMonthlyPaymentByUserIdsCompletedEventHandler GetMonthlyPaymentByUserIdsCompleted;

		public event GetPaymentForSurveyPerUserCompletedEventHandler GetPaymentForSurveyPerUserCompleted;

		public event GetMonthlyPaymentsForOrgPerUserReportCompletedEventHandler GetMonthlyPaymentsForOrgPerUserReportCompleted;

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/EditPaymentInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public bool EditPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			object[] results = this.Invoke("EditPaymentInfo", new object[] {
						inPaymentInfo});
			outPaymentInfo = ((PaymentInfoWire)(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public System.IAsyncResult BeginEditPaymentInfo(PaymentInfoWire inPaymentInfo, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("EditPaymentInfo", new object[] {
						inPaymentInfo}, callback, asyncState);
		}

		public bool EndEditPaymentInfo(System.IAsyncResult asyncResult, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outPaymentInfo = ((PaymentInfoWire)(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public void EditPaymentInfoAsync(PaymentInfoWire inPaymentInfo)
		{
			this.EditPaymentInfoAsync(inPaymentInfo, null);
		}

		public void EditPaymentInfoAsync(PaymentInfoWire inPaymentInfo, object userState)
		{
			if ((this.EditPaymentInfoOperationCompleted == null))
			{
				this.EditPaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditPaymentInfoOperationCompleted);
			}
			this.InvokeAsync("EditPaymentInfo", new object[] {
						inPaymentInfo}, this.EditPaymentInfoOperationCompleted, userState);
		}

		private void OnEditPaymentInfoOperationCompleted(object arg)
		{
			if ((this.EditPaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.EditPaymentInfoCompleted(this, new EditPaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddPaymentInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public bool AddPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			object[] results = this.Invoke("AddPaymentInfo", new object[] {
						inPaymentInfo});
			outPaymentInfo = ((PaymentInfoWire)(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public System.IAsyncResult BeginAddPaymentInfo(PaymentInfoWire inPaymentInfo, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("AddPaymentInfo", new object[] {
						inPaymentInfo}, callback, asyncState);
		}

		public bool EndAddPaymentInfo(System.IAsyncResult asyncResult, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outPaymentInfo = ((PaymentInfoWire)(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public void AddPaymentInfoAsync(PaymentInfoWire inPaymentInfo)
		{
			this.AddPaymentInfoAsync(inPaymentInfo, null);
		}

		public void AddPaymentInfoAsync(PaymentInfoWire inPaymentInfo, object userState)
		{
			if ((this.AddPaymentInfoOperationCompleted == null))
			{
				this.AddPaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPaymentInfoOperationCompleted);
			}
			this.InvokeAsync("AddPaymentInfo", new object[] {
						inPaymentInfo}, this.AddPaymentInfoOperationCompleted, userState);
		}

		private void OnAddPaymentInfoOperationCompleted(object arg)
		{
			if ((this.AddPaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.AddPaymentInfoCompleted(this, new AddPaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/DeletePaymentInfo", RequestNamespace = "http://STG_WebServices/", ResponseNamespace = "http://STG_WebServices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public bool DeletePaymentInfo(int inPaymentInfoID, out string outErrors)
		{
            object[] results = this.Invoke("DeletePaymentInfo", new object[] { inPaymentInfoID });
			outErrors = ((string)(results[1]));
			return ((bool)(results[0]));
		}

		public System.IAsyncResult BeginDeletePaymentInfo(int inPaymentInfoID, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("DeletePaymentInfo", new object[] {
						inPaymentInfoID}, callback, asyncState);
		}

		public bool EndDeletePaymentInfo(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((bool)(results[0]));
		}

		public void DeletePaymentInfoAsync(int inPaymentInfoID)
		{
			this.DeletePaymentInfoAsync(inPaymentInfoID, null);
		}

		public void DeletePaymentInfoAsync(int inPaymentInfoID, object userState)
		{
			if ((this.DeletePaymentInfoOperationCompleted == null))
			{
				this.DeletePaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePaymentInfoOperationCompleted);
			}
			this.InvokeAsync("DeletePaymentInfo", new object[] {
						inPaymentInfoID}, this.DeletePaymentInfoOperationCompleted, userState);
		}

		private void OnDeletePaymentInfoOperationCompleted(object arg)
		{
			if ((this.DeletePaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.DeletePaymentInfoCompleted(this, new DeletePaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AttachSurveyToExistingPaymentInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public bool AttachSurveyToExistingPaymentInfo(System.Guid inSurveyID, int inPaymentInfoID, out string outErrors)
		{
			object[] results = this.Invoke("AttachSurveyToExistingPaymentInfo", new object[] {
						inSurveyID,
						inPaymentInfoID});
			outErrors = ((string)(results[1]));
			return ((bool)(results[0]));
		}

		public System.IAsyncResult BeginAttachSurveyToExistingPaymentInfo(System.Guid inSurveyID, int inPaymentInfoID, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("AttachSurveyToExistingPaymentInfo", new object[] {
						inSurveyID,
						inPaymentInfoID}, callback, asyncState);
		}

		public bool EndAttachSurveyToExistingPaymentInfo(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((bool)(results[0]));
		}

		public void AttachSurveyToExistingPaymentInfoAsync(System.Guid inSurveyID, int inPaymentInfoID)
		{
			this.AttachSurveyToExistingPaymentInfoAsync(inSurveyID, inPaymentInfoID, null);
		}

		public void AttachSurveyToExistingPaymentInfoAsync(System.Guid inSurveyID, int inPaymentInfoID, object userState)
		{
			if ((this.AttachSurveyToExistingPaymentInfoOperationCompleted == null))
			{
				this.AttachSurveyToExistingPaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachSurveyToExistingPaymentInfoOperationCompleted);
			}
			this.InvokeAsync("AttachSurveyToExistingPaymentInfo", new object[] {
						inSurveyID,
						inPaymentInfoID}, this.AttachSurveyToExistingPaymentInfoOperationCompleted, userState);
		}

		private void OnAttachSurveyToExistingPaymentInfoOperationCompleted(object arg)
		{
			if ((this.AttachSurveyToExistingPaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.AttachSurveyToExistingPaymentInfoCompleted(this, new AttachSurveyToExistingPaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/PostPaymentManual", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public bool PostPaymentManual(PaymentDataWire[] inPDataObject, out PaymentDataWire[] outPDataObject, out string outErrors)
		{
			object[] results = this.Invoke("PostPaymentManual", new object[] {
						inPDataObject});
			outPDataObject = ((PaymentDataWire[])(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public System.IAsyncResult BeginPostPaymentManual(PaymentDataWire[] inPDataObject, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("PostPaymentManual", new object[] {
						inPDataObject}, callback, asyncState);
		}

		public bool EndPostPaymentManual(System.IAsyncResult asyncResult, out PaymentDataWire[] outPDataObject, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outPDataObject = ((PaymentDataWire[])(results[1]));
			outErrors = ((string)(results[2]));
			return ((bool)(results[0]));
		}

		public void PostPaymentManualAsync(PaymentDataWire[] inPDataObject)
		{
			this.PostPaymentManualAsync(inPDataObject, null);
		}

		public void PostPaymentManualAsync(PaymentDataWire[] inPDataObject, object userState)
		{
			if ((this.PostPaymentManualOperationCompleted == null))
			{
				this.PostPaymentManualOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostPaymentManualOperationCompleted);
			}
			this.InvokeAsync("PostPaymentManual", new object[] {
						inPDataObject}, this.PostPaymentManualOperationCompleted, userState);
		}

		private void OnPostPaymentManualOperationCompleted(object arg)
		{
			if ((this.PostPaymentManualCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.PostPaymentManualCompleted(this, new PostPaymentManualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetOrgPaymentInfos", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentInfoWire[] GetOrgPaymentInfos(out string outErrors)
		{
			object[] results = this.Invoke("GetOrgPaymentInfos", new object[0]);
			outErrors = ((string)(results[1]));
			return ((PaymentInfoWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetOrgPaymentInfos(System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetOrgPaymentInfos", new object[0], callback, asyncState);
		}

		public PaymentInfoWire[] EndGetOrgPaymentInfos(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentInfoWire[])(results[0]));
		}

		public void GetOrgPaymentInfosAsync()
		{
			this.GetOrgPaymentInfosAsync(null);
		}

		public void GetOrgPaymentInfosAsync(object userState)
		{
			if ((this.GetOrgPaymentInfosOperationCompleted == null))
			{
				this.GetOrgPaymentInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgPaymentInfosOperationCompleted);
			}
			this.InvokeAsync("GetOrgPaymentInfos", new object[0], this.GetOrgPaymentInfosOperationCompleted, userState);
		}

		private void OnGetOrgPaymentInfosOperationCompleted(object arg)
		{
			if ((this.GetOrgPaymentInfosCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetOrgPaymentInfosCompleted(this, new GetOrgPaymentInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyPaymentInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentInfoWire GetSurveyPaymentInfo(System.Guid inSurveyId, out string outErrors)
		{
			object[] results = this.Invoke("GetSurveyPaymentInfo", new object[] {
						inSurveyId});
			outErrors = ((string)(results[1]));
			return ((PaymentInfoWire)(results[0]));
		}

		public System.IAsyncResult BeginGetSurveyPaymentInfo(System.Guid inSurveyId, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetSurveyPaymentInfo", new object[] {
						inSurveyId}, callback, asyncState);
		}

		public PaymentInfoWire EndGetSurveyPaymentInfo(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentInfoWire)(results[0]));
		}

		public void GetSurveyPaymentInfoAsync(System.Guid inSurveyId)
		{
			this.GetSurveyPaymentInfoAsync(inSurveyId, null);
		}

		public void GetSurveyPaymentInfoAsync(System.Guid inSurveyId, object userState)
		{
			if ((this.GetSurveyPaymentInfoOperationCompleted == null))
			{
				this.GetSurveyPaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyPaymentInfoOperationCompleted);
			}
			this.InvokeAsync("GetSurveyPaymentInfo", new object[] {
						inSurveyId}, this.GetSurveyPaymentInfoOperationCompleted, userState);
		}

		private void OnGetSurveyPaymentInfoOperationCompleted(object arg)
		{
			if ((this.GetSurveyPaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSurveyPaymentInfoCompleted(this, new GetSurveyPaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveysByPaymentInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public SurveyDetailsForPaymentsWire[] GetSurveysByPaymentInfo(int inPaymentInfoID, out string outErrors)
		{
			object[] results = this.Invoke("GetSurveysByPaymentInfo", new object[] {
						inPaymentInfoID});
			outErrors = ((string)(results[1]));
			return ((SurveyDetailsForPaymentsWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetSurveysByPaymentInfo(int inPaymentInfoID, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetSurveysByPaymentInfo", new object[] {
						inPaymentInfoID}, callback, asyncState);
		}

		public SurveyDetailsForPaymentsWire[] EndGetSurveysByPaymentInfo(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((SurveyDetailsForPaymentsWire[])(results[0]));
		}

		public void GetSurveysByPaymentInfoAsync(int inPaymentInfoID)
		{
			this.GetSurveysByPaymentInfoAsync(inPaymentInfoID, null);
		}

		public void GetSurveysByPaymentInfoAsync(int inPaymentInfoID, object userState)
		{
			if ((this.GetSurveysByPaymentInfoOperationCompleted == null))
			{
				this.GetSurveysByPaymentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveysByPaymentInfoOperationCompleted);
			}
			this.InvokeAsync("GetSurveysByPaymentInfo", new object[] {
						inPaymentInfoID}, this.GetSurveysByPaymentInfoOperationCompleted, userState);
		}

		private void OnGetSurveysByPaymentInfoOperationCompleted(object arg)
		{
			if ((this.GetSurveysByPaymentInfoCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetSurveysByPaymentInfoCompleted(this, new GetSurveysByPaymentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetMonthlyPaymentByUserId", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserId(string inUserID, int inMonth, int inYear, out string outErrors)
		{
			object[] results = this.Invoke("GetMonthlyPaymentByUserId", new object[] {
						inUserID,
						inMonth,
						inYear});
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetMonthlyPaymentByUserId(string inUserID, int inMonth, int inYear, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetMonthlyPaymentByUserId", new object[] {
						inUserID,
						inMonth,
						inYear}, callback, asyncState);
		}

		public PaymentDataReportWire[] EndGetMonthlyPaymentByUserId(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public void GetMonthlyPaymentByUserIdAsync(string inUserID, int inMonth, int inYear)
		{
			this.GetMonthlyPaymentByUserIdAsync(inUserID, inMonth, inYear, null);
		}

		public void GetMonthlyPaymentByUserIdAsync(string inUserID, int inMonth, int inYear, object userState)
		{
			if ((this.GetMonthlyPaymentByUserIdOperationCompleted == null))
			{
				this.GetMonthlyPaymentByUserIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMonthlyPaymentByUserIdOperationCompleted);
			}
			this.InvokeAsync("GetMonthlyPaymentByUserId", new object[] {
						inUserID,
						inMonth,
						inYear}, this.GetMonthlyPaymentByUserIdOperationCompleted, userState);
		}

		private void OnGetMonthlyPaymentByUserIdOperationCompleted(object arg)
		{
			if ((this.GetMonthlyPaymentByUserIdCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetMonthlyPaymentByUserIdCompleted(this, new GetMonthlyPaymentByUserIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetMonthlyPaymentByUserIds", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserIds(string[] inUserIDs, int inMonth, int inYear, out string outErrors)
		{
			object[] results = this.Invoke("GetMonthlyPaymentByUserIds", new object[] {
						inUserIDs,
						inMonth,
						inYear});
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetMonthlyPaymentByUserIds(string[] inUserIDs, int inMonth, int inYear, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetMonthlyPaymentByUserIds", new object[] {
						inUserIDs,
						inMonth,
						inYear}, callback, asyncState);
		}

		public PaymentDataReportWire[] EndGetMonthlyPaymentByUserIds(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public void GetMonthlyPaymentByUserIdsAsync(string[] inUserIDs, int inMonth, int inYear)
		{
			this.GetMonthlyPaymentByUserIdsAsync(inUserIDs, inMonth, inYear, null);
		}

		public void GetMonthlyPaymentByUserIdsAsync(string[] inUserIDs, int inMonth, int inYear, object userState)
		{
			if ((this.GetMonthlyPaymentByUserIdsOperationCompleted == null))
			{
				this.GetMonthlyPaymentByUserIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMonthlyPaymentByUserIdsOperationCompleted);
			}
			this.InvokeAsync("GetMonthlyPaymentByUserIds", new object[] {
						inUserIDs,
						inMonth,
						inYear}, this.GetMonthlyPaymentByUserIdsOperationCompleted, userState);
		}

		private void OnGetMonthlyPaymentByUserIdsOperationCompleted(object arg)
		{
			if ((this.GetMonthlyPaymentByUserIdsCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetMonthlyPaymentByUserIdsCompleted(this, new GetMonthlyPaymentByUserIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetPaymentForSurveyPerUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentDataReportWire[] GetPaymentForSurveyPerUser(System.Guid inSurveyID, System.DateTime inFrom, System.DateTime inTo, bool inFilterByDate, out string outErrors)
		{
			object[] results = this.Invoke("GetPaymentForSurveyPerUser", new object[] {
						inSurveyID,
						inFrom,
						inTo,
						inFilterByDate});
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetPaymentForSurveyPerUser(System.Guid inSurveyID, System.DateTime inFrom, System.DateTime inTo, bool inFilterByDate, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetPaymentForSurveyPerUser", new object[] {
						inSurveyID,
						inFrom,
						inTo,
						inFilterByDate}, callback, asyncState);
		}

		public PaymentDataReportWire[] EndGetPaymentForSurveyPerUser(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public void GetPaymentForSurveyPerUserAsync(System.Guid inSurveyID, System.DateTime inFrom, System.DateTime inTo, bool inFilterByDate)
		{
			this.GetPaymentForSurveyPerUserAsync(inSurveyID, inFrom, inTo, inFilterByDate, null);
		}

		public void GetPaymentForSurveyPerUserAsync(System.Guid inSurveyID, System.DateTime inFrom, System.DateTime inTo, bool inFilterByDate, object userState)
		{
			if ((this.GetPaymentForSurveyPerUserOperationCompleted == null))
			{
				this.GetPaymentForSurveyPerUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPaymentForSurveyPerUserOperationCompleted);
			}
			this.InvokeAsync("GetPaymentForSurveyPerUser", new object[] {
						inSurveyID,
						inFrom,
						inTo,
						inFilterByDate}, this.GetPaymentForSurveyPerUserOperationCompleted, userState);
		}

		private void OnGetPaymentForSurveyPerUserOperationCompleted(object arg)
		{
			if ((this.GetPaymentForSurveyPerUserCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetPaymentForSurveyPerUserCompleted(this, new GetPaymentForSurveyPerUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetMonthlyPaymentsForOrgPerUserReport", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, out string outErrors)
		{
			object[] results = this.Invoke("GetMonthlyPaymentsForOrgPerUserReport", new object[] {
						inMonth,
						inYear});
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public System.IAsyncResult BeginGetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, System.AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("GetMonthlyPaymentsForOrgPerUserReport", new object[] {
						inMonth,
						inYear}, callback, asyncState);
		}

		public PaymentDataReportWire[] EndGetMonthlyPaymentsForOrgPerUserReport(System.IAsyncResult asyncResult, out string outErrors)
		{
			object[] results = this.EndInvoke(asyncResult);
			outErrors = ((string)(results[1]));
			return ((PaymentDataReportWire[])(results[0]));
		}

		public void GetMonthlyPaymentsForOrgPerUserReportAsync(int inMonth, int inYear)
		{
			this.GetMonthlyPaymentsForOrgPerUserReportAsync(inMonth, inYear, null);
		}

		public void GetMonthlyPaymentsForOrgPerUserReportAsync(int inMonth, int inYear, object userState)
		{
			if ((this.GetMonthlyPaymentsForOrgPerUserReportOperationCompleted == null))
			{
				this.GetMonthlyPaymentsForOrgPerUserReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMonthlyPaymentsForOrgPerUserReportOperationCompleted);
			}
			this.InvokeAsync("GetMonthlyPaymentsForOrgPerUserReport", new object[] {
						inMonth,
						inYear}, this.GetMonthlyPaymentsForOrgPerUserReportOperationCompleted, userState);
		}

		private void OnGetMonthlyPaymentsForOrgPerUserReportOperationCompleted(object arg)
		{
			if ((this.GetMonthlyPaymentsForOrgPerUserReportCompleted != null))
			{
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.GetMonthlyPaymentsForOrgPerUserReportCompleted(this, new GetMonthlyPaymentsForOrgPerUserReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		public new void CancelAsync(object userState)
		{
			base.CancelAsync(userState);
		}

		private bool IsLocalFileSystemWebService(string url)
		{
			if (((url == null) 
						|| (url == string.Empty)))
			{
				return false;
			}
			System.Uri wsUri = new System.Uri(url);
			if (((wsUri.Port >= 1024) 
						&& (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
			{
				return true;
			}
			return false;
		}
	}
}
