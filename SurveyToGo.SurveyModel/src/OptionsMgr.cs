/*
 * Static properties that read and write application settings through RegServices, with no
 * instances and no cached state, so each get queries the store and each set writes to it at once.
 * Common values are keyed by eCommonRegValNames members, while option values are keyed by the
 * string name of eOptionsValNames members. Each getter passes a fallback that is used when nothing
 * is stored, then converts the result. Some getters use Convert, which accepts other stored types,
 * and others use a direct cast, which requires the exact boxed type. AutoBackUpPath and
 * LocalDoNotReport have getters only.
 */
using System;
using Lorbenix.GenericLib;
using SurveyToGo.RegistryServices;

namespace SurveyToGo.SurveyModel
{
  /// <summary>
  /// Convenience class for handling user and machine oriented options.
  /// </summary>
  public class OptionsMgr
  {
    /// <summary>
    /// Static-only access; no instances.
    /// </summary>
    private OptionsMgr()
    {
    }

    #region Common Properties

    /// <summary>
    /// Sets if the RTF editor is in use or not.
    /// 
    /// </summary>
    public static bool ShowRTFEditor
    {
      get
      {
        // Each read goes to the registry; the second argument is the value used when nothing is
        // stored.
        return Convert.ToBoolean(RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ShowRTFControl, true));
      }
      set
      {
        // The new value is written straight away, so the next read of ShowRTFEditor from anywhere
        // sees it without any separate save step.
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ShowRTFControl, value);
      }
    }

    public static bool UseIEProxy
    {
      get
      {
        // Falls back to true, so the IE proxy setting counts as on until a false value has been
        // stored.
        return Convert.ToBoolean(RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.UseProxyIE, true));
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.UseProxyIE, value);
      }
    }
    

    public static bool UseDefaultTimeouts
    {
      get
      {
        // Falls back to true, so the default timeouts apply until this is set to false.
        return Convert.ToBoolean(RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.UseDefaultTimeout, true));
      }
      set
      {
        // Timeout is a separate setting, so turning this off does not change the stored Timeout
        // value.
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.UseDefaultTimeout, value);
      }
    }

    public static int Timeout
    {
      get
      {
        // Default 100; the unit is decided by the consumer.
        return Convert.ToInt32(RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.Timeout, 100));
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.Timeout, value);
      }
    }

    public static bool UseNTLMProxy
    {
      get
      {
        // Falls back to true when nothing is stored, like the IE proxy flag above.
        return Convert.ToBoolean(RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.UseProxyNTLM, true));
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.UseProxyNTLM, value);
      }
    }
    #endregion

    #region Options Properties
    public static bool AutoComplete
    {
      get
      {
        // The key is the enum member's name from ToString, so renaming an eOptionsValNames member
        // changes the key, and values stored under the old name are no longer read.
        return Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.ComboAutoComplete.ToString(), true));
      }
      set
      {
        // Written under the same name-based key the getter reads, so both must use the same enum
        // member.
        RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.ComboAutoComplete.ToString(), value);
      }
    }

    public static int MaxCacheSize
    {
      get
      {
        // Direct cast, so a stored value that is not a boxed int throws instead of converting as
        // Convert does elsewhere.
        return (int)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.MaxCacheSize.ToString(), 20);
      }
      set
      {
        RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.MaxCacheSize.ToString(), value);
      }
    }

    public static bool AutoPreview
    {
      get
      {
        // Falls back to true, so automatic preview is on until the user turns it off.
        return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.AutoPreview.ToString(), true)));
      }
      set
      {
        RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.AutoPreview.ToString(), value);
      }
    }

    public static bool AllowQuesExclution
    {
      // Falls back to false, so question exclusion is off until it is enabled and stored.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.QuestionsExclution.ToString(), false))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.QuestionsExclution.ToString(), value); }
    }

    public static bool DefAlignQuesRight
    {
      // Falls back to false, so questions are not right-aligned by default.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DefAlignQuesRight.ToString(), false))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DefAlignQuesRight.ToString(), value); }
    }

    public static decimal AutoBackupInterval
    {
      // Default 5, converted to decimal for numeric controls.
      get { return (Convert.ToDecimal(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.AutoBackupInterval.ToString(), 5))); }
      // Stores the decimal as given, and the getter converts it back through Convert.ToDecimal.
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.AutoBackupInterval.ToString(), value); }
    }

    public static int AutoVarNameOffset
    {
      // Falls back to 1. As with MaxCacheSize, the direct cast needs a boxed int to be stored.
      get { return (int)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.AutoVarNameOffset.ToString(), 1); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.AutoVarNameOffset.ToString(), value); }
    }
    public static int DefYesCoding
    {
      // Falls back to code 1 when no yes code has been stored.
      get { return (int)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DefYesCoding.ToString(), 1); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DefYesCoding.ToString(), value); }
    }

    public static int DefNoCoding
    {
      // Falls back to code 2, so the default yes and no codes differ, 1 and 2.
      get { return (int)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DefNoCoding.ToString(), 2); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DefNoCoding.ToString(), value); }
    }

    public static Logic.eMSExport DefMSExport
    {
      // Stored as int; an int that is not a defined eMSExport member still casts without error.
      get { return (Logic.eMSExport)(int)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DefMSExport.ToString(), (int)Logic.eMSExport.Variable); }
      // Converting to int before writing keeps the stored type matching the getter's (int) unbox.
      // Storing the enum itself would make that cast throw.
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DefMSExport.ToString(), (int)value); }
    }

    public static string AutoBackUpPath
    {
      // No setter and no stored value: the path comes from GetCommonStoringPath for the AutoBackup
      // entry of eCommonPaths.
      get { return (RegistryServices.RegServices.GetCommonStoringPath(eCommonPaths.AutoBackup)); }
    }

    #endregion
    public static string WSServer
    {
      get
      {
        // Used when no server address has been stored.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ServerUrl, "http://ws.survey-service.example/WS/");
      }
      set
      {
        // Whatever string is given is stored unchanged. The getter returns the fallback address
        // only when nothing has been stored.
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ServerUrl, value);
      }
    }

    #region Proxy
    public static string ProxyServer
    {
      get
      {
        // Falls back to an empty string, and the proxy user, password and domain below do the
        // same.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ProxyServer, "");
      }
      set
      {
        // The proxy settings are four separate values, so each one is read and written by its own
        // call.
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ProxyServer, value);
      }
    }

    public static string ProxyUser
    {
      get
      {
        // The direct string cast needs the stored value to be a string, and a non-string value
        // throws.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ProxyUser, "");
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ProxyUser, value);
      }
    }

    public static string ProxyPassword
    {
      get
      {
        // Stored and returned as plain text in the registry.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ProxyPassword, "");
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ProxyPassword, value);
      }
    }

    public static string ProxyDomain
    {
      get
      {
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.ProxyDomain, "");
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.ProxyDomain, value);
      }
    }
    #endregion

    #region UserName and Organization
    public static string UserName
    {
      get
      {
        // Falls back to an empty string when no user name has been stored.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.UserName, "");
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.UserName, value);
      }
    }

    public static string Organization
    {
      get
      {
        // Falls back to an empty string when no organization has been stored.
        return (string)RegistryServices.RegServices.GetCommonValue(eCommonRegValNames.Organization, "");
      }
      set
      {
        RegistryServices.RegServices.SetCommonValue(eCommonRegValNames.Organization, value);
      }
    }
    #endregion

    #region Export Nulls
    public static string DefMissingValue
    {
      // Kept as a string so it can be written out unchanged on export.
      get { return (string)RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DefMissingValue.ToString(), "-1"); }
      // Stores the value as given, so a non-numeric string is kept and returned unchanged.
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DefMissingValue.ToString(), value); }
    }
    #endregion

    #region Show Short IDs
    public static bool ShowShortID
    {
      // Falls back to false, so short IDs are hidden until enabled.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.ShowShortID.ToString(), false))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.ShowShortID.ToString(), value); }
    }
    #endregion
    #region Show report Index
    public static bool ShowReportIndex
    {
      // Falls back to false, so the report index is hidden until enabled.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.ShowReportIndex.ToString(), false))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.ShowReportIndex.ToString(), value); }
    }

    #endregion

    public static bool ShowDetailAnswerListView
    {
      // Falls back to true, so the detailed answer list view is shown until it is turned off.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.DetailAnswerListView.ToString(), true))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.DetailAnswerListView.ToString(), value); }
    }

    public static bool ShowMoveToAlert
    {
      // Falls back to true, so the move-to alert is shown until the user turns it off.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.ShowMoveToModeAlert.ToString(), true))); }
      set { RegistryServices.RegServices.SetOptionsValue(eOptionsValNames.ShowMoveToModeAlert.ToString(), value); }
    }

    /// <summary>
    /// Read-only here; it is written elsewhere.
    /// </summary>
    public static bool LocalDoNotReport
    {
      // Falls back to false when nothing has been stored under this key.
      get { return (Convert.ToBoolean(RegistryServices.RegServices.GetOptionsValue(eOptionsValNames.LocalDoNotReport.ToString(), false))); }
    }

  }
}
