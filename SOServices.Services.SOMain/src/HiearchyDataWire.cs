namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class HiearchyDataWire {
        
        private int iDField;
        
        private int hierarchyIDField;
        
        private int hierarchyItemIDField;
        
        private int parentIDField;
        
        private string keyField;
        
        private int locationCodeField;
        
        private string locationNameField;
        
        private int personCodeField;
        
        private string personNameField;
        
        private bool deletedField;
        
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
        public int HierarchyID {
            get {
                return this.hierarchyIDField;
            }
            set {
                this.hierarchyIDField = value;
            }
        }
        
        /// <remarks/>
        public int HierarchyItemID {
            get {
                return this.hierarchyItemIDField;
            }
            set {
                this.hierarchyItemIDField = value;
            }
        }
        
        /// <remarks/>
        public int ParentID {
            get {
                return this.parentIDField;
            }
            set {
                this.parentIDField = value;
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
        public int LocationCode {
            get {
                return this.locationCodeField;
            }
            set {
                this.locationCodeField = value;
            }
        }
        
        /// <remarks/>
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
        
        /// <remarks/>
        public int PersonCode {
            get {
                return this.personCodeField;
            }
            set {
                this.personCodeField = value;
            }
        }
        
        /// <remarks/>
        public string PersonName {
            get {
                return this.personNameField;
            }
            set {
                this.personNameField = value;
            }
        }
        
        /// <remarks/>
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
    }
}
