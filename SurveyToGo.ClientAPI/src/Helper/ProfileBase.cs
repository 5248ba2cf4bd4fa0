/*
 * Stores typed profile settings as strings keyed by integer item IDs and converts them on demand.
 * ProfileItemData describes one item: its ID, kind, optional class name and whether it is an
 * array, and it resolves the .NET type the item maps to. ProfileBase keeps a per-instance cache of
 * converted values beside the string store. Each Get parses the string once, and later calls
 * return the cached object. Each Set writes both the string and the cache, but only when the
 * profile is not read-only. ProfileBaseForEdit can redirect the string store to an IProfile, and
 * Profile<T> lets callers pass an enum-like key instead of an int.
 */
namespace SurveyToGo.ClientAPI.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Drawing;
    using Lorbenix.GenericLib;
    using SurveyToGo.ClientInterface;
    using System.Xml;

    /// <summary>
    /// Kind of a profile item. GetItemType and the item-level Get/Set switches pick their
    /// conversion from it, and Enum, FlagEnum and Class are resolved through ClassName.
    /// </summary>
    public enum eProfileItemType
    {
        String, Enum, FlagEnum, Bool, Int, Decimal, Class, Color
    }

    public class ProfileItemData
    {
        /// <summary>
        /// Defaults to true, so items show in minimal mode unless this is set otherwise.
        /// </summary>
        private bool mShowInMinimalMode = true;

        public bool ShowInMinimalMode
        {
            get { return mShowInMinimalMode; }
            set { mShowInMinimalMode = value; }
        }

        eProfileItemType mItemType;
        string mName;
        int mID;
        string mDescription;
        string mCategory;
        string mClassName;
        /// <summary>
        /// Resolved item type, filled lazily by GetItemType or set directly by SetItemType. When
        /// IsArray is set it already holds the array type.
        /// </summary>
        Type mType;
        bool mIsArray;
        bool mHidden;


        public bool Hidden
        {
            get { return mHidden; }
            set { mHidden = value; }
        }

        public bool IsArray
        {
            get { return mIsArray; }
            set { mIsArray = value; }
        }

        public eProfileItemType ItemType
        {
            get { return mItemType; }
            set { mItemType = value; }
        }
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }
        public string Category
        {
            get { return mCategory; }
            set { mCategory = value; }
        }
        public string ClassName
        {
            get { return mClassName; }
            set { mClassName = value; }
        }
        /// <summary>
        /// Stores a type resolved elsewhere and returns it; ProfileBase.GetItemType passes in the
        /// ResolveType handler's result. When IsArray is set the type becomes the matching
        /// one-dimensional array type, e.g. Foo becomes Foo[], so IsArray must be set before this
        /// call. A null type with IsArray set makes Array.CreateInstance throw.
        /// </summary>
        internal Type SetItemType(Type inType)
        {
            mType = inType;
            if (mIsArray)
            {
                mType = Array.CreateInstance(mType, 0).GetType();
            }
            return mType;
        }

        /// <summary>
        /// Resolves the item's type on the first call and caches it. Primitive kinds map to fixed
        /// types, while Enum, FlagEnum and Class look up ClassName with Type.GetType,
        /// case-insensitive and without throwing. If that lookup fails, mType stays null and the
        /// lookup runs again on the next call, which lets ProfileBase.GetItemType fall back to its
        /// ResolveType handler.
        /// </summary>
        internal Type GetItemType()
        {
            if (mType == null)
            {
                switch (mItemType)
                {
                    case eProfileItemType.Decimal:
                        mType = typeof(decimal);
                        break;
                    case eProfileItemType.String:
                        mType = typeof(String);
                        break;
                    case eProfileItemType.Int:
                        mType = typeof(int);
                        break;
                    case eProfileItemType.Bool:
                        mType = typeof(bool);
                        break;
                    case eProfileItemType.Enum:
                    case eProfileItemType.FlagEnum:
                    case eProfileItemType.Class:
                        // Without an assembly-qualified name, Type.GetType searches only the
                        // calling assembly and the core library; a miss returns null.
                        mType = Type.GetType(mClassName, false, true);
                        break;
                    case eProfileItemType.Color:
                        mType = typeof(Color);
                        break;
                }
                // Wraps the element type in its array type, e.g. int becomes int[], so that
                // callers such as GetItemValue can take GetElementType of it.
                if (mIsArray && mType != null)
                {
                    mType = Array.CreateInstance(mType, 0).GetType();
                }
            }
            return mType;
        }

        /// <summary>
        /// An int argument is compared with ID, so an item equals its own numeric ID. Any other
        /// argument falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool lRetVal;
            if (obj is int)
            {
                lRetVal = (((int)obj).Equals(mID));
            }
            else
            {
                lRetVal = base.Equals(obj);
            }

            return lRetVal;
        }
    }

    /// <summary>
    /// mValues holds the stored strings, mObjects caches converted values by ID, and mProfileData
    /// lists the item definitions that SaveValues walks.
    /// </summary>
    public abstract class ProfileBase
    {
        #region Event

        #region event handlers
        /// <summary>
        /// Maps a type name to a Type, or to null when the name is unknown.
        /// </summary>
        public delegate Type GetTypeHandler(string inTypeName);
        #endregion

        #region Events
        /// <summary>
        /// Static, so one set of handlers serves every profile instance. GetItemType calls it only
        /// when ProfileItemData could not resolve ClassName itself.
        /// </summary>
        public static event GetTypeHandler ResolveType;
        #endregion

        #endregion
        /// <summary>
        /// Cache of converted values by item ID. A Get adds its result on the first read, even when
        /// that result is a default, and Set and Clear keep the cache in step with the string
        /// store.
        /// </summary>
        private Dictionary<int, object> mObjects = new Dictionary<int, object>();
        /// <summary>
        /// Raw string values by item ID. The caller supplies this dictionary, and SetValue and
        /// ClearValue modify it in place.
        /// </summary>
        private Dictionary<int, string> mValues;
        protected readonly ProfileItemData[] mProfileData;
        /// <summary>
        /// Starts true in ProfileBase, and only the IProfile constructor of ProfileBaseForEdit
        /// clears it. While it is true, DoSetValue silently drops writes.
        /// </summary>
        protected bool mReadOnly;

        /// <summary>
        /// The dictionary passed in is the very one later read and written; it is not copied.
        /// </summary>
        public ProfileBase(ProfileItemData[] inProfileData, Dictionary<int, string> inValues)
        {
            mValues = inValues;
            mProfileData = inProfileData;
            mReadOnly = true;
        }

        public bool IsReadOnly { get { return mReadOnly; } }
        /// <summary>
        /// Returns null when the ID is absent, and the typed getters treat that as nothing stored.
        /// </summary>
        protected virtual string GetValue(int inID)
        {
            string lRetVal;
            mValues.TryGetValue(inID, out lRetVal);

            return lRetVal;
        }
        protected virtual void SetValue(int inID, string inValue)
        {
            if (mValues.ContainsKey(inID))
            {
                mValues[inID] = inValue;
            }
            else
            {
                mValues.Add(inID, inValue);
            }
        }

        /// <summary>
        /// The one write path for all typed setters. It stores the string form through the
        /// overridable SetValue and the typed object in the cache, so the next Get returns inValue
        /// without parsing. On a read-only profile it does nothing and raises no error.
        /// </summary>
        protected void DoSetValue(int inID, string inStrValue, object inValue)
        {
            if (mReadOnly == false)
            {
                SetValue(inID, inStrValue);
                if (mObjects.ContainsKey(inID))
                {
                    mObjects[inID] = inValue;
                }
                else
                {
                    mObjects.Add(inID, inValue);
                }
            }
        }

        protected virtual void ClearValue(int inID)
        {
            if (mValues.ContainsKey(inID))
            {
                mValues.Remove(inID);
            }
        }

        /// <summary>
        /// Rewrites each Class item from its cached or stored object, so that changes made to the
        /// object in place reach the string store. Items whose object reports itself empty are
        /// cleared instead. GetItemValue is called with inDoNotCreate set, so items with no value
        /// are skipped rather than created.
        /// </summary>
        public void SaveValues()
        {
            foreach (ProfileItemData lData in mProfileData)
            {
                if (lData.ItemType == eProfileItemType.Class)
                {
                    object lClassData = GetItemValue(lData, true);
                    if (lClassData != null)
                    {
                        // Here true means the value is kept. The flag starts true and turns false
                        // only for a zero-length array or for an object whose IsEmpty property
                        // reads true.
                        bool lIsEmpty = true;
                        try
                        {
                            Type lType = lClassData.GetType();
                            if (lType.IsArray)
                            {
                                lIsEmpty = ((Array)lClassData).Length > 0;
                            }
                            else
                            {
                                // Looked up by reflection, so any class with a public IsEmpty
                                // property takes part. A type without that property is always
                                // kept.
                                PropertyInfo lProperty = lType.GetProperty("IsEmpty");
                                if (lProperty != null)
                                {
                                    lIsEmpty = !(bool)lProperty.GetValue(lClassData, null);
                                }
                            }
                        }
                        catch { };

                        if (lIsEmpty)
                        {
                            SetItemValue(lData, lClassData);
                        }
                        else
                        {
                            ClearItemValue(lData);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Clears both the stored string and the cache entry. Unlike DoSetValue, this is not
        /// blocked on a read-only profile.
        /// </summary>
        protected void DoClearValue(int inID)
        {
            ClearValue(inID);
            if (mObjects.ContainsKey(inID))
            {
                mObjects.Remove(inID);
            }
        }
        private ProfileItemData FindByID(int inID)
        {
            ProfileItemData lRetVal = null;
            int lIdx = Array.IndexOf(mProfileData, inID, 0, mProfileData.Length);
            if (lIdx != -1)
            {
                lRetVal = mProfileData[lIdx];
            }

            return lRetVal;
        }
        /// <summary>
        /// On the first call for an ID, takes the stored string, or inDefaultValue when none is
        /// stored, and caches it. Later calls return the cached value and ignore their own default:
        /// GetString(7, "a") with nothing stored returns "a", and a later GetString(7, "b") still
        /// returns "a". Any exception, such as a non-string cached under the ID, yields
        /// inDefaultValue.
        /// </summary>
        public string GetString(int inProfileItemID, string inDefaultValue)
        {
            string lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        lRetVal = lValueFromDB;
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (string)mObjects[inProfileItemID];
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }
        /// <summary>
        /// Has no effect on a read-only profile; see DoSetValue.
        /// </summary>
        public void SetString(int inProfileItemID, string inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, inValue, inValue);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Follows the same cache-first pattern as GetString, but an empty stored string also
        /// counts as absent. A string that int.Parse rejects throws before the cache is filled, so
        /// the default is returned and the parse is tried again on the next call.
        /// </summary>
        public int GetInt(int inProfileItemID, int inDefaultValue)
        {
            int lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (string.IsNullOrEmpty(lValueFromDB) == false)
                    {
                        lRetVal = int.Parse(lValueFromDB);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (int)mObjects[inProfileItemID];
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Parses with XmlConvert, the invariant format that SetDecimal writes, so "1.5" reads back
        /// as 1.5 whatever the current culture.
        /// </summary>
        public decimal GetDecimal(int inProfileItemID, decimal inDefaultValue)
        {
            decimal lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (string.IsNullOrEmpty(lValueFromDB) == false)
                    {
                        lRetVal = XmlConvert.ToDecimal(lValueFromDB);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (decimal)mObjects[inProfileItemID];
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Same pattern as GetInt, but parses with double.Parse, which follows the current culture.
        /// </summary>
        public double GetDouble(int inProfileItemID, double inDefaultValue)
        {
            double lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (string.IsNullOrEmpty(lValueFromDB) == false)
                    {
                        lRetVal = double.Parse(lValueFromDB);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (double)mObjects[inProfileItemID];
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }
        /// <summary>
        /// Stores inValue.ToString() as the string form, e.g. 42 becomes "42", which GetInt reads
        /// back.
        /// </summary>
        public void SetInt(int inProfileItemID, int inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, inValue.ToString(), inValue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// XmlConvert writes an invariant form that GetDecimal parses back.
        /// </summary>
        public void SetDecimal(int inProfileItemID, decimal inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, XmlConvert.ToString(inValue), inValue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On a first read, the stored string becomes a Color through Color.FromName. A cached
        /// entry can be a string, because SetItemValue writes Color items through SetString and
        /// GetItemValue reads them through GetString. Such strings go through SColor.ToColor, and
        /// an empty one keeps inDefaultValue.
        /// </summary>
        public Color GetColor(int inProfileItemID, Color inDefaultValue)
        {
            Color lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (string.IsNullOrEmpty(lValueFromDB) == false)
                    {
                        lRetVal = Color.FromName(lValueFromDB);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    object lCached = mObjects[inProfileItemID];
                    if (lCached is string)
                    {
                        if (string.IsNullOrEmpty((string)lCached) == false)
                        {
                            lRetVal = ClientAPI.SColor.ToColor((string)lCached);
                        }
                    }
                    else
                    {
                        lRetVal = (Color)lCached;
                    }
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Stored strings are trimmed and upper-cased, and only "TRUE" or "1" give true. Any other
        /// non-empty text gives false, and null or empty keeps inDefaultValue. SetBool writes
        /// "True", which reads back as true.
        /// </summary>
        public bool GetBool(int inProfileItemID, bool inDefaultValue)
        {
            bool lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (string.IsNullOrEmpty(lValueFromDB) == false)
                    {
                        lValueFromDB = lValueFromDB.Trim().ToUpper();
                        lRetVal = lValueFromDB == "TRUE" || lValueFromDB == "1";
                    }

                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (bool)mObjects[inProfileItemID];
                }
            }
            catch (Exception)
            {
            }
            return lRetVal;
        }
        public void SetBool(int inProfileItemID, bool inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, inValue.ToString(), inValue);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Parses the stored name case-insensitively with Enum.Parse, so "red" matches a member
        /// Red. When nothing is stored, the default is cached. A string that does not parse throws
        /// inside the try, so the default is returned uncached. A cached value of another type also
        /// falls back to the default.
        /// </summary>
        public T GetEnum<T>(int inProfileItemID, T inDefaultValue)
        {
            T lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        lRetVal = (T)Enum.Parse(typeof(T), lValueFromDB, true);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (T)mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Non-generic form used by GetItemValue, which passes null as the default. When nothing is
        /// stored, that null is cached, and GetItemValue then replaces it with the enum's zero
        /// value.
        /// </summary>
        public object GetEnum(Type inType, int inProfileItemID, object inDefaultValue)
        {
            object lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        lRetVal = Enum.Parse(inType, lValueFromDB, true);
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }
        /// <summary>
        /// Stores inValue.ToString(), which for an enum is the member name, e.g. "Red", or "Red,
        /// Blue" for flags; Enum.Parse in GetEnum reads both back. A null inValue throws inside the
        /// try, and nothing is stored.
        /// </summary>
        public void SetEnum<T>(int inProfileItemID, object inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, inValue.ToString(), inValue);
            }
            catch (Exception)
            {
            }
        }
        public void SetEnum(int inProfileItemID, object inValue)
        {
            try
            {
                DoSetValue(inProfileItemID, inValue.ToString(), inValue);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// GenSerializer deserializes the stored string. When it reports failure, the default is
        /// used and cached, so a bad stored string is not retried until the ID is cleared.
        /// </summary>
        public T GetClass<T>(int inProfileItemID, T inDefaultValue) where T : class
        {
            T lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        if (GenSerializer.DeSerializeObjectFromString(lValueFromDB, out lRetVal) == false)
                        {
                            lRetVal = inDefaultValue;
                        }
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (T)mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// Type-driven form of GetClass used by GetItemValue, with the type supplied by
        /// GetItemType.
        /// </summary>
        public object GetClass(Type inType, int inProfileItemID, object inDefaultValue)
        {
            object lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        if (GenSerializer.DeSerializeObjectFromString(inType, lValueFromDB, out lRetVal) == false)
                        {
                            lRetVal = inDefaultValue;
                        }
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }
        /// <summary>
        /// Writes only when GenSerializer reports success; otherwise the stored string and the
        /// cache stay unchanged.
        /// </summary>
        public void SetClass<T>(int inProfileItemID, T inValue) where T : class
        {
            try
            {
                string lStrValue;
                if (GenSerializer.SerializeObjectToString(inValue, out lStrValue))
                {
                    DoSetValue(inProfileItemID, lStrValue, inValue);
                }
            }
            catch (Exception)
            {
            }
        }
        public void SetClass(Type inType, int inProfileItemID, object inValue)
        {
            try
            {
                string lStrValue;
                if (GenSerializer.SerializeObjectToString(inType, inValue, out lStrValue))
                {
                    DoSetValue(inProfileItemID, lStrValue, inValue);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same as GetClass, for arrays whose element type is a reference type.
        /// </summary>
        public T[] GetArray<T>(int inProfileItemID, T[] inDefaultValue) where T : class
        {
            T[] lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        if (GenSerializer.DeSerializeObjectFromString(lValueFromDB, out lRetVal) == false)
                        {
                            lRetVal = inDefaultValue;
                        }
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = (T[])mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }

        /// <summary>
        /// inType is the array type itself, as GetItemType returns it for IsArray items.
        /// </summary>
        public object GetArray(Type inType, int inProfileItemID, object inDefaultValue)
        {
            object lRetVal = inDefaultValue;
            try
            {
                if (mObjects.ContainsKey(inProfileItemID) == false)
                {
                    string lValueFromDB = GetValue(inProfileItemID);
                    if (lValueFromDB != null)
                    {
                        if (GenSerializer.DeSerializeObjectFromString(inType, lValueFromDB, out lRetVal) == false)
                        {
                            lRetVal = inDefaultValue;
                        }
                    }
                    mObjects.Add(inProfileItemID, lRetVal);
                }
                else
                {
                    lRetVal = mObjects[inProfileItemID];
                }
            }
            catch
            {
            }
            return lRetVal;
        }
        public void SetArray<T>(int inProfileItemID, T[] inValue) where T : class
        {
            try
            {
                string lStrValue;
                if (GenSerializer.SerializeObjectToString(inValue, out lStrValue))
                {
                    DoSetValue(inProfileItemID, lStrValue, inValue);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// inType is the array type from GetItemType, not the element type.
        /// </summary>
        public void SetArray(Type inType, int inProfileItemID, object inValue)
        {
            try
            {
                string lStrValue;
                if (GenSerializer.SerializeObjectToString(inType, inValue, out lStrValue))
                {
                    DoSetValue(inProfileItemID, lStrValue, inValue);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the item first, and falls back to the static ResolveType handler only when
        /// ClassName could not be resolved. The handler's result is stored on the item, wrapped as
        /// an array type when needed, so the handler runs once per item unless it returns null.
        /// </summary>
        public Type GetItemType(ProfileItemData inItem)
        {
            Type lRetVal = inItem.GetItemType();
            if (lRetVal == null && ResolveType != null)
            {
                lRetVal = inItem.SetItemType(ResolveType(inItem.ClassName));
            }
            return lRetVal;
        }

        /// <summary>
        /// Routes a boxed value to the typed setter for the item's kind. The value must already
        /// have the kind's .NET type, or the cast here throws, outside the setters' catch blocks.
        /// Colors are stored as the string from SColor.GetColorString, and each array item goes
        /// through SetArray with the item's array type. A null item is ignored.
        /// </summary>
        public void SetItemValue(ProfileItemData inItem, object inValue)
        {
            if (inItem != null)
            {
                if (inItem.IsArray == false)
                {
                    switch (inItem.ItemType)
                    {
                        case eProfileItemType.String:
                            SetString(inItem.ID, (string)inValue);
                            break;
                        case eProfileItemType.Int:
                            SetInt(inItem.ID, (int)inValue);
                            break;
                        case eProfileItemType.Decimal:
                            SetDecimal(inItem.ID, (decimal)inValue);
                            break;
                        case eProfileItemType.Enum:
                        case eProfileItemType.FlagEnum:
                            SetEnum(inItem.ID, inValue);
                            break;
                        case eProfileItemType.Bool:
                            SetBool(inItem.ID, (bool)inValue);
                            break;
                        case eProfileItemType.Class:
                            SetClass(GetItemType(inItem), inItem.ID, inValue);
                            break;
                        case eProfileItemType.Color:
                            SetString(inItem.ID, SurveyToGo.ClientAPI.SColor.GetColorString((Color)inValue));
                            break;
                    }
                }
                else
                {
                    SetArray(GetItemType(inItem), inItem.ID, inValue);
                }
            }
        }
        public void ResetItem(int inID)
        {
            DoClearValue(inID);
        }
        public void ClearItemValue(ProfileItemData inItem)
        {
            DoClearValue(inItem.ID);
        }
        /// <summary>
        /// A Class item always counts as having a value, since GetItemValue creates one when none
        /// is stored.
        /// </summary>
        public bool HasItemValue(ProfileItemData inItem)
        {
            return GetValue(inItem.ID) != null || inItem.ItemType == eProfileItemType.Class;
        }

        public object GetItemValue(ProfileItemData inItem)
        {
            return GetItemValue(inItem, false);
        }
        /// <summary>
        /// Reads any item as a boxed value of its kind's type, with fixed defaults when nothing is
        /// stored: null for strings, -1 for Int and Decimal, false for Bool. An Enum item with no
        /// value gets the enum's zero value and an array item gets an empty array, and both are
        /// written into the cache. A Class item with no value gets a new instance from the type's
        /// parameterless constructor, saved through SetClass, unless inDoNotCreate is set, in which
        /// case null is returned.
        /// </summary>
        public object GetItemValue(ProfileItemData inItem, bool inDoNotCreate)
        {
            object lRetVal = null;
            if (inItem != null)
            {
                if (inItem.IsArray == false)
                {
                    switch (inItem.ItemType)
                    {
                        case eProfileItemType.String:
                            lRetVal = GetString(inItem.ID, null);
                            break;
                        case eProfileItemType.Int:
                            lRetVal = GetInt(inItem.ID, -1);
                            break;
                        case eProfileItemType.Decimal:
                            lRetVal = GetDecimal(inItem.ID, -1);
                            break;
                        case eProfileItemType.Enum:
                        case eProfileItemType.FlagEnum:
                            Type lEnumType = GetItemType(inItem);
                            lRetVal = GetEnum(lEnumType, inItem.ID, null);
                            if (lRetVal == null)
                            {
                                // Activator.CreateInstance on an enum type gives its zero value.
                                lRetVal = Activator.CreateInstance(lEnumType);
                                mObjects[inItem.ID] = lRetVal;
                            }
                            break;
                        case eProfileItemType.Bool:
                            lRetVal = GetBool(inItem.ID, false);
                            break;
                        case eProfileItemType.Class:
                            lRetVal = GetClass(GetItemType(inItem), inItem.ID, null);
                            if (lRetVal == null && inDoNotCreate == false)
                            {
                                lRetVal = Activator.CreateInstance(GetItemType(inItem));
                                // On a read-only profile SetClass stores nothing and the cache
                                // still holds null, so a fresh object is created on every call.
                                SetClass(GetItemType(inItem), inItem.ID, lRetVal);
                            }
                            break;
                        case eProfileItemType.Color:
                            // Reads the color through the string cache rather than GetColor,
                            // matching how SetItemValue writes it. When nothing is stored, an
                            // empty string is passed to SColor.ToColor.
                            string lColor = GetString(inItem.ID, string.Empty);
                            lRetVal = ClientAPI.SColor.ToColor(lColor);
                            break;
                    }
                }
                else
                {
                    Type lArrayType = GetItemType(inItem);
                    lRetVal = GetArray(lArrayType, inItem.ID, null);
                    if (lRetVal == null)
                    {
                        // Builds a zero-length array of the element type, e.g. Foo[0] for a Foo[]
                        // item.
                        lRetVal = Array.CreateInstance(lArrayType.GetElementType(), 0);
                        mObjects[inItem.ID] = lRetVal;
                    }
                }
            }
            return lRetVal;
        }
        public object GetEmptyValue(ProfileItemData inItem)
        {
            object lRetVal = null;
            if (inItem != null)
            {
                if (inItem.IsArray == false)
                {
                    switch (inItem.ItemType)
                    {
                        case eProfileItemType.String:
                            break;
                        case eProfileItemType.Enum:
                            break;
                        case eProfileItemType.FlagEnum:
                            break;
                        case eProfileItemType.Bool:
                            break;
                        case eProfileItemType.Int:
                            break;
                        case eProfileItemType.Decimal:
                            break;
                        case eProfileItemType.Class:
                            break;
                        case eProfileItemType.Color:
                            break;
                    }
                }
            }
            return lRetVal;
        }
    }
    /// <summary>
    /// A ProfileBase whose string store can be an IProfile instead of a dictionary. When a profile
    /// is attached, reads, writes and clears go through GetProp, SetProp and ClearProp.
    /// </summary>
    public abstract class ProfileBaseForEdit : ProfileBase
    {
        private IProfile mProfile;

        /// <summary>
        /// Passes a null dictionary to the base, so every read, write and clear must reach
        /// inProfile through the overrides below. This is the only constructor that makes the
        /// profile writable.
        /// </summary>
        public ProfileBaseForEdit(ProfileItemData[] inProfileData, IProfile inProfile)
            : base(inProfileData, null)
        {
            mProfile = inProfile;
            mReadOnly = false;
        }

        /// <summary>
        /// Keeps the base class's read-only default, so the setters on this instance do nothing.
        /// </summary>
        public ProfileBaseForEdit(ProfileItemData[] inProfileData, Dictionary<int, string> inValues)
            : base(inProfileData, inValues)
        {
        }

        protected override string GetValue(int inID)
        {
            string lRetVal;
            if (mProfile != null)
            {
                bool lInherited;
                lRetVal = mProfile.GetProp(inID, out lInherited);
            }
            else
            {
                lRetVal = base.GetValue(inID);
            }
            return lRetVal;
        }

        protected override void SetValue(int inID, string inValue)
        {
            if (mProfile != null)
            {
                mProfile.SetProp(inID, inValue);
            }
            else
            {
                base.SetValue(inID, inValue);
            }

        }

        protected override void ClearValue(int inID)
        {
            if (mProfile != null)
            {
                mProfile.ClearProp(inID);
            }
            else
            {
                base.ClearValue(inID);
            }
        }
        public IProfile Profile { get { return mProfile; } }
    }
    /// <summary>
    /// Read-only ProfileBase addressed by a typed key such as an enum. Each overload converts the
    /// key with IConvertible.ToInt32 and calls the int-ID version, so a key whose value is 5 reads
    /// item 5.
    /// </summary>
    public class Profile<T> : ProfileBase
        where T : IConvertible
    {
        public Profile(ProfileItemData[] inProfileData, Dictionary<int, string> inValues)
            : base(inProfileData, inValues)
        {
        }
        public string GetString(T inProfileItemID, string inDefaultValue)
        {
            return GetString(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public int GetInt(T inProfileItemID, int inDefaultValue)
        {
            return GetInt(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public decimal GetDecimal(T inProfileItemID, decimal inDefaultValue)
        {
            return GetDecimal(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public double GetDouble(T inProfileItemID, double inDefaultValue)
        {
            return GetDouble(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public bool GetBool(T inProfileItemID, bool inDefaultValue)
        {
            return GetBool(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public Color GetColor(T inProfileItemID, Color inDefaultValue)
        {
            return GetColor(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public TT GetEnum<TT>(T inProfileItemID, TT inDefaultValue)
        {
            return GetEnum(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public TT GetClass<TT>(T inProfileItemID, TT inDefaultValue) where TT : class
        {
            return GetClass(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public TT[] GetArray<TT>(T inProfileItemID, TT[] inDefaultValue) where TT : class
        {
            return GetArray(inProfileItemID.ToInt32(null), inDefaultValue);
        }
    }
}
