/*
 * Static helpers that convert objects to and from XML with XmlSerializer: to a string, to
 * GZip-compressed bytes, or to a namespace-free string in a chosen encoding. Every method returns
 * true on success and false on any exception, and delivers its result through an out parameter
 * that is left null or empty on failure. The NoNS writer and the encoding-aware reader also return
 * the exception text in outErrors. Each call builds a new XmlSerializer for the type.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.IO.Compression;

namespace Lorbenix.GenericLib
{
    public class GenSerializer
	{
        /// <summary>
        /// Pairs with DeSerializeObjectFromCompressedBytes, which reverses it.
        /// </summary>
        public static bool SerializeObjectToCompressedBytes<T>(T inObject, out byte[] outData) where T : class
        {
            bool retval = false;
            XmlSerializer mySerializer = null;
            outData = null;
            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    // leaveOpen true keeps mem usable after the GZip stream is disposed. Disposing
                    // the GZip stream is what flushes the final compressed block, so ToArray must
                    // run after this using block and not inside it.
                    using (GZipStream gzip = new GZipStream(mem, CompressionMode.Compress, true))
                    {
                        mySerializer = new XmlSerializer(typeof(T));
                        mySerializer.Serialize(gzip, inObject);
                    }
                    outData = mem.ToArray();
                }

                retval = true;
            }
            catch (Exception exp)
            {
                exp.ToString();
            }

            return retval;
        }

        /// <summary>
        /// This functions converts an entire object to xml string.
        /// </summary>
        public static bool SerializeObjectToString<T>(T inObject, out string outXML) where T : class
        {
            bool retval = false;
            
            StringWriter sw = null;
            StringBuilder sb = null;
            XmlSerializer mySerializer  = null;
            outXML                      = String.Empty;

            try
            {
                sb              = new StringBuilder();
                sw              = new StringWriter(sb);
                mySerializer    = new XmlSerializer(typeof(T));
                // Serializing to a StringWriter produces a declaration naming utf-16, because a
                // StringWriter reports UTF-16 as its encoding.
                mySerializer.Serialize(sw, inObject);
                sw.Flush();
                sw.Close();
                outXML = sb.ToString(); 
                retval = true;

            }
            catch (Exception exp)
            {
                exp.ToString();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return retval;
        }

        /// <summary>
        /// This functions converts an entire object to xml string.
        /// </summary>
        public static bool SerializeObjectToString(Type inType, Object inObject, out string outXML)
        {
            bool retval = false;
            
            StringWriter sw = null;
            StringBuilder sb = null;
            XmlSerializer mySerializer = null;
            outXML = String.Empty;

            try
            {
                sb = new StringBuilder();
                sw = new StringWriter(sb);
                mySerializer = new XmlSerializer(inType);
                mySerializer.Serialize(sw, inObject);
                sw.Flush();
                sw.Close();
                outXML = sb.ToString();
                retval = true;
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return retval;
        }

        /// <summary>
        /// Convert byte array to object
        /// </summary>
        public static bool DeSerializeObjectFromCompressedBytes<T>(byte[] inData, out T outObject) where T : class
        {
            bool retval = false;
            XmlSerializer mySerializer = null;
            outObject = (T)null;
            try
            {
                // A null inData makes the MemoryStream constructor throw, which gives false. The
                // inner MemoryStream is disposed together with the GZip stream because leaveOpen
                // is not set.
                using (GZipStream gzip = new GZipStream(new MemoryStream(inData), CompressionMode.Decompress))
                {
                    mySerializer = new XmlSerializer(typeof(T));
                    outObject = (T)mySerializer.Deserialize(gzip);
                }
                retval = true;
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
            return retval;
        }

		#region Simple xml serializing without namespaces

        /// <summary>
        /// Writes XML with no xmlns attributes in the encoding the caller chooses, and reports any
        /// exception text through outErrors.
        /// </summary>
        public static bool SerializeObjectToStringNoNS<T>(T inObject, Encoding inEncoding, out string outXML, out string outErrors) where T : class
        {
            bool retval = false;
            outErrors = string.Empty;
            MemoryStream ms = null;
            XmlSerializer mySerializer = null;
            XmlTextWriter xtw = null;
            outXML = String.Empty;
            try
            {
                ms = new MemoryStream();
                mySerializer = new XmlSerializer(typeof(T), string.Empty);
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace suppresses the xsi and xsd
                // declarations that XmlSerializer adds by default.
                ns.Add("", "");
                // The writer encodes into ms, and its declaration names inEncoding; for example,
                // Encoding.UTF8 gives encoding="utf-8".
                xtw = new XmlTextWriter(ms, inEncoding);
                mySerializer.Serialize(xtw, inObject, ns);
                ms = (MemoryStream)xtw.BaseStream;
                outXML = inEncoding.GetString(ms.ToArray());
                ms.Flush();
                retval = true;
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }

                if (xtw != null)
                {
                    xtw.Close();
                }
            }
            return retval;
        }

		/// <summary>
		/// Deserializes from string to template 
		/// </summary>
		public static bool DeserializeObjectFromString<T>(string inString, Encoding inEncoding, out T outObject, out string outErrors) where T : class
        {
            bool retval = false;
            outErrors = string.Empty;
            MemoryStream ms = null;
            XmlTextReader xtr = null;
            XmlSerializer mySerializer = null;
            outObject = (T)null;
            try
            {
                ms = new MemoryStream();
                mySerializer = new XmlSerializer(typeof(T));
                ms = new MemoryStream(inEncoding.GetBytes(inString));
                xtr = new XmlTextReader(ms);
                // With a null XmlResolver, the reader does not fetch external DTDs or entities
                // referenced by the text.
                xtr.XmlResolver = null;
                outObject = (T)mySerializer.Deserialize(xtr);
                retval = true;
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }

                if (xtr != null)
                {
                    xtr.Close();
                }
            }
            return retval;
        }

		#endregion

		#region DeSerializeObjectFromString - Faster version

        /// <summary>
        /// Reads straight from a StringReader, without the encode-and-decode round trip of
        /// DeserializeObjectFromString; a null inString makes StringReader throw, which gives
        /// false.
        /// </summary>
        public static bool DeSerializeObjectFromString<T>(String inString, out T outObject) where T : class
        {
            bool retval = false;
            StringReader sr = null;
            XmlSerializer mySerializer = null;
            outObject = (T)null;
            try
            {
                sr = new StringReader(inString);
                mySerializer = new XmlSerializer(typeof(T));
                outObject = (T)mySerializer.Deserialize(sr);
                retval = true;
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
            return retval;
        }

        /// <summary>
        /// Run-time type variant; the result comes back as object for the caller to cast.
        /// </summary>
        public static bool DeSerializeObjectFromString(Type inType, String inString, out object outObject)
        {
            bool retval = false;
            StringReader sr = null;
            XmlSerializer mySerializer = null;
            outObject = null;
            try
            {
                sr = new StringReader(inString);
                mySerializer = new XmlSerializer(inType);
                outObject = mySerializer.Deserialize(sr);
                retval = true;
            }
            catch (Exception exp)
            {
                exp.ToString();
            }
            return retval;
        }

		#endregion
	}
}
