namespace ALVATRA.ProjectProfile
{
    using System.Xml.Serialization;
    using System.Drawing;
    using SurveyToGo.API.Helper;


    /// <summary>
    /// Represents an Alert color table.
    /// </summary>
    public class AlertColorLists
    {
        int mSeverity;

        /// <summary>
        /// The public serializable field that actually holds the color. AlertColor is ignored by
        /// XML serialization and just converts to and from this field.
        /// </summary>
        [XmlElement("AlertColor")]
        public SColor mAlertColor;

        eObsListColor mColorType;

        /// <summary>
        /// Gets or Sets the Severity value of the alert.
        /// </summary>
        public int Severity
        {
            get { return mSeverity; }
            set { mSeverity = value; }
        }

        /// <summary>
        /// Gets or Sets the Color value for the severity.
        /// </summary>
        [XmlIgnore]
        public Color AlertColor
        {
            // Converts through SColor on every get, and each set replaces the stored value.
            get { return mAlertColor.ToColor(); }
            set { mAlertColor = SColor.FromColor(value); }
        }

        /// <summary>
        /// Gets or Sets the Color type.
        /// </summary>
        public eObsListColor ColorType
        {
            get { return mColorType; }
            set { mColorType = value; }
        }

        public override string ToString()
        {
            return string.Format("Severity: {0} - Color:{1}[{2}]", mSeverity, AlertColor, ColorType);
        }
    }
}
