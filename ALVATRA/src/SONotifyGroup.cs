/*
 * Holds a notification group with a phone, an email, a name, a flag word and a client ID.
 * GetSONotifyGroup and GetNotifyGroupWire copy every field between this class and NotifyGroupWire,
 * including the raw flag word. Clone copies a group to another client without its ID. Equality and
 * hashing use only NotifyGroupID.
 */
using System;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    /// <summary>
    /// Summary description for SONotifyGroup.
    /// </summary>
    public class SONotifyGroup
    {
        /// <summary>
        /// Used by GetSONotifyGroup and by the client constructor, so every field starts from its
        /// initializer, and the ID starts at -1.
        /// </summary>
        private SONotifyGroup() {}

        /// <summary>
        /// Creates a new group for a client; NotifyGroupID stays -1 because it has no setter.
        /// </summary>
        public SONotifyGroup(Guid inClientID) : this()
        {
            mClientId = inClientID;
        }

        public SONotifyGroup(int notifyGroupId, string phone, string email, string groupName, int flags, Guid clientId)
        {
            mNotifyGroupID = notifyGroupId;
            mPhone = phone;
            mEmail = email;
            mGroupName = groupName;
            mFlags = flags;
            mClientId = clientId;
        }

        #region Public properties
        public int NotifyGroupID
        {
            get{ return mNotifyGroupID; }
        }

        public string Phone
        {
            get{ return mPhone; }
            set{ mPhone = value; }
        }

        public string Email
        {
            get{ return mEmail; }
            set{ mEmail = value; }
        }

        public string GroupName
        {
            get{ return mGroupName; }
            set{ mGroupName = value; }
        }

        /// <summary>
        /// IsHidden and IsDefault read and write masks 1 and 2 of the shared mFlags through Utils.
        /// The wire methods copy mFlags as a whole.
        /// </summary>
        public Boolean IsHidden
        {
            get{ return Utils.IsFlagSet(mFlags, 1);}
            set{ Utils.UpdateFlags(ref mFlags, 1, value); }
        }

        public Boolean IsDefault
        {
            get{ return Utils.IsFlagSet(mFlags, 2); }
            set{ Utils.UpdateFlags(ref mFlags, 2, value); }
        }
        public Guid ClientId
        {
            get{ return mClientId; }
        }
        
        #endregion
        #region Private members
        /// <summary>
        /// Stays -1 unless a wire object or the six-argument constructor supplies an ID.
        /// </summary>
        private int mNotifyGroupID = -1;
        private string mPhone = null;
        private string mEmail = null;
        private string mGroupName = null;
        private int mFlags = 0;
        private Guid mClientId;
        #endregion

        #region internal static methods
        /// <summary>
        /// Writes the private fields directly, because NotifyGroupID, ClientId and the flag word
        /// have no public setters.
        /// </summary>
        internal static SONotifyGroup GetSONotifyGroup(NotifyGroupWire inNotifyGroupWire)
        {
            SONotifyGroup lSONotifyGroup = new SONotifyGroup();
            lSONotifyGroup.mClientId = inNotifyGroupWire.ClientId;
            lSONotifyGroup.mEmail = inNotifyGroupWire.Email;
            lSONotifyGroup.mFlags = inNotifyGroupWire.Flags;
            lSONotifyGroup.mGroupName = inNotifyGroupWire.GroupName;
            lSONotifyGroup.mNotifyGroupID = inNotifyGroupWire.NotifyGroupID;
            lSONotifyGroup.mPhone = inNotifyGroupWire.Phone;
            return lSONotifyGroup;
        }

        internal static NotifyGroupWire GetNotifyGroupWire(SONotifyGroup inNotifyGroup)
        {
            NotifyGroupWire lNotifyGroupWire = new NotifyGroupWire();
            lNotifyGroupWire.ClientId = inNotifyGroup.ClientId;
            lNotifyGroupWire.Email = inNotifyGroup.Email;
            lNotifyGroupWire.Flags = inNotifyGroup.mFlags;
            lNotifyGroupWire.GroupName = inNotifyGroup.GroupName;
            lNotifyGroupWire.NotifyGroupID = inNotifyGroup.NotifyGroupID;
            lNotifyGroupWire.Phone = inNotifyGroup.Phone;
            return lNotifyGroupWire;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Copies everything except NotifyGroupID, so the clone has ID -1 and the given client.
        /// Cloning a group with ID 7 therefore gives a group that is not Equal to the source.
        /// </summary>
        public SONotifyGroup Clone(Guid inClientID)
        {
            SONotifyGroup lClone = new SONotifyGroup(inClientID);
            lClone.mEmail     = this.mEmail;
            lClone.mFlags     = this.mFlags;
            lClone.mGroupName = this.mGroupName;
            lClone.mPhone     = this.mPhone;
            return lClone;
        }

        /// <summary>
        /// Equality compares only NotifyGroupID, and a plain int ID also matches. GetHashCode is
        /// overridden to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A SONotifyGroup or a boxed int compares by ID, so a group with ID 5 equals 5. Any
            // other object, including null, gives false.
            Boolean lIsEqual = false;
            if (obj is SONotifyGroup)
            {
                lIsEqual = (this.mNotifyGroupID == ((SONotifyGroup)obj).mNotifyGroupID);
            }
            else if (obj is int)
            {
                lIsEqual = (this.mNotifyGroupID == (int)obj);
            }
            return lIsEqual;
        }

        public override int GetHashCode()
        {
            // The hash is the ID itself, which keeps it consistent with Equals. All groups still
            // at -1 share one hash.
            return mNotifyGroupID;
        }
        #endregion
        public override string ToString()
        {
            // Formats as "name (ID)", for example "Sales (5)".
            return String.Format("{0} ({1})", mGroupName, mNotifyGroupID);
        }
    }
}
