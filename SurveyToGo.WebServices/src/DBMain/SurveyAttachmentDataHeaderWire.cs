namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class SurveyAttachmentDataHeaderWire {
        
        private int idField;
        
        private System.Guid attachIDField;
        
        private int platformField;
        
        private int versionField;
        
        private bool completeField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public System.Guid AttachID {
            get {
                return this.attachIDField;
            }
            set {
                this.attachIDField = value;
            }
        }
        
        public int Platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
            }
        }
        
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public bool Complete {
            get {
                return this.completeField;
            }
            set {
                this.completeField = value;
            }
        }
    }
}
