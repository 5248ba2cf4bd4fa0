/*
 * Represents one surveyor assignment on a project, either a user or a group, with an assignment
 * type and flags. It converts the assignment to and from the service's wire record. IsGroup is
 * derived from whether Group is set. OrgID, Name and ID read from the group when there is one and
 * from the user otherwise, so one of the two must be set before those are read. GetProjectSurveyor
 * and GetProjectSurveyorWire take the user and group as separate arguments rather than reading
 * them from the object.
 */
using System;

using CI = SurveyToGo.ClientInterface;

namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class SOProjectSurveyor
    {
        Guid mProjectID;
        public Guid ProjectID
        {
            get
            {
                return mProjectID;
            }
            set
            {
                mProjectID = value;
            }
        }

        public string OrgID
        {
            get
            {
                string aResult = string.Empty;
                if ( IsGroup )
                    aResult = mGroup.OrgID;
                else
                    aResult = mUser.OrgID;
                return aResult;
            }
        }

        CI.Security.IGroup mGroup;
        public CI.Security.IGroup Group
        {
            get
            {
                return mGroup;
            }
            set
            {
                mGroup = value;
            }
        }

        CI.Security.IUser mUser;
        public CI.Security.IUser User
        {
            get
            {
                return mUser;
            }
            set
            {
                mUser = value;
            }
        }

        bool mIsGroup = false;
        public bool IsGroup
        {
            get
            {
                return mGroup != null;
            }
        }

        /// <summary>
        /// Stored as the enum here and as an int on the wire; the casts in both directions keep the
        /// numeric value.
        /// </summary>
        eSOProjectSurveyorType mType;
        public eSOProjectSurveyorType Type
        {
            get
            {
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        /// <summary>
        /// Copied to and from the wire unchanged; the bits are not read in this class.
        /// </summary>
        int mFlags = 0;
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

        public string Name
        {
            get
            {
                string aResult = string.Empty;
                if ( IsGroup )
                    aResult = Group.Name;
                else
                    aResult = User.Name;

                return aResult;
            }
        }

        public string ID
        {
            get
            {
                string aResult = string.Empty;
                if ( IsGroup )
                    aResult = Group.ID;
                else
                    aResult = User.ID;

                return aResult;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Sets only the project ID. User or Group must be assigned afterwards, before Name, ID or
        /// OrgID is read.
        /// </summary>
        static public SOProjectSurveyor CreateProjectSurveyor( SOProject inProject )
        {
            SOProjectSurveyor aResult = new SOProjectSurveyor();
            aResult.ProjectID = inProject.ID;
            return aResult;
        }

        /// <summary>
        /// Sets both User and Group as given; if both are non-null, the object behaves as a group.
        /// </summary>
        static internal SOProjectSurveyor GetProjectSurveyor( SOServices.SOProjectSurveyorWire inSurveyor, CI.Security.IUser inUser, CI.Security.IGroup inGroup )
        {
            SOProjectSurveyor aResult = new SOProjectSurveyor();
            aResult.ProjectID = inSurveyor.ProjectID;
            aResult.Group = inGroup;
            aResult.User = inUser;
            aResult.Type = (eSOProjectSurveyorType)inSurveyor.Type;
            aResult.Flags = inSurveyor.Flags;
            return aResult;
        }

        /// <summary>
        /// Here the user wins when both are given, unlike IsGroup, and a null inUser means inGroup
        /// must be set. In the user case the wire's GroupID field carries the user's ID, and
        /// IsGroup tells the two cases apart. The surveyor's own User and Group properties are not
        /// consulted.
        /// </summary>
        static internal SOServices.SOProjectSurveyorWire GetProjectSurveyorWire( SOProjectSurveyor inSurveyor, CI.Security.IUser inUser, CI.Security.IGroup inGroup )
        {
            SOServices.SOProjectSurveyorWire aResult = new SOServices.SOProjectSurveyorWire();

            aResult.ProjectID = inSurveyor.ProjectID;
            aResult.Type = (int)inSurveyor.Type;
            aResult.Flags = inSurveyor.Flags;
            if ( inUser != null )
            {
                aResult.OrgID = inUser.OrgID;
                aResult.GroupID = inUser.ID;
                aResult.IsGroup = false;
            }
            else
            {
                aResult.OrgID = inGroup.OrgID;
                aResult.GroupID = inGroup.ID;
                aResult.IsGroup = true;
            }

            return aResult;
        }
    }
}
