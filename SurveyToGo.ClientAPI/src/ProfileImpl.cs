/*
 * Keeps a client-side copy of profile property values for one scope and one profile, loaded from
 * the DBMain web service, and tracks edits until they are saved. Init fills mAll from
 * GetProfileByScope. GetProp reads from mAll, while SetProp and ClearProp change mAll and record
 * each change in mNew, mUpdated or mDeleted. Save sends those three lists to SaveUserProfile, and
 * only if that succeeds does Refresh drop the pending lists and reload mAll.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.Logic;
using WSDMService = SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface;

namespace SurveyToGo.ClientAPI
{
    #region Profile Api Client Classes

    class ProfileImpl : BaseObject, IProfile
    {
        /// <summary>
        /// Every loaded or locally created item, and never null after Init. Items are shared by
        /// reference with the three pending lists, so setting Value on one changes it everywhere.
        /// </summary>
        List<WSDMService.ProfileItemWire> mAll;
        /// <summary>
        /// Pending inserts, deletions and updates for Save. They stay null until the first change,
        /// because AddItemToList creates them on demand, and Refresh resets them to null.
        /// </summary>
        List<WSDMService.ProfileItemWire> mNew;
        List<WSDMService.ProfileItemWire> mDeleted;
        List<WSDMService.ProfileItemWire> mUpdated;

        public IProfileScope Scope { get { return mScope; } }
        public IProfileProfile Profile { get { return mProfile; } }

        IProfileScope mScope;
        IProfileProfile mProfile;
        /// <summary>
        /// Sent to GetProfileByScope and stamped on every item created here.
        /// </summary>
        int mPropertyGroup = -1;

        public ProfileImpl(IProfileScope inScope, IProfileProfile inProfile, int inPropertyGroup, BaseObject inObj)
            : base(inObj)
        {
            mScope = inScope;
            mProfile = inProfile;
            mPropertyGroup = inPropertyGroup;
            // Init makes the service call at once, so constructing the object already loads data
            // from the server.
            Init();
        }

        void Init()
        {
            string errors = string.Empty;
            // A null result leaves mAll empty rather than null, so later lookups can use mAll
            // without a null check.
            WSDMService.ProfileItemWire[] propObjs = Provider.DBMainService.GetProfileByScope((int)mScope.Scope, mScope.ID, (int)mProfile.Profile, mProfile.ID, mPropertyGroup, out errors);
            this.mAll = new List<WSDMService.ProfileItemWire>();
            if (propObjs != null)
            {
                foreach (WSDMService.ProfileItemWire obj in propObjs)
                {
                    // Contains skips an object that is already in the list, so each one appears
                    // only once.
                    if(!this.mAll.Contains(obj))
                        this.mAll.Add(obj);
                }
            }
        }

        public string GetProp(eSTGProfileType inProfileType, string inProfileID, int inPropID, out bool outIsInScope)
        {
            outIsInScope = false;
            string value = null;
            int indx = -1;

            // Prefers an entry of this scope type, then matches any scope (false), so a value
            // inherited from another scope is still returned. The out flag tells the caller whether it belongs to this scope.
            WSDMService.ProfileItemWire item = this.FindInList(mAll, inPropID, (int)inProfileType, inProfileID, true, out indx);
            if (item == null)
                item = this.FindInList(mAll, inPropID, (int)inProfileType, inProfileID, false, out indx);
            if (item != null)
            {
                value = item.Value;
                outIsInScope = FindIfInScope(item);
            }
            return value;
        }

        /// <summary>
        /// An item counts as in scope only when both ScopeType and ScopeID equal this object's
        /// scope. FindInList's scope test is looser, because it compares only ScopeType.
        /// </summary>
        bool FindIfInScope(WSDMService.ProfileItemWire inProf)
        {
            bool ret = false;
            if (inProf.ScopeType == (int)mScope.Scope && inProf.ScopeID == mScope.ID)
                ret = true;
            return ret;
        }

        /// <summary>
        /// Linear scan that returns the first entry with a matching PropertyID and sets outIndex to
        /// its position. It returns null with outIndex -1 when nothing matches or the list is null
        /// or empty. A profile type of -1 or a null profile ID matches anything. With the scope
        /// flag true, only ScopeType must equal this scope. Example: type -1, ID null and flag
        /// false return the first entry with that PropertyID.
        /// </summary>
        WSDMService.ProfileItemWire FindInList(List<WSDMService.ProfileItemWire> inList, int inPropID, int inProfileType, string inProfileID, bool inIsScopeNeedToBeIdentical, out int outIndex)
        {
            WSDMService.ProfileItemWire val = null;
            outIndex = -1;
            if (inList != null && inList.Count > 0)
            {
                bool found = false;
                // The !found condition ends the loop at the first match, so an earlier list entry
                // wins over a later one.
                for (int i = 0; i < inList.Count && !found; i++)
                {
                    if (inList[i].ProfileType == inProfileType || inProfileType == -1)
                    {
                        if (inList[i].ProfileID == inProfileID || inProfileID == null)
                        {
                            if (!inIsScopeNeedToBeIdentical || inList[i].ScopeType == (int)mScope.Scope)
                            {
                                if (inList[i].PropertyID == inPropID)
                                {
                                    found = true;
                                    outIndex = i;
                                }
                            }
                        }
                    }
                }
                if (found)
                    val = inList[outIndex];
            }
            return val;
        }

        WSDMService.ProfileItemWire FindInList(List<WSDMService.ProfileItemWire> inList, int inPropID, bool inScopeNeedToBeIdentical, out int outIndex)
        {
            // The -1 and null arguments make this match any profile type and any profile ID.
            return FindInList(inList, inPropID, -1, null , inScopeNeedToBeIdentical, out outIndex);
        }

        /// <summary>
        /// This overload does not filter by mProfile, so it can return the first entry with this
        /// property ID under any profile.
        /// </summary>
        public string GetProp(int inPropID, out bool outIsInScope)
        {
            outIsInScope = false;
            string value = null;
            int indx = -1;

            // As above: an entry of this scope type first, then one of any scope.
            WSDMService.ProfileItemWire item = this.FindInList(mAll, inPropID, true, out indx);
            if (item == null)
                item = this.FindInList(mAll, inPropID, false, out indx);
            if (item != null)
            {
                value = item.Value;
                outIsInScope = FindIfInScope(item);
            }
            return value;
        }

        /// <summary>
        /// The scope fields are first set from mScope and then overwritten by inScopeID and
        /// inScopeType, so the parameters decide the stored scope.
        /// </summary>
        WSDMService.ProfileItemWire CreateProfileItemWire(string inProfileID, eSTGProfileType inProfileType, string inScopeID, eProfileScopeType inScopeType, string inValue, int inPropertyID, int inPropertyGroup, int inFlag)
        {
            WSDMService.ProfileItemWire item = new SurveyToGo.WebServices.Services.DBMain.ProfileItemWire();

            item.ProfileID = inProfileID;

            item.ProfileType = (int)inProfileType;
            item.ScopeID = mScope.ID;
            item.ScopeType = (int)mScope.Scope;
            item.PropertyGroup = inPropertyGroup;
            item.PropertyID = inPropertyID;

            item.ScopeID = inScopeID;
            item.ScopeType = (int)inScopeType;

            item.Value = inValue;

            item.Flag = inFlag;

            return item;
        }

        /// <summary>
        /// Only stages the change locally and always returns true; nothing reaches the server until
        /// Save.
        /// </summary>
        public bool SetProp(eSTGProfileType inProfileType, string inProfileID, int inPropID, string inValue)
        {
            bool ret = false;

            AddItemToObjectLists(inProfileType, inProfileID, inPropID, inValue);

            ret = true;

            return ret;
        }
        
        /// <summary>
        /// Looks for an entry of this scope type. On a miss it creates one for this scope and
        /// property group, with Flag 0, and queues it as new. On a hit it queues the entry as
        /// updated, unless it is still an unsaved new item whose insert will carry the value
        /// anyway.
        /// </summary>
        void AddItemToObjectLists(eSTGProfileType inProfileType, string inProfileID, int inPropID, string inValue)
        {            
            WSDMService.ProfileItemWire item = null;
            int indx = -1;
            item = FindInList(mAll, inPropID, (int)inProfileType, inProfileID, true, out indx);

            if (item == null)
            {
                item = CreateProfileItemWire(inProfileID, inProfileType, mScope.ID, mScope.Scope, inValue, inPropID, this.mPropertyGroup, 0);

                AddItemToList(ref mAll, item);
                AddItemToList(ref mNew, item);
            }
            else
            {
                WSDMService.ProfileItemWire temp = FindInList(mNew, inPropID, (int)inProfileType, inProfileID, true, out indx);
                if (temp == null)
                {
                    AddItemToList(ref mUpdated, item);
                }
            }

            // Value is set last, on the shared object, so mAll and whichever pending list holds
            // the item all see it.
            item.Value = inValue;
        }

        /// <summary>
        /// ref lets a null pending field be created in place. Contains stops repeated SetProp calls
        /// from queuing the same item twice.
        /// </summary>
        void AddItemToList(ref List<WSDMService.ProfileItemWire> inList, WSDMService.ProfileItemWire inItem)
        {
            if (inList == null)
                inList = new List<WSDMService.ProfileItemWire>();
            if (!inList.Contains(inItem))
                inList.Add(inItem);
        }

        public bool SetProp(int inPropID, string inValue)
        {
            bool ret = false;

            // Targets this object's own profile type and ID.
            AddItemToObjectLists(this.mProfile.Profile, this.mProfile.ID, inPropID, inValue);

            ret = true;

            return ret;
        }

        /// <summary>
        /// This overload returns false in every case.
        /// </summary>
        public bool ClearProp(eSTGProfileType inProfileType, string inProfileID, int inPropID)
        {
            ClearItemFromObject(inProfileType, inProfileID, inPropID);
            return false;
        }

        /// <summary>
        /// An unsaved new item is simply removed from mNew, so the server never sees it. Otherwise
        /// any pending update is dropped and the loaded item is queued in mDeleted. Entries of
        /// another scope type are never matched here, so they stay in mAll and can still be read.
        /// </summary>
        void ClearItemFromObject(eSTGProfileType inProfileType, string inProfileID, int inPropID)
        {
            int indx_New = -1;
            int indx_All = -1;
            WSDMService.ProfileItemWire item_New = FindInList(mNew, inPropID, (int) inProfileType, inProfileID, true, out indx_New);

            WSDMService.ProfileItemWire item_All = FindInList(mAll, inPropID, (int)inProfileType, inProfileID, true, out indx_All);

            if (item_New == null)
            {
                //for updated items.
                int temp_indx = -1;
                WSDMService.ProfileItemWire item_temp = FindInList(mUpdated, inPropID, (int)inProfileType, inProfileID, true, out temp_indx);
                // mUpdated may be null, but FindInList returns null for a null list, so RemoveAt
                // is reached only when the list exists.
                if (item_temp != null)
                    mUpdated.RemoveAt(temp_indx);

                if (item_All != null)
                {
                    if (item_All.ScopeType == (int)mScope.Scope)
                    {
                        AddItemToList(ref mDeleted, item_All);
                    }
                }
            }
            else
            {
                mNew.RemoveAt(indx_New);
            }

            // After this removal, a later GetProp can fall back to a remaining entry of another
            // scope type, if there is one.
            if (item_All != null && item_All.ScopeType == (int)mScope.Scope)
            {
                mAll.RemoveAt(indx_All);
            }

        }

        public bool ClearProp(int inPropID)
        {
            bool ret = false;

            ClearItemFromObject(this.mProfile.Profile, this.mProfile.ID, inPropID);

            ret = true;

            return ret;
        }

        public bool ClearAll()
        {
            bool ret = false;
            WSDMService.ProfileItemWire item = null;
            // Walks backwards because each call may remove an entry from mAll, and descending
            // indices stay valid after a removal. Entries of other scope types stay in place.
            for (int i = this.mAll.Count - 1; i >= 0; i--)
            {
                item = this.mAll[i];
                ClearItemFromObject((eSTGProfileType) item.ProfileType, item.ProfileID, item.PropertyID);
            }

            ret = true;

            return ret;
        }

        public bool Save()
        {
            bool ret = false;
            string error = string.Empty;
            // A list that was never created is sent as null, not as an empty array.
            WSDMService.ProfileItemWire[] deleted = this.mDeleted == null ? null : this.mDeleted.ToArray();
            WSDMService.ProfileItemWire[] added = this.mNew == null ? null : this.mNew.ToArray();
            WSDMService.ProfileItemWire[] updated = this.mUpdated == null ? null : this.mUpdated.ToArray();
            // On failure the pending lists are kept and false is returned, so a later Save sends
            // them again.
            if (Provider.DBMainService.SaveUserProfile(deleted, added, updated, out error))
                ret = Refresh();
            return ret;
        }

        public bool Refresh()
        {
            bool ret = false;
            string errors = string.Empty;
            // Discards all unsaved edits before Init reloads mAll from the server.
            this.mAll = null;
            this.mUpdated = null;
            this.mNew = null;
            this.mDeleted = null;
            Init();
            ret = true;
            return ret;
        }
    }

    /// <summary>
    /// Immutable pair of scope type and scope ID. ProfileImpl reads it when loading, creating items
    /// and testing whether an item is in scope.
    /// </summary>
    class ProfileScopeImpl : BaseObject, IProfileScope
    {
        public eProfileScopeType Scope { get { return this.mScope; } }

        public string ID { get { return this.mID; }  }
        string mID=string.Empty;

        eProfileScopeType mScope;

        public ProfileScopeImpl(eProfileScopeType inScopeType, string inScopeID, BaseObject inObj)
            : base(inObj)
        {
            mScope = inScopeType;
            mID = inScopeID;
        }
    }

    /// <summary>
    /// Immutable pair of profile type and ID, used by Init and as the target of SetProp(int) and
    /// ClearProp(int).
    /// </summary>
    class ProfileProfileImpl : BaseObject, IProfileProfile
    {
        public eSTGProfileType Profile { get { return mProfile; } }

        public string ID { get { return this.mID; } }
        string mID = string.Empty;

        eSTGProfileType mProfile;

        public ProfileProfileImpl(eSTGProfileType inProfileType, string inProfileID, BaseObject inObj)
            : base(inObj)
        {
            mProfile = inProfileType;
            mID = inProfileID;
        }
        
    }
    #endregion
}
