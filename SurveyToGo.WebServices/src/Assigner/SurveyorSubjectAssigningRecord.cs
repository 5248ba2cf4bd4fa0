namespace SurveyToGo.WebServices.Services.Assigner {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class SurveyorSubjectAssigningRecord {
        
        private decimal instanceIDField;
        
        private string groupIDField;
        
        private string groupNameField;
        
        private string orgIDField;
        
        private bool isUserField;
        
        private bool isAssignedField;
        
        private byte modeField;
        
        private byte newModeField;
        
        private bool updateModeField;
        
        private int quataField;
        
        private int executingsField;
        
        private string subjStoreIDField;
        
        private string subSubjStoreIDField;
        
        private string subjStoreNameField;
        
        private string userUniqueField;
        
        private string subjectNameField;
        
        private string extraText1Field;
        
        private int extraInt1Field;
        
        private int extraInt2Field;
        
        private bool extraBool1Field;
        
        private bool extraBool2Field;
        
        /// <remarks/>
        public decimal InstanceID {
            get {
                return this.instanceIDField;
            }
            set {
                this.instanceIDField = value;
            }
        }
        
        /// <remarks/>
        public string GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
        
        /// <remarks/>
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
        
        /// <remarks/>
        public string OrgID {
            get {
                return this.orgIDField;
            }
            set {
                this.orgIDField = value;
            }
        }
        
        /// <remarks/>
        public bool IsUser {
            get {
                return this.isUserField;
            }
            set {
                this.isUserField = value;
            }
        }
        
        /// <remarks/>
        public bool IsAssigned {
            get {
                return this.isAssignedField;
            }
            set {
                this.isAssignedField = value;
            }
        }
        
        /// <remarks/>
        public byte Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        public byte NewMode {
            get {
                return this.newModeField;
            }
            set {
                this.newModeField = value;
            }
        }
        
        /// <remarks/>
        public bool UpdateMode {
            get {
                return this.updateModeField;
            }
            set {
                this.updateModeField = value;
            }
        }
        
        /// <remarks/>
        public int Quata {
            get {
                return this.quataField;
            }
            set {
                this.quataField = value;
            }
        }
        
        /// <remarks/>
        public int Executings {
            get {
                return this.executingsField;
            }
            set {
                this.executingsField = value;
            }
        }
        
        /// <remarks/>
        public string SubjStoreID {
            get {
                return this.subjStoreIDField;
            }
            set {
                this.subjStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public string SubSubjStoreID {
            get {
                return this.subSubjStoreIDField;
            }
            set {
                this.subSubjStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public string SubjStoreName {
            get {
                return this.subjStoreNameField;
            }
            set {
                this.subjStoreNameField = value;
            }
        }
        
        /// <remarks/>
        public string UserUnique {
            get {
                return this.userUniqueField;
            }
            set {
                this.userUniqueField = value;
            }
        }
        
        /// <remarks/>
        public string SubjectName {
            get {
                return this.subjectNameField;
            }
            set {
                this.subjectNameField = value;
            }
        }
        
        /// <remarks/>
        public string ExtraText1 {
            get {
                return this.extraText1Field;
            }
            set {
                this.extraText1Field = value;
            }
        }
        
        /// <remarks/>
        public int ExtraInt1 {
            get {
                return this.extraInt1Field;
            }
            set {
                this.extraInt1Field = value;
            }
        }
        
        /// <remarks/>
        public int ExtraInt2 {
            get {
                return this.extraInt2Field;
            }
            set {
                this.extraInt2Field = value;
            }
        }
        
        /// <remarks/>
        public bool ExtraBool1 {
            get {
                return this.extraBool1Field;
            }
            set {
                this.extraBool1Field = value;
            }
        }
        
        /// <remarks/>
        public bool ExtraBool2 {
            get {
                return this.extraBool2Field;
            }
            set {
                this.extraBool2Field = value;
            }
        }
    }
}
