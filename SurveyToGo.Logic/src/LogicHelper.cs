/*
 * Converts objects to and from XML strings with XmlSerializer, and converts DateTime values
 * between local time and UTC. The serializer methods report success through their bool result and
 * never let an exception escape. The time methods leave DateTime.MinValue and DateTime.MaxValue
 * unchanged so that these boundary values pass through.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;


namespace SurveyToGo.Logic
{
    public static class LogicHelper
    {
        /// <summary>
        /// The StringWriter writes into strBuild, so the XML is read from the builder after
        /// flushing. Returns true only when serialization completes; on any exception outXML stays
        /// String.Empty and false is returned.
        /// </summary>
        public static bool SerializeObjectToString<T>(T inObject, out string outXML) where T: class
        {
            bool ret = false;
            StringWriter strWriter = null;
            StringBuilder strBuild = null;
            XmlSerializer serializer = null;
            outXML = String.Empty;

            try
            {

                strBuild = new StringBuilder();
                strWriter = new StringWriter(strBuild);

                serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(strWriter, inObject);
                strWriter.Flush();
                strWriter.Close();

                outXML = strBuild.ToString();

                ret = true;
            }
            catch (Exception ex)
            {
                String strres = ex.ToString();
            }
            finally
            {
                // Closing again here covers the path where Serialize throws before the Close
                // inside the try block.
                if (strWriter != null)
                    strWriter.Close();
            }


            return ret;
        }

        /// <summary>
        /// Returns false with outObject left null when the text cannot be deserialized into T, for
        /// example malformed XML or a root element that does not match T; a null inString makes the
        /// StringReader constructor throw, which is caught the same way.
        /// </summary>
        public static bool DeSerializeObjectFromString<T>(string inString, out T outObject) where T:class
        {
            bool ret = false;
            StringReader strWriter = null;
            XmlSerializer serializer = null;
            outObject = null;
            try
            {
                strWriter = new StringReader(inString);

                serializer = new XmlSerializer(typeof(T));
                
                outObject = (T)serializer.Deserialize(strWriter);

                ret = true;
            }
            catch (Exception ex)
            {
                String strres = ex.ToString();
            }

            return ret;
        }

        public static DateTime DoFromUTC(DateTime inDateTime)
        {
            // MinValue and MaxValue are returned as they are, so they keep their exact value
            // instead of being shifted by the local time-zone offset.
            if (inDateTime != DateTime.MaxValue && inDateTime != DateTime.MinValue)
                inDateTime = inDateTime.ToLocalTime();

            return inDateTime;
        }

        /// <summary>
        /// Converts datetime to UTC
        /// 
        /// </summary>
        public static DateTime DoToUTC(DateTime inDateTime)
        {
            // Same boundary rule as DoFromUTC: only values strictly between MinValue and MaxValue
            // are converted.
            if (inDateTime != DateTime.MaxValue && inDateTime != DateTime.MinValue)
                inDateTime = inDateTime.ToUniversalTime();

            return inDateTime;
        }
    }
}
