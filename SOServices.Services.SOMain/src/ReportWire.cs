namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ReportWire {
        
        private System.Guid iDField;
        
        private System.Guid projectIDField;
        
        private string organizationIDField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string fileNameField;
        
        private int typeField;
        
        private int reportIntervalField;
        
        private int reportFlagsField;
        
        private int orderField;
        
        private bool isStaticField;
        
        private bool preCreatedField;
        
        private string propsField;
        
        private System.DateTime createdDateField;
        
        private System.DateTime lastModifyField;
        
        /// <remarks/>
        public System.Guid ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ProjectID {
            get {
                return this.projectIDField;
            }
            set {
                this.projectIDField = value;
            }
        }
        
        /// <remarks/>
        public string OrganizationID {
            get {
                return this.organizationIDField;
            }
            set {
                this.organizationIDField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public int ReportInterval {
            get {
                return this.reportIntervalField;
            }
            set {
                this.reportIntervalField = value;
            }
        }
        
        /// <remarks/>
        public int ReportFlags {
            get {
                return this.reportFlagsField;
            }
            set {
                this.reportFlagsField = value;
            }
        }
        
        /// <remarks/>
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        public bool IsStatic {
            get {
                return this.isStaticField;
            }
            set {
                this.isStaticField = value;
            }
        }
        
        /// <remarks/>
        public bool PreCreated {
            get {
                return this.preCreatedField;
            }
            set {
                this.preCreatedField = value;
            }
        }
        
        /// <remarks/>
        public string Props {
            get {
                return this.propsField;
            }
            set {
                this.propsField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime LastModify {
            get {
                return this.lastModifyField;
            }
            set {
                this.lastModifyField = value;
            }
        }
    }
}
