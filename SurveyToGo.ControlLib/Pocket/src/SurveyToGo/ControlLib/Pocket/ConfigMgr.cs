/*
 * Keeps string name/value settings in a cached DataSet whose tables, "GeneralConfigs" by default,
 * are keyed by a unique Name column, and saves them as XML in STG.config. LoadXML reads the file
 * once, on first use, into sDataSet, and every later read and write goes through that cached set.
 * Each SetValues call rewrites the whole file. GetValue stores the default for a name it cannot
 * find, so reading a setting can create the file. The settings folder is a fixed folder under the
 * roaming application data folder, created if missing. If that fails, a trimmed
 * Application.UserAppDataPath is used instead.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Text;

namespace SurveyToGo.ControlLib.Pocket
{
  public static class ConfigMgr
  {
    private const string kConfigFileName = "STG.config";

    /// <summary>
    /// Null until the first LoadXML call and never reloaded afterwards, so changes made to the file
    /// after loading are not seen.
    /// </summary>
    private static DataSet sDataSet;

    public static string AppDir
    {
      get
      {
        return GetUserDataPath();
      }
    }

    private static string ConfigDir
    {
      get 
      {
        return GetUserSettingsPath();        
      }
    }

    private static string cachedUserDataPath;
    /// <summary>
    /// Drops the last two path parts once there are more than three. For example, "A\B\C\D\E"
    /// splits into 5 parts and becomes "A\B\C". A path of three or fewer parts is kept whole.
    /// </summary>
    private static string GetUserDataPath()
    {
        if (cachedUserDataPath != null)
        {
            return cachedUserDataPath;
        }

        cachedUserDataPath = Application.UserAppDataPath;
        string[] subComponents = cachedUserDataPath.Split(new char[] { Path.DirectorySeparatorChar });
        string delim = Path.DirectorySeparatorChar.ToString();
        if (subComponents.Length > 3)
        {
            cachedUserDataPath = string.Join(delim, subComponents, 0, subComponents.Length - 2);
        }

        return cachedUserDataPath;
    }

    private static string cachedUserSettingsPath;
    private static string GetUserSettingsPath()
    {
        if (cachedUserSettingsPath != null)
        {
            return cachedUserSettingsPath;
        }

        // If the fixed folder cannot be found or created, the fallback drops only the last part,
        // one level fewer than GetUserDataPath: "A\B\C\D\E" becomes "A\B\C\D".
        try
        {
            cachedUserSettingsPath = GetNonClickUserSettingsPath();
        }
        catch
        {
            cachedUserSettingsPath = Application.UserAppDataPath;
            string[] subComponents = cachedUserSettingsPath.Split(new char[] { Path.DirectorySeparatorChar });
            string delim = Path.DirectorySeparatorChar.ToString();
            if (subComponents.Length > 3)
            {
                cachedUserSettingsPath = string.Join(delim, subComponents, 0, subComponents.Length - 1);
            }
        }

        return cachedUserSettingsPath;
    }

    private static string GetNonClickUserSettingsPath()
    {
        string format = @"{0}\{1}\{2}";
        string dir = String.Format(format, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lorbenix", "SurveyToGoPC");
        // Locking on the type keeps the exists check and the create call together, so one thread
        // cannot run them in between another's.
        lock (typeof(ConfigMgr))
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
        return dir;
    }

    private static void ClearFlag(string inFile)
    {
      if (File.Exists(inFile))
      {
        FileInfo fi = new FileInfo(inFile);
        // Replaces every attribute, including ReadOnly and Hidden, with Archive alone, so a
        // read-only flag does not block the later overwrite in SaveDataSet.
        fi.Attributes = FileAttributes.Archive;
      }
    }

    private static string sConfigFile;
    public static string ConfigFilePath
    {
      get
      {
        // Computed once. Reading ConfigDir here may create the settings folder.
        if (string.IsNullOrEmpty(sConfigFile))
        {
          string userSettingsPath = ConfigDir;
          sConfigFile = Path.Combine(userSettingsPath, kConfigFileName);
        }
        return sConfigFile;
      }
    }


    private static DataSet LoadXML()
    {
      if (sDataSet == null)
      {
        // The cache is assigned before the file is read. If reading throws, the exception
        // propagates, but the partly filled set stays cached and is not reloaded. Because ReadXml
        // uses IgnoreSchema, only data that fits the tables already defined (here only
        // GeneralConfigs) is kept; anything else in the file is discarded.
        sDataSet = CreateDataSet();

        XmlTextReader xmlRd = null;
        try
        {
          string xmlPath = ConfigFilePath;
          bool bFileExists = System.IO.File.Exists(xmlPath);
          if (bFileExists)
          {
            ClearFlag(ConfigFilePath);
            xmlRd = new XmlTextReader(ConfigFilePath);
            // Without a resolver, the reader does not fetch external resources such as DTDs
            // referenced by the file.
            xmlRd.XmlResolver = null;
            sDataSet.ReadXml(xmlRd, XmlReadMode.IgnoreSchema);
          }
        }
        finally
        {
          if (xmlRd != null)
          {
            xmlRd.Close();
          }
        }
      }

      return sDataSet;
    }

    private static void SaveDataSet(DataSet inDataSet)
    {
      XmlTextWriter xmlWr = null;

      // Overwrites the whole file as UTF-16, with every table in the set.
      xmlWr = new XmlTextWriter(ConfigFilePath, Encoding.Unicode);
      using (xmlWr.BaseStream)
      {
        xmlWr.Formatting = System.Xml.Formatting.Indented;
        inDataSet.WriteXml(xmlWr, XmlWriteMode.IgnoreSchema);
      }
    }

    private static DataSet CreateDataSet()
    {
      DataSet dataSet = new DataSet();
      DataTable tableGeneral = CreateTable("GeneralConfigs");
      dataSet.Tables.Add(tableGeneral);

      return dataSet;
    }

    private static DataTable CreateTable(string inTableName)
    {
      DataTable table = new DataTable(inTableName);

      // Making Name unique and the primary key lets Rows.Find look rows up by name and rejects
      // duplicate names.
      DataColumn colName = new DataColumn("Name", typeof(string));
      colName.Caption = "Name";
      colName.AllowDBNull = false;
      colName.Unique = true;
      table.Columns.Add(colName);

      DataColumn colValue = new DataColumn("Value", typeof(string));
      colValue.Caption = "Value";
      colValue.AllowDBNull = false;
      table.Columns.Add(colValue);

      table.PrimaryKey = new DataColumn[] { colName };

      return table;
    }

    public static bool HasGeneralValue(string inValName)
    {
      return HasValue("GeneralConfigs", inValName);
    }

    public static bool HasValue(string inTableName, string inValName)
    {
      bool bExists = false;
      DataSet dataSet = LoadXML();

      if ((dataSet != null) && (dataSet.Tables.Contains(inTableName)))
      {
        DataTable tableGeneral = dataSet.Tables[inTableName];
        DataRow row = tableGeneral.Rows.Find(inValName);
        if (row != null)
        {
          bExists = true;
        }
      }
      return bExists;
    }


    public static string GetGeneralValue(string inValName)
    {
      return GetGeneralValue(inValName, string.Empty);
    }

    public static string GetGeneralValue(string inValName, string inDefault)
    {

      return GetValue("GeneralConfigs", inValName, inDefault);
    }

    /// <summary>
    /// When the table or row is missing, returns inDefault and also saves it through SetValue,
    /// which creates the table if needed and writes the file. For example, GetGeneralValue("X")
    /// with no such row returns "" and stores Name=X, Value="". A null inDefault then throws in
    /// SetValue's ToString call.
    /// </summary>
    public static string GetValue(string inTableName, string inValName, string inDefault)
    {
      bool bSetDefault = false;
      string sValue = inDefault;

      DataSet dataSet = LoadXML();

      if ((dataSet != null) && (dataSet.Tables.Contains(inTableName)))
      {
        DataTable tableGeneral = dataSet.Tables[inTableName];
        DataRow row = tableGeneral.Rows.Find(inValName);
        if (row != null)
        {
          sValue = (string)row["Value"];
          if (sValue != null)
          {
            // Strips NUL characters from the stored text, so "ab\0" is returned as "ab".
            sValue = sValue.Replace("\0", "");
          }
          bSetDefault = true;
        }
      }

      if (!bSetDefault)
      {
        SetValue(inTableName, inValName, inDefault);
      }

      return sValue;
    }

    public static void SetValue(string inTableName, string inValName, object inValue)
    {
      SetValues(inTableName, new string[] { inValName }, new object[] { inValue });
    }

    public static void SetGeneralValue(string inValName, object inValue)
    {
      SetGeneralValues(new string[] { inValName }, new object[] { inValue });
    }

    private static void SetValue(DataTable inTable, string inValName, object inValue)
    {
      DataRow row = inTable.Rows.Find(inValName);
      if (row == null)
      {
        row = inTable.NewRow();
        row["Name"] = inValName;
        // The Value column rejects DBNull, so a new row gets an empty string before it is added,
        // and is then overwritten below.
        row["Value"] = string.Empty;
        inTable.Rows.Add(row);
      }
      // Stores the value's ToString result: true becomes "True" and 5 becomes "5". A null value
      // throws here.
      row["Value"] = inValue.ToString();
    }


    public static void SetGeneralValues(string[] inValNames, object[] inValues)
    {
      SetValues("GeneralConfigs", inValNames, inValues);
    }

    public static void SetValues(string inTableName, string[] inValNames, object[] inValues)
    {
      // Names and values pair up by index, so the arrays must have matching lengths.
      if (inValNames.Length != inValues.Length)
      {
        throw new ArgumentException("Both arrays must be with the same length");
      }

      DataSet dataSet = LoadXML();

      DataTable tableConfigs = null;
      if (dataSet != null && dataSet.Tables.Contains(inTableName))
      {
        tableConfigs = dataSet.Tables[inTableName];
      }
      else
      {
        // An unknown table name gets a new table with the same Name/Value layout, and it is saved
        // with the rest.
        tableConfigs = CreateTable(inTableName);
        dataSet.Tables.Add(tableConfigs);
      }

      for (int n = 0; n < inValNames.Length; n++ )
      {
        SetValue(tableConfigs, inValNames[n], inValues[n]);
      }

      // Saves the whole DataSet after every call, even for a single value.
      SaveDataSet(dataSet);
    }
  }
}
