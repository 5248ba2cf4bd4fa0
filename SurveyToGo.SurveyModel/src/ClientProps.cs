/*
 * Loads, edits and saves the web and PC client settings of one survey instance through the DBMain
 * web service. It also reports usage states to the server and keeps a list of picture attachments
 * for a survey. Each ClientProps class follows the same order: construct with an instance ID, call
 * Init, change Props, then call Commit or Revert. Init fetches the record or builds a default one,
 * and keeps a clone as the backup that Revert restores. Commit serializes the single record into a
 * DataSet, sends it, and writes the server's returned ID into both the live copy and the backup.
 * The web settings also read default values from the registry through RegServices.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using System.Data;
using Microsoft.Win32;
using SurveyToGo.WebServices.Services.DBMain;
using eClientTypes = SurveyToGo.WebServices.Services.DBMain.eClientTypes;
using System.Drawing;
using System.Runtime.InteropServices;
using SurveyToGo.RegistryServices;
using SurveyToGo.WebServices;
using System.ComponentModel;

namespace SurveyToGo.SurveyModel
{
    /// <summary>
    /// Shared base for the per-client settings classes. It holds the instance ID and the changed
    /// flag that the derived classes set after a successful server commit.
    /// </summary>
    public class ClientPropsBase
    {
        #region Data Members
        /// <summary>
        /// Set to true only by the derived CommitToServer methods, after the server accepts a save.
        /// Revert reads it to decide whether there is anything on the server to roll back.
        /// </summary>
        protected bool mChanged = false;
        /// <summary>
        /// Holds -1 only until the constructor stores the caller's instance ID.
        /// </summary>
        protected decimal mInstanceID = -1;
        #endregion

        #region Init\Clone etc
        public ClientPropsBase( decimal inInstanceID)
        {
            mInstanceID = inInstanceID;
        }
        #endregion

        #region Init\Term
        /// <summary>
        /// The base step always succeeds. The derived Init methods call it first and go on only
        /// when it returns true.
        /// </summary>
        internal virtual bool Init()
        {
            return true;
        }
        #endregion

        #region Commit/Revert
        public virtual void Commit()
        {
        }
        protected virtual void SaveToRegistry( )
        {
        }
        /// <summary>
        /// Makes no change itself. It returns whether a commit has happened, and the derived
        /// overrides use that answer to decide whether to push the backup back to the server.
        /// </summary>
        public virtual bool Revert()
        {
            return mChanged;
        }
        #endregion
    }
    /// <summary>
    /// Web-client settings for one survey instance. The static properties read defaults from the
    /// registry, and the instance members hold the live record and its backup.
    /// </summary>
    public class ClientPropsWeb : ClientPropsBase
    {
        #region Serialize/DeSerialize to registry
        /// <summary>
        /// Reads the stored value on every access, with Full as the default. The value is converted
        /// to an int and then cast to the enum, so a stored number outside the enum's range still
        /// comes back unchanged as a cast value.
        /// </summary>
        public static ePositionFormat PositionFormat
        {
            get { return (ePositionFormat)Convert.ToInt32(RegServices.GetMailNotifValue(eWebPropsRegNames.PositionFormat.ToString(), (int)ePositionFormat.Full)); }
            set { }
        }
        public static int BrandID
        {
            get { return Convert.ToInt32(RegServices.GetMailNotifValue(eWebPropsRegNames.BrandID.ToString(), 1)); }
            set { }
        }
        public static bool OneRun
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.OneRun.ToString(), true)); }
            set { }
        }
        public static bool AutoConduct
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.AutoConduct.ToString(), true)); }
            set { }
        }
        public static bool Borderless
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.Borderless.ToString(), false)); }
            set { }
        }
        public static bool ShowHomeEnd
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.ShowHomeEnd.ToString(), false)); }
            set { }
        }
        public static bool ShowCancel
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.ShowCancel.ToString(), false)); }
            set { }
        }
        public static bool ShowClearButton
        {
            get { return Convert.ToBoolean(RegServices.GetMailNotifValue(eWebPropsRegNames.ShowClearButton.ToString(), false)); }
            set { }
        }
        /// <summary>
        /// Unlike the other defaults, this one is never copied into a new record by InitNew. A
        /// stored value that is not a string comes back as null because of the as cast.
        /// </summary>
        public static string SurveyorName
        {
            get { return RegServices.GetMailNotifValue(eWebPropsRegNames.SurveyorName.ToString(), "") as string; }
            set { }
        }
        /// <summary>
        /// The URL is the only value here that is written to the registry through
        /// SetMailNotifValue.
        /// </summary>
        private void SetDefaultUrl(string inURL)
        {
            RegServices.SetMailNotifValue(eWebPropsRegNames.Url.ToString(), inURL);
        }
        /// <summary>
        /// After a successful Init, this returns the URL held in the record. Before Init, or when
        /// no record exists, it falls back to the server or registry default.
        /// </summary>
        public string GetUrl()
        {
            string strURL = string.Empty;
            if (mInited && mWebInstanceProps != null)
            {
                strURL = mWebInstanceProps.FullUrl;
            }
            else
            {
                strURL = GetDefualtURL();
            }
            return strURL;
        }
        /// <summary>
        /// The server lookup is cached in mDefaultWebURL. A null result leaves the cache null, so
        /// the next call asks the server again. An empty string is cached and is not looked up
        /// again, but it still causes the registry to be read on every call.
        /// </summary>
        private string GetDefualtURL()
        {
            string strURL = mDefaultWebURL;

            // get the default web url from web if not retrived yet
            if (mDefaultWebURL == null)
            {
                bool bLocal = false;
                // The locality flag returned by UrlHelper is not used here. Only the URL is kept.
                strURL = mDefaultWebURL = UrlHelper.GetURL(eUrlType.FindALocationInSurveyHub, -1, out bLocal);
            }

            // get the default web url from registry if we still didn't get it
            if (string.IsNullOrEmpty(strURL))
            {
                // The registry is the last source. If the stored value is missing or is not a
                // string, the method returns the empty string or null.
                strURL = RegServices.GetMailNotifValue(eWebPropsRegNames.Url.ToString(), "") as string;
            }

            return strURL;
        }
        public WebInstanceProp Props
        {
            get
            {
                return mWebInstanceProps;
            }
        }
        /// <summary>
        /// The setter writes the ID into both the live copy and the backup. This way a later Revert
        /// sends the backup under the ID the server gave out. It dereferences both, so it needs
        /// Init to have run first.
        /// </summary>
        protected decimal PropsID
        {
            get
            {
                return mWebInstanceProps.WebInstanceID;
            }
            set
            {
                mWebBackupProps.WebInstanceID = value;
                mWebInstanceProps.WebInstanceID = value;
            }
        }
        #endregion

        #region Data Members
        /// <summary>
        /// The live record being edited. It is replaced on Revert by the backup.
        /// </summary>
        private WebInstanceProp mWebInstanceProps;
        /// <summary>
        /// A clone taken at the end of Init. It is only refreshed through the PropsID setter after
        /// each commit.
        /// </summary>
        private WebInstanceProp mWebBackupProps;
        private string mDefaultWebURL;
        /// <summary>
        /// True only when Init found an existing server record, or after a Commit has succeeded.
        /// </summary>
        private bool mInited = false;
        #endregion

        #region UserInfo for URL access
        /// <summary>
        /// Joins the current user name, password and organization with a fixed separator and
        /// URL-encodes the result. For example, user "a", password "b" and organization "c" give
        /// "a_I_I_I_b_I_I_I_c" before encoding.
        /// </summary>
        public static string UrlUserInfo
        {
            get
            {
                string urlUser = "{0}_I_I_I_{1}_I_I_I_{2}";
                urlUser = String.Format(urlUser,
                                        DBMain.UserInfo.UserName,
                                        DBMain.UserInfo.Password,
                                        DBMain.UserInfo.Organization);
                return System.Web.HttpUtility.UrlEncode(urlUser);
            }
        }
       
        #endregion

       

        #region Init\Clone etc
        internal ClientPropsWeb(decimal inInstanceID)
            : base(inInstanceID)
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns true if we successfully inited all web client properties.
        /// </summary>
        public bool Exists
        {
            get
            {
                return mInited;
            }
        }
        #endregion
        #region Init\Term
        /// <summary>
        /// Returns true only when the server already had a record. When the server returns zero
        /// rows, a default record is built instead, and the method returns false even though Props
        /// is then usable. Exceptions from InitFromWS for auth or service errors propagate to the
        /// caller.
        /// </summary>
        internal override bool Init()
        {
            bool bRetVal = base.Init();
            if (bRetVal)
            {
                bRetVal = InitFromWS();
                if (!bRetVal)
                {
                    InitNew();
                }
            }

            // backup?
            //
            mWebBackupProps = mWebInstanceProps.Clone();
            // The backup was cloned just before this, from whichever record the steps above
            // produced. That clone is what Revert restores later.
            mInited = bRetVal;
            return bRetVal;
        }

        /// <summary>
        /// Returns false only when the server answers with a DataSet that holds no rows. A null
        /// answer is treated as an error, and the auth header decides which exception is thrown.
        /// </summary>
        protected bool InitFromWS()
        {
            bool bRetVal = false;
            DataSet ds = DBMain.Service.GetInstanceAndClientProps(mInstanceID, eClientTypes.Web, false);
            if (ds != null)
            {
                WebInstanceProps props = new WebInstanceProps(mInstanceID);
                props.LoadFromDataSet(ds, true);
                // Only the first row is used. Any further rows loaded from the DataSet are
                // ignored.
                if (props.Count > 0)
                {
                    mWebInstanceProps = props[0];
                    bRetVal = true;
                }
            }
            else //null treat as failed auth or other exceptions 
            {
                if (DBMain.AuthInfoHeader.NotAuthorized)
                    throw new AuthFailedException("You are not authorized to view web client properties for this survey");
                else if (DBMain.AuthInfoHeader.NotLoggedin)
                    throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
                else
                    throw new Exception("Could not retrieve web client properties");
            }
            return bRetVal;
        }
        /// <summary>
        /// Builds a new record whose fields come from the registry-backed defaults. Its ID is -1,
        /// which marks a record the server has not stored yet.
        /// </summary>
        protected void InitNew()
        {
            WebInstanceProps props = new WebInstanceProps(mInstanceID);
            mWebInstanceProps = props.AddNew();
            Props.BrandID = BrandID;
            Props.AutoConduct = AutoConduct;
            Props.OneRun = OneRun;
            Props.FullUrl = GetDefualtURL();
            Props.InstanceID = mInstanceID;
            Props.ShowHomeEnd = ShowHomeEnd;
            Props.ShowCancel = ShowCancel;
            Props.PositionFormat = PositionFormat;
            Props.WebInstanceID = -1;
        }
        #endregion
        #region Commit/Revert
        /// <summary>
        /// The server save comes first. If it throws, mInited stays as it was and the registry is
        /// not touched.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            this.CommitToServer();
            mInited = true;
            this.SaveToRegistry();
        }
        /// <summary>
        /// Only acts after at least one commit, because mChanged becomes true only in
        /// CommitToServer. It then makes the backup the live record and saves it to the server.
        /// </summary>
        public override bool Revert()
        {
            if (base.Revert())
            {
                mWebInstanceProps = mWebBackupProps;
                this.CommitToServer();
            }
            return mChanged;
        }
        /// <summary>
        /// Wraps the single record in a fresh collection and serializes it, because the service
        /// takes a DataSet. A return of -1 means failure, and the auth header then picks the
        /// exception. Any other value is the server's ID for the record.
        /// </summary>
        protected void CommitToServer()
        {
            WebInstanceProps props = new WebInstanceProps(mInstanceID);
            props.Add(mWebInstanceProps);
            DataSet ds = new DataSet();
            props.SaveToDataSet(ref ds);
            decimal retCode = DBMain.Service.SetClientInstanceProps(mInstanceID, ds, eClientTypes.Web);
            if (retCode == -1)
            {
                if (DBMain.AuthInfoHeader.NotAuthorized)
                    throw new AuthFailedException("You are not authorized to set web client properties for this survey");
                else if (DBMain.AuthInfoHeader.NotLoggedin)
                    throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
                else
                    throw new Exception("Could not commit web client properties to server");
            }
            // Writing the returned ID back matters because a record created with ID -1 must carry
            // its server ID. Without it, the next commit would send it as new again.
            this.PropsID = retCode;
            mChanged = true;
        }
      
        /// <summary>
        /// Copies the committed record's fields into the static default properties and stores its
        /// URL. InitNew will later use these as defaults for other instances.
        /// </summary>
        protected override void SaveToRegistry()
        {
            base.SaveToRegistry();
            OneRun = this.Props.OneRun;
            AutoConduct = this.Props.AutoConduct;
            ShowHomeEnd = this.Props.ShowHomeEnd;
            ShowCancel = this.Props.ShowCancel;
            BrandID = this.Props.BrandID;
            this.SetDefaultUrl(this.Props.FullUrl);
            PositionFormat = this.Props.PositionFormat;

        }
        #endregion
    }

    /// <summary>
    /// Sends usage-state events to the server. It never lets an exception escape, and it sends
    /// nothing once the server or local options say not to.
    /// </summary>
    public static class UsageHelper
    {
        /// <summary>
        /// Null until the first check. After that it holds the answer for the life of the process,
        /// so a change on the server or in the local option is not seen again.
        /// </summary>
        private static bool? sShouldReportState;

        public static void ReportState(eUsageState inState)
        {
            ReportState(inState, string.Empty);
        }
        public static void ReportState(eUsageState inState, Survey inSurvey)
        {
            ReportState(inState, inSurvey, string.Empty);
        }
        /// <summary>
        /// Builds a prefix from the survey name and ID, then a space, then the extra text. For
        /// example, survey "Store A" with ID 12 and extra "opened" gives "Survey: Store A (12)
        /// opened". With no survey, the text starts with a single space.
        /// </summary>
        public static void ReportState(eUsageState inState, Survey inSurvey, string inAdditionalData)
        {
            try
            {
                string surveyData = inSurvey != null ?
                    string.Format("Survey: {0} ({1})", inSurvey.mName, inSurvey.ID) : string.Empty;
                // All overloads end in the string overload, which does the actual check and send.
                ReportState(inState, surveyData + " " + (inAdditionalData ?? string.Empty));
            }
            catch
            {
            }
        }
        public static void ReportState(eUsageState inState, SurveyToGo.Storing.ISurveyStoreSurvey inSurvey)
        {
            ReportState(inState, inSurvey, string.Empty);
        }
        public static void ReportState(eUsageState inState, SurveyToGo.Storing.ISurveyStoreSurvey inSurvey, string inAdditionalData)
        {
            try
            {
                string surveyData = inSurvey != null ?
                    string.Format("Survey: {0} ({1})", inSurvey.Name, inSurvey.ID) : string.Empty;
                ReportState(inState, surveyData + " " + (inAdditionalData ?? string.Empty));
            }
            catch
            {
            }
        }


        /// <summary>
        /// Does nothing unless ShouldReportState allows it. All errors are swallowed, including
        /// those from the service calls.
        /// </summary>
        public static void ReportState(eUsageState inState, string inAdditionalData)
        {
            try
            {
                if (ShouldReportState())
                {
                    // SynchroExit is sent with the blocking call, so it has reached the server
                    // before this method returns. Every other state goes through the async call.
                    if (inState == eUsageState.SynchroExit)
                    {
                        try
                        {
                            DBMain.Service.ReportState(inState, string.Empty, inAdditionalData);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // A new Guid is passed with every async call, so no two calls share that
                        // argument.
                        DBMain.Service.ReportStateAsync(inState, string.Empty, inAdditionalData, Guid.NewGuid());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the server only once. A local opt-out, a null service or an exception all give
        /// false, and that false is cached just like a real answer.
        /// </summary>
        private static bool ShouldReportState()
        {
            bool bRet = false;
            if (!sShouldReportState.HasValue)
            {
                try
                {
                    if (!OptionsMgr.LocalDoNotReport && (null != DBMain.Service))
                    {
                        bRet = DBMain.Service.ShouldReportState();
                    }
                }
                catch
                {
                }
                sShouldReportState = bRet;
            }
            else
            {
                bRet = sShouldReportState.Value;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Pocket PC client settings for one survey instance. It uses the same Init, Commit and Revert
    /// order and the same backup scheme as the web class, but it has no registry defaults.
    /// </summary>
    public class ClientPropsPC : ClientPropsBase
    {
        #region External Properties
        public PCInstanceProp Props
        {
            get
            {
                return mPCInstanceProps;
            }
        }
        /// <summary>
        /// The color wrapper is built once, on first read, from the Colors object of the Props
        /// present at that moment, and then reused. It throws if Init has not set Props.
        /// </summary>
        public ClientPropsPCColors PropsColor
        {
            get
            {
                if (mPropsColor == null)
                {
                    mPropsColor = new ClientPropsPCColors(this.Props.Colors);
                }
                return mPropsColor;
            }
        }
        /// <summary>
        /// Writes the ID into both the live copy and the backup, so a Revert sends the backup under
        /// the server's ID. It needs Init to have created both.
        /// </summary>
        protected decimal PropsID
        {
            get
            {
                return mPCInstanceProps.ID;
            }
            set
            {
                mPCInstanceProps.ID = value;
                mPCBackupProps.ID = value;
            }
        }
        #endregion Externel Properties

        #region Data Member
        private PCInstanceProp mPCInstanceProps;
        private PCInstanceProp mPCBackupProps;
        private ClientPropsPCColors mPropsColor;
        private bool mInited = false;
        #endregion

        #region Init\Clone etc
        internal ClientPropsPC(decimal inInstanceID)
            : base(inInstanceID)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns true if we successfully inited all Pocket PC client properties.
        /// </summary>
        public bool Exists
        {
            get
            {
                return mInited;
            }
        }
        #endregion
        #region Init\Term
        /// <summary>
        /// Like the web Init, this returns false when a default record had to be created, and true
        /// only for a record loaded from the server.
        /// </summary>
        internal override bool Init()
        {
            bool bRetVal = base.Init();
            if (bRetVal)
            {
                bRetVal = InitFromWS();
                if (!bRetVal)
                {
                    InitNew();
                }
            }
            // The backup is taken after either path has produced a record, so Revert always has
            // something to restore.
            this.mPCBackupProps = this.mPCInstanceProps.Clone();
            mInited = bRetVal;
            return bRetVal;
        }

        /// <summary>
        /// Returns false only for a DataSet with no rows. The else covers a null DataSet, and all
        /// three branches of the auth check under it throw.
        /// </summary>
        protected bool InitFromWS()
        {
            bool bRetVal = false;
            DataSet ds = DBMain.Service.GetInstanceAndClientProps(mInstanceID, eClientTypes.PC, false);
            if ( ds != null )
            {
                PCInstanceProps props = new PCInstanceProps(mInstanceID);
                props.LoadFromDataSet(ds, true);
                if (props.Count > 0)
                {
                    mPCInstanceProps = props[0];
                    bRetVal = true;
                }
            }
            else //null treat as failed auth or other exceptions 
                if (DBMain.AuthInfoHeader.NotAuthorized)
                    throw new AuthFailedException("You are not authorized to view pc client properties for this survey");
                else if (DBMain.AuthInfoHeader.NotLoggedin)
                    throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
                else
                    throw new Exception("Could not retrieve pc client properties");
            return bRetVal;
        }
        /// <summary>
        /// Creates an empty record with only its ID set to -1. No defaults are copied in, unlike
        /// the web version.
        /// </summary>
        protected void InitNew()
        {
            PCInstanceProps props = new PCInstanceProps(mInstanceID);
            mPCInstanceProps = props.AddNew();
            Props.ID = -1;
        }
        #endregion
        #region Commit/Revert
        /// <summary>
        /// If the server save throws, mInited and the registry step are skipped.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            this.CommitToServer();
            mInited = true;
            this.SaveToRegistry();
        }
        /// <summary>
        /// Restores and re-saves the backup only after a commit has set mChanged.
        /// </summary>
        public override bool Revert()
        {
            if (base.Revert())
            {
                mPCInstanceProps = mPCBackupProps;
                this.CommitToServer();
            }
            return mChanged;
        }
        /// <summary>
        /// Serializes the single record into a DataSet for the service. A return of -1 raises an
        /// exception chosen by the auth header. Any other value becomes the record's ID in both
        /// copies.
        /// </summary>
        protected void CommitToServer()
        {
            PCInstanceProps props = new PCInstanceProps(mInstanceID);
            props.Add(mPCInstanceProps);
            DataSet ds = new DataSet();
            props.SaveToDataSet(ref ds);
            decimal retCode = DBMain.Service.SetClientInstanceProps(mInstanceID, ds, eClientTypes.PC);
            if (retCode == -1)
            {
                if (DBMain.AuthInfoHeader.NotAuthorized)
                    throw new AuthFailedException("You are not authorized to set pc client properties for this survey");
                else if (DBMain.AuthInfoHeader.NotLoggedin)
                    throw new NotLoggedinException(DBMain.AuthInfoHeader.ErrorMessage);
                else
                    throw new Exception("Could not commit pc client properties to server");
            }
            PropsID = retCode;
            mChanged = true;
        }
        /// <summary>
        /// Nothing is stored beyond what the base step does. PC settings live only on the server.
        /// </summary>
        protected override void SaveToRegistry()
        {
            base.SaveToRegistry();
        }
        #endregion
    }

    /// <summary>
    /// Exposes the PC color set as Color properties for a property grid, with each Description and
    /// Category attribute setting how it is shown. Every getter and setter reads or writes the
    /// wrapped object directly, so there is no local copy and nothing is saved here.
    /// </summary>
    public class ClientPropsPCColors
    {
        private PCInstancePropsColors mPropsColors;

        public ClientPropsPCColors(PCInstancePropsColors inPropsColor)
        {
            mPropsColors = inPropsColor;
        }

        #region External Properties
        /// <summary>
        /// Properties that share a Category string are grouped together in a property grid. The
        /// Regular, Pressed and Disabled groups split the button colors by state.
        /// </summary>
        [Description("The inner color of the navigation buttons"), Category("Navigation Buttons - Regular")]
        public Color NavBtnInner
        {
            get
            {
                return mPropsColors.NavBtnInner;
            }
            set
            {
                mPropsColors.NavBtnInner = value;
            }
        }
        [Description("The pressed inner color of the navigation buttons"), Category("Navigation Buttons - Pressed")]
        public Color NavBtnInnerPressed
        {
            get
            {
                return mPropsColors.NavBtnInnerPressed;
            }
            set
            {
                mPropsColors.NavBtnInnerPressed = value;
            }
        }
        [Description("The disabled inner color of the navigation buttons"), Category("Navigation Buttons - Disabled")]
        public Color NavBtnInnerDisabled
        {
            get
            {
                return mPropsColors.NavBtnInnerDisabled;
            }
            set
            {
                mPropsColors.NavBtnInnerDisabled = value;
            }
        }
        [Description("The inner border color of the navigation buttons"), Category("Navigation Buttons - Regular")]
        public Color NavBtnInnerBorder
        {
            get
            {
                return mPropsColors.NavBtnInnerBorder;
            }
            set
            {
                mPropsColors.NavBtnInnerBorder = value;
            }
        }
        [Description("The pressed inner border color of the navigation buttons"), Category("Navigation Buttons - Pressed")]
        public Color NavBtnInnerBorderPressed
        {
            get
            {
                return mPropsColors.NavBtnInnerBorderPressed;
            }
            set
            {
                mPropsColors.NavBtnInnerBorderPressed = value;
            }
        }
        [Description("The disabled inner border color of the navigation buttons"), Category("Navigation Buttons - Disabled")]
        public Color NavBtnInnerBorderDisabled
        {
            get
            {
                return mPropsColors.NavBtnInnerBorderDisabled;
            }
            set
            {
                mPropsColors.NavBtnInnerBorderDisabled = value;
            }
        }
        [Description("The fill color of the navigation buttons"), Category("Navigation Buttons - Regular")]
        public Color NavBtnFill
        {
            get
            {
                return mPropsColors.NavBtnFill;
            }
            set
            {
                mPropsColors.NavBtnFill = value;
            }
        }
        [Description("The pressed fill color of the navigation buttons"), Category("Navigation Buttons - Pressed")]
        public Color NavBtnFillPressed
        {
            get
            {
                return mPropsColors.NavBtnFillPressed;
            }
            set
            {
                mPropsColors.NavBtnFillPressed = value;
            }
        }
        [Description("The disabled fill color of the navigation buttons"), Category("Navigation Buttons - Disabled")]
        public Color NavBtnFillDisabled
        {
            get
            {
                return mPropsColors.NavBtnFillDisabled;
            }
            set
            {
                mPropsColors.NavBtnFillDisabled = value;
            }
        }
        [Description("The border color of the navigation buttons"), Category("Navigation Buttons - Regular")]
        public Color NavBtnBorder
        {
            get
            {
                return mPropsColors.NavBtnBorder;
            }
            set
            {
                mPropsColors.NavBtnBorder = value;
            }
        }
        [Description("The pressed border color of the navigation buttons"), Category("Navigation Buttons - Pressed")]
        public Color NavBtnBorderPressed
        {
            get
            {
                return mPropsColors.NavBtnBorderPressed;
            }
            set
            {
                mPropsColors.NavBtnBorderPressed = value;
            }
        }
        [Description("The disabled border color of the navigation buttons"), Category("Navigation Buttons - Disabled")]
        public Color NavBtnBorderDisabled
        {
            get
            {
                return mPropsColors.NavBtnBorderDisabled;
            }
            set
            {
                mPropsColors.NavBtnBorderDisabled = value;
            }
        }
        [Description("The text color of the navigation buttons"), Category("Navigation Buttons")]
        public Color NavBarTextColor
        {
            get
            {
                return mPropsColors.NavBarTextColor;
            }
            set
            {
                mPropsColors.NavBarTextColor = value;
            }
        }
        [Description("The default question font color"), Category("Question Color")]
        public Color DefaultQuestionColor
        {
            get
            {
                return mPropsColors.DefaultQuestionColor;
            }
            set
            {
                mPropsColors.DefaultQuestionColor = value;
            }
        }
        [Description("The default answer font color"), Category("Question Color")]
        public Color DefaultAnswerColor
        {
            get
            {
                return mPropsColors.DefaultAnswerColor;
            }
            set
            {
                mPropsColors.DefaultAnswerColor = value;
            }
        }
        [Description("The default topic font color"), Category("Question Color")]
        public Color DefaultTopicColor
        {
            get
            {
                return mPropsColors.DefaultTopicColor;
            }
            set
            {
                mPropsColors.DefaultTopicColor = value;
            }
        }
        [Description("The header color"), Category("Header Color")]
        public Color HeaderColor
        {
            get
            {
                return mPropsColors.HeaderColor;
            }
            set
            {
                mPropsColors.HeaderColor = value;
            }
        }
        [Description("The start gradient color for the header"), Category("Header Color")]
        public Color HeaderColorStart
        {
            get
            {
                return mPropsColors.HeaderColorStart;
            }
            set
            {
                mPropsColors.HeaderColorStart = value;
            }
        }
        [Description("The start gradient color for the header"), Category("Header Color")]
        public Color HeaderColorEnd
        {
            get
            {
                return mPropsColors.HeaderColorEnd;
            }
            set
            {
                mPropsColors.HeaderColorEnd = value;
            }
        }
        [Description("The color for the space key"), Category("Keyboard Color")]
        public Color SpaceBGColor
        {
            get
            {
                return mPropsColors.SpaceBGColor;
            }
            set
            {
                mPropsColors.SpaceBGColor = value;
            }
        }
        [Description("The color for the keyboard background"), Category("Keyboard Color")]
        public Color KeyboardColor
        {
            get
            {
                return mPropsColors.KeyboardColor;
            }
            set
            {
                mPropsColors.KeyboardColor = value;
            }
        }
        [Description("The color for the special keys"), Category("Keyboard Color")]
        public Color SpecialKeyboardColor
        {
            get
            {
                return mPropsColors.SpecialKeyboardColor;
            }
            set
            {
                mPropsColors.SpecialKeyboardColor = value;
            }
        }
       



        #endregion

    }

    /// <summary>
    /// Holds the picture attachments of a survey, keyed by attachment ID. The constructor puts a
    /// null entry under Guid.Empty, so GetList always contains that null value along with the
    /// images.
    /// </summary>
    public class AttachmentImageInfoList
    {
        private Dictionary<Guid, AttachmentImageInfo> mList = null;
        internal AttachmentImageInfoList()
        {
            mList = new Dictionary<Guid, AttachmentImageInfo>();
            // Because this entry takes up a slot, the first real image gets Idx 1.
            mList.Add(Guid.Empty, null);
        }

        /// <summary>
        /// Returns the live values collection, including the null entry. It reflects later adds and
        /// removes, but changing the dictionary while someone enumerates it makes that enumeration
        /// throw.
        /// </summary>
        public System.Collections.ICollection GetList()
        {
            return this.mList.Values;
        }

        /// <summary>
        /// Despite the name, this matches on the display text through AttachmentImageInfo.Equals,
        /// which compares a string against "Idx. (Name)". For example, it finds an image by "1.
        /// (logo)" and not by "logo". The null entry is skipped, and the first match wins.
        /// </summary>
        public AttachmentImageInfo GetByName(object inID)
        {
            AttachmentImageInfo tempInfo = null;
            foreach (AttachmentImageInfo infoItem in this.mList.Values)
            {
                if (infoItem != null && infoItem.Equals(inID))
                {
                    tempInfo = infoItem;
                    break;
                }
            }
            return tempInfo;
        }
        /// <summary>
        /// Returns null for null or empty text, and for text that Guid cannot parse, because the
        /// parse exception is swallowed.
        /// </summary>
        public AttachmentImageInfo GetByID(string inID)
        {
            AttachmentImageInfo tempInfo = null;
            if (!string.IsNullOrEmpty(inID))
            {
                try
                {
                    Guid tempID = new Guid(inID);
                    tempInfo = GetByID(tempID);
                }
                catch
                {
                }
            }
            return tempInfo;
        }

        /// <summary>
        /// Returns null both for unknown IDs and for the Guid.Empty entry, whose stored value is
        /// null.
        /// </summary>
        public AttachmentImageInfo GetByID(Guid inID)
        {
            AttachmentImageInfo tempInfo = null;
            this.mList.TryGetValue(inID, out tempInfo);
            return tempInfo;
        }

        /// <summary>
        /// Removing an ID that is not present does nothing. Idx values of the remaining images are
        /// not renumbered.
        /// </summary>
        internal void Remove(Guid inID)
        {
            this.mList.Remove(inID);
        }


        private void Add(AttachmentImageInfo inImageInfo)
        {
            // Idx is the count before insertion, which includes the placeholder entry. With two
            // images already stored, the count is 3, so the next image gets Idx 3.
            inImageInfo.Idx = this.mList.Count;
            // Dictionary.Add throws ArgumentException if an image with the same ID is already
            // stored.
            mList.Add(inImageInfo.ID, inImageInfo);
        }

        /// <summary>
        /// Only picture attachments are fetched, for all client platforms. When the server returns
        /// no bytes, nothing is added.
        /// </summary>
        internal void AddAttach(Attachment atc)
        {
            if (atc.Type == eSurveyAttachmentType.Picture)
            {
                Byte[] resImage = DBMain.Service.GetSurveyAttachment(atc.AttachID, (int)SurveyToGo.ServerClientEnums.eClientPlatform.All);
                if (resImage != null)
                {
                    AttachmentImageInfo info = new AttachmentImageInfo();
                    info.ID = atc.AttachID;
                    System.IO.MemoryStream imageStream = new System.IO.MemoryStream(resImage);
                    // Image.FromStream needs its stream to stay open for as long as the image
                    // lives. Copying into a new Bitmap produces an image that no longer depends on
                    // the stream, so the stream can be disposed right after. Bytes that are not a
                    // valid image make FromStream throw, and that exception reaches the caller.
                    using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(imageStream))
                    {
                        info.Image = new System.Drawing.Bitmap(streamImage);
                    }
                    imageStream.Dispose();
                    info.Name = atc.Name;
                    
                    Add(info);
                }
            }
        }
    }
    /// <summary>
    /// One stored picture: its position number, attachment ID, decoded image and name.
    /// </summary>
    public class AttachmentImageInfo
    {
        public int Idx;
        public Guid ID;
        public System.Drawing.Image Image;
        public string Name;

        /// <summary>
        /// This text is also the key that GetByName and Equals match against, for example "2.
        /// (map)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}. ({1})", Idx, Name);
        }
        /// <summary>
        /// A string is equal when it matches ToString exactly, including case. Any other object
        /// falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is string)
            {
                return this.ToString().Equals(obj);
            }
            return base.Equals(obj);
        }
    }



}
