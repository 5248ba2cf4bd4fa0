/*
 * Gathers the current user's login, the server base URL, and the proxy and timeout settings from
 * the shared DBMain state into one object. It then turns that object into an XML string. Callers
 * build it only through CreateFrom, because the constructor is private, and then pass it to
 * SerializeToString.
 */
using SurveyToGo.WebServices;
namespace SurveyToGo.Client.PCEmulator
{
    public class ConnectionMessageData
    {
        public string UserName = string.Empty;
        public string Password = string.Empty;
        public string Organization = string.Empty;
        public string URL = string.Empty;
        public bool UseIEProxy;
        public bool UseUserDefinedProxyCredentials;
        public string ProxyServer = string.Empty;
        public string ProxyDomain = string.Empty;
        public string ProxyUser = string.Empty;
        public string ProxyPassword = string.Empty;
        public string UserId = string.Empty;
        public bool UseDefaultTimeouts = true;
        public int Timeout = 90; //default timeout value in seconds.

        #region constructor
        private ConnectionMessageData()
        {
        }

        /// <summary>
        /// Takes a snapshot: each field is copied from DBMain when this method is called, so later
        /// changes to DBMain settings do not reach an instance that already exists.
        /// </summary>
        public static ConnectionMessageData CreateFrom()
        {
            return new ConnectionMessageData()
                {
                    UserName = DBMain.UserInfo.UserName,
                    Password = DBMain.UserInfo.Password,
                    Organization = DBMain.UserInfo.Organization,
                    URL = DBMain.BaseURL,
                    UseIEProxy = DBMain.Settings.UseIE,
                    UseUserDefinedProxyCredentials = DBMain.Settings.UseUserDefinedProxyCredentials,
                    ProxyUser = DBMain.Settings.ProxyCredUser,
                    ProxyPassword = DBMain.Settings.ProxyCredPassword,
                    ProxyDomain = DBMain.Settings.ProxyCredDomain,
                    ProxyServer = DBMain.Settings.Proxy,
                    UseDefaultTimeouts = DBMain.Settings.UseDefaultTimeouts,
                    Timeout = DBMain.Settings.Timeout
                };
        }
        #endregion
        /// <summary>
        /// Writes every public field to the XML, including Password and ProxyPassword. The result
        /// is an in-memory string, and nothing is written to disk here.
        /// </summary>
        public static string SerializeToString(ConnectionMessageData inData)
        {
            string retVal = string.Empty;

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ConnectionMessageData));

            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {

                ser.Serialize(sw, inData);
                retVal = sw.ToString();
            }

            return retVal;
        }
    }
}
