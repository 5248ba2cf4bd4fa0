/*
 * Describes one profile setting: its ID, name, description, category, value kind, array flag and,
 * for enum and class kinds, a type name. GetItemType maps the kind to a CLR Type once and caches
 * it, turning it into an array type when IsArray is set. When the name cannot be resolved,
 * SetItemType stores a type found elsewhere. Equals also accepts a boxed int and compares it with
 * ID, which lets ProfileBase find items with Array.IndexOf.
 */
using System;
using System.Drawing;

namespace SurveyToGo.API.Helper
{
	public class ProfileItemData
	{
		private eProfileItemType mItemType;
		private string mName;
		private int mID;
		private string mDescription;
		private string mCategory;
		private string mClassName;

		// for performance enhancements
		private Type mType;

		// state
		private bool mIsArray;
		private bool mHidden;

		private bool mShowInMinimalMode = true;
		public bool ShowInMinimalMode
		{
			get { return mShowInMinimalMode; }
			set { mShowInMinimalMode = value; }
		}
		

		public bool Hidden
		{
			get
			{
				return mHidden;
			}
			set
			{
				mHidden = value;
			}
		}

		public bool IsArray
		{
			get
			{
				return mIsArray;
			}
			set
			{
				mIsArray = value;
			}
		}

		public eProfileItemType ItemType
		{
			get
			{
				return mItemType;
			}
			set
			{
				mItemType = value;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		public int ID
		{
			get
			{
				return mID;
			}
			set
			{
				mID = value;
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

		public string Category
		{
			get
			{
				return mCategory;
			}
			set
			{
				mCategory = value;
			}
		}

		public string ClassName
		{
			get
			{
				return mClassName;
			}
			set
			{
				mClassName = value;
			}
		}


        internal Type SetItemType(Type inType)
        {
            mType = inType;

            if (mIsArray)
            {
                // The zero-length instance exists only to obtain the array type, e.g. typeof(int)
                // becomes typeof(int[]).
                mType = Array.CreateInstance(mType, 0).GetType();
            }
            return mType;
        }
		internal Type GetItemType()
		{
			// Once mType is set the switch is skipped, so later changes to ItemType, ClassName or
			// IsArray do not alter the result.
			if (mType == null)
			{
				switch (mItemType)
				{
					case eProfileItemType.Decimal:

						mType = typeof(decimal);
						break;

					case eProfileItemType.String:

						mType = typeof(string);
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

						// With throwOnError false the result is null for an unknown name. mType
						// then stays null, so the lookup is retried on the next call and
						// ProfileBase.GetItemType can fall back to its ResolveType event.
						mType = Type.GetType(ClassName, false, true);

						break;

					case eProfileItemType.Color:

						mType = typeof(Color);
						break;
				}

				if (mIsArray && mType != null)
				{
					mType = Array.CreateInstance(mType, 0).GetType();
				}

			}

			return mType;
		}

		/// <summary>
		/// A type converter will be needed, to use this helper function with CompareTo
		/// Until then - it works to find an element with zeur id
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{
			// A boxed int matches when it equals ID. Any other argument uses the default reference
			// equality.
			if (obj is int)
			{
				return (int)obj == mID;
			}
			else
				return base.Equals(obj);
		}
	}
}
