/*
 * Turns a value into the text used for it in XML, choosing the format from the simple name of the
 * given type. Numbers go through XmlConvert, DateTime becomes a UTC tick count, byte arrays become
 * Base64, and a null value or an unlisted type gives an empty string.
 */
using System;
using System.Xml;

namespace SurveyToGo.Logic
{
    public class XmlUtils
    {
       /// <summary>
       /// This class has only static functions, there for no constructor 
       /// </summary>
       private XmlUtils()
       {
       }

        /// <summary>
        /// get a string representation to an object value.  
        /// </summary>
        public static string GetObjectStringValue(Object inObject, Type inType)
        {
            String outValue = String.Empty;

            // A null value gives an empty string whatever the type.
            if (inObject == null) return outValue;

            // Matching is on Type.Name only, without the namespace, so inType should be the
            // value's own type for the casts below to succeed.
            if (inType.Name == "Int32")
            {
                // Convert.ToInt32 also accepts other convertible values, such as the string "5",
                // and XmlConvert writes culture-independent text.
                outValue = XmlConvert.ToString(Convert.ToInt32(inObject));
            }
            else if (inType.Name == "UInt32")
            {
                outValue = XmlConvert.ToString(Convert.ToUInt32(inObject));
            }
            else if (inType.Name == "Int16")
            {
                outValue = XmlConvert.ToString(Convert.ToInt16(inObject));
            }
            else if (inType.Name == "Boolean")
            {
                // bool.ToString gives "True" or "False", unlike XmlConvert's lowercase form.
                outValue = Convert.ToBoolean(inObject).ToString();
            }
            else if (inType.Name == "DateTime")
            {
                DateTime tempDateTime = (DateTime)inObject; ;
                // Stored as a UTC tick count rather than date text; a value of Unspecified kind is
                // treated as local by ToUniversalTime.
                outValue = XmlConvert.ToString(tempDateTime.ToUniversalTime().Ticks);
            }
            else if (inType.Name == "Guid")
            {
                outValue = inObject.ToString();
            }
            else if (inType.Name == "Decimal")
            {
                outValue = XmlConvert.ToString((Decimal)(inObject));
            }
            else if (inType.Name == "Double")
            {
                outValue = XmlConvert.ToString((Double)(inObject));
            }
            else if (inType.Name == "String")
            {
                outValue = Convert.ToString(inObject);
            }
            else if (inType.Name == "Byte")
            {
                outValue = XmlConvert.ToString(Convert.ToByte(inObject));
            }
            else if (inType.Name == "Byte[]")
            {
                outValue = Convert.ToBase64String((Byte[])inObject);
            }
            else
            {
                // Any other type keeps the empty string.
                outValue = outValue;
            }

            return outValue;
        }
    }
}
