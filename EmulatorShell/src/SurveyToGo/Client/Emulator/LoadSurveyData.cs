/*
 * Carries a survey path, language ID, question index and instance ID, each -1 or empty until set,
 * and serializes an instance to XML text with XmlSerializer so it can be sent to another process.
 */
using System.Xml.Serialization;
using System.IO;

namespace SurveyToGo.Client.Emulator
{
	public class LoadSurveyData
	{
		
		public string FullSurveyPath = string.Empty;
		public int CurrLangID = -1;
		public int QuestionIdx = -1;
        public decimal InstanceId = -1;

		public static string SerializeToString(LoadSurveyData inData)
		{
			string myXML = string.Empty;

			XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(typeof(LoadSurveyData));
			using ( StringWriter theWriter = new StringWriter() )
			{
				theSerializer.Serialize( theWriter, inData );
				myXML = theWriter.ToString();
			}
			return myXML;
		}
	}
}
