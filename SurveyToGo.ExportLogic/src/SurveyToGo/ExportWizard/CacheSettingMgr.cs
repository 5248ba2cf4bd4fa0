using System;
using System.Data;
using System.Resources;
using System.Xml;
using System.Text;

namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// This object save/load Export Settings to/from a directory as configured by
    /// the host of this library.
    /// </summary>
    public class CacheSettingMgr
    {
        protected const string kCacheDirName = "ExportCache";
        string mCacheDirectory = string.Empty;
        private bool mHasCache = false;

        internal CacheSettingMgr()
        {
        }

        /// <summary>
        /// Init CSM cache directory
        /// </summary>
        /// <param name="inCacheDirectory"></param>
        public void Init(string inCacheDirectory)
        {
            mCacheDirectory = inCacheDirectory;
            // A null or whitespace-only directory turns caching off; every lookup then reports no
            // cache and saves do nothing.
            mHasCache = mCacheDirectory != null &&
                mCacheDirectory.Trim() != string.Empty;
        }        

        /// <summary>
        /// Check if Cache exist
        /// </summary>
        /// <param name="inSurveyID"></param>
        /// <returns></returns>
        public bool IsCacheExist(Guid inSurveyID)
        { 
            return GetCacheFilePath(inSurveyID) != string.Empty;
        }

        /// <summary>
        /// Get the cache file path of a Survey identified by its id
        /// </summary>
        /// <param name="inSurveyID"></param>
        /// <returns>Empty string when there is no cache file</returns>
        protected string GetCacheFilePath(Guid inSurveyID)
        {
            string cacheFile = string.Empty;

            string cacheDir = mCacheDirectory;

            if (mHasCache && System.IO.Directory.Exists(cacheDir))
            {
                string[] settingFiles = System.IO.Directory.GetFiles(cacheDir, "*.xml");
                foreach (string settingFile in settingFiles)
                {
                    // Only a file named exactly after the survey GUID's default string form with a
                    // lowercase .xml extension matches.
                    if (System.IO.Path.GetFileName(settingFile) ==
                        inSurveyID.ToString() + ".xml")
                    {
                        cacheFile = settingFile;
                        break;
                    }
                }
            }

            return cacheFile;
        }

        /// <summary>
        /// Load Settings for a Survey identified by its id
        /// </summary>
        /// <param name="inSurveyID"></param>
        /// <returns></returns>
        public DataSet LoadSettings(Guid inSurveyID)
        {
            DataSet settingsDS = null;

            string cacheFile = GetCacheFilePath(inSurveyID);
            if (cacheFile != string.Empty)
            {
                settingsDS = new DataSet();
                // ReadXml exceptions are not caught here, so a corrupt cache file reaches the
                // caller.
                settingsDS.ReadXml(cacheFile);
            }

            return settingsDS;
        }

        /// <summary>
        /// Load setting from cachefile defined by inFileName
        /// </summary>
        /// <param name="inFileName"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        public static DataSet LoadSettings(string inFileName, out string outError)
        {
            DataSet settingsDS = null;

            outError = string.Empty;
            try
            {
                // A missing file returns null with an empty error; only read failures fill
                // outError.
                if (inFileName != string.Empty && System.IO.File.Exists(inFileName))
                {
                    settingsDS = new DataSet();
                    settingsDS.ReadXml(inFileName);
                }
            }
            catch (Exception xe)
            {
                settingsDS = null;
                outError = xe.ToString();
            }

            return settingsDS;
        }

        /// <summary>
        /// Save settings of a Survey identified by its id
        /// </summary>
        /// <param name="inSurveyID"></param>
        /// <param name="inSettingsDS"></param>
        public void SaveSettings(Guid inSurveyID, DataSet inSettingsDS)
        {
            try
            {
                // Construct target file path
                string cacheDir = mCacheDirectory;

                if (mHasCache)
                {
                    bool hasSureThereIsCacheDir = false;
                    try
                    {
                        // CreateDirectory does nothing when the directory already exists; a
                        // failure here only skips the save.
                        System.IO.Directory.CreateDirectory(cacheDir);
                        hasSureThereIsCacheDir = true;
                    }
                    catch
                    { }


                    if (hasSureThereIsCacheDir)
                    {
                        cacheDir = System.IO.Path.Combine(cacheDir, inSurveyID.ToString() + ".xml");
                        // The file is written as UTF-16 and overwrites any earlier settings for
                        // the survey.
                        XmlTextWriter tw = new XmlTextWriter(cacheDir, System.Text.Encoding.Unicode);
                        if (tw != null)
                        using (System.IO.Stream s = tw.BaseStream)
                        {
                            try
                            {
                                tw.Formatting = Formatting.Indented;
                                // The schema is written with the data so LoadSettings can rebuild
                                // the column types.
                                inSettingsDS.WriteXml(tw, XmlWriteMode.WriteSchema);
                            }
                            catch (Exception xe)
                            {
                                if (tw != null)
                                {
                                    try
                                    {
                                        tw.Close();
                                    }
                                    catch
                                    { }
                                }

                                throw xe;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
