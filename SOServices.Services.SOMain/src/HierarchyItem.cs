namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class HierarchyItem {
        
        private int iDField;
        
        private int parentIdField;
        
        private string nameField;
        
        private string descriptionField;
        
        private bool isDeletedField;
        
        private bool isOrderedField;
        
        private string locationNameColField;
        
        private string locationValueColField;
        
        private string personNameColField;
        
        private string personValueColField;
        
        private string personTitleField;
        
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
        public int ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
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
        public bool IsDeleted {
            get {
                return this.isDeletedField;
            }
            set {
                this.isDeletedField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOrdered {
            get {
                return this.isOrderedField;
            }
            set {
                this.isOrderedField = value;
            }
        }
        
        /// <remarks/>
        public string LocationNameCol {
            get {
                return this.locationNameColField;
            }
            set {
                this.locationNameColField = value;
            }
        }
        
        /// <remarks/>
        public string LocationValueCol {
            get {
                return this.locationValueColField;
            }
            set {
                this.locationValueColField = value;
            }
        }
        
        /// <remarks/>
        public string PersonNameCol {
            get {
                return this.personNameColField;
            }
            set {
                this.personNameColField = value;
            }
        }
        
        /// <remarks/>
        public string PersonValueCol {
            get {
                return this.personValueColField;
            }
            set {
                this.personValueColField = value;
            }
        }
        
        /// <remarks/>
        public string PersonTitle {
            get {
                return this.personTitleField;
            }
            set {
                this.personTitleField = value;
            }
        }
    }
}
