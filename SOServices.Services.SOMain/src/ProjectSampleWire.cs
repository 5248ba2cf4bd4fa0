namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProjectSampleWire {
        
        private int iDField;
        
        private System.Guid projectIDField;
        
        private string nameField;
        
        private string createdByField;
        
        private int flagsField;
        
        private int hierarchyIDField;
        
        private bool isActiveField;
        
        private string locationIDColumnNameField;
        
        private int sampleDefIDField;
        
        private int sampleStoreIDField;
        
        private string serializeDataField;
        
        /// <remarks/>
        public int ID {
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
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        /// <remarks/>
        public int HierarchyID {
            get {
                return this.hierarchyIDField;
            }
            set {
                this.hierarchyIDField = value;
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
        public string LocationIDColumnName {
            get {
                return this.locationIDColumnNameField;
            }
            set {
                this.locationIDColumnNameField = value;
            }
        }
        
        /// <remarks/>
        public int SampleDefID {
            get {
                return this.sampleDefIDField;
            }
            set {
                this.sampleDefIDField = value;
            }
        }
        
        /// <remarks/>
        public int SampleStoreID {
            get {
                return this.sampleStoreIDField;
            }
            set {
                this.sampleStoreIDField = value;
            }
        }
        
        /// <remarks/>
        public string SerializeData {
            get {
                return this.serializeDataField;
            }
            set {
                this.serializeDataField = value;
            }
        }
    }
}
