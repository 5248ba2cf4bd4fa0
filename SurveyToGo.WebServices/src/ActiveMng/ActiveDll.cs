namespace SurveyToGo.WebServices.Services.ActiveMng {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://STG_WebServices/")]
    public partial class ActiveDll {
        
        private int iDField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string[] initValuesField;
        
        private ServerSideDll dllField;
        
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
        public string[] InitValues {
            get {
                return this.initValuesField;
            }
            set {
                this.initValuesField = value;
            }
        }
        
        /// <remarks/>
        public ServerSideDll Dll {
            get {
                return this.dllField;
            }
            set {
                this.dllField = value;
            }
        }
    }
}
