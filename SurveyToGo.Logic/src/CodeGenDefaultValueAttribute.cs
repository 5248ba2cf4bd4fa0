using System;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// Used to mark properties of objects that will be generate during the code gen proccess.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = false )]
	public class CodeGenDefaultValueAttribute : Attribute
	{
		public CodeGenDefaultValueAttribute( object DefaultValue )
		{
			mValue = DefaultValue;
		}

		public CodeGenDefaultValueAttribute() 
		{
		}

		private object mValue = null;

		/// <summary>
		/// The getter casts the stored value to decimal, so it throws when the value is null or of
		/// another type; the setter stores a parsed decimal, replacing whatever the constructor
		/// set.
		/// </summary>
		public string DecVal
		{
			get
			{
				return ((decimal)mValue).ToString();
			}
			set
			{
				mValue = decimal.Parse(value);
			}
		}

		public object Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Two null values count as the same; otherwise the stored value's Equals decides, so a
		/// boxed int never equals a decimal of the same number.
		/// </summary>
		public bool IsSame( object inValue )
		{
			bool same = false;
			if ( mValue != null )
			{
				same = mValue.Equals( inValue );
			}
			else
			{
				same = (inValue == null);
			}

			return same;
		
		}

	}
}
