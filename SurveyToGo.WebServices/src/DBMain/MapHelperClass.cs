#pragma warning disable 1591

namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MapHelperClass {
        private UserLoginInfoHeader userInfoField;
        
        private eMapQueryType queryTypeField;
        
        private ResultFilterWire resultFilterWireField;
        
        private SurveyFilterWire surveyFilterWireField;
        
        private eViewType viewTypeField;
        
        private GpsGetRouteWire routeInfoField;
        
        private GpsGetLatestLocationsWire latestLocationsInfoField;
        
        private int timeDifferenceField;
        
        private string localeNameField;
        
        private eMapOutputType outputTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public UserLoginInfoHeader UserInfo {
            get {
                return this.userInfoField;
            }
            set {
                this.userInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public eMapQueryType QueryType {
            get {
                return this.queryTypeField;
            }
            set {
                this.queryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public ResultFilterWire ResultFilterWire {
            get {
                return this.resultFilterWireField;
            }
            set {
                this.resultFilterWireField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public SurveyFilterWire SurveyFilterWire {
            get {
                return this.surveyFilterWireField;
            }
            set {
                this.surveyFilterWireField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public eViewType ViewType {
            get {
                return this.viewTypeField;
            }
            set {
                this.viewTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public GpsGetRouteWire RouteInfo {
            get {
                return this.routeInfoField;
            }
            set {
                this.routeInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public GpsGetLatestLocationsWire LatestLocationsInfo {
            get {
                return this.latestLocationsInfoField;
            }
            set {
                this.latestLocationsInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public int TimeDifference {
            get {
                return this.timeDifferenceField;
            }
            set {
                this.timeDifferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public string LocaleName {
            get {
                return this.localeNameField;
            }
            set {
                this.localeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://lorbenix.net/STG_WebServices")]
        public eMapOutputType OutputType {
            get {
                return this.outputTypeField;
            }
            set {
                this.outputTypeField = value;
            }
        }
    }
}
