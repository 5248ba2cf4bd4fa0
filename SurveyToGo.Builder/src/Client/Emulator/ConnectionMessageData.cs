/*
 * Copies the current user's login, server address, proxy and timeout settings from DBMain into one
 * object and turns it into an XML string. Instances come only from CreateFrom, which reads the
 * global state at the moment it is called. SerializeToString then writes the public fields of that
 * snapshot through XmlSerializer.
 */
using System;
using System.IO;

using SurveyToGo.WebServices;

namespace SurveyToGo.Client.Emulator
{
  public class ConnectionMessageData
  {
    public string UserName = String.Empty;
    public string Password = String.Empty;
    public string Organization = String.Empty;
    public string URL = String.Empty;

    public bool UseIEProxy;
    public bool UseUserDefinedProxyCredentials;
    public string ProxyServer = String.Empty;
    public string ProxyDomain = String.Empty;
    public string ProxyUser = String.Empty;
    public string ProxyPassword = String.Empty;
    public string UserId = String.Empty;

    public bool UseDefaultTimeouts = true;
    /// <summary>
    /// Stays 90 only on objects that never pass through CreateFrom, which always replaces it with
    /// the configured value.
    /// </summary>
    public int Timeout = 90;

    private ConnectionMessageData(){}

    public static ConnectionMessageData CreateFrom()
    {
      ConnectionMessageData data = new ConnectionMessageData();
      // Values are copied once, so later changes to DBMain are not seen by an object already made.
      data.UserName = DBMain.UserInfo.UserName;
      data.Password = DBMain.UserInfo.Password;
      data.Organization = DBMain.UserInfo.Organization;
      data.URL = DBMain.BaseURL;

      data.UseIEProxy = DBMain.Settings.UseIE;
      data.UseUserDefinedProxyCredentials = DBMain.Settings.UseUserDefinedProxyCredentials;
      data.ProxyUser = DBMain.Settings.ProxyCredUser;
      data.ProxyPassword = DBMain.Settings.ProxyCredPassword;
      data.ProxyDomain = DBMain.Settings.ProxyCredDomain;
      data.ProxyServer = DBMain.Settings.Proxy;

      data.UseDefaultTimeouts = DBMain.Settings.UseDefaultTimeouts;
      data.Timeout = DBMain.Settings.Timeout;


      return data;
    }

    public static string SerializeToString(ConnectionMessageData inData)
    {
      string data = string.Empty;


      // A serializer is built on each call; writing to a StringWriter yields the whole XML
      // document, declaration included, as one string.
      System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(ConnectionMessageData));
      using(StringWriter strWriter = new StringWriter())
      {
        s.Serialize(strWriter, inData);
        data = strWriter.ToString();
      }
      return data;
    }

  }
}
