/*
 * Holds what is needed to load a survey: its path, current language, a property DataSet, a
 * question index and an instance id. It can be written out as an XML string.
 */
using System.Data;

namespace SurveyToGo.Client.PCEmulator
{
    public class LoadSurveyData
    {
        public string SurveyFullPath = string.Empty;
        public int CurrLangID = -1;
        public DataSet PCPropsData;
        public int QuestionIdx = -1;
        public decimal InstanceId = -1;

        /// <summary>
        /// Uses the same XmlSerializer-to-StringWriter pattern as ConnectionMessageData, so the
        /// DataSet field is written inline in the XML.
        /// </summary>
        public static string SerializeToString(LoadSurveyData inData)
        {
            string retVal = string.Empty;

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(LoadSurveyData));

            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
             
                ser.Serialize(sw, inData);
                retVal = sw.ToString();
            }

            return retVal;
        } 
    }
}
