/*
 * ProfileBase keeps each profile value as a string in a dictionary supplied by the caller, keyed
 * by item ID. It also caches parsed objects in mObjects, so later reads return the cached object
 * without parsing again. Typed Get methods return the given default when a value is absent or
 * fails to parse. Set methods pass through DoSetValue, which does nothing while mReadOnly is true.
 * Generic item methods choose a typed method from a ProfileItemData's IsArray and ItemType.
 * Profile<T> turns an IConvertible key into the int ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml;

using Lorbenix.GenericLib;

namespace SurveyToGo.API.Helper
{
	public abstract class ProfileBase
	{
		/// <summary>
		/// Holds the reference passed to the constructor, so SetValue and ClearValue change the
		/// caller's dictionary directly.
		/// </summary>
		private Dictionary<int, string> mValues;
		protected readonly ProfileItemData[] mProfileData;
		protected bool mReadOnly;

		/// <summary>
		/// Defaults are cached too. GetInt(5, 10) with nothing stored caches 10, and a later
		/// GetInt(5, 20) still returns 10.
		/// </summary>
		private Dictionary<int, object> mObjects = new Dictionary<int, object>();

		public ProfileBase(ProfileItemData[] inProfileData, Dictionary<int, string> inValues)
		{
			mValues = inValues;
			mProfileData = inProfileData;
			// Every profile starts read-only. The typed Set methods have no effect until a
			// subclass sets mReadOnly to false.
			mReadOnly = true;
		}

		/// <summary>
		/// Checks if the profile is readonly - no write value methods will set any value
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return mReadOnly;
			}
		}


		#region Values

		protected virtual string GetValue(int inID)
		{
			string _ret;
			// TryGetValue leaves _ret null for a missing ID, so null means that nothing is stored.
			mValues.TryGetValue(inID, out _ret);
			return _ret;
		}

		protected virtual void SetValue(int inID, string inValue)
		{
			if (mValues.ContainsKey(inID))
				mValues[inID] = inValue;
			else
				mValues.Add(inID, inValue);
		}

		protected void DoSetValue(int inID, string inStrValue, object inValue)
		{
			// A write to a read-only profile is dropped without an exception, and neither store
			// changes.
			if (!mReadOnly)
			{
				SetValue(inID, inStrValue);

				// Caching the typed object keeps the string and the object in step, so the next
				// Get returns inValue without parsing _str.
				if (mObjects.ContainsKey(inID))
					mObjects[inID] = inValue;
				else
					mObjects.Add(inID, inValue);
			}
		}

        protected virtual void ClearValue(int inID)
        {
            if (mValues.ContainsKey(inID))
            {
                mValues.Remove(inID);
            }
        }

        #endregion

		#region Settings

        /// <summary>
        /// Only Class items are handled. GetItemValue is called with inDoNotCreate true, so classes
        /// that were never stored are not created here, and a null value skips the item. A cached
        /// object that callers edited in place is serialized again through SetItemValue. An empty
        /// array, or an object whose IsEmpty property returns true, has its stored value removed
        /// instead.
        /// </summary>
        public void SaveValues()
		{
			// Special handler for Class objects
			// Should not be calls with DoClassUpdateNow will build a value for each class item

			foreach (ProfileItemData _p in mProfileData)
			{
				if (_p.ItemType == eProfileItemType.Class)
				{
					object value = GetItemValue(_p, true);

                    if (value != null)
                    {
                        bool _shouldSave = true;

                        try
                        {
                            Type _type = value.GetType();

                            if (_type.IsArray)
                            {
                                _shouldSave = ((Array)value).Length > 0;
                            }
                            else
                            {
                                // Looks for a public instance property named IsEmpty. If it is not
                                // a bool, the cast throws, the empty catch swallows it, and
                                // _shouldSave stays true.
                                PropertyInfo _prop = _type.GetProperty("IsEmpty");

                                if (_prop != null)
                                {
                                    _shouldSave = !(bool)_prop.GetValue(value, null);
                                }
                            }
                        }
                        catch { }
                        
						if (_shouldSave)
                        {
                            SetItemValue(_p, value);
                        }
                        else
                        {
                            ClearItemValue(_p);
                        }
                    }
				}
			}
		}

        /// <summary>
        /// Removes both the stored string and the cached object. Unlike DoSetValue, it does not
        /// check mReadOnly.
        /// </summary>
        protected void DoClearValue(int inID)
        {
            ClearValue(inID);
            if (mObjects.ContainsKey(inID))
            {
                mObjects.Remove(inID);
            }
        }

		#endregion

		#region Setting Items

        /// <summary>
        /// An event handler that forces the user to respon with the correct type
        /// Will deal with default types from the API - and with T types from other
        /// asses.
        /// </summary>
        public delegate Type GetTypeHandler(string inTypeName);
        /// <summary>
        /// Static, so one set of handlers serves every profile. GetItemType uses it only when
        /// ProfileItemData cannot resolve the type itself. With several handlers, the last one's
        /// return value is used.
        /// </summary>
        public static event GetTypeHandler ResolveType;

		private ProfileItemData FindByID(int inID)
		{
			ProfileItemData _ret = null;
			int _index;

            // Array.IndexOf compares elements with ProfileItemData.Equals, which matches a boxed
            // int against ID. The first item with that ID is returned, or null when none matches.
            _index = Array.IndexOf(mProfileData, inID, 0, mProfileData.Length);
			if (_index != -1)
			{
				_ret = mProfileData[_index];
			}

			return _ret;
		}

		#endregion

		#region Typed methods

		public string GetString(int inProfileItemID, string inDefaultValue)
		{
			string _ret = inDefaultValue;

			try
			{
				// The cache takes precedence over mValues. A string written to the dictionary
				// after the first read is not seen by later reads.
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						_ret = _realValue;
					}
					mObjects.Add(inProfileItemID, _ret);					
				}
				else
				{
					// If the cached object is not a string, the cast throws and the catch returns
					// inDefaultValue.
					_ret = (string)mObjects[inProfileItemID];
				}
				
			}
			catch (Exception)
			{
			}

			return _ret;
		}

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

		public int GetInt(int inProfileItemID, int inDefaultValue)
		{
			int _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (!string.IsNullOrEmpty(_realValue))
					{
						// int.Parse throws on text like "abc". The catch then returns the default
						// without caching it, so the next call parses again.
						_ret = int.Parse(_realValue);
					}
					mObjects.Add(inProfileItemID, _ret);
					
				}
				else
				{
					_ret = (int)mObjects[inProfileItemID];
				}
			}
			catch (Exception)
			{
			}

			return _ret;
		}

		public decimal GetDecimal(int inProfileItemID, decimal inDefaultValue)
		{
			decimal _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (!string.IsNullOrEmpty(_realValue))
					{
						// XmlConvert is culture-invariant and matches SetDecimal's
						// XmlConvert.ToString, so "1.5" round-trips under any locale.
						_ret = XmlConvert.ToDecimal(_realValue);
					}
					mObjects.Add(inProfileItemID, _ret);
					
				}
				else
				{
					_ret = (decimal)mObjects[inProfileItemID];
				}
			}
			catch (Exception)
			{
			}
			return _ret;
		}

		public double GetDouble(int inProfileItemID, double inDefaultValue)
		{
			double _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (!string.IsNullOrEmpty(_realValue))
					{
						// double.Parse follows the current culture, unlike the XmlConvert used for
						// decimals.
						_ret = double.Parse(_realValue);
					}

					mObjects.Add(inProfileItemID, _ret);
					
				}
				else
				{
					_ret = (double)mObjects[inProfileItemID];
				}
			}
			catch (Exception)
			{
			}
			return _ret;
		}

		public void SetInt(int inProfileItemID, int inValue)
		{
			try
			{
				// int.ToString writes digits and an optional minus sign, which GetInt's int.Parse
				// reads back.
				DoSetValue(inProfileItemID, inValue.ToString(), inValue);
			}
			catch (Exception)
			{
			}
		}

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

		public Color GetColor(int inProfileItemID, Color inDefaultValue)
		{
			Color _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{

					string _realValue = GetValue(inProfileItemID);

					if (!string.IsNullOrEmpty(_realValue))
					{
						// The raw stored string is taken as a color name.
						_ret = Color.FromName(_realValue);
					}

					mObjects.Add(inProfileItemID, _ret);					
				}
				else
				{
					object _cached = mObjects[inProfileItemID];
					// A cached string, such as the "Name;ARGB" text that SetItemValue stores for
					// Color items through SetString, is decoded by SColor.ToColor. An empty cached
					// string leaves the default.
					if (_cached is string)
					{
						if (!string.IsNullOrEmpty((string)_cached))
						{
							_ret = SColor.ToColor((string)_cached);
						}
					}
					else
					{
						_ret = (Color)_cached;
					}
				}
			}
			catch (Exception)
			{
			}
			return _ret;
		}

		public bool GetBool(int inProfileItemID, bool inDefaultValue)
		{
			bool _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);

					if (!string.IsNullOrEmpty(_realValue))
					{
						_realValue = _realValue.Trim().ToUpper();
						// "true", " True " and "1" give true. Any other non-empty text, such as
						// "yes" or "0", gives false rather than the default.
						_ret = (_realValue == "TRUE" || _realValue == "1");
					}

					mObjects.Add(inProfileItemID, _ret);

				}
				else
				{
					_ret = (bool)mObjects[inProfileItemID];
				}
			}
			catch (Exception)
			{
			}
			return _ret;
		}
		public void SetBool(int inProfileItemID, bool inValue)
		{
			try
			{
				// bool.ToString writes "True" or "False", which the trimmed upper-case comparison
				// in GetBool reads back.
				DoSetValue(inProfileItemID, inValue.ToString(), inValue);
			}
			catch (Exception)
			{
			}
		}

		public T GetEnum<T>(int inProfileItemID, T inDefaultValue)
		{
			T _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					// Only null is skipped. An empty string makes Enum.Parse throw, so the default
					// is returned and not cached.
					if (_realValue != null)
					{
						// With ignoreCase true this accepts a member name in any case,
						// comma-separated flag names, or a numeric string.
						_ret = (T)Enum.Parse(typeof(T), _realValue, true);
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = (T)mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}
		

		public object GetEnum(Type inType, int inProfileItemID, object inDefaultValue)
		{
			object _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						_ret = Enum.Parse(inType, _realValue, true);
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}

		public void SetEnum<T>(int inProfileItemID, object inValue)
		{
			try
			{
				// Enum ToString writes the member name, or comma-separated names for a [Flags]
				// value, and GetEnum parses that form. A null inValue throws, the catch swallows
				// it, and nothing is stored.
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

		public T GetClass<T>(int inProfileItemID, T inDefaultValue)
			 where T : class
		{
			T _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						// When deserialization fails the default is returned and cached, so later
						// reads return it without trying again.
						if (!GenSerializer.DeSerializeObjectFromString<T>(_realValue, out _ret))
						{
							_ret = inDefaultValue;
						}
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = (T)mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}

		public object GetClass(Type inType,int inProfileItemID, object inDefaultValue)
		{
			object _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						// _ret enters holding inDefaultValue and is passed by ref. It is reset to
						// the default explicitly when the call reports failure.
						if (!GenSerializer.DeSerializeObjectFromString(inType, _realValue,ref _ret))
						{
							_ret = inDefaultValue;
						}
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}

		public void SetClass<T>(int inProfileItemID, T inValue)
			 where T : class
		{
			try
			{
				string _str;
				// If serialization fails, neither the string store nor the cache changes.
				if (GenSerializer.SerializeObjectToString<T>(inValue, out _str))
				{
					DoSetValue(inProfileItemID, _str, inValue);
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
				string _str;
				if (GenSerializer.SerializeObjectToString(inType, inValue, out _str))
				{
					DoSetValue(inProfileItemID, _str, inValue);
				}

			}
			catch (Exception)
			{
			}
		}


		public T[] GetArray<T>(int inProfileItemID, T[] inDefaultValue)
			 where T : class
		{
			T[] _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						if (!GenSerializer.DeSerializeObjectFromString<T[]>(_realValue, out _ret))
						{
							_ret = inDefaultValue;
						}
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = (T[])mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}

		public object GetArray(Type inType, int inProfileItemID, object inDefaultValue)
		{
			object _ret = inDefaultValue;

			try
			{
				if (!mObjects.ContainsKey(inProfileItemID))
				{
					string _realValue = GetValue(inProfileItemID);
					if (_realValue != null)
					{
						if (!GenSerializer.DeSerializeObjectFromString(inType, _realValue, ref _ret))
						{
							_ret = inDefaultValue;
						}
					}
					mObjects.Add(inProfileItemID, _ret);
				}
				else
				{
					_ret = mObjects[inProfileItemID];
				}
			}
			catch
			{
			}
			return _ret;
		}

		public void SetArray<T>(int inProfileItemID, T[] inValue)
			 where T : class
		{
			try
			{
				string _str;
				if (GenSerializer.SerializeObjectToString<T[]>(inValue, out _str))
				{
					DoSetValue(inProfileItemID, _str, inValue);
				}

			}
			catch (Exception)
			{
			}
		}

		public void SetArray(Type inType, int inProfileItemID, object inValue)
		{
			try
			{
				string _str;
				if (GenSerializer.SerializeObjectToString(inType, inValue, out _str))
				{
					DoSetValue(inProfileItemID, _str, inValue);
				}

			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Public Generic Item Methods

		/// <summary>
		/// Resolvers type - will use the static type converter to get a type
		/// </summary>
		/// <param name="inItem"></param>
		/// <returns></returns>
		public Type GetItemType(ProfileItemData inItem)
		{
			Type _ret = inItem.GetItemType();

			if (_ret == null)
			{
                if (ResolveType != null)
                {
                    // The resolved type is stored on the item through SetItemType, which makes it
                    // an array type when IsArray is set, so the event is raised once per item.
                    _ret = inItem.SetItemType(ResolveType(inItem.ClassName));
                }
			}

			return _ret;
		}



		public void SetItemValue(ProfileItemData inItem, object inValue)
		{
			if (inItem != null)
			{
				// IsArray is tested before ItemType, so an array item of any kind is serialized as
				// a whole by SetArray.
				if (inItem.IsArray)						// special type
				{
					SetArray(GetItemType(inItem), inItem.ID, inValue);
				}
				else
				{
					switch (inItem.ItemType)
					{
						case eProfileItemType.String:
							SetString(inItem.ID, (string)inValue);
							break;
						case eProfileItemType.Int:
							// These unboxing casts need the exact type and sit outside the
							// setters' try blocks. A boxed long given for an Int item throws
							// InvalidCastException to the caller.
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
							// Colors are stored as SColor's "Name;ARGB" string, which the Color
							// branch of GetItemValue decodes.
							SetString(inItem.ID, SColor.GetColorString((Color)inValue));
							break;

					}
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

        public bool HasItemValue(ProfileItemData inItem)
        {
            // Class items always report a value, because GetItemValue creates an instance on
            // demand.
            return (GetValue(inItem.ID) != null) || (inItem.ItemType == eProfileItemType.Class);
        }

		public object GetItemValue(ProfileItemData inItem)
		{
			return GetItemValue(inItem, false);
		}

		public object GetItemValue(ProfileItemData inItem, bool inDoNotCreate)
		{
			object _ret = null;

			if (inItem != null)
			{
				if (inItem.IsArray)						// special type
				{
					Type _type = GetItemType(inItem);
					_ret = GetArray(_type, inItem.ID, null);

					if (_ret == null)
					{
						// A missing array becomes an empty array of the element type. It is placed
						// only in mObjects and not written to mValues.
						_ret = Array.CreateInstance(_type.GetElementType(), 0);
						mObjects[inItem.ID] = _ret;	//do not create this item unless it's requested
					}
				}
				else
				{
					switch (inItem.ItemType)
					{
						case eProfileItemType.String:
							_ret = GetString(inItem.ID, null);
							break;
						case eProfileItemType.Int:
							// Absent Int and Decimal values come back as -1, which cannot be told
							// apart from a stored -1.
							_ret = GetInt(inItem.ID, -1);
							break;
						case eProfileItemType.Decimal:
							_ret = GetDecimal(inItem.ID, -1);
							break;
						case eProfileItemType.Enum:
						case eProfileItemType.FlagEnum:
							Type _type = GetItemType(inItem);
							_ret = GetEnum(_type, inItem.ID, null);
							if (_ret == null)
							{
								// Activator.CreateInstance on an enum type gives the member with
								// value 0. It is cached in mObjects only.
								_ret = Activator.CreateInstance(_type);
								mObjects[inItem.ID] = _ret;//do not create this item unless it's requested
							}

							break;
						case eProfileItemType.Bool:
							_ret = GetBool(inItem.ID, false);
							break;
						case eProfileItemType.Class:
							Type _type2 = GetItemType(inItem);
							_ret = GetClass(_type2, inItem.ID, null);
							if (_ret == null && !inDoNotCreate)
							{
								// The new instance comes from the type's parameterless constructor
								// and is stored through SetClass. On a read-only profile SetClass
								// stores nothing, so each call creates a fresh instance.
								_ret = Activator.CreateInstance(_type2);
								SetClass(_type2, inItem.ID, _ret);//do not create this item unless it's requested								
							}
							break;
						case eProfileItemType.Color:
							// An empty default makes a missing color decode to Color.Empty.
							// GetString caches the string, which matches the string branch in
							// GetColor.
							string _temp = GetString(inItem.ID, string.Empty);
							_ret = SColor.ToColor(_temp);
							break;

					}
				}
			}

			return _ret;
		}

		public object GetEmptyValue(ProfileItemData inItem)
		{
			object _ret = null;
			if (inItem != null && !inItem.IsArray)				// special type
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

			return _ret;
		}
		#endregion
	}

    /// <summary>
    /// Strong typed profile wrapper. Enables to be abstract to the ProfileItemID
    /// </summary>
    public class Profile<T> : ProfileBase
        where T : IConvertible
    {
        public Profile(ProfileItemData[] inProfileData, Dictionary<int, string> inValues)
            : base(inProfileData, inValues)
        {
        }

        #region Typed Profile Acess

        public string GetString(T inProfileItemID, string inDefaultValue)
        {
            // IConvertible.ToInt32 gives an enum key's underlying number, so a member with value 7
            // reads profile item 7.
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

        public Color  GetColor(T inProfileItemID, Color inDefaultValue)
        {
            return GetColor(inProfileItemID.ToInt32(null), inDefaultValue);
        }
        public T1 GetEnum<T1>(T inProfileItemID, T1 inDefaultValue)
        {
            return GetEnum<T1>(inProfileItemID.ToInt32(null), inDefaultValue);
        }

        public T1 GetClass<T1>(T inProfileItemID, T1 inDefaultValue)
            where T1 : class
        {
            return GetClass<T1>(inProfileItemID.ToInt32(null), inDefaultValue);
        }

        public T1[] GetArray<T1>(T inProfileItemID, T1[] inDefaultValue)
            where T1 : class
        {
            return GetArray<T1>(inProfileItemID.ToInt32(null), inDefaultValue);
        }

        #endregion
    }
}
