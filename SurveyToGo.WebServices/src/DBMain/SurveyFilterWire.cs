namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class SurveyFilterWire {
        private string nameField;
        
        private string clientDataField;

        private string[] clientDatasField;

        private uint flagsField;
        
        private uint notFlagsField;
        
        private eSurveyFilterMask maskField;
        
        private int externalSystemField;
        
        private System.Guid[] surveyIDsField;

        private int[] folderIDsField;

        private int locationStoreIDField;

        private int[] modesField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string ClientData {
            get {
                return this.clientDataField;
            }
            set {
                this.clientDataField = value;
            }
        }

        public string[] ClientDatas
        {
            get
            {
                return this.clientDatasField;
            }
            set
            {
                this.clientDatasField = value;
            }
        }

        public uint Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        public uint NotFlags {
            get {
                return this.notFlagsField;
            }
            set {
                this.notFlagsField = value;
            }
        }
        
        public eSurveyFilterMask Mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        public int ExternalSystem {
            get {
                return this.externalSystemField;
            }
            set {
                this.externalSystemField = value;
            }
        }
        
        public System.Guid[] SurveyIDs {
            get {
                return this.surveyIDsField;
            }
            set {
                this.surveyIDsField = value;
            }
        }

        public int[] FolderIDs
        {
            get
            {
                return this.folderIDsField;
            }
            set
            {
                this.folderIDsField = value;
            }
        }

        public int LocationStoreID
        {
            get
            {
                return this.locationStoreIDField;
            }
            set
            {
                this.locationStoreIDField = value;
            }
        }

        public int[] Modes
        {
            get
            {
                return this.modesField;
            }
            set
            {
                this.modesField = value;
            }
        }
    }
}
