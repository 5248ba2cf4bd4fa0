/*
 * Holds report metadata. ID, OrganizationID, ProjectID, CreatedDate and LastModify are read-only
 * to callers and are filled through internal setters or by GetSOReport. GetSOReport and
 * GetReportWire convert to and from ReportWire, casting ReportInterval and Type between enums and
 * ints; the two dates travel only from the wire. Clone copies everything except the dates. Three
 * Boolean properties use masks 1, 2 and 4 of the same int that Flags exposes.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    /// <summary>
    /// Summary description for SOReport.
    /// </summary>
    public class SOReport
    {
        public SOReport() { }

        #region public properties

        /// <summary>
        /// Guid.Empty until SetReportID runs in GetSOReport or Clone.
        /// </summary>
        public Guid ID{ get{ return mID; } }
        public string OrganizationID { get{ return mOrganizationID; } }

        public string FileName
        {
            get{ return mFileName; }
            set{ mFileName = value; }
        }

        public string Description
        {
            get{ return mDescription; }
            set { mDescription = value;}
        }

        public bool IsStatic
        {
            get{ return mIsStatic;}
            set{ mIsStatic = value;}
        }

        public bool PreCreated
        {
            get{ return mPreCreated; }
            set { mPreCreated=value; }
        }

        public eSOReportInterval ReportInterval
        {
            get{ return mReportInterval; }
            set{ mReportInterval = value; }
        }

        public eSOReportType Type
        {
            get{ return mType; }
            set{ mType = value; }
        }

		public Guid ProjectID
		{
			get{ return mProjectID; }
		}

        public string Name
        {
            get{ return mName; }
            set{ mName = value; }
        }

        public DateTime CreatedDate
        {
            get{ return mCreatedDate; }
        }

        public DateTime LastModify
        {
            get{ return mLastModify; }
        }

        public int Order
        {
            get{ return mOrder; }
            set{ mOrder = value; }
        }

        /// <summary>
        /// Exposes the raw flag word, so assigning it replaces DoNotSelectDate, Invisible and
        /// UseNonDefaultRights at once, since they read masks 1, 2 and 4 of this value.
        /// </summary>
        public int Flags
        {
            get{ return mFlags; }
            set{ mFlags = value; }
        }

        public string Props
        {
            get{ return mProps; }
            set{ mProps = value; }
        }

        public bool DoNotSelectDate
        {
            get{ return Utils.IsFlagSet(mFlags, 1); }
            set{ Utils.UpdateFlags(ref mFlags, 1, value); }
        }
		
		public bool Invisible
		{
			get{ return Utils.IsFlagSet(mFlags, 2); }
			set{ Utils.UpdateFlags(ref mFlags, 2, value); }
		}

        public bool UseNonDefaultRights
        {
            get{ return Utils.IsFlagSet(mFlags, 4); }
            set{ Utils.UpdateFlags(ref mFlags, 4, value); }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// These internal setters exist because the public ID, OrganizationID and ProjectID
        /// properties have no setters.
        /// </summary>
        internal void SetReportID(Guid inReport)
        {
            mID = inReport;
        }

        internal void SetReportOrganization(string inOrganizationID)
        {
            mOrganizationID = inOrganizationID;
        }

        internal void SetReportProjectID(Guid inProjectID)
        {
            mProjectID = inProjectID;
        }

        #endregion

        #region private members

        private Boolean mIsStatic = false;
        private Boolean mPreCreated = false;
        /// <summary>
        /// These initializers are the values of any report not filled from a wire: Regular type,
        /// Month interval, empty strings and Guid.Empty.
        /// </summary>
        private eSOReportType mType = eSOReportType.Regular;
        private int mOrder = 0;
        private int mFlags = 0;
        private Guid mID = Guid.Empty;
        private string mName = String.Empty;
        private string mFileName = String.Empty;
        private string mDescription = String.Empty;
        private string mOrganizationID = String.Empty;
        private Guid mProjectID = Guid.Empty;
        private eSOReportInterval mReportInterval = eSOReportInterval.Month;
        /// <summary>
        /// Both dates keep this initial value unless GetSOReport copies them from the wire.
        /// </summary>
        private DateTime mCreatedDate = new DateTime(1900,1,1);
        private DateTime mLastModify = new DateTime(1900,1,1);
        private string mProps = String.Empty;

        #endregion

        #region static methods

        internal static SOReport GetSOReport(ReportWire inReport)
        {
            SOReport lReport = new SOReport();

            lReport.SetReportID(inReport.ID);
            lReport.FileName = inReport.FileName;
            lReport.Description = inReport.Description;
            lReport.IsStatic = inReport.IsStatic;
            lReport.SetReportOrganization(inReport.OrganizationID);
            lReport.SetReportProjectID(inReport.ProjectID);
            lReport.Name = inReport.Name;
            lReport.PreCreated = inReport.PreCreated;
            // A plain cast from int, so a wire value with no matching enum member still converts
            // without an error.
            lReport.ReportInterval = (eSOReportInterval)inReport.ReportInterval;
            lReport.Type = (eSOReportType)inReport.Type;
            lReport.mCreatedDate = inReport.CreatedDate;
            lReport.mLastModify = inReport.LastModify;
            lReport.Order = inReport.Order;
            // Copies the flag word directly, so the three flag properties reflect the wire's
            // ReportFlags.
            lReport.mFlags = inReport.ReportFlags;
            lReport.Props = inReport.Props;

            return lReport;
        }

        /// <summary>
        /// CreatedDate and LastModify are not copied to the wire.
        /// </summary>
        internal static ReportWire GetReportWire(SOReport inReport)
        {
            ReportWire lReport = new ReportWire();

            lReport.OrganizationID = inReport.OrganizationID;
            lReport.ID = inReport.ID;
            lReport.ProjectID = inReport.ProjectID;
            lReport.FileName = inReport.FileName;
            lReport.Description = inReport.Description;
            lReport.IsStatic = inReport.IsStatic;
            lReport.Name = inReport.Name;
            lReport.PreCreated = inReport.PreCreated;
            lReport.ReportInterval = (int)inReport.ReportInterval;
            lReport.Type = (int)inReport.Type;
            lReport.Order = inReport.Order;
            lReport.ReportFlags = inReport.mFlags;
            lReport.Props = inReport.Props;

            return lReport;
        }

        #endregion

        /// <summary>
        /// makes a copy of this SOReport
        /// </summary>
        public SOReport Clone()
        {
            // CreatedDate and LastModify are not copied, so the clone reports the initial values
            // from the field initializers.
            SOReport lClone = new SOReport();
            try
            {
                lClone.Name = mName;
                lClone.IsStatic = mIsStatic;
                lClone.FileName = mFileName;
                lClone.Description = mDescription;
                lClone.SetReportID(mID);
                lClone.SetReportOrganization(mOrganizationID);
                lClone.SetReportProjectID(mProjectID);
                lClone.PreCreated = mPreCreated;
                lClone.ReportInterval = mReportInterval;
                lClone.Type = mType;
                lClone.Order = mOrder;
                lClone.mFlags = mFlags;
                lClone.Props = mProps;
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lClone;
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
