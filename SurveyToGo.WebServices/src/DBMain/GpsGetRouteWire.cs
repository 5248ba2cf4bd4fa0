namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
    public class GpsGetRouteWire {
        private System.DateTime routeBeginTimeField;
        
        private System.DateTime routeEndTimeField;
        
        private int timeDifferenceField;
        
        private string userIdField;
        
        public System.DateTime RouteBeginTime {
            get {
                return this.routeBeginTimeField;
            }
            set {
                this.routeBeginTimeField = value;
            }
        }
        
        public System.DateTime RouteEndTime {
            get {
                return this.routeEndTimeField;
            }
            set {
                this.routeEndTimeField = value;
            }
        }
        
        public int TimeDifference {
            get {
                return this.timeDifferenceField;
            }
            set {
                this.timeDifferenceField = value;
            }
        }
        
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
    }
}
