namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class OrgPropsWire {
        
        private string orgIDField;
        
        private string contactUserNameField;
        
        private string contactEMailField;
        
        private string contactPhoneField;
        
        private string contactMobilePhoneField;
        
        private string contactAddressField;
        
        private string contactWebSiteField;
        
        private string contactFirstNameField;
        
        private string contactLastNameField;
        
        private string contactMiddleField;
        
        private string contactCompanyNameField;
        
        private string contactCountryField;
        
        private System.DateTime registeredDateField;
        
        private System.DateTime subscriptionStartedField;
        
        private System.DateTime subscriptionExpiresField;
        
        private int statusField;
        
        private int typeField;
        
        private int flagsField;
        
        private string sMSServiceProviderField;
        
        private string sMSServiceInfoField;
        
        private string parentUserField;
        
        private string orgEnglishNameField;
        
        private int pricingPlanField;
        
        private int orgRightsField;
        
        private string parentOrgField;
        
        private int thresholdField;
        
        private string howQuestionField;

        private string aLERT_MAIL_SERVERField;

        private string aLERT_MAIL_FROMField;

        private string aLERT_MAIL_FROM_DISPLAYField;

        private string aLERT_MAIL_USERField;

        private string aLERT_MAIL_PASSField;

        private string billingFNameField;

        private string billingLNameField;

        private string billingEmailField;

        private string billingPhoneField;

        private string billingMobileField;

        private string managmentFNameField;

        private string managmentLNameField;

        private string managmentEmailField;

        private string managmentPhoneField;

        private string managmentMobileField;

        private string technicalFNameField;

        private string technicalLNameField;

        private string technicalEmailField;

        private string technicalPhoneField;

        private string technicalMobileField;
        
        private string webReportsURLField;
        
        private string webReportsPathField;
        
        private string orgNameField;
        
        private string aLERT_REPLY_TOField;
        
        private int maxSizePerFileMBField;
        
        private int maxTotalStorageMBField;
        
        public string OrgID {
            get {
                return this.orgIDField;
            }
            set {
                this.orgIDField = value;
            }
        }
        
        public string ContactUserName {
            get {
                return this.contactUserNameField;
            }
            set {
                this.contactUserNameField = value;
            }
        }
        
        public string ContactEMail {
            get {
                return this.contactEMailField;
            }
            set {
                this.contactEMailField = value;
            }
        }
        
        public string ContactPhone {
            get {
                return this.contactPhoneField;
            }
            set {
                this.contactPhoneField = value;
            }
        }
        
        public string ContactMobilePhone {
            get {
                return this.contactMobilePhoneField;
            }
            set {
                this.contactMobilePhoneField = value;
            }
        }
        
        public string ContactAddress {
            get {
                return this.contactAddressField;
            }
            set {
                this.contactAddressField = value;
            }
        }
        
        public string ContactWebSite {
            get {
                return this.contactWebSiteField;
            }
            set {
                this.contactWebSiteField = value;
            }
        }
        
        public string ContactFirstName {
            get {
                return this.contactFirstNameField;
            }
            set {
                this.contactFirstNameField = value;
            }
        }
        
        public string ContactLastName {
            get {
                return this.contactLastNameField;
            }
            set {
                this.contactLastNameField = value;
            }
        }
        
        public string ContactMiddle {
            get {
                return this.contactMiddleField;
            }
            set {
                this.contactMiddleField = value;
            }
        }
        
        public string ContactCompanyName {
            get {
                return this.contactCompanyNameField;
            }
            set {
                this.contactCompanyNameField = value;
            }
        }
        
        public string ContactCountry {
            get {
                return this.contactCountryField;
            }
            set {
                this.contactCountryField = value;
            }
        }
        
        public System.DateTime RegisteredDate {
            get {
                return this.registeredDateField;
            }
            set {
                this.registeredDateField = value;
            }
        }
        
        public System.DateTime SubscriptionStarted {
            get {
                return this.subscriptionStartedField;
            }
            set {
                this.subscriptionStartedField = value;
            }
        }
        
        public System.DateTime SubscriptionExpires {
            get {
                return this.subscriptionExpiresField;
            }
            set {
                this.subscriptionExpiresField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        public string SMSServiceProvider {
            get {
                return this.sMSServiceProviderField;
            }
            set {
                this.sMSServiceProviderField = value;
            }
        }
        
        public string SMSServiceInfo {
            get {
                return this.sMSServiceInfoField;
            }
            set {
                this.sMSServiceInfoField = value;
            }
        }
        
        public string ParentUser {
            get {
                return this.parentUserField;
            }
            set {
                this.parentUserField = value;
            }
        }
        
        public string OrgEnglishName {
            get {
                return this.orgEnglishNameField;
            }
            set {
                this.orgEnglishNameField = value;
            }
        }
        
        public int PricingPlan {
            get {
                return this.pricingPlanField;
            }
            set {
                this.pricingPlanField = value;
            }
        }
        
        public int OrgRights {
            get {
                return this.orgRightsField;
            }
            set {
                this.orgRightsField = value;
            }
        }
        
        public string ParentOrg {
            get {
                return this.parentOrgField;
            }
            set {
                this.parentOrgField = value;
            }
        }
        
        public int Threshold {
            get {
                return this.thresholdField;
            }
            set {
                this.thresholdField = value;
            }
        }
        
        public string HowQuestion {
            get {
                return this.howQuestionField;
            }
            set {
                this.howQuestionField = value;
            }
        }
        
        public string ALERT_MAIL_SERVER {
            get {
                return this.aLERT_MAIL_SERVERField;
            }
            set {
                this.aLERT_MAIL_SERVERField = value;
            }
        }
        
        public string ALERT_MAIL_FROM {
            get {
                return this.aLERT_MAIL_FROMField;
            }
            set {
                this.aLERT_MAIL_FROMField = value;
            }
        }
        
        public string ALERT_MAIL_FROM_DISPLAY {
            get {
                return this.aLERT_MAIL_FROM_DISPLAYField;
            }
            set {
                this.aLERT_MAIL_FROM_DISPLAYField = value;
            }
        }
        
        public string ALERT_MAIL_USER {
            get {
                return this.aLERT_MAIL_USERField;
            }
            set {
                this.aLERT_MAIL_USERField = value;
            }
        }
        
        public string ALERT_MAIL_PASS {
            get {
                return this.aLERT_MAIL_PASSField;
            }
            set {
                this.aLERT_MAIL_PASSField = value;
            }
        }
        
        public string BillingFName {
            get {
                return this.billingFNameField;
            }
            set {
                this.billingFNameField = value;
            }
        }
        
        public string BillingLName {
            get {
                return this.billingLNameField;
            }
            set {
                this.billingLNameField = value;
            }
        }
        
        public string BillingEmail {
            get {
                return this.billingEmailField;
            }
            set {
                this.billingEmailField = value;
            }
        }
        
        public string BillingPhone {
            get {
                return this.billingPhoneField;
            }
            set {
                this.billingPhoneField = value;
            }
        }
        
        public string BillingMobile {
            get {
                return this.billingMobileField;
            }
            set {
                this.billingMobileField = value;
            }
        }
        
        public string ManagmentFName {
            get {
                return this.managmentFNameField;
            }
            set {
                this.managmentFNameField = value;
            }
        }
        
        public string ManagmentLName {
            get {
                return this.managmentLNameField;
            }
            set {
                this.managmentLNameField = value;
            }
        }
        
        public string ManagmentEmail {
            get {
                return this.managmentEmailField;
            }
            set {
                this.managmentEmailField = value;
            }
        }
        
        public string ManagmentPhone {
            get {
                return this.managmentPhoneField;
            }
            set {
                this.managmentPhoneField = value;
            }
        }
        
        public string ManagmentMobile {
            get {
                return this.managmentMobileField;
            }
            set {
                this.managmentMobileField = value;
            }
        }
        
        public string TechnicalFName {
            get {
                return this.technicalFNameField;
            }
            set {
                this.technicalFNameField = value;
            }
        }
        
        public string TechnicalLName {
            get {
                return this.technicalLNameField;
            }
            set {
                this.technicalLNameField = value;
            }
        }
        
        public string TechnicalEmail {
            get {
                return this.technicalEmailField;
            }
            set {
                this.technicalEmailField = value;
            }
        }
        
        public string TechnicalPhone {
            get {
                return this.technicalPhoneField;
            }
            set {
                this.technicalPhoneField = value;
            }
        }
        
        public string TechnicalMobile {
            get {
                return this.technicalMobileField;
            }
            set {
                this.technicalMobileField = value;
            }
        }
        
        public string WebReportsURL {
            get {
                return this.webReportsURLField;
            }
            set {
                this.webReportsURLField = value;
            }
        }
        
        public string WebReportsPath {
            get {
                return this.webReportsPathField;
            }
            set {
                this.webReportsPathField = value;
            }
        }
        
        public string OrgName {
            get {
                return this.orgNameField;
            }
            set {
                this.orgNameField = value;
            }
        }
        
        public string ALERT_REPLY_TO {
            get {
                return this.aLERT_REPLY_TOField;
            }
            set {
                this.aLERT_REPLY_TOField = value;
            }
        }
        
        public int MaxSizePerFileMB {
            get {
                return this.maxSizePerFileMBField;
            }
            set {
                this.maxSizePerFileMBField = value;
            }
        }
        
        public int MaxTotalStorageMB {
            get {
                return this.maxTotalStorageMBField;
            }
            set {
                this.maxTotalStorageMBField = value;
            }
        }
    }
}
