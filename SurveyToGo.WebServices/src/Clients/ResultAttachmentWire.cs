namespace SurveyToGo.WebServices.Services.Clients {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class ResultAttachmentWire {
        
        private int attachIDField;
        
        private int subjectIDField;
        
        private System.Guid surveyIDField;
        
        private int questionIDField;
        
        private int iterationIdxField;
        
        private int typeField;
        
        private string nameField;
        
        private string descriptionField;
        
        private int flagsField;
        
        private int sizeField;
        
        private bool isCompleteField;
        
        private byte[] dataField;
        
        /// <remarks/>
        public int AttachID {
            get {
                return this.attachIDField;
            }
            set {
                this.attachIDField = value;
            }
        }
        
        /// <remarks/>
        public int SubjectID {
            get {
                return this.subjectIDField;
            }
            set {
                this.subjectIDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid SurveyID {
            get {
                return this.surveyIDField;
            }
            set {
                this.surveyIDField = value;
            }
        }
        
        /// <remarks/>
        public int QuestionID {
            get {
                return this.questionIDField;
            }
            set {
                this.questionIDField = value;
            }
        }
        
        /// <remarks/>
        public int IterationIdx {
            get {
                return this.iterationIdxField;
            }
            set {
                this.iterationIdxField = value;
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
        public int Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        /// <remarks/>
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsComplete {
            get {
                return this.isCompleteField;
            }
            set {
                this.isCompleteField = value;
            }
        }
        
        /// <remarks/>
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
}
