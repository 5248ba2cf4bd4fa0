/*
 * ProfileItemValue stores a property group, a property ID and a string value as three indexed
 * columns. Its column names and types come from static arrays kept in the same order as its switch
 * cases. ProfileItemValues holds these items for the base collection and names "ProfileItemValues"
 * as its table. CreateNewObject gives the base a blank item that it then fills through
 * SetColumnData.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace SurveyToGo.Logic
{
	public class ProfileItemValue : SurveyObject
	{
		private int		mPropertyGroup;
		private int		mPropertyID;
		/// <summary>
		/// Null until set.
		/// </summary>
		private string	mValue;

		#region Properties
	
		public int PropertyGroup
		{
			get
			{
				return mPropertyGroup;
			}
			set
			{
				mPropertyGroup = value;
			}
		}

		public int PropertyID
		{
			get
			{
				return mPropertyID;
			}
			set
			{
				mPropertyID = value;
			}
		}

		public string Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}

		#endregion


		#region SurveyObject Overrides

		/// <summary>
		/// Returns true for every index, even beyond 2 where nothing is stored. A value of the
		/// wrong type is ignored and leaves the field unchanged.
		/// </summary>
		internal override bool SetColumnData( int inIdx, object inData )
		{
			bool done = true;

			switch ( inIdx )
			{
				case 0:
					if (inData is int )
					{
						mPropertyGroup = (int)inData;
					}
					break;
				case 1:
					if (inData is int )
					{
						mPropertyID = (int)inData;
					}
					break;
				case 2:
					if (inData is string )
					{
						mValue = (string)inData;
					}
					break;
			}

			return done;
		}

		/// <summary>
		/// Any index other than 0 to 2 yields null.
		/// </summary>
		internal override object GetColumnData( int inIdx )
		{
			object data = null;

			switch ( inIdx )
			{
				case 0:
					data = mPropertyGroup;
					break;
				case 1:
					data = mPropertyID;
					break;
				case 2:
					data = mValue;
					break;
			}
			return data;
		}

		internal override int GetNumOfCols()
		{
			return ProfileItemValue.sTypes.Length;
		}

		internal override string GetColumnName( int inIdx )
		{
			return ProfileItemValue.sNames[inIdx];
		}

		internal override Type GetColumnType( int inIdx )
		{
			return ProfileItemValue.sTypes[inIdx];
		}

		#endregion

		/// <summary>
		/// Order must match the switch cases, and the length of 3 becomes GetNumOfCols.
		/// </summary>
		private static Type[] sTypes = 
			{
				typeof(int),
				typeof(int),
				typeof(string)
			};

		private static string[] sNames = 
			{
				"PropertyGroup",
				"PropertyID",
				"Value"
			};
	}


	public class ProfileItemValues : SurveyObjectCollection
	{
		public const string kTableName = "ProfileItemValues";

		protected override string GetTableName()
		{
			return kTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new ProfileItemValue();
		}

		#region Collection/List Methods

		public void Add( ProfileItemValue inAssigning )
		{
			List.Add( inAssigning );
		}

		/// <summary>
		/// Throws for a negative index or one at or beyond Count.
		/// </summary>
		public void Remove( int index )
		{
			if ( index > Count - 1 || index < 0 )
			{
				throw new IndexOutOfRangeException( "Assigning does not exist" );
			}
			else
			{
				List.RemoveAt( index );
			}
		}

		public ProfileItemValue this[ int index ]
		{
			get
			{
				return (ProfileItemValue)List[index];
			}		
		}

		#endregion
	}
}
