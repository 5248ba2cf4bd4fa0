namespace SurveyToGo.WebServices.Services.DBMain
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://lorbenix.net/STG_WebServices")]
    public class GpsGetLatestLocationsWire
    {
        private System.DateTime maxTimeField;

        private System.DateTime minTimeField;

        private string groupIDField;

        private string userIDField;

        private eSearchBy searchByField;

        public System.DateTime MaxTime
        {
            get
            {
                return this.maxTimeField;
            }
            set
            {
                this.maxTimeField = value;
            }
        }

        public System.DateTime MinTime
        {
            get
            {
                return this.minTimeField;
            }
            set
            {
                this.minTimeField = value;
            }
        }

        public string GroupID
        {
            get
            {
                return this.groupIDField;
            }
            set
            {
                this.groupIDField = value;
            }
        }

        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        public eSearchBy SearchBy
        {
            get
            {
                return this.searchByField;
            }
            set
            {
                this.searchByField = value;
            }
        }
    }
}
