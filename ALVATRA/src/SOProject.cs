/*
 * Holds one project's settings as built from a service wire object. Identity fields (ID,
 * organization, client) change only through internal setters. Name, referrer, exit URL, accepted
 * IPs, location and description are freely settable. Several boolean options and the project type
 * are not stored separately but packed as bits into the single integer mFlags, so assigning Flags
 * replaces all of them at once. GetSOProject builds an instance by copying a wire object field by
 * field. The client link can either be replaced outright or attached only when none is set yet.
 */
using System;
using SOServices.Services.SOMain;
using Lorbenix.GenericLib;

namespace ALVATRA 
{
    public class SOProject
    { 
     
		#region fields

		/// <summary>
		/// Has no initializer, so it stays null until a caller or GetSOProject assigns it, unlike
		/// the string fields, which start empty.
		/// </summary>
		private string[] mAcceptedIPs;
        /// <summary>
        /// Bit set behind every boolean option and the project type; the masks used are 1, 2, 4, 8,
        /// 16, 32 and 64, a distinct one per flag property.
        /// </summary>
        protected int mFlags;
		private Guid mID         = Guid.Empty;
		private string mOrganizationID = String.Empty;
		private string mProjectName  = String.Empty;
		private string mReferrer = String.Empty;
		private string mExitURL  = String.Empty;
		private Guid mClientID   = Guid.Empty;
        /// <summary>
        /// -1 marks no location, and HasLocation treats any value of 0 or less as none, so 0 also
        /// reads as having no location.
        /// </summary>
        private int mLocationId = -1;
        private string mDescription = String.Empty;
        
		#endregion

		public SOProject()
		{
		
		}

		#region Properties

		public Guid ID
		{
			get
			{
				return mID;
			}
		}

		public string OrganizationID
		{
			get
			{
				return mOrganizationID;
			}
		}

		public string ProjectName
		{
			get
			{
				return mProjectName;
			}
			set
			{
				mProjectName = value;
			}
		}

		public string[] AcceptedIPs
		{
			get
			{
				return this.mAcceptedIPs;
			}
			set
			{
				this.mAcceptedIPs = value;
			}
		}

		public string Referrer
		{
			get
			{
				return mReferrer;
			}
			set
			{
				mReferrer = value;
			}
		}

		public string ExitURL
		{
			get
			{
				return mExitURL;
			}
			set
			{
				mExitURL = value;
			}
		}

		public Guid ClientID
		{
			get
			{
				return mClientID;
			}
		}

        public bool HasLocation
        {
            get
            {
                return mLocationId > 0;
            }
        }

        public int LocationID
        {
            get
            {
                return mLocationId;
            }
            set
            {
                mLocationId = value;
            }
        }


        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
            }
        }


        public int Flags
        {
            get
            {
                return mFlags;
            }
            set
            {
                mFlags = value;
            }
        }

        public bool AllCubesContainSubjectIDs
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 1);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 1, value);
            }
        }

        /// <summary>
        /// Derived from two private bits, POSProject (mask 2) and SimpleProject (mask 16), rather
        /// than stored as a value of its own.
        /// </summary>
        public eProjectType ProjectType
        {
            get
            {

                eProjectType projectType = eProjectType.Default;

                // POSProject is tested first, so if both bits end up set, for example by assigning
                // Flags directly, the type reads as POSProject.
                if (POSProject)
                {
                    projectType = eProjectType.POSProject;
                }
                else if (SimpleProject)
                {
                    projectType = eProjectType.Simple;
                }

                return projectType;
            }
            set
            {

                // Both bits are cleared first so that at most one type bit remains; Default, or
                // any value not matched below, leaves both cleared.
                POSProject = false;
                SimpleProject = false;

                switch (value)
                {
                    case eProjectType.POSProject:
                        POSProject = true;
                        break;
                    
                    case eProjectType.Simple:
                        SimpleProject = true;
                        break;
                }
            }
        }

        /// <summary>
        /// False only for POS projects; Default and Simple projects both allow it.
        /// </summary>
        public bool AllowMoveFromReports
        {
            get
            {
                return ProjectType != eProjectType.POSProject;
            }
        }

        /// <summary>
        /// Private, so outside code reaches this bit only through ProjectType or the raw Flags
        /// value.
        /// </summary>
        private bool POSProject
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 2);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 2, value);
            }
        }

        private bool SimpleProject
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 16);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 16, value);
            }
        }
        

        public bool IgnoreTestResults
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 4);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 4, value);
            }
        }
        

        public bool DoNotNotifyOnTest
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 8);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 8, value);
            }
        }

        public bool TestNotifications
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 32);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 32, value);
            }
        }

        public bool NoOverrideGroupHierarchy
        {
            get
            {
                return Utils.IsFlagSet(this.mFlags, 64);
            }
            set
            {
                Utils.UpdateFlags(ref this.mFlags, 64, value);
            }
        }



		
		#endregion

        /// <summary>
        /// ID and OrganizationID have no public setter, so within this class only these internal
        /// setters and GetSOProject change them.
        /// </summary>
        internal void SetProjectID(Guid inProjectID)
		{
			this.mID = inProjectID;
		}

        internal void SetProjectOrganization(string inOrganizationID)
        {
            this.mOrganizationID = inOrganizationID; 
        }		

		internal void SetClientID(Guid inClientID)
		{
			this.mClientID = inClientID;
		}

		/// <summary>
		/// Replaces the client unconditionally, whereas AttachToClient only fills an empty one.
		/// </summary>
		public void OverriderClient(Guid inClientID)
		{
			this.mClientID = inClientID;
		}

		/// <summary>
		/// Keeps an existing client: attaching client A and then client B leaves the client as A.
		/// </summary>
		public void AttachToClient(Guid inClientID)
		{
			if (mClientID == Guid.Empty)
				mClientID = inClientID;
		}


        /// <summary>
        /// ID, organization and client go through the internal setters because their properties are
        /// read-only; the other fields use the public setters.
        /// </summary>
        internal static SOProject GetSOProject(SOProjectWire inSOProject)
        {

            SOProject newProject = new SOProject();

            newProject.SetProjectID(inSOProject.ID);
            newProject.SetProjectOrganization(inSOProject.OrganizationID);
            newProject.ProjectName = inSOProject.ProjectName;
            newProject.AcceptedIPs = inSOProject.AcceptedIPs;
            newProject.Referrer = inSOProject.Referrer;
            newProject.ExitURL = inSOProject.ExitURL;
            newProject.SetClientID(inSOProject.ClientID);
            newProject.LocationID = inSOProject.LocationID;
            newProject.Description = inSOProject.Description;
            // Assigned as a whole, this sets every flag-backed property, ProjectType included, to
            // what the wire value encodes.
            newProject.Flags = inSOProject.Flags;

            return newProject;
        }


        /// <summary>
        /// Returns the raw name, which is null if ProjectName was set to null.
        /// </summary>
        public override string ToString()
        {
            return mProjectName;
        }
	}
}
