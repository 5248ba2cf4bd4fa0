namespace SurveyToGo.WebServices.Services.TaskMng {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskFilterWire {
        
        private eTaskFilterMask maskField;

        private int[] iDsField;

        private int[] subjectIDsField;

        private int[] batchIDsField;

        private int[] statusesField;
        
        private int[] typesField;

        private string[] usersField;

        private System.DateTime completeDateStartField;

        private System.DateTime completeDateEndField;

        private System.DateTime dueDateStartField;

        private System.DateTime dueDateEndField;

        private int[] roundIDsField;

        private string[] extRefNumsField;

        private int[] locationStoreIDsField;

        private int[] locationIDsField;

        private System.Guid[] surveyIDsField;

        private int[] extRefIDsField;
        
        /// <remarks/>
        public eTaskFilterMask Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        /// <remarks/>
        public int[] IDs {
            get {
                return this.iDsField;
            }
            set {
                this.iDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] SubjectIDs {
            get {
                return this.subjectIDsField;
            }
            set {
                this.subjectIDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] BatchIDs {
            get {
                return this.batchIDsField;
            }
            set {
                this.batchIDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] Statuses {
            get {
                return this.statusesField;
            }
            set {
                this.statusesField = value;
            }
        }
        
        /// <remarks/>
        public int[] Types {
            get {
                return this.typesField;
            }
            set {
                this.typesField = value;
            }
        }
        
        /// <remarks/>
        public string[] Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CompleteDateStart {
            get {
                return this.completeDateStartField;
            }
            set {
                this.completeDateStartField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CompleteDateEnd {
            get {
                return this.completeDateEndField;
            }
            set {
                this.completeDateEndField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DueDateStart {
            get {
                return this.dueDateStartField;
            }
            set {
                this.dueDateStartField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DueDateEnd {
            get {
                return this.dueDateEndField;
            }
            set {
                this.dueDateEndField = value;
            }
        }
        
        /// <remarks/>
        public int[] RoundIDs {
            get {
                return this.roundIDsField;
            }
            set {
                this.roundIDsField = value;
            }
        }
        
        /// <remarks/>
        public string[] ExtRefNums {
            get {
                return this.extRefNumsField;
            }
            set {
                this.extRefNumsField = value;
            }
        }
        
        /// <remarks/>
        public int[] LocationStoreIDs {
            get {
                return this.locationStoreIDsField;
            }
            set {
                this.locationStoreIDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] LocationIDs {
            get {
                return this.locationIDsField;
            }
            set {
                this.locationIDsField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid[] SurveyIDs {
            get {
                return this.surveyIDsField;
            }
            set {
                this.surveyIDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] ExtRefIDs {
            get {
                return this.extRefIDsField;
            }
            set {
                this.extRefIDsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskBatchFilterWire {
        
        private eTaskBatchFilterMask maskField;

        private int[] batchIDsField;

        private int[] statusesField;

        private string[] usersField;

        private System.DateTime completeDateStartField;

        private System.DateTime completeDateEndField;

        private System.DateTime createDateStartField;

        private System.DateTime createDateEndField;

        private string[] namesField;

        private string[] extRefNumsField;

        private int[] locationStoreIDsField;
        
        /// <remarks/>
        public eTaskBatchFilterMask Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        /// <remarks/>
        public int[] BatchIDs {
            get {
                return this.batchIDsField;
            }
            set {
                this.batchIDsField = value;
            }
        }
        
        /// <remarks/>
        public int[] Statuses {
            get {
                return this.statusesField;
            }
            set {
                this.statusesField = value;
            }
        }
        
        /// <remarks/>
        public string[] Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CompleteDateStart {
            get {
                return this.completeDateStartField;
            }
            set {
                this.completeDateStartField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CompleteDateEnd {
            get {
                return this.completeDateEndField;
            }
            set {
                this.completeDateEndField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDateStart {
            get {
                return this.createDateStartField;
            }
            set {
                this.createDateStartField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreateDateEnd {
            get {
                return this.createDateEndField;
            }
            set {
                this.createDateEndField = value;
            }
        }
        
        /// <remarks/>
        public string[] Names {
            get {
                return this.namesField;
            }
            set {
                this.namesField = value;
            }
        }
        
        /// <remarks/>
        public string[] ExtRefNums {
            get {
                return this.extRefNumsField;
            }
            set {
                this.extRefNumsField = value;
            }
        }
        
        /// <remarks/>
        public int[] LocationStoreIDs {
            get {
                return this.locationStoreIDsField;
            }
            set {
                this.locationStoreIDsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://STG_WebServices/", IsNullable=false)]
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
        
        /// <remarks/>
        public string Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public string ExtRefNum {
            get {
                return this.extRefNumField;
            }
            set {
                this.extRefNumField = value;
            }
        }

        /// <remarks/>
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
        
        /// <remarks/>
        public eAuthClientType ClientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        /// <remarks/>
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

namespace SurveyToGo.WebServices.Services.Payments {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <summary>
    /// Represents the user info stored in the SOAP header (for ease of transfer)
    /// </summary>
    public class UserInfo {

        // Public Member variable
        //  - provided so external code can get at it if needed.
        public UserLoginInfoHeader UserInfoHeader {
            get { return mUserInfo; }
            set { mUserInfo = value; }
        }

        public string Organization {
            get { return mUserInfo.Organization; }
            set { mUserInfo.Organization = value; }
        }
        public string UserName {
            get { return mUserInfo.UserName; }
            set { mUserInfo.UserName = value; }
        }
        public string Password {
            get { return mUserInfo.Password; }
            set { mUserInfo.Password = value; }
        }
        public string ExtRefNum {
            get { return mUserInfo.ExtRefNum; }
            set { mUserInfo.ExtRefNum = value; }
        }
        /// <summary>
        /// Implement Protected data member to contain our user login header
        /// </summary>
        protected UserLoginInfoHeader mUserInfo = new UserLoginInfoHeader();


        /// <summary>
        /// Explicit constructor to default all values
        /// </summary>
        public UserInfo (string inOrganization, string inUserName, string inPassword, string inExtRefNum) {
            Organization    = inOrganization;
            UserName        = inUserName;
            Password        = inPassword;
            ExtRefNum       = inExtRefNum;
        }

        /// <summary>
        /// DEFAULT constructor.
        /// </summary>
        public UserInfo() {
            ;           // no code necessary
        }
    }
}
namespace SurveyToGo.WebServices.Services.STGSubjStore {
    /// <summary>
    /// Represents the user info stored in the SOAP header (for ease of transfer)
    /// </summary>
    public class UserInfo {

        // Public Member variable
        //  - provided so external code can get at it if needed.
        public UserLoginInfoHeader UserInfoHeader {
            get { return mUserInfo; }
            set { mUserInfo = value; }
        }

        public string Organization {
            get { return mUserInfo.Organization; }
            set { mUserInfo.Organization = value; }
        }
        public string UserName {
            get { return mUserInfo.UserName; }
            set { mUserInfo.UserName = value; }
        }
        public string Password {
            get { return mUserInfo.Password; }
            set { mUserInfo.Password = value; }
        }
        public string ExtRefNum {
            get { return mUserInfo.ExtRefNum; }
            set { mUserInfo.ExtRefNum = value; }
        }
        /// <summary>
        /// Implement Protected data member to contain our user login header
        /// </summary>
        protected UserLoginInfoHeader mUserInfo = new UserLoginInfoHeader();


        /// <summary>
        /// Explicit constructor to default all values
        /// </summary>
        public UserInfo(string inOrganization, string inUserName, string inPassword, string inExtRefNum) {
            Organization = inOrganization;
            UserName = inUserName;
            Password = inPassword;
            ExtRefNum = inExtRefNum;
        }

        /// <summary>
        /// DEFAULT constructor.
        /// </summary>
        public UserInfo() {
            ;           // no code necessary
        }
    }
}
namespace SurveyToGo.WebServices {
    using System.Web.Services.Protocols;


    /// <summary>
    /// Interface for common functionality needed for web service "helper"
    /// classes - the helpers keep complexity away from the client.
    /// </summary>
    public interface IWSKeeper {
        /// <summary>
        /// Property to get the instance of the service
        /// </summary>
        SoapHttpClientProtocol Service { get; set; }
        /// <summary>
        /// Property to get the user info header.
        /// </summary>
        object UserInfo { get; set; }
        /// <summary>
        /// Function to tell us if it is time to build a new service.
        /// </summary>
        bool ShouldInit();
    }



}
namespace SurveyToGo.WebServices {

    public interface IWSSettings {
        string URLBase            { get; }
        string Proxy              { get; }
        bool UseIE                { get; }
        bool UseUserDefinedCredentials { get; }
        bool UseDefaultTimeouts       { get; }
        int Timeout               { get; }

        bool UseUserDefinedProxyCredentials { get; }
        string CredUser            { get; }
        string CredPassword        { get; }
        string CredDomain          { get; }

        string ProxyCredUser       { get; }
        string ProxyCredPassword   { get; }
        string ProxyCredDomain     { get; }
    }
}
namespace SurveyToGo.WebServices.Services.ActiveMng {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void AddActiveCompletedEventHandler(object sender, AddActiveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ChangeActiveCompletedEventHandler(object sender, ChangeActiveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetAcitveCompletedEventHandler(object sender, GetAcitveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetAvailableProvidersCompletedEventHandler(object sender, GetAvailableProvidersCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void RemoveActiveCompletedEventHandler(object sender, RemoveActiveCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://STG_WebServices/")]
    public enum eServerSideDllType {
        
        /// <remarks/>
        essdtSubjectStore,
        
        /// <remarks/>
        essdtNotifier,
        
        /// <remarks/>
        essdtDataFormatter,
        
        /// <remarks/>
        essdtTriggerHandler,
        
        /// <remarks/>
        essdtLast,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://STG_WebServices/")]
    public enum eAuthClientType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Designer,
        
        /// <remarks/>
        STGCI,
        
        /// <remarks/>
        PCSurveyor,
        
        /// <remarks/>
        PCReviewer,
        
        /// <remarks/>
        WebClient,
        
        /// <remarks/>
        PDAClient,
        
        /// <remarks/>
        Last
    }
}
namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public enum eAuthClientType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Designer,
        
        /// <remarks/>
        STGCI,
        
        /// <remarks/>
        PCSurveyor,
        
        /// <remarks/>
        PCReviewer,
        
        /// <remarks/>
        WebClient,
        
        /// <remarks/>
        PDAClient,
        /// <remarks/>
        OC,
        /// <remarks/>
        Exporter,
        /// <remarks/>
        Last,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public enum eExtraColNames {
        
        /// <remarks/>
        STG_Ticket,
        
        /// <remarks/>
        STG_Assigned,
        
        /// <remarks/>
        STG_Notifys,
        
        /// <remarks/>
        STG_Date,
        
        /// <remarks/>
        STG_Status,
        
        /// <remarks/>
        STG_MailOpen,
        
        /// <remarks/>
        MailNotifSuccess,
        
        /// <remarks/>
        MailNotifError,
        
        /// <remarks/>
        Users_OrgName,
        
        /// <remarks/>
        Users_UserName,
        
        /// <remarks/>
        Users_HashedPassword,
        
        /// <remarks/>
        Users_OrgID,
        
        /// <remarks/>
        Users_UserID,
        
        /// <remarks/>
        Users_OrgPropsFlags,
        
        /// <remarks/>
        Users_OrgPropsRights,
        
        /// <remarks/>
        STG_Sent,
        
        /// <remarks/>
        STG_LINK,
        
        /// <remarks/>
        STGLinkStatus,
    }
}
namespace SurveyToGo.WebServices.Services.Billing {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public enum eAuthClientType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Designer,
        
        /// <remarks/>
        STGCI,
        
        /// <remarks/>
        PCSurveyor,
        
        /// <remarks/>
        PCReviewer,
        
        /// <remarks/>
        WebClient,
        
        /// <remarks/>
        PDAClient,
        
        /// <remarks/>
        OC,
        
        /// <remarks/>
        Last,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public enum eBillingAccountAction {
        
        /// <remarks/>
        TransactionRecieved,
        
        /// <remarks/>
        TransactionCancled,
        
        /// <remarks/>
        SurveyUsed,
        
        /// <remarks/>
        Bonus,
        
        /// <remarks/>
        LorbenixAdded,
        
        /// <remarks/>
        LorbenixRemoved,
        
        /// <remarks/>
        TransferedToOtherOrg,
        
        /// <remarks/>
        ReceivedFromOtherOrg,
        
        /// <remarks/>
        DuplicateSubject,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    [System.FlagsAttribute()]
    public enum ePackageTransactionFilterMask {
        
        /// <remarks/>
        OrgID = 1,
        
        /// <remarks/>
        PackageID = 2,
        
        /// <remarks/>
        Date = 4,
        
        /// <remarks/>
        Provider = 8,
        
        /// <remarks/>
        ExtRefNum = 16,
        
        /// <remarks/>
        UserID = 32,
        
        /// <remarks/>
        Status = 64,
    }
}
