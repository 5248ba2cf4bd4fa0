namespace SurveyToGo.WebServices.Services.DBMain
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://lorbenix.net/STG_WebServices")]
    public class SurveyorSyncFilterWire
    {

        private eSurveySyncFilterMask maskField;

        private string userIDField;

        private System.DateTime rangeStartField;

        private System.DateTime rangeEndField;

        private bool latestSyncField;

        private bool completedField;

        public eSurveySyncFilterMask Mask
        {
            get
            {
                return this.maskField;
            }
            set
            {
                this.maskField = value;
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

        public System.DateTime RangeStart
        {
            get
            {
                return rangeStartField;
            }
            set
            {
                rangeStartField = value;
            }
        }

        public System.DateTime RangeEnd
        {
            get
            {
                return rangeEndField;
            }
            set
            {
                rangeEndField = value;
            }
        }

        public bool LatestSync
        {
            get
            {
                return latestSyncField;
            }
            set
            {
                latestSyncField = value;
            }
        }

        public bool Completed
        {
            get
            {
                return completedField;
            }
            set
            {
                completedField = value;
            }
        }
    }
}
