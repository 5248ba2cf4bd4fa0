/*
 * Holds the connection settings passed between processes: user, organization, URL, proxy choices
 * and timeout. Until set, the strings are empty, proxies are off and default timeouts are on with
 * Timeout 90. SerializeToString turns an instance into XML text with XmlSerializer, which writes
 * its public fields.
 */
using System.Xml.Serialization;
using System.IO;

namespace SurveyToGo.Client.Emulator
{
	public class ConnectionMessageData
	{
		public string UserName = string.Empty;
		public string Password = string.Empty;
		public string Organization = string.Empty;
		public string URL = string.Empty;
		public string ProxyServer = string.Empty;
		public bool UseIEProxy = false;
		public string ProxyDomain = string.Empty;
		public string ProxyUser = string.Empty;
		public string ProxyPassword = string.Empty;
		public bool UseUserDefinedProxyCredentials = false;
		public string UserId = string.Empty;
		public bool UseDefaultTimeouts = true;
		public int  Timeout = 90;

		//xml serialize change the text in a business entity to a string
		public static string SerializeToString(ConnectionMessageData inData)
		{
			string myXML = string.Empty;

			XmlSerializer theSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ConnectionMessageData));
			using ( StringWriter theWriter = new StringWriter() )
			{
				// The StringWriter gathers the XML, and ToString reads it only after the whole
				// object is written.
				theSerializer.Serialize( theWriter, inData );
				myXML = theWriter.ToString();
			}
			return myXML;
		}
	}
}
