namespace SurveyToGo.WebServices.Services.TaskMng {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class TaskUpdateInfo {
        
        private eTaskInfoUpdateMask maskField;
        
        private decimal instanceIDField;
        
        private System.Guid suveyIDField;
        
        private int statusField;
        
        private string userIDField;
        
        private System.DateTime dueDateField;
        
        private System.DateTime startDateField;
        
        private int extRefIDField;
        
        private string nameField;
        
        private string freeScenarioNameField;
        
        private string commentField;
        
        private int locationIDField;
        
        /// <remarks/>
        public eTaskInfoUpdateMask Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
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
        public System.Guid SuveyID {
            get {
                return this.suveyIDField;
            }
            set {
                this.suveyIDField = value;
            }
        }
        
        /// <remarks/>
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public int ExtRefID {
            get {
                return this.extRefIDField;
            }
            set {
                this.extRefIDField = value;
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
        public string FreeScenarioName {
            get {
                return this.freeScenarioNameField;
            }
            set {
                this.freeScenarioNameField = value;
            }
        }
        
        /// <remarks/>
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public int LocationID {
            get {
                return this.locationIDField;
            }
            set {
                this.locationIDField = value;
            }
        }
    }
}
