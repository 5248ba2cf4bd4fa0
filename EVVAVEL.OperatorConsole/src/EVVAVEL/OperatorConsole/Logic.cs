/*
 * Wraps calls to an ALVATRAProvider that list the organization's projects and their reports and
 * add, replace, download, update and delete report files. A separate helper posts XML and saves
 * the reply as a KML file. Logic is a single instance created on first use, and InitProvider must
 * be called before any member that uses the provider. Uploads read the local file through a
 * temporary copy in GetExcelFileData, and downloads write the received bytes with
 * SaveExcelFileData. Most methods catch exceptions and report failure through a false or null
 * result and an error string.
 */
using System;
using System.IO;
using System.Net;

using System.Windows.Forms;

using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientAPI;

using EVVAVEL.OperatorConsole;
using ALVATRA;


namespace EVVAVEL.OperatorConsole
{
    class Logic
    {
        public enum eProperties
        {
            WSURL = 0,
            Proxy = 1,
            STGWSURL = 2
        }

        private ALVATRAProvider mAPI = null;

        /// <summary>
        /// Created on first access to This; the constructor is private, so This is the only way to
        /// get an instance.
        /// </summary>
        private static Logic sThis = null;
        public static Logic This
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new Logic();
                }
                return sThis;
            }
        }
        private Logic()  {  }

        /// <summary>
        /// Null until InitProvider is called.
        /// </summary>
        public ALVATRAProvider Provider
        {
            get { return mAPI; }
        }
        public void InitProvider(ALVATRAProvider inALVATRA)
        {
            mAPI = inALVATRA;
        }
        #region Excel File
        /// <summary>
        /// Asks the provider for the report's link. Any exception is swallowed and gives false,
        /// leaving the outputs as the provider set them, or empty.
        /// </summary>
        public bool GetExcelFileLink(SOReport inExcelFile, out string outLink, out string outErrorMessage)
        {            
            bool result = false;
            outErrorMessage = string.Empty;
            outLink = string.Empty;
            try
            {
                result = mAPI.GetReportLink(inExcelFile, out outLink, out outErrorMessage);                
            }
            catch 
            {
            }
            return result;
        }
        public bool CreateReport()
        {
            return false;
        }
        /// <summary>
        /// Sends the report's current properties to the provider; returns false on provider failure
        /// or on any exception.
        /// </summary>
        public bool UpdateReportProperties(SOReport inExcelFile, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            try
            {
                result = mAPI.UpdateReport(inExcelFile, out outErrorMessage);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Deletes by the report's ID. A null report or a null provider throws inside the try and
        /// just gives false.
        /// </summary>
        public bool RemoveReport(SOReport inExcelFile, out string outErrorMessage)
        {
            bool result = false;
            outErrorMessage = string.Empty;
            try
            {
                result = mAPI.DeleteReport(inExcelFile.ID, out outErrorMessage);
            }
            catch 
            {
            }
            return result;
        }
        #endregion Excel File

      #region SSO Logic

        /// <summary>
        /// Returns the organization's projects exactly as the provider sets them. The error text is
        /// dropped, and exceptions are not caught here.
        /// </summary>
        public SOProject[] GetProjects()
        {
            SOProject[] organization;
            string errorMessage;
            mAPI.GetOrganizationProjects(out organization, out errorMessage);


            return organization;
        }
        public SOReport[] GetReports(SOProject inProject)
        {
            return GetReports(inProject.ID);
        }
        /// <summary>
        /// Null when the provider call throws; otherwise whatever array the provider returned.
        /// </summary>
        public SOReport[] GetReports(Guid inProjectID)
        {
            SOReport[] survey = null;

            try
            {
                string errorMessage;
                mAPI.GetProjectReports(inProjectID, out survey, out errorMessage);                
            }
            catch
            {
            }
            
            
            return survey;
        }
        /// <param name="inProjectID"> Relevant only for adding to project</param>
        public bool UploadReport(string inPath, SOReport inReport, bool inOverride, Guid inProjectID, out string outError)
        {
            // With inOverride, the bytes replace the data of the existing report. Without it, a
            // new report is created in inProjectID with metadata copied from inReport, and the
            // created report object is discarded. outError carries a success message as well as
            // failures, so callers must check the return value. A null report returns false with
            // an empty message.
            byte[] data = null;
            bool result = false;
            outError = string.Empty;
            try
            {
                bool addFileResult = false;
                string success = inOverride ? "Replaced file successfully" : "Added file successfully";
                string failure = inOverride ? "Failed to replace current excel file. " : "Failed to add current excel file. ";
                string error = string.Empty;
                SOReport newReport = null;
                if (inReport != null)
                {
                    // Static reports are read unchanged; other reports also query the provider's
                    // DLL locations inside GetExcelFileData.
                    data = GetExcelFileData(inReport.IsStatic, inPath, out error);

                    if (data != null)
                    {
                        if (inOverride)
                        {
                            addFileResult = mAPI.UploadReportData(inReport, data, out error);
                        }
                        else
                        {
                            addFileResult = mAPI.AddReport(inReport.Name, inReport.FileName, inReport.Description, inReport.IsStatic, inProjectID, inReport.PreCreated, inReport.ReportInterval, inReport.Type, data, inReport.Order, inReport.Flags, inReport.Props, out newReport, out error);
                        }

                        if (addFileResult)
                        {
                            outError = success;
                            result = true;
                        }
                        else
                        {
                            outError = failure + error;
                        }
                    }
                    else
                    {
                        outError = "Failed to read excel file data. " + error;
                    }
                }
            }
            catch(Exception x)
            {
                outError = "Failed to add current excel file. " + x.ToString();
            }
            return result;

        }

        /// <summary>
        /// The file is written only when the download succeeds, and the save step then overwrites
        /// outErrors with its own result.
        /// </summary>
        public bool DownLoadReport(SOReport inReport, string inPath, out string outErrors)
        {
            byte[] reportData = null;
            bool result = false;
            outErrors = string.Empty;
            try
            {
                if (mAPI.DownloadReportData(inReport, out reportData, out outErrors))
                {
                    result = SaveExcelFileData(inPath, reportData, out outErrors);
                }
            }
            catch (Exception x)
            {
                outErrors = x.ToString();
            }
            return result;
        }

        /// <summary>
        /// Finds the project by trimmed name, then the report by trimmed file name, comparing in
        /// upper case so matching ignores letter case. The first match of each wins, for example "
        /// sales " matches "Sales". The stored names are not trimmed. The found report's data is
        /// then replaced from inNewFilePath.
        /// </summary>
        public bool UpdateReport(string inProjectName, string inReportName, string inNewFilePath, out string outErrors)
        {
            bool result = false;
            SOProject[] allProjects = GetProjects();
            SOProject foundProject = null;
            inProjectName = inProjectName.Trim().ToUpper();
            for (int i = 0; foundProject == null && i < allProjects.Length; i++)
            {
                if (allProjects[i].ProjectName.ToUpper() == inProjectName)
                {
                    foundProject = allProjects[i];
                }
            }
            if (foundProject != null)
            {
                SOReport[] allReports = GetReports(foundProject);
                SOReport foundReport = null;
                outErrors = string.Empty;
                inReportName = inReportName.Trim().ToUpper();
                for (int i = 0; foundReport == null && i < allReports.Length; i++)
                {
                    // Matches on FileName, not on the report's display name.
                    if (allReports[i].FileName.ToUpper() == inReportName)
                    {
                        foundReport = allReports[i];
                    }
                }
                if (foundReport != null)
                {
                    result = UploadReport(inNewFilePath, foundReport, true, foundProject.ID, out outErrors);
                }
                else
                {
                    outErrors = "Report not found";
                }
            }
            else
            {
                outErrors = "Project not found";
            }
            return result;
        }

        /// <summary>
        /// Works on a "Temp.xls" copy placed beside the source file (a uniquely named copy when the
        /// source itself has that name), so any file already there with that name is deleted. The
        /// copy is always removed afterwards. An empty file gives null.
        /// </summary>
        public byte[] GetExcelFileData(bool inIsStatic, string inPath, out string outErrorMessage)
        {
            byte[] data = null;
            outErrorMessage = string.Empty;
            string fileName = "Temp.xls";
            string filePath = Path.Combine(Path.GetDirectoryName(inPath), fileName);
            // When the source is itself Temp.xls in that folder, a GUID-suffixed name is used, so
            // the source is neither deleted nor copied onto itself.
            if (string.Equals(Path.GetFullPath(filePath), Path.GetFullPath(inPath), StringComparison.OrdinalIgnoreCase))
            {
                filePath = Path.Combine(Path.GetDirectoryName(inPath), "Temp_" + Guid.NewGuid().ToString("N") + ".xls");
            }
            FileStream fs = null;
            try
            {
                byte[] bytes = null;
                // Any existing file with the temporary name is deleted first, because File.Copy
                // without the overwrite flag fails on an existing target.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Copy(inPath, filePath);
                // The DLL-location lookup may write to outErrorMessage, which is why a later
                // exception's text is appended rather than assigned.
                if (!inIsStatic)
                {
                    string dllLocations;
                    mAPI.GetReportServerQueryDllLocations(out dllLocations, out outErrorMessage);
                    UpdateApplicationManifest(filePath, dllLocations);
                }
                // The whole file is read with one Read call into an array of its length. An empty
                // copy leaves data null.
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fs != null && fs.Length > 0)
                {
                    bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, (int)fs.Length);
                    data = bytes;
                }
            }
            catch (Exception x)
            {
                outErrorMessage += x.ToString();
            }
            finally
            {
                // The stream is closed before the copy is deleted, because a file held open with
                // FileShare.None cannot be removed.
                if (fs != null)
                {
                    fs.Close();
                }
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            return data;
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one, so earlier content is
        /// replaced. A null array throws inside the try and is reported in outErrors.
        /// </summary>
        public bool SaveExcelFileData(string inPath, byte[] inData, out string outErrors)
        {
            bool result = false;
            outErrors = string.Empty;
            FileStream fs = null;
            try
            {
                fs = new FileStream(inPath, FileMode.Create, FileAccess.Write, FileShare.None);
                if (fs != null)
                {
                    fs.Write(inData, 0, inData.Length);
                    result = true;
                }
            }
            catch (Exception x)
            {
                outErrors = "Failed to save report file. " + x.ToString();
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return result;
        }

        private void UpdateApplicationManifest(string inFileName, string inAssemblyFileName)
        {
        }

        #endregion SSO Logic
    }

    class KMLHelper
    {
        #region KML

        /// <summary>
        /// POSTs the bytes as application/xml to inURL and writes the whole response text to
        /// inFilePath, replacing any existing file. Network and file errors are not caught and
        /// reach the caller.
        /// </summary>
        public static void SaveKMLFile(string inFilePath, string inURL, Byte[] inPostData)
        {
            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(inURL);
            webReq.Method = "POST";
            webReq.ContentType = "application/xml";
            webReq.ContentLength = inPostData.Length;
            Stream stream = webReq.GetRequestStream();
            stream.Write(inPostData, 0, inPostData.Length);
            stream.Close();
            WebResponse webResp = webReq.GetResponse();
            StreamReader streamReader = new StreamReader(webResp.GetResponseStream());
            String values = streamReader.ReadToEnd();
            File.WriteAllText(inFilePath, values);

        }
        #endregion KML
    }
}
