/*
 * Connects the provider to the SurveyOffice main service (SOMainService) and the SurveyToGo client
 * API for client locations, clients, logos, external report links, reports and report access
 * rights. Nearly every public method follows one pattern: it resets its out values, calls the
 * service inside try/catch, and returns true only on success. Failures are reported through an
 * error string, which is filled from the service's auth-header error when a call fails without a
 * message, and with the exception text when a call throws. Creating a client or a report pairs a
 * SurveyToGo external item with a server record under one Guid, and deletes the item again if the
 * server step fails. Report rights are read and written on the external item's access list,
 * translating between SurveyOffice project roles and access flags.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SOServices.Services.SOMain;
using SOServices;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientAPI;
using SO;
using SurveyToGo.SO;
using System.Net.Security;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        #region locations

        /// <summary>
        /// Links the given location IDs to a client on the server and returns the service's success
        /// flag.
        /// </summary>
        public bool AddClientLocations(Guid inClientID, int[] inLocationIDs, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                if (SOMainService.AddClientLocation(inClientID, inLocationIDs, out outErrors))
                {
                    bOk = true;
                }
                else if (outErrors == string.Empty)
                {
                    // Common fallback: the service returned false but left no text, so the error
                    // held in the auth header is copied out and the caller still gets a reason.
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Unlike AddClientLocations, this passes the service result and message straight through,
        /// with no auth-header fallback when the message is empty.
        /// </summary>
        public bool RemoveClientLocations(Guid inClientID, int[] inLocationIDs, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                bOk = SOMainService.RemoveClientLocations(inClientID, inLocationIDs, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        #endregion

        #region clients

        /// <summary>
        /// Convenience overload that files the new client's external item under the SurveyToGo API
        /// root folder.
        /// </summary>
        public bool AddClient(string inClientName, string inDescription, int inFlags,
                        string inURL, string inClientEnglishName, out SOClient outClient, out string outErrors)
        {
            return AddClient(inClientName, inDescription, inFlags, inURL, inClientEnglishName,
                   this.STGAPI.RootFolder, out outClient, out outErrors);
        }

        /// <summary>
        /// Creates a client in two places under one new Guid: first an external item in inFolder,
        /// then the server record. Returns true only when both steps succeed, and builds outClient
        /// from the wire object the server returns.
        /// </summary>
        public bool AddClient(string inClientName, string inDescription, int inFlags,
                            string inURL, string inClientEnglishName, IFolder inFolder,
                            out SOClient outClient, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;
            outClient = null;
            SOClientWire soClientWire = null;

            try
            {
                //checking if the client names (hebrew and english) aren't alrady in the server
                if (SOMainService.CheckClientNamesAviability(inClientName, inClientEnglishName, out outErrors))
                {
                    // Reached only when both names are free; otherwise the method returns false
                    // with the availability check's message. The same Guid keys the external item
                    // and the server record.
                    Guid newGuid = Guid.NewGuid();
                    // The external item is created before the server insert, typed as a
                    // SurveyOffice client, so that a failed insert can be undone by deleting it.
                    IExternalItem addedItem = inFolder.CreateNewExternalItem(newGuid, SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice, (int)eSOExternalTypes.Client);
                    if (addedItem != null)
                    {
                        bool inserted;
                        // The insert has its own catch so that an insert that throws still reaches
                        // the cleanup below, instead of jumping to the outer catch and leaving the
                        // external item behind.
                        try
                        {
                            inserted = SOMainService.InsertClient(newGuid, inClientName, inDescription, inFlags, inURL,
                                                                  inClientEnglishName, out soClientWire, out outErrors);
                        }
                        catch (Exception insertEx)
                        {
                            inserted = false;
                            outErrors = insertEx.ToString();
                        }
                        if (inserted)
                        {
                            outClient = SOClient.GetSoClient(soClientWire);

                            bOk = true;

                            // Subscribers get the ID and name taken from the server's reply, not
                            // the input values.
                            if (mClientAdded != null)
                            {
                                mClientAdded(soClientWire.ClientID, soClientWire.ClientName);
                            }
                        }
                        else
                        {
                            if (outErrors == string.Empty)
                            {
                                outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                            }

                            // Rolls back the external item so that no item is left without a
                            // server client.
                            addedItem.Delete();
                        }
                    }
                    else
                    {
                        outErrors = "Could not create an external item for this client";
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Fetches every client, converts each wire object to an SOClient, and sorts them with
        /// CompareClient only when inSorted is true; otherwise the server's order is kept.
        /// </summary>
        public bool GetClients(bool inSorted, out SOClient[] outClients, out string outErrors)
        {
            bool bOk = false;
            outClients = null;
            outErrors = string.Empty;

            try
            {
                SOClientWire[] clientWire = null;

                if (SOMainService.GetClients(out clientWire, out outErrors))
                {
                    outClients = new SOClient[clientWire.Length];
                    for (int i = 0; i < clientWire.Length; i++)
                    {
                        outClients[i] = SOClient.GetSoClient(clientWire[i]);
                    }

                    //default at the start
                    try
                    {
                        // Sorting is best effort. If Array.Sort throws, for example because
                        // CompareClient meets a null ClientName, the empty catch ignores it and
                        // the clients are still returned with success.
                        if (inSorted)
                        {
                            Array.Sort<SOClient>(outClients, CompareClient);
                        }
                    }
                    catch
                    { }

                    bOk = true;
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Puts the default client first and orders the rest by ClientName using string.CompareTo,
        /// which is culture-sensitive. For example, a default client named "Zeta" sorts ahead of
        /// "Alpha", and two non-default clients "Beta" and "Alpha" come out as Alpha, Beta. The
        /// same reference compares as 0.
        /// </summary>
        private int CompareClient(SOClient left, SOClient right)
        {
            int outCompare = 0;
            if (!object.ReferenceEquals(left, right))
            {
                // The left operand is tested first, so when left is the default client the result
                // is -1 whatever right is.
                outCompare = (left.IsDefaultClient == true) ? -1 :
                                (right.IsDefaultClient == true) ? 1 :
                                              left.ClientName.CompareTo(right.ClientName);
            }

            return outCompare;
        }

        /// <summary>
        /// Sends the client's fields to the server in wire form. On success it raises
        /// mClientChanged with the ID and name taken from inClient.
        /// </summary>
        public bool UpdateClient(SOClient inClient, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                SOClientWire clientWire = SOClient.GetSoClientWire(inClient);

                if (SOMainService.UpdateClient(clientWire, out outErrors))
                {
                    bOk = true;
                    if (mClientChanged != null)
                    {
                        mClientChanged(inClient.ClientId, inClient.ClientName);
                    }
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Deletes the client on the server. On success mClientRemoved is raised with the ID and an
        /// empty string in place of the name.
        /// </summary>
        public bool DeleteClient(Guid inClientID, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                if (SOMainService.DeleteClient(inClientID, out outErrors))
                {
                    bOk = true;

                    if (mClientRemoved != null)
                    {
                        mClientRemoved(inClientID, string.Empty);
                    }
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }


        #region Organization Logo

        /// <summary>
        /// Reads the configured logo width and height from the server. Both start at -1 and keep
        /// that value if the service call throws before assigning them.
        /// </summary>
        public bool GetConfigLogoSize(out int outConfigLogoWidth, out int outConfigLogoHeight, out string outErrors)
        {
            bool bOk = false;
            outConfigLogoWidth = -1;
            outConfigLogoHeight = -1;
            outErrors = string.Empty;

            try
            {
                if (SOMainService.GetConfigLogoSize(out outConfigLogoWidth, out outConfigLogoHeight, out outErrors))
                {
                    bOk = true;
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }
        #endregion

        /// <summary>
        /// Checks for an existing name on this side: it loads all clients unsorted and compares
        /// ClientName ignoring case, so "north" matches "NORTH". Only ClientName is checked, not
        /// the English name. The return value tells whether the lookup ran; outExist holds the
        /// answer.
        /// </summary>
        public bool CheckIfClientNameExist(string inClientName, out bool outExist, out string outErrors)
        {
            bool bOk = false;
            outExist = false;
            outErrors = string.Empty;

            try
            {
                SOClient[] clients;
                if (GetClients(false, out clients, out outErrors))
                {
                    foreach (SOClient client in clients)
                    {
                        if (string.Compare(client.ClientName, inClientName, true) == 0)
                        {
                            outExist = true;
                            break;
                        }
                    }
                    // bOk becomes true even when no match is found. If GetClients fails, bOk stays
                    // false and outErrors holds its message.
                    bOk = true;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Fetches the logo bytes for the wire form of inClient. When inClient is null the service
        /// is not called and a fixed message is returned.
        /// </summary>
        public bool GetClientLogo(SOClient inClient, out byte[] outImageData, out string outErrors)
        {
            bool bOk = false;
            outImageData = null;
            outErrors = string.Empty;

            try
            {
                SOClientWire client = SOClient.GetSoClientWire(inClient);

                if (inClient != null)
                {
                    if (SOMainService.GetClientLogo(client, out outImageData, out outErrors))
                    {
                        bOk = true;
                    }
                    else if (outErrors == string.Empty)
                    {
                        outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
                else
                {
                    outErrors = "Internal error while handeling client details";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Uploads logo bytes for the client; resizeLogo is passed to the service unchanged.
        /// </summary>
        public bool SetClientLogo(SOClient inClient, byte[] inImageData, bool resizeLogo, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                SOClientWire client = SOClient.GetSoClientWire(inClient);

                if (inClient != null)
                {
                    if (SOMainService.SetClientLogo(client, inImageData, resizeLogo, out outErrors))
                    {
                        bOk = true;
                    }
                    else if (outErrors == string.Empty)
                    {
                        outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
                else
                {
                    outErrors = "Internal error while handeling client details";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Reads the organization's logo bytes from the server, using the usual auth-header
        /// fallback.
        /// </summary>
        public bool GetOrgLogo(out byte[] outImageData, out string outErrors)
        {
            bool bOk = false;
            outImageData = null;
            outErrors = string.Empty;

            try
            {
                if (SOMainService.GetOrgLogo(out outImageData, out outErrors))
                {
                    bOk = true;
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }
        #endregion

        #region External link

        /// <summary>
        /// Produces the visit-report URL and POST body for an HTML result; the caller is left to
        /// send the request.
        /// </summary>
        public bool GetExternalLink(Guid inProjectID, int inSubjectID, string inMessage, out string outURL, out byte[] outPostData, out string outErrors)
        {
            return DoGetExternalLink(inProjectID, inSubjectID, inMessage, eExternalObsDataReturn.HTML, out outURL, out outPostData, out outErrors);
        }

        /// <summary>
        /// Gets the URL from the service and serializes an ExternalObsData into a UTF-8 POST body.
        /// The body holds the project, subject, message and return type, plus the session's user
        /// name, password, organization and client name. Success depends only on nothing throwing,
        /// so a null or empty URL from the service still returns true, with any service message
        /// left in outErrors.
        /// </summary>
        private bool DoGetExternalLink(Guid inProjectID, int inSubjectID, string inMessage, eExternalObsDataReturn inType, out string outURL, out byte[] outPostData, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;
            outURL = null;
            outPostData = null;

            try
            {
                outURL = SOMainService.GetExternalVisitReportURL(out outErrors);

                ExternalObsData vars = new ExternalObsData();
                vars.ProjectID = inProjectID;
                vars.SubjectID = inSubjectID;
                vars.User = UserName;
                vars.Password = Password;
                vars.Org = Organization;
                vars.Customer = ClientName;
                vars.Message = inMessage;
                vars.ReturnType = inType;
                string serialized;
                // The object is written to a string first and then encoded as UTF-8 bytes for the
                // request body.
                Lorbenix.GenericLib.GenSerializer.SerializeObjectToString<ExternalObsData>(vars, out serialized);
                outPostData = Encoding.UTF8.GetBytes(serialized);

                bOk = true;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Builds the same link as GetExternalLink but asks for MIME, then sends the request here
        /// and returns the response text re-encoded as UTF-8 bytes. If the fetch returns null the
        /// method returns false with the fetch's error, which is null when no exception was raised.
        /// </summary>
        public bool GetExternalDoc(Guid inProjectID, int inSubjectID, string inMessage, out byte[] outDoc, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;
            outDoc = null;

            try
            {
                string strURL = null;
                byte[] data = null;
                if (DoGetExternalLink(inProjectID, inSubjectID, inMessage, eExternalObsDataReturn.MIME, out strURL, out data, out outErrors))
                {
                    string docOut;
                    docOut = GetWebResponse(strURL, data, out outErrors);
                    if (docOut != null)
                    {
                        outDoc = Encoding.UTF8.GetBytes(docOut);
                        bOk = true;
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Sends a POST carrying inData when it has bytes; otherwise it sends the request with
        /// WebRequest's default method. Returns the body text only for HTTP 200 and null in every
        /// other case. Exceptions, including a WebException for error statuses, come back as text
        /// in outError.
        /// </summary>
        static private String GetWebResponse(string inURL, byte[] inData, out string outError)
        {
            String inputDoc = null;
            outError = null;

            try
            {
                WebRequest webRequest = WebRequest.Create(inURL);
                Stream newStream;

                if (inData != null && inData.Length > 0)
                {
                    webRequest.Method = "POST";
                    // ContentLength is set before the request stream is opened and written, as the
                    // request requires.
                    webRequest.ContentLength = inData.Length;
                    newStream = webRequest.GetRequestStream();
                    newStream.Write(inData, 0, inData.Length);
                    newStream.Close();
                }

                // The cast assumes an HTTP or HTTPS URL; for other schemes the response has a
                // different type, the cast throws, and the catch turns it into outError.
                HttpWebResponse myHttpWebResponse = (HttpWebResponse)webRequest.GetResponse();

                if (myHttpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    Stream streamResponse = myHttpWebResponse.GetResponseStream();
                    StreamReader streamRead = new StreamReader(streamResponse);
                    // A StreamReader built this way decodes UTF-8 unless a byte order mark selects
                    // another encoding.
                    inputDoc = streamRead.ReadToEnd();

                    streamRead.Close();
                    streamResponse.Close();
                    myHttpWebResponse.Close();
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            return inputDoc;
        }
        #endregion

        /// <summary>
        /// Returns the organization's web report URL straight from the service. There is no bool
        /// result: on an exception the URL is an empty string and outErrors holds the exception
        /// text.
        /// </summary>
        public string GetOrgWebReportURL(out string outErrors)
        {
            string outURL = string.Empty;
            outErrors = string.Empty;

            try
            {
                outURL = SOMainService.GetOrgWebReportURL(out outErrors);

            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return outURL;
        }

        /// <summary>
        /// Client-specific form of the web report URL. A null inClient gives an empty URL and the
        /// fixed internal-error message.
        /// </summary>
        public string GetClientWebReportURL(SOClient inClient, out string outErrors)
        {
            string outURL = string.Empty;
            outErrors = string.Empty;

            try
            {
                SOClientWire client = SOClient.GetSoClientWire(inClient);
                if (inClient != null)
                {
                    outURL = SOMainService.GetClientWebReportURL(client, out outErrors);
                }
                else
                {
                    outErrors = "Internal error while handeling client details";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return outURL;
        }

        /// <summary>
        /// Uploads the organization logo; resizeLogo goes to the service as is.
        /// </summary>
        public bool SetOrgLogo(byte[] inImageData, bool resizeLogo, out string outErrors)
        {
            bool bOk = false;
            outErrors = string.Empty;

            try
            {
                if (SOMainService.SetOrgLogo(inImageData, resizeLogo, out outErrors))
                {
                    bOk = true;
                }
                else if (outErrors == string.Empty)
                {
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }

            return bOk;
        }

        #region Reports
        /// <summary>
        /// Loads reports by their IDs and converts each wire object to an SOReport, in the order
        /// the server returns them.
        /// </summary>
        public bool GetReportsByReportIDs(Guid[] inReportIDs, out SOReport[] outReports, out string outErrorMessage)
        {
            bool outBool = false;
            outReports = null;
            outErrorMessage = string.Empty;

            try
            {
                ReportWire[] reports = null;
                if (SOMainService.GetReportsByReportIDs(inReportIDs, out reports, out outErrorMessage))
                {
                    outReports = new SOReport[reports.Length];
                    for (int i = 0; i < reports.Length; i++)
                    {
                        outReports[i] = SOReport.GetSOReport(reports[i]);
                    }

                    outBool = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// No type filter: passes -1 as the type and no name.
        /// </summary>
        public bool GetProjectReports(Guid inProjectID, out SOReport[] outReports, out string outErrorMessage)
        {
            return DoGetProjectReports(inProjectID, -1, null, out outReports, out outErrorMessage);
        }

        public bool GetProjectReports(Guid inProjectID, eSOReportType inType, out SOReport[] outReports, out string outErrorMessage)
        {
            return DoGetProjectReports(inProjectID, (int)inType, null, out outReports, out outErrorMessage);
        }

        /// <summary>
        /// Adds a name filter that is matched against each report's Description, not its Name.
        /// </summary>
        public bool GetProjectReports(Guid inProjectID, eSOReportType inType, string inReportName, out SOReport[] outReports, out string outErrorMessage)
        {
            return DoGetProjectReports(inProjectID, (int)inType, inReportName, out outReports, out outErrorMessage);
        }

        /// <summary>
        /// Asks the server for the project's reports of inType and keeps only those whose
        /// Description equals the trimmed name, ignoring case. For example, "  Weekly " keeps a
        /// report described "weekly" and drops one described "Weekly totals". A null or empty name
        /// keeps all reports, and a successful call with no matches gives an empty array, not null.
        /// </summary>
        bool DoGetProjectReports(Guid inProjectID, int inType, string inReportName, out SOReport[] outReports, out string outErrorMessage)
        {
            bool outBool = false;
            outReports = null;
            List<SOReport> reportList = new List<SOReport>();
            outErrorMessage = string.Empty;

            try
            {
                ReportWire[] reports = null;
                // The trim happens after the null/empty test, so a name made only of spaces
                // becomes "" and then matches only reports whose Description is empty.
                string reportName = string.IsNullOrEmpty(inReportName) ? null : inReportName.Trim();
                if (SOMainService.GetReportsByProjectID(inProjectID, inType, out reports, out outErrorMessage))
                {
                    for (int i = 0; i < reports.Length; i++)
                    {
                        if (reportName==null || string.Compare(reportName,reports[i].Description,true)==0)
                        {
                            reportList.Add(SOReport.GetSOReport(reports[i]));
                        }
                    }

                    outReports = reportList.ToArray();
                    outBool = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Finds the SurveyOffice report items stored in inFolder and loads their details by ID. An
        /// empty folder gives an empty array and true without calling the server. A null item list
        /// from the folder gives false with a fixed message.
        /// </summary>
        public bool GetFolderReports(IFolder inFolder, out SOReport[] outReports, out string outErrorMessage)
        {
            bool outBool = false;
            outReports = null;
            outErrorMessage = string.Empty;

            try
            {
                Guid[] reportIds = null;

                IExternalItemFilter filter = (IExternalItemFilter)mSTGAPI.CreateFilter(eFilterType.eftExternalItemFilter);
                filter.ExternalSystem = SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice;
                filter.ExternalTypes = new int[] { (int)eSOExternalTypes.Report };
                IExternalItems reports = inFolder.GetExternalItems(filter);
                if (reports != null)
                {
                    if (reports.Count > 0)
                    {
                        reportIds = new Guid[reports.Count];
                        for (int i = 0; i < reports.Count; i++)
                        {
                            reportIds[i] = reports[i].ID;
                        }

                        outBool = GetReportsByReportIDs(reportIds, out outReports, out outErrorMessage);
                    }
                    else
                    {
                        outReports = new SOReport[0];
                        outBool = true;
                    }
                }
                else
                {
                    outErrorMessage = "Failed to get external items.";
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Records how far the two-step add or delete got, so the finally blocks in AddReport and
        /// DeleteReport can prefix the error message accordingly. Unkown adds no prefix.
        /// </summary>
        enum eSTGSOAPITransactionParts
        {
            FailedFirstSTGCI,
            FailedSecondSTGCI,
            AfterSecondSTGCI,
            Unkown
        }

        /// <summary>
        /// Creates the report as a child item of the project, then uploads its properties and data
        /// under the new ID. If the upload fails, the child item is deleted again. The service
        /// timeout is raised for the upload and set back to the saved value before returning.
        /// </summary>
        public bool AddReport(string inReportName, string inFileName, string inDescription, bool inIsStatic,
                        Guid inProjectID, bool inPreCreated, eSOReportInterval inReportInterval, eSOReportType inType,
                        byte[] inReportData, int inOrder, int inFlags, string inProps,
                        out SOReport outSOReport, out string outErrorMessage)
        {
            int timeout = SOMainService.Timeout;
            bool outBool = false;
            outSOReport = null;
            outErrorMessage = string.Empty;

            eSTGSOAPITransactionParts lastTransactionPart = eSTGSOAPITransactionParts.Unkown;
            try
            {
                Guid reportID;
                // The child item's ID becomes the report's ID, which ties the item and the report
                // record together.
                if (SOMainService.CreateChildItem(inProjectID, 3, (int)SurveyToGo.ClientInterface.eExternalSystem.SurveyOffice, out reportID))
                {
                    ReportWire reportWire = new ReportWire();
                    reportWire.ID = reportID;
                    reportWire.IsStatic = inIsStatic;
                    reportWire.Name = inReportName;
                    reportWire.FileName = inFileName;
                    reportWire.Description = inDescription;
                    reportWire.ProjectID = inProjectID;
                    reportWire.PreCreated = inPreCreated;
                    reportWire.ReportInterval = (int)inReportInterval;
                    reportWire.Type = (int)inType;
                    reportWire.Order = inOrder;
                    reportWire.ReportFlags = inFlags;
                    reportWire.Props = inProps;
                    if (reportWire != null)
                    {
                        // The upload runs with a timeout of 180000 instead of the value saved in
                        // timeout, which is restored after the finally block.
                        SOMainService.Timeout = 180000;

                        ReportWire reportReturn;
                        // Passes false as the first argument; UploadReportData passes true for the
                        // same call on an existing report.
                        if (SOMainService.UploadReport(false, reportWire, inReportData, out reportReturn, out outErrorMessage))
                        {
                            // On success the marker is reset to Unkown, so the finally block
                            // leaves the message without a prefix.
                            lastTransactionPart = eSTGSOAPITransactionParts.Unkown;

                            outSOReport = SOReport.GetSOReport(reportReturn);
                            outBool = true;
                        }
                        else
                        {
                            if (outErrorMessage == string.Empty)
                            {
                                outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                            }

                            // The marker is set before DeleteItem, so if that call throws, the
                            // finally block reports that the item was added but could not be
                            // removed. Once DeleteItem returns, the marker moves on and only
                            // "Failed to add report." is prefixed.
                            lastTransactionPart = eSTGSOAPITransactionParts.FailedSecondSTGCI;

                            SOMainService.DeleteItem(reportID);

                            lastTransactionPart = eSTGSOAPITransactionParts.AfterSecondSTGCI;
                        }
                    }


                }
                else
                {
                    outErrorMessage = "Failed to create external item.";
                }

            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            finally
            {
                // Prefixes outErrorMessage according to the last stage reached; Unkown leaves it
                // unchanged.
                switch (lastTransactionPart)
                {
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to add external item. " + outErrorMessage;
                        break;

                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in adding external item, but failed to add report and failed to delete the external item. " + outErrorMessage;
                        break;

                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to add report. " + outErrorMessage;
                        break;

                }
            }


            // Reached on every path, because any exception from the try block is caught above.
            SOMainService.Timeout = timeout;  // Return the timeout to it's previous value
            return outBool;
        }

        /// <summary>
        /// Removes the report through a single service call.
        /// </summary>
        public bool DeleteReport(Guid inReportID, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;

            eSTGSOAPITransactionParts lastTransactionPart = eSTGSOAPITransactionParts.Unkown;
            try
            {
                // The marker is set before the call and never changed, so the finally block adds
                // "Failed to delete external item. " to outErrorMessage on every path, success
                // included. The returned bool is the value to rely on.
                lastTransactionPart = eSTGSOAPITransactionParts.FailedFirstSTGCI;
                outBool = SOMainService.RemoveReport(inReportID, out outErrorMessage);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }
            finally
            {
                switch (lastTransactionPart)
                {
                    case eSTGSOAPITransactionParts.FailedFirstSTGCI:
                        outErrorMessage = "Failed to delete external item. " + outErrorMessage;
                        break;

                    case eSTGSOAPITransactionParts.FailedSecondSTGCI:
                        outErrorMessage = "Succeeded in deleting external item, but failed to delete report and failed to delete the external item. " + outErrorMessage;
                        break;

                    case eSTGSOAPITransactionParts.AfterSecondSTGCI:
                        outErrorMessage = "Failed to delete report. " + outErrorMessage;
                        break;

                }
            }

            return outBool;
        }


        /// <summary>
        /// Builds a ReportWire from the given fields and sends it through the private UpdateReport
        /// overload.
        /// </summary>
        public bool UpdateReport(Guid inReportID, string inReportName, string inFileName, string inDescription, bool inIsStatic,
                        bool inPreCreated, eSOReportInterval inReportInterval, eSOReportType inType,
                        int inOrder, int inFlags, string inProps, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;

            try
            {
                ReportWire wireReport = new ReportWire();
                wireReport.ID = inReportID;
                wireReport.Name = inReportName;
                wireReport.FileName = inFileName;
                wireReport.Description = inDescription;
                wireReport.IsStatic = inIsStatic;
                wireReport.PreCreated = inPreCreated;
                wireReport.ReportInterval = (int)inReportInterval;
                wireReport.Type = (int)inType;
                wireReport.Order = inOrder;
                wireReport.ReportFlags = inFlags;
                wireReport.Props = inProps;

                outBool = UpdateReport(wireReport, out outErrorMessage);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Converts inSOReport to its wire form and sends it through the private overload.
        /// </summary>
        public bool UpdateReport(SOReport inSOReport, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;

            try
            {
                outBool = UpdateReport(SOReport.GetReportWire(inSOReport), out outErrorMessage);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;            
        }

        /// <summary>
        /// Shared by both public overloads: sends the wire's properties to the server, with the
        /// auth-header fallback when the call fails without a message.
        /// </summary>
        bool UpdateReport(ReportWire inWireReport, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;

            try
            {
                if (SOMainService.UpdateReportProperties(inWireReport, out outErrorMessage))
                {
                    outBool = true;
                }
                else if (outErrorMessage == string.Empty)
                {
                    outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Uploads new data for an existing report, passing true as the first UploadReport
        /// argument. A null inSOReport gives false with an empty message and no service call.
        /// </summary>
        public bool UploadReportData(SOReport inSOReport, byte[] inData, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;

            try
            {
                ReportWire reportWire = null;

                if (inSOReport != null)
                {
                    // Uses the same raised timeout value as AddReport for the upload.
                    SOMainService.Timeout = 180000;
                    if (SOMainService.UploadReport(true, SOReport.GetReportWire(inSOReport),
                                                    inData, out reportWire, out outErrorMessage))
                    {
                        outBool = true;
                    }
                    else if (outErrorMessage == string.Empty)
                    {
                        outErrorMessage = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception e)
            {
                outErrorMessage = e.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Downloads the report's bytes. The fallback here tests IsNullOrEmpty, so a null message
        /// also picks up the auth-header error. A null wire from GetReportWire gives false with an
        /// empty message.
        /// </summary>
        public bool DownloadReportData(SOReport inSoReport, out byte[] outData, out string outErrors)
        {
            bool bOk = false;
            outData = null;
            outErrors = string.Empty;

            try
            {
                ReportWire report = SOReport.GetReportWire(inSoReport);
                if (report != null)
                {
                    SOMainService.Timeout = 180000;

                    if (SOMainService.DownloadReport(report, out outData, out outErrors))
                    {
                        bOk = true;
                    }
                    else if (string.IsNullOrEmpty(outErrors))
                    {
                        outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                    }
                }
            }
            catch (Exception exp)
            {
                outErrors = exp.ToString();
            }

            return bOk;
        }

        /// <summary>
        /// Returns the query builder DLL path from the service. A true result means only that no
        /// exception was thrown.
        /// </summary>
        public bool GetReportServerQueryDllLocations(out string outPath, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;
            outPath = string.Empty;

            try
            {
                outPath = SOMainService.GetQueryBuilderDLLPath();
                outBool = true;
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// A null inSOReport throws when .ID is read and ends in the catch with the exception text.
        /// </summary>
        public bool GetReportLink(SOReport inSOReport, out string outLink, out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;
            outLink = string.Empty;

            try
            {
                outBool = SOMainService.GetReportLink(inSOReport.ID, out outLink, out outErrorMessage);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Passes the report ID and the chosen date to the service, which picks the file URL;
        /// nothing else is done here.
        /// </summary>
        public bool GetMostUpdatedReportFileURL(Guid inReportID, DateTime inSelectedDate, out string outUpdatedReportFileURL,
                                                 out string outErrorMessage)
        {
            bool outBool = false;
            outErrorMessage = string.Empty;
            outUpdatedReportFileURL = string.Empty;

            try
            {
                outBool = SOMainService.GetMostUpdatedReportFileURL(inReportID, inSelectedDate,
                                                                           out outUpdatedReportFileURL,
                                                                           out outErrorMessage);
            }
            catch (Exception ex)
            {
                outErrorMessage = ex.ToString();
            }

            return outBool;
        }

        /// <summary>
        /// Passes the report file path request through to the service; an exception becomes the
        /// error text.
        /// </summary>
        public bool GetReportFilePath(Guid inReportID, out string outLink, out string outErrors)
        {
            bool bOk = false;
            outLink = string.Empty;
            outErrors = string.Empty;

            try
            {
                bOk = SOMainService.GetReportFilePath(inReportID, out outLink, out outErrors);
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }

            return bOk;
        }

        #endregion

        #region Security

        /// <summary>
        /// Reads the report item's access list and splits the entries into editors and readers by
        /// project role. Reader and Reviewer go to readers, Manager and Admin to editors, and
        /// entries that map to any other role are dropped. A missing item gives false with an empty
        /// error, and exceptions are not caught in this method.
        /// </summary>
        public bool GetReportRights(Guid inReportID, out SOUserOrGroup[] outEditors, out SOUserOrGroup[] outReaders, out string outError)
        {
            bool bOk = false;
            outEditors = null;
            outReaders = null;
            outError = string.Empty;

            IExternalItem report = STGAPI.GetExternalItemByID(inReportID);
            if (report != null)
            {
                List<SOUserOrGroup> editorsList = new List<SOUserOrGroup>();
                List<SOUserOrGroup> readersList = new List<SOUserOrGroup>();

                SOUserOrGroup soUserOrGroup;
                eSOProjectAccessType soProjectAccess;

                IAccessList iAccessList = report.GetAccessList();
                foreach (IAccessEntry iEntry in iAccessList)
                {
                    soUserOrGroup = new SOUserOrGroup();
                    // For a group entry IsUser keeps its default value and only Group is filled
                    // in.
                    if (iEntry.IsUser)
                    {
                        soUserOrGroup.IsUser = true;
                        soUserOrGroup.User = iEntry.User;
                    }
                    else
                    {
                        soUserOrGroup.Group = iEntry.Group;
                    }

                    // The entry's raw access value is cast to the SurveyOffice flags and then
                    // mapped to a single project role, which decides the list it joins.
                    soProjectAccess = AccessTypeToProjectAccess((eSOAccessType)iEntry.AccessType);
                    soUserOrGroup.AccessType = soProjectAccess;

                    switch (soProjectAccess)
                    {
                        case eSOProjectAccessType.Reader:
                        case eSOProjectAccessType.Reviewer:
                            readersList.Add(soUserOrGroup);
                            break;
                        case eSOProjectAccessType.Manager:
                        case eSOProjectAccessType.Admin:
                            editorsList.Add(soUserOrGroup);
                            break;
                    }
                }

                outEditors = editorsList.ToArray();
                outReaders = readersList.ToArray();
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// Rebuilds the report's access list from inUserGroup, turning roles into flag sets.
        /// Readers and reviewers get read plus both result-retrieval flags; managers and admins
        /// also get write and execute. The result is what SetList returns, or false if the item is
        /// not found.
        /// </summary>
        public bool SetReportRights(Guid inReportID, SOUserOrGroup[] inUserGroup, out string outError)
        {
            bool bOk = false;
            outError = string.Empty;

            IExternalItem report = STGAPI.GetExternalItemByID(inReportID);
            if (report != null)
            {
                IAccessEntryList accessList = report.CreateEntryList();

                eSOAccessType soAccessType = eSOAccessType.eatNone;

                foreach (SOUserOrGroup iUserGroup in inUserGroup)
                {
                    // Reset for each entry, so a role outside the switch gets eatNone instead of
                    // the previous entry's flags.
                    soAccessType = eSOAccessType.eatNone;
                    switch (iUserGroup.AccessType)
                    {
                        case eSOProjectAccessType.Reader:
                        case eSOProjectAccessType.Reviewer:
                            soAccessType = eSOAccessType.eatRead | eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
                            break;
                        case eSOProjectAccessType.Manager:
                        case eSOProjectAccessType.Admin:
                            soAccessType = eSOAccessType.eatRead | eSOAccessType.eatWrite | eSOAccessType.eatExecute |
                                                eSOAccessType.eatRetrieveResults | eSOAccessType.eatRetrieveAggregated;
                            break;
                    }

                    if (iUserGroup.IsUser)
                    {
                        // An entry marked Deleted is written with eatNone. The cast to the client
                        // interface's access type keeps the numeric flag value unchanged.
                        accessList.Add((SurveyToGo.ClientInterface.eSTGAccessType)(iUserGroup.Deleted == true ? eSOAccessType.eatNone : soAccessType), iUserGroup.User);
                    }
                    else
                    {
                        accessList.Add((SurveyToGo.ClientInterface.eSTGAccessType)(iUserGroup.Deleted == true ? eSOAccessType.eatNone : soAccessType), iUserGroup.Group);
                    }
                }

                bOk = report.SetList(accessList);
            }

            return bOk;
        }

        /// <summary>
        /// Gives the report the same access as its project by copying the project item's access
        /// list. Returns false if either item is missing.
        /// </summary>
        public bool SetReportDefaultRights(Guid inProjectID, Guid inReportID, out string outError)
        {
            bool bOk = false;
            outError = string.Empty;

            IExternalItem project = STGAPI.GetExternalItemByID(inProjectID);
            IExternalItem report = STGAPI.GetExternalItemByID(inReportID);
            if (project != null && report != null)
            {
                bOk = report.CopyAccessFrom(project);
            }

            return bOk;
        }

        /// <summary>
        /// Loads all of the project's reports and copies the project's access onto each report
        /// whose UseNonDefaultRights is false. Missing items are skipped and the per-report copy
        /// results are ignored, so true means only that the report list was loaded.
        /// </summary>
        public bool RestoreDefaultRightsForReports(Guid inProjectID, out string outError)
        {
            bool bOk = false;
            outError = string.Empty;
            SOReport[] reports;

            IExternalItem project = STGAPI.GetExternalItemByID(inProjectID);
            if (GetProjectReports(inProjectID, out reports, out outError))
            {
                IExternalItem report;
                foreach (SOReport iSOReport in reports)
                {
                    if (iSOReport.UseNonDefaultRights == false)
                    {
                        report = STGAPI.GetExternalItemByID(iSOReport.ID);
                        if (report != null)
                        {
                            report.CopyAccessFrom(project);
                        }
                    }
                }

                bOk = true;
            }

            return bOk;
        }
        #endregion
    }
}
