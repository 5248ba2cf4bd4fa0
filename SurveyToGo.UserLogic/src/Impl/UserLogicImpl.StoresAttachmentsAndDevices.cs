using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
#if DOTNET
using System.Runtime.Remoting.Messaging;
#endif

using SurveyToGo.UserLogic.Interfaces;
using System.Collections;
using System.Data;

using System.Resources;

namespace SurveyToGo.UserLogic.Impl
{
    public partial class UserLogicImpl : IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
    {
        #region IUserLogic Members

        /// <summary>
        /// get and set subject ext ref num
        /// </summary>
        public string ExtRefNum
        {
            get
            {
                string res = string.Empty;

                try
                {
                    res = mSurvey.GetSubjectExtRefNum();
                }
                catch { }

                return res;
            }
            set
            {
                try
                {
                    mSurvey.SetSubjectExtRefNum(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// get and set visit start date and time (as a DVar variable)
        /// </summary>
        public DVar VisitStart
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.Start));
            }
            set
            {
                DVarDateTime datValue = value.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (datValue != null)
                {
                    mSurvey.SetDate(eDateType.Start, datValue.DateTimeValue);
                }
            }


        }

        /// <summary>
        /// get and set visit end date and time (as a DVar variable)
        /// </summary>
        public DVar VisitEnd
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.End));
            }
            set
            {
                DVarDateTime datValue = value.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (datValue != null)
                {
                    mSurvey.SetDate(eDateType.End, datValue.DateTimeValue);
                }
            }
        }

        /// <summary>
        /// get and set visit day date and time (as a DVar variable)
        /// </summary>
        public DVar VisitDay
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.Visit));
            }
            set
            {
                DVarDateTime datValue = value.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (datValue != null)
                {
                    mSurvey.SetDate(eDateType.Visit, datValue.DateTimeValue);
                }
            }
        }

        public DVar VisitStartDay
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.VisitStart));
            }
            set
            {
                DVarDateTime datValue = value.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (datValue != null)
                {
                    mSurvey.SetDate(eDateType.VisitStart, datValue.DateTimeValue);
                }
            }
        }

        public DVar VisitEndDay
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.VisitEnd));
            }
            set
            {
                DVarDateTime datValue = value.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (datValue != null)
                {
                    mSurvey.SetDate(eDateType.VisitEnd, datValue.DateTimeValue);
                }
            }
        }

        /// <summary>
        /// get time stamp date and time (as a DVar variable)
        /// </summary>
        public DVar TimeStamp
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.Timestamp));
            }
        }


        /// <summary>
        /// get submit date and time (as a DVar variable)
        /// </summary>
        public DVar SubmitTime
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.Submit));
            }
        }


        /// <summary>
        /// get upload date and time (as a DVar variable)
        /// </summary>
        public DVar UploadTime
        {
            get
            {
                return DVar.Create(mSurvey.GetDate(eDateType.Upload));
            }
        }

        /// <summary>
        /// Gets or sets the QA score.
        /// </summary>
        public double QAScore
        {
            get
            {
                return mSurvey.GetQAScore();
            }
            set
            {
                mSurvey.SetQAScore(value);
            }
        }

        /// <summary>
        /// Gets or sets the surveyor comment.
        /// </summary>
        public string SurveyorComment
        {
            get
            {
                return mSurvey.GetSurveorComment();
            }
            set
            {
                mSurvey.SetSurveyorComment(value);
            }
        }

        public string FreeScenarioName
        {
            get
            {
                return mSurvey.GetFreeScenarioName();
            }
            set
            {
                mSurvey.SetFreeScenarioName(value);
            }
        }

        /// <summary>
        /// Append a string into the surveyor comment
        /// </summary>
        /// <param name="inAddition">the text that will be added</param>
        public void AppendSurveyorComment(string inAddition)
        {
            mSurvey.AppendSurveyorComment(inAddition);
        }

        #region DB support

        /// <summary>
        /// retrieve a sub data table with full data from "Location" table
        /// </summary>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromLocation()
        {
            return GetTableFromLocation(null, null, null, null);
        }

        /// <summary>
        /// retrieve a sub data table from "Location" table
        /// </summary>
        /// <param name="inColumns">a list of comma separated column names to retrieve. if null will retrieve all columns </param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows </param>
        /// <param name="inOrder">a SQL ORDER BY clause for query. if is null the first will query him self</param>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromLocation(string inColumns, string inWhere, string inOrder)
        {
            return GetTableFromLocation(inColumns, inWhere, inOrder, null);
        }

        /// <summary>
        /// retrieve a sub data table from "Location" table
        /// </summary>
        /// <param name="inColumns">a list of comma separated column names to retrieve. if null will retrieve all columns</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL ORDER BY clause for query. if is null the first will query him self</param>
        /// <param name="inGroup">a SQL GROUP BY clause for the query. if is null will not group data </param>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromLocation(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            TableImpl resTable = null;
            try
            {
                System.Data.DataTable resData = mSurvey.GetDBLocation(inColumns, inWhere, inOrder, inGroup);
                if (resData != null)
                {
                    resTable = new TableImpl(resData);
                }
            }
            catch { }
            return resTable;
        }

        /// <summary>
        /// fill a list with data from the location table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocation(IListSource ioList)
        {
            return FillFromLocation(ioList, null, null, null, null, null, true); //select all from the table
        }

        /// <summary>
        /// fill a list with data from the location table, and using a where clause
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inColumn">whch column name to use in the compare</param>
        /// <param name="inCompare">value to compare the inColumn to.</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocationFilter(IListSource ioList, string inColumn, DVar inCompare)
        {
            return FillFromLocationFilter(ioList, null, null, inColumn, inCompare);
        }

        /// <summary>
        /// fill a list with data from the location table, using a where clause with expressions to fill the list item
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inColumn">whch column name to use in the compare</param>
        /// <param name="inCompare">value to compare the inColumn to.</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocationFilter(IListSource ioList, string inTextExp, string inValExp, string inColumn, DVar inCompare)
        {
            return FillFromLocation(ioList, inTextExp, inValExp, string.Format("{0} = '{1}'", inColumn, MakeSafeSQL(inCompare.ToString())), null);
        }

        protected string MakeSafeSQL(string inText)
        {
            string res = inText;
            if (res != null && res != string.Empty)
            {
                res = res.Replace("'", "''");
            }
            return res;
        }

        /// <summary>
        /// group  list with data from the location table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inGroup">the dolumn use in group by</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocationGroup(IListSource ioList, string inGroup)
        {
            return FillFromLocation(ioList, inGroup, inGroup, null, null, null, true);
        }


        /// <summary>
        /// fill list with data from the Location table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inWhere">a sql where clause</param>
        /// <param name="inOrder">a sql order by clause</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocation(IListSource ioList, string inWhere, string inOrder)
        {
            return FillFromLocation(ioList, null, null, inWhere, inOrder, null, true);
        }


        public int FillFromLocation(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder)
        {
            return FillFromLocation(ioList, inTextExp, inValExp, inWhere, inOrder, null, true);
        }

        /// <summary>
        /// fill list with data from the Location table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inWhere">a sql where clause</param>
        /// <param name="inOrder">a sql order by clause</param>
        /// <param name="inGroup">a sql group by clause</param>
        /// <param name="inDefaultGroupBy">if to create default group by rules (if one or more of inTextExp or inValExp is defined)</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromLocation(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int resNum = -1;

            try
            {
                resNum = mSurvey.FillListFromLocation(ioList, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
            }
            catch { }

            return resNum;
        }

        #endregion

        #region chapters

        public bool IsChapterVisible(int inChapterIdx)
        {
            inChapterIdx--;
            return mSurvey.GetChapterVisiblity(inChapterIdx);
        }

        /// <summary>
        /// set a chapter visability by chapter number
        /// </summary>
        /// <param name="inChapterIdx">the number of the chapter (from 1)</param>
        /// <param name="inVisible">true to make it visible, false to hide it.</param>
        public void SetChapterVisible(int inChapterIdx, bool inVisible)
        {
            inChapterIdx--;
            mSurvey.SetChapterVisiblity(inChapterIdx, inVisible);
        }

        /// <summary>
        /// Retrieve the data of a chapter by his number
        /// </summary>
        /// <param name="inChapterIdx">the number of the chapter (from 1)</param>
        /// <returns>chapter data interface . or null if requested chapter doesn't exist</returns>
        public IChapterInfo GetChapter(int inChapterIdx)
        {
            inChapterIdx--;
            return mSurvey.GetChapter(inChapterIdx);
        }

        public IChapterInfo GetRootChapter()
        {
            return mSurvey.GetRootChapter();
        }

        public IChapterInfo[] GetAllChapters()
        {
            return mSurvey.GetAllChapters();
        }

        public IChapterInfo[] GetNotCompletedChapters()
        {

            ArrayList res = new ArrayList();
            try
            {

                IChapterInfo[] all = GetAllChapters();
                int iCurrChp = (CurrChapter != null) ? CurrChapter.ID : -1;
                
                foreach (IChapterInfo item in all)
                {
                    if (!item.IsRoot && 
                        item.ID != iCurrChp &&
                        !item.WillNeverBeShown &&
                        !item.Completed) 
                    {
                        res.Add(item);
                    }
                }
            }
            catch (Exception)
            {                
            }
            return res.ToArray(typeof(IChapterInfo)) as IChapterInfo[];
        }

        public string GetNotCompletedChaptersAsString()
        {
            IChapterInfo[] item = GetNotCompletedChapters();
            string res = string.Empty;
            foreach (IChapterInfo chapter in item)
            {
                if (res == string.Empty)
                {
                    res = chapter.Name;
                }
                else
                {
                    res += "\r\n" + chapter.Name;
                }
            }

            return res;
        }

        public void UpdateTOC()
        {
            mSurvey.UpdateTOC();
        }

        #endregion

        #region extensions

        /// <summary>
        /// retrieve path of an attachment by name
        /// </summary>
        /// <param name="inAttahmentName">the name of the attachment (internal, can't be visible to tese surveyor)</param>
        /// <returns> the path to the attachment file. or null if attachment doesn't exists</returns>
        public string GetAttachment(string inAttahmentName)
        {
            return mSurvey.GetAttachmentFileName(inAttahmentName);
        }

        public DVar ExtFunc(string inAttahmentName, int inFunctionCode, params DVar[] inParams)
        {
            DVar res = null;
            try
            {
                IExtensionDll ext = mSurvey.GetExtension(inAttahmentName);
                if (ext != null) res = ext.DoFunction(this, inFunctionCode, inParams);
            }
            catch { }

            if (res == null) res = DVar.Create();
            return res;
        }

        public DVar[] ExtFuncArray(string inAttahmentName, int inFunctionCode, params DVar[] inParams)
        {
            DVar[] res = null;
            try
            {
                IExtensionDll ext = mSurvey.GetExtension(inAttahmentName);
                if (ext != null) res = ext.DoFunctionArray(this, inFunctionCode, inParams);
            }
            catch { }
            if (res == null) res = new DVar[0];

            return res;
        }

        #endregion


        #region COmmon Attachments

        public bool AttachFile(string inFilePath)
        {
            return AttachFile(inFilePath, null, null, false);
        }

        public bool AttachCopy(string inFilePath)
        {
            return AttachCopy(inFilePath, null, null, false);
        }

        public bool AttachFile(string inFilePath, string inDesc, string inName, bool inLinkToQuestion)
        {
            string lfn;
            return mSurvey.AttachFileToSubject(inFilePath, false, inDesc, inName, inLinkToQuestion, out lfn);
        }

        public bool AttachCopy(string inFilePath, string inDesc, string inName, bool inLinkToQuestion)
        {
            string lfn;
            return mSurvey.AttachFileToSubject(inFilePath, true, inDesc, inName, inLinkToQuestion, out lfn);
        }

        public bool AttachLink(string inURL, string inDesc, string inName, bool inLinkToQuestion, string inExt)
        {
            string lfn;
            return mSurvey.AttachLinkToSubject(inURL, inDesc, inName, inLinkToQuestion, -1, inExt, out lfn);
        }

        #endregion

        #region IUserLogic Members


        /// <summary>
        /// will go to question and reset it
        /// </summary>
        /// <param name="inQuesIdx">question index (from 1)</param>
        public void ResetQuestion(int inQuesIdx)
        {
            inQuesIdx--;
            mSurvey.ResetQuestion(inQuesIdx);
        }


        /// <summary>
        /// create an empty IListSource instance 
        /// </summary>
        /// <returns>IListSource with size 0</returns>
        public IListSource CreateEmptyList()
        {
            return new ListSourceImpl();
        }
        #endregion

        #region IUserLogic Members


        /// <summary>
        /// check if serial pors are supported on the current device (or on desktop)
        /// </summary>
        public bool SupportsSerial
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Serial) != 0);
            }
        }

        /// <summary>
        /// check if UL has features to attach (like images) on the current device (or on desktop)
        /// </summary>
        public bool SupportsAttachments
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Attachments) != 0);
            }
        }

        /// <summary>
        /// check if there is support for GPS on the current device (or on desktop)
        /// </summary>
        public bool SupportsGPS
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.GPS) != 0);
            }
        }

        /// <summary>
        /// check if there is support for camera on the current device (or on desktop)
        /// </summary>
        public bool SupportsPictures
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Pictures) != 0);
            }
        }

        /// <summary>
        /// check if there is support for playing tones on the current device/os (or on desktop)
        /// </summary>
        public bool SupportsSound
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Sound) != 0);
            }
        }

        /// <summary>
        /// check if there is support for video on the current device/os (or on desktop)
        /// </summary>
        public bool SupportsVideo
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Video) != 0);
            }
        }

        /// <summary>
        /// check if there is support for recording on the current device/os (or on desktop)
        /// </summary>
        public bool SupportsRecording
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Recording) != 0);
            }
        }

        /// <summary>
        /// check if there is support for running external processes on the current device/os (or on desktop)
        /// </summary>
        public bool SupportsExternalProcess
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.ExternalProcess) != 0);
            }
        }

        /// <summary>
        /// support for prompt on the current device/os (or on desktop)
        /// </summary>
        public bool SupportPrompt
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Prompt) != 0);
            }
        }

        public bool SupportAsk
        {
            get
            {
                return ((mSurvey.GetSupportFlags() & eULSupportFlags.Ask) != 0);
            }
        }

        /// <summary>
        /// retrieve a instance of the serial port
        /// </summary>
        /// <param name="inPort">the port to retrieve. it must have the maner ms "comX" </param>
        /// <returns>an open serial port to use. or null if port is not open (alrteady in use or unavilable on the pocket pc)</returns>
        public ISerial GetSerial(string inPort)
        {
            return mSurvey.GetSerial(inPort);
        }

        /// <summary>
        /// retrieve a instance of the serial port without user intervention
        /// </summary>
        /// <param name="inPort">the port to retrieve. it must have the maner ms "comX" </param>
        /// <returns>an open serial port to use. or null if port is not open (alrteady in use or unavilable on the pocket pc), does not ask the user if port is in use</returns>
        public ISerial TryGetSerial(string inPort)
        {
            return mSurvey.TryGetSerial(inPort);
        }

        public bool AttachUserCopy(string inPrompt)
        {
            return InnerAttachUser(true, inPrompt, null, null, false);
        }

        public bool AttachUserFile(string inPrompt)
        {
            return InnerAttachUser(false, inPrompt, null, null, false);
        }

        public bool AttachUserFile(string inPrompt, string inDesc, string inName, bool inLinkToQuestion)
        {
            return InnerAttachUser(false, inPrompt, inDesc, inName, inLinkToQuestion);
        }

        public bool AttachUserCopy(string inPrompt, string inDesc, string inName, bool inLinkToQuestion)
        {
            return InnerAttachUser(true, inPrompt, inDesc, inName, inLinkToQuestion);
        }

        private bool InnerAttachUser(bool inCopy, string inPrompt, string inDesc, string inName, bool inLinkToQuestion)
        {
            string lfn;
            return mSurvey.AttachWithPrompt(inCopy, inPrompt, inDesc, inName, inLinkToQuestion, out lfn);
        }

        public string CreateAttachment()
        {
            return CreateAttachment(null);
        }

        public string CreateAttachment(string inDir)
        {
            return CreateAttachment(inDir, null, null, false);
        }

        public string CreateAttachment(string inDesc, string inName)
        {
            return CreateAttachment(null, inDesc, inName, false);
        }

        public string CreateAttachment(string inDir, string inDesc, string inName, bool inLinkToQuestion)
        {
            string fn = mSurvey.CreateFile(inDir);

            string lfn;
            mSurvey.AttachFileToSubject(fn, false, inDesc, inName, inLinkToQuestion, out lfn);

            return fn;
        }

        public string[] GetAttachedFiles()
        {
            return mSurvey.GetAttachments();
        }

        public string[] GetAttachedFilesNames()
        {
            return mSurvey.GetAttachmentNames();
        }

        public string GetAttachmentByName(string inName)
        {
            return mSurvey.GetAttachmentByName(inName);
        }

        public void RemoveAttachment(string inFile)
        {
            mSurvey.RemoveAttachment(inFile);
        }

        public void RemoveAttachmentByName(string inName)
        {
            string name = GetAttachmentByName(inName);
            if (name != null && name != string.Empty)
            {
                RemoveAttachment(name);
            }
        }

        /// <summary>
        /// call to the internet explorer browser on the pocketpc to browse to a URL from beter
        /// </summary>
        /// <param name="inURL">URL to browse to</param>
        public bool BrowseTo(string inURL)
        {
            return mSurvey.BrowseTo(inURL);
        }

        /// <summary>
        /// execute a program on the mobile computer
        /// </summary>
        /// <param name="inFile">path of the file to execute (the EXE)</param>
        /// <param name="inParams">parameters to pass to the program. name value pairs name=value;name=value</param>
        public bool RunProcess(string inFile, string inParams)
        {
            return mSurvey.RunProcess(inFile, inParams);
        }

        /// <summary>
        /// execute a program on the mobile computer
        /// </summary>
        /// <param name="inFile">path of the file to execute (the EXE)</param>
        /// <param name="inParams">parameters to pass to the program. name value pairs name=value;name=value</param>
        public bool RunFile(string inFile, string inParams)
        {
            return mSurvey.RunFile(inFile, inParams);
        }

        /// <summary>
        /// show the Camera Up
        /// </summary>
        public void ShowCamera()
        {
            mSurvey.ShowCamera();
        }

        #endregion

        #region IUserLogic Members


        /// <summary>
        /// set or get the current GPS coordinates of the pocketpc. this will be count as Subject Gps location
        /// </summary>
        public ISimpleCoordinates SubjectGPSLocation
        {
            get
            {
                return mSurvey.GetSubjectGPSCoordinates();
            }
            set
            {
                mSurvey.SetSubjectGPSCoordinates(value);
            }
        }

        /// <summary>
        /// create a ISimpleCoordinates instance 
        /// </summary>
        /// <param name="inLongitude">Longitude in decimal value</param>
        /// <param name="inLatitude">Latitude in decimal value</param>
        /// <returns>a new coordinates instance. or null if could'nt create instance. should never normaly occure</returns>
        public ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude)
        {
            return mSurvey.CreateCoordinates(inLongitude, inLatitude);
        }

        /// <summary>
        /// create a ISimpleCoordinates instance 
        /// </summary>
        /// <param name="inLongDegrees">Longitude degree value</param>
        /// <param name="inLongMinutes">Longitude minutes value</param>
        /// <param name="inLongSeconds">Longitude seconds value</param>
        /// <param name="inLatDegrees">Latitude degree value</param>
        /// <param name="inLatMinutes">Latitude minutes value</param>
        /// <param name="inLatSeconds">Latitude seconds value</param>
        /// <returns>a new coordinates instance. or null if could'nt create instance. should never normaly occure</returns>
        public ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds,
            int inLatDegrees, int inLatMinutes, double inLatSeconds)
        {
            return mSurvey.CreateCoordinates(inLongDegrees, inLongMinutes, inLongSeconds, inLatDegrees, inLatMinutes, inLatSeconds);
        }

        /// <summary>
        /// get currrent gps location
        /// </summary>
        /// <returns>the coordinates instance. or null if failed to create it</returns>
        public ICoordinates GetGPSLocation()
        {
            return mSurvey.GetGPSCoordinates();
        }


        /// <summary>
        /// get information on the GPS
        /// </summary>
        /// <returns>gps information gor the last gps request. if failed, returns the last gps request</returns>
        public IGPSInfo GetGPSInfo()
        {
            return mSurvey.GetGPSInfo();
        }

        /// <summary>
        /// opens the gps for gathering gps information
        /// </summary>
        /// <returns>true if was opened, or was opened already. false if was failed to open</returns>
        public bool OpenGPS()
        {
            return mSurvey.OpenGPS();
        }

        public bool GPSOpen
        {
            get
            {
                return mSurvey.GPSOpen;
            }
        }

        /// <summary>
        /// closes the gps for gathering gps information
        /// </summary>
        /// <returns>false if was failed to close, or the gps was not open at all. true if was closed</returns>
        public bool CloseGPS()
        {
            return mSurvey.CloseGPS();
        }

        #endregion

        #region IUserLogic Members
        /// <summary>
        /// get defference betwen inDate1 , inDate2 in milliseconds
        /// </summary>
        /// <param name="inDate1">date to start</param>
        /// <param name="inDate2">date to end</param>
        /// <returns>-1 if failed. or amount of milliseconds </returns>
        public double TimeDiffMilliSeconds(DVar inDate1, DVar inDate2)
        {
            return TimeDiff(inDate1, inDate2, eDiffType.MilliSeconds);
        }

        /// <summary>
        /// get defference betwen inDate1 , inDate2 in seconds
        /// </summary>
        /// <param name="inDate1">date to start</param>
        /// <param name="inDate2">date to end</param>
        /// <returns>-1 if failed. or amount of seconds </returns>
        public double TimeDiffSeconds(DVar inDate1, DVar inDate2)
        {
            return TimeDiff(inDate1, inDate2, eDiffType.Seconds);
        }

        /// <summary>
        /// get defference betwen inDate1 , inDate2 in minutes
        /// </summary>
        /// <param name="inDate1">date to start</param>
        /// <param name="inDate2">date to end</param>
        /// <returns>-1 if failed. or amount of minutes </returns>
        public double TimeDiffMinutes(DVar inDate1, DVar inDate2)
        {
            return TimeDiff(inDate1, inDate2, eDiffType.Minutes);
        }

        /// <summary>
        /// get defference betwen inDate1 , inDate2 in hours
        /// </summary>
        /// <param name="inDate1">date to start</param>
        /// <param name="inDate2">date to end</param>
        /// <returns>-1 if failed. or amount of hours </returns>
        public double TimeDiffHours(DVar inDate1, DVar inDate2)
        {
            return TimeDiff(inDate1, inDate2, eDiffType.Hours);
        }

        /// <summary>
        /// get defference betwen inDate1 , inDate2 in days
        /// </summary>
        /// <param name="inDate1">date to start</param>
        /// <param name="inDate2">date to end</param>
        /// <returns>-1 if failed. or amount of days </returns>
        public double TimeDiffDays(DVar inDate1, DVar inDate2)
        {
            return TimeDiff(inDate1, inDate2, eDiffType.Days);
        }

        private double TimeDiff(DVar inDate1, DVar inDate2, eDiffType inDiff)
        {
            double res = -1;
            try
            {
                DVarDateTime datValue1 = (DVarDateTime)inDate1.AsType(DVar.eVT.DaTi);
                DVarDateTime datValue2 = (DVarDateTime)inDate2.AsType(DVar.eVT.DaTi);

                DateTime date1 = datValue1.DateTimeValue;
                DateTime date2 = datValue2.DateTimeValue;

                TimeSpan tsDiff = date1.Subtract(date2);

                switch (inDiff)
                {
                    case eDiffType.MilliSeconds:
                        res = tsDiff.TotalMilliseconds;
                        break;
                    case eDiffType.Seconds:
                        res = tsDiff.TotalSeconds;
                        break;
                    case eDiffType.Minutes:
                        res = tsDiff.TotalMinutes;
                        break;
                    case eDiffType.Hours:
                        res = tsDiff.TotalHours;
                        break;
                    case eDiffType.Days:
                        res = tsDiff.TotalDays;
                        break;
                }
            }
            catch { }
            return res;
        }


        /// <summary>
        /// set the formated text the survey will display on the current moment (secondary text)
        /// </summary>
        /// <param name="inPage">page to format for</param>
        /// <param name="inValues">list of values to insert to space holoders : '%n{0}' </param>
        public void SetPageTextFormat(ePageType inPage, params DVar[] inValues)
        {

            try
            {
                string txt = mSurvey.GetPageText(inPage);
                txt = string.Format(txt, inValues);
                mSurvey.SetPageText(inPage, txt);
            }
            catch { }

        }


        /// <summary>
        /// set the formated text the survey will display on the current moment (secondary text)
        /// </summary>
        /// <param name="inPage">page to set text</param>
        /// <param name="inText">text to set</param>
        public void SetPageText(ePageType inPage, string inText)
        {
            try
            {
                mSurvey.SetPageText(inPage, inText);
            }
            catch { }
        }


        /// <summary>
        /// get the text the survey will display on the current moment (secondary text)
        /// </summary>
        public string GetPageText(ePageType inPage)
        {
            return mSurvey.GetPageText(inPage);
        }
        #endregion

        #region IUserLogic Members


        /// <summary>
        /// fill a list from a list in the Universal List attachment. with de current extension as default extension
        /// </summary>
        /// <param name="ioList">instance of list to fill</param>
        /// <param name="inListName">name of list component in the UL</param>
        /// <returns>number of items loaded . or -1 if not found item or other error</returns>
        public int FillFromUL(IListSource ioList, string inListName)
        {
            int resNum = -1;

            try
            {
                resNum = mSurvey.FillListFromUL(ioList, inListName, mQuestionIdx);
            }
            catch { }
            return resNum;
        }

        #endregion

        #region IUserLogic Members
        #region attachment DB support

        /// <summary>
        /// retrieve a sub data table from an attachment database connection string, requires XML engine
        /// </summary>
        /// <param name="inAttahmentName">the name of the attachment (internal, can't be visible to tese surveyor)</param>
        /// <param name="inDBPass">the password to the DB (if none give null)</param>
        /// <param name="inTable">the table to retrieve data from</param>
        /// <param name="inColumns">a list of comma separated columns to retrieve. if null will retrieve all columns (in name)</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL query ORDER BY clause for query. if is null the first will query him self</param>
        /// <returns>a instance of a ITable interface with data. or null. no errors will generate even if fails. inspect return value</returns>
        public ITable GetTableFromAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder)
        {
            return GetTableFromAttachment(inAttahmentName, inDBPass, inTable, inColumns, inWhere, inOrder, null);
        }

        /// <summary>
        /// retrieve a sub data table from an attachment database connection string, requires XML engine
        /// </summary>
        /// <param name="inAttahmentName">the name of the attachment (internal, can't be visible to tese surveyor)</param>
        /// <param name="inDBPass">the password to the DB (if none give null)</param>
        /// <param name="inTable">the table to retrieve data from</param>
        /// <param name="inColumns">a list of comma separated columns to retrieve. if null will retrieve all columns (in name)</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL query ORDER BY clause for query. if is null the first will query him self</param>
        /// <param name="inGroup">a SQL GROUP BY clause for the query. if is null will not group data </param>
        /// <returns>a instance of a ITable interface with data. or null. no errors will generate even if fails. inspect return value</returns>
        public ITable GetTableFromAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            TableImpl resTable = null;
            try
            {

                DataTable resData = mSurvey.GetDBAttachment(inAttahmentName, inDBPass, inTable, inColumns, inWhere, inOrder, inGroup);
                if (resData != null)
                {
                    resTable = new TableImpl(resData);
                }
            }
            catch { }
            return resTable;
        }

        #endregion
        #endregion

        #region IUserLogic Members
        /// <summary>
        /// fill list with data from an attachment using ODBC connection string, requires SQL connection driver for the .NET
        /// </summary>
        /// <param name="ioList">instance of list to fill</param>
        /// <param name="inAttahmentName">the name of the attachment (internal, can't be visible to tese surveyor)</param>
        /// <param name="inDBPass">the password to the DB (if none give null)</param>
        /// <param name="inTable">the table to retrieve data from</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL query ORDER BY clause for query. if is null the first will query him self</param>
        /// <returns> return the number of items loaded to the list or -1 for error</returns>
        public int FillFromAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValExp, string inWhere, string inOrder)
        {
            return FillFromAttachment(ioList, inAttahmentName, inDBPass, inTable, inTextExp, inValExp, inWhere, inOrder, null, true);
        }

        /// <summary>
        /// fill list with data from an attachment using ODBC connection string, requires SQL connection driver for the .NET
        /// </summary>
        /// <param name="ioList">instance of list to fill</param>
        /// <param name="inAttahmentName">the name of the attachment (internal, can't be visible to tese surveyor)</param>
        /// <param name="inDBPass">the password to the DB (if none give null)</param>
        /// <param name="inTable">the table to retrieve data from</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL query ORDER BY clause for query. if is null the first will query him self</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inGroup">a sql group by clause</param>
        /// <param name="inDefaultGroupBy">if to create default group by rules (if one or more of inTextExp or inValExp is defined)</param>
        /// <returns>number of items in the new list or -1 if error</returns>
        public int FillFromAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int resNum = -1;

            try
            {
                return mSurvey.FillListFromDBAttachment(ioList, inAttahmentName, inDBPass, inTable, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
            }
            catch { }
            return resNum;
        }

        #endregion

        #region IUserLogic Members

        public ITable GetTableFromStore(string inStoreName)
        {
            return GetTableFromStore(inStoreName, null, null, null,null);
        }

        public ITable GetTableFromStore(string inStoreName, string inColumns, string inWhere, string inOrder)
        {
            return GetTableFromStore(inStoreName, inColumns, inWhere, inOrder,null);
        }

        public ITable GetTableFromStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            TableImpl resTable = null;
            try
            {
                DataTable resData = mSurvey.GetDBStore(inStoreName, inColumns, inWhere, inOrder, inGroup);
                if (resData != null)
                {
                    resTable = new TableImpl(resData);
                }
            }
            catch { }
            return resTable;
        }

        public int FillFromStore(IListSource ioList, string inStoreName)
        {
            return FillFromStore(ioList, inStoreName,null, null, null, null, null,true); //select all from the table
        }

        public int FillFromStoreFilter(IListSource ioList, string inStoreName, string inColumn, DVar inCompare)
        {
            return FillFromStoreFilter(ioList, inStoreName,null, null, inColumn, inCompare);
        }

        public int FillFromStoreFilter(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inColumn, DVar inCompare)
        {
            return FillFromStore(ioList, inStoreName, inTextExp, inValExp,string.Format("{0} = '{1}'", inColumn, MakeSafeSQL(inCompare.ToString())), null);
        }

        public int FillFromStoreGroup(IListSource ioList, string inStoreName, string inGroup)
        {
            return FillFromStore(ioList, inStoreName, inGroup, inGroup, null, null, null, true);
        }


        public int FillFromStore(IListSource ioList, string inStoreName, string inWhere, string inOrder)
        {
            return FillFromStore(ioList, inStoreName, null, null, inWhere, inOrder, null, true);
        }


        public int FillFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder)
        {
            return FillFromStore(ioList, inStoreName, inTextExp, inValExp, inWhere, inOrder, null, true);
        }


        public int FillFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int resNum = -1;

            try
            {
                return mSurvey.FillListFromStore(ioList, inStoreName, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
            }
            catch { }

            return resNum;
        }

        #endregion

        #region IUserLogic Members


        public int FillFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder)
        {
            return FillFromStore(ioList, inStoreID, inSubStore, inTextExp, inValExp, inWhere, inOrder, null);
        }

        /// <summary>
        /// fill a list with data from a given store
        /// </summary>
        /// <param name="ioList">instance of list to fill</param>
        /// <param name="inStoreID">ID of the store</param>
        /// <param name="inSubStore">name of the sub store list</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL ORDER BY clause for query. if is null the first will query him self</param>
        /// <returns> number of rows loaded</returns>
        public int FillFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup)
        {
            int resNum = -1;

            try
            {
                return mSurvey.FillListFromStore(ioList, inStoreID, inSubStore, inTextExp, inValExp, inWhere, inOrder, inGroup);
            }
            catch { }

            return resNum;
        }

        #endregion

        #region IUserLogic Members


        /// <summary>
        /// retrieve a sub data table with full data from "SubjectInfoStore" table
        /// </summary>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromSubjectStore()
        {
            return GetTableFromSubjectStore(null, null, null, null);
        }

        /// <summary>
        /// retrieve a sub data table from "SubjectInfoStore" table
        /// </summary>
        /// <param name="inColumns">a list of comma separated column names to retrieve. if null will retrieve all columns </param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows </param>
        /// <param name="inOrder">a SQL ORDER BY clause for query. if is null the first will query him self</param>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromSubjectStore(string inColumns, string inWhere, string inOrder)
        {
            return GetTableFromSubjectStore(inColumns, inWhere, inOrder, null);
        }

        /// <summary>
        /// retrieve a sub data table from "SubjectInfoStore" table
        /// </summary>
        /// <param name="inColumns">a list of comma separated column names to retrieve. if null will retrieve all columns</param>
        /// <param name="inWhere">a SQL WHERE clause for the query. if is null will get all rows</param>
        /// <param name="inOrder">a SQL ORDER BY clause for query. if is null the first will query him self</param>
        /// <param name="inGroup">a SQL GROUP BY clause for the query. if is null will not group data </param>
        /// <returns>a instance of a ITable interface with data. return null if the table with all the requested columns doesn't exist</returns>
        public ITable GetTableFromSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            TableImpl resTable = null;
            try
            {
                System.Data.DataTable resData = mSurvey.GetDBSubjectStore( inColumns, inWhere, inOrder, inGroup);
                if (resData != null)
                {
                    resTable = new TableImpl(resData);
                }
            }
            catch { }
            return resTable;
        }


        /// <summary>
        /// fill a list with data from the SubjectInfoStore table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStore(IListSource ioList)
        {
            return FillFromSubjectStore(ioList, null, null, null, null, null, true); //select all from the table
        }

        /// <summary>
        /// fill a list with data from the SubjectInfoStore table, and using a where clause
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inColumn">whch column name to use in the compare</param>
        /// <param name="inCompare">value to compare the inColumn to.</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStoreFilter(IListSource ioList,  string inColumn, DVar inCompare)
        {
            return FillFromSubjectStoreFilter(ioList,  null, null, inColumn, inCompare);
        }

        /// <summary>
        /// fill a list with data from the SubjectInfoStore table, using a where clause with expressions to fill the list item
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inColumn">whch column name to use in the compare</param>
        /// <param name="inCompare">value to compare the inColumn to.</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStoreFilter(IListSource ioList,  string inTextExp, string inValExp, string inColumn, DVar inCompare)
        {
            return FillFromSubjectStore(ioList, inTextExp, inValExp, string.Format("{0} = '{1}'", inColumn,MakeSafeSQL(inCompare.ToString())), null);
        }

        /// <summary>
        /// group  list with data from the SubjectInfoStore table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inGroup">the dolumn use in group by</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStoreGroup(IListSource ioList, string inGroup)
        {
            return FillFromSubjectStore(ioList, inGroup, inGroup, null, null, null, true);
        }


        /// <summary>
        /// fill list with data from the SubjectInfoStore table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inWhere">a sql where clause</param>
        /// <param name="inOrder">a sql order by clause</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStore(IListSource ioList, string inWhere, string inOrder)
        {
            return FillFromSubjectStore(ioList, null, null, inWhere, inOrder, null, true);
        }

        /// <summary>
        /// fill list with data from the SubjectInfoStore table
        /// </summary>
        /// <param name="ioList">the data list to fill</param>
        /// <param name="inTextExp">sql expression to use as value for the text property of the new some, returns a string</param>
        /// <param name="inValExp">sql expression to use as value for the value property of the new list item, returns a object datatype. if will be a string !!!</param>
        /// <param name="inWhere">a sql where clause</param>
        /// <param name="inOrder">a sql order by clause</param>
        /// <returns>number of items in the new list</returns>
        public int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder)
        {
            return FillFromSubjectStore(ioList, inTextExp, inValExp, inWhere, inOrder, null, true);
        }

        #endregion
        #endregion
    }
}
