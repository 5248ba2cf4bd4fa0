namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class SurveyorSyncWire {
        private string userIDField;
        
        private string orgIDField;
        
        private System.DateTime syncDateField;
        
        private string ticketField;
        
        private int blockCountField;
        
        private bool completedField;
        
        private string syncDataField;
        
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        public string OrgID {
            get {
                return this.orgIDField;
            }
            set {
                this.orgIDField = value;
            }
        }
        
        public System.DateTime SyncDate {
            get {
                return this.syncDateField;
            }
            set {
                this.syncDateField = value;
            }
        }
        
        public string Ticket {
            get {
                return this.ticketField;
            }
            set {
                this.ticketField = value;
            }
        }
        
        public int BlockCount {
            get {
                return this.blockCountField;
            }
            set {
                this.blockCountField = value;
            }
        }
        
        public bool Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        public string SyncData {
            get {
                return this.syncDataField;
            }
            set {
                this.syncDataField = value;
            }
        }
    }
    
    
}
