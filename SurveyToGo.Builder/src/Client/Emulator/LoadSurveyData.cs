/*
 * Holds which survey to open and where: its path, language, question index and instance, and turns
 * it into an XML string.
 */
using System;
using System.IO;


namespace SurveyToGo.Client.Emulator
{
  public class LoadSurveyData
  {
    public string FullSurveyPath = String.Empty;
    /// <summary>
    /// Each numeric field starts at -1 and is written as -1 if never assigned.
    /// </summary>
    public int CurrLangID = -1;
    public int QuestionIdx = -1;
    public decimal InstanceId = -1;

    public LoadSurveyData()
    {
      
    }

    public static string SerializeToString(LoadSurveyData inData)
    {
      string data = string.Empty;


      System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(LoadSurveyData));
      using(StringWriter strWriter = new StringWriter())
      {
        s.Serialize(strWriter, inData);
        data = strWriter.ToString();
      }
      return data;
    }


  }
}
