/*
 * Marks a property or field, at most once per member, with code-generation settings: whether to
 * generate, a platform to skip, flags, and global-name options. The parameterless constructor
 * chains to false, so generation stays off unless it is requested.
 */
using System;

namespace SurveyToGo.Logic
{
	[AttributeUsage( AttributeTargets.Property | AttributeTargets.Field,
		AllowMultiple = false )]
	public class CodeGenAttribute : Attribute
	{
		private	bool			mGenerate = false;
		private	bool			mIsGlobal = false;
		private	bool			mUsesGlobal = false;
		private string			mGlobalName = String.Empty;
		/// <summary>
		/// Both enum fields keep their zero value unless the named properties are set.
		/// </summary>
		private eCodeGenPlatform mPlatform;
		private eCodeGenFlags	mRemoveWhenSet;

		public CodeGenAttribute() : this(false)
		{
		}

		/// <summary>
		/// defaults genereate to false so that new properties will not automatically get 
		/// code generated for them unless we want them to.
		/// </summary>
		public CodeGenAttribute( bool inGenerate )
		{
			mGenerate = inGenerate;
		}

		public bool Generate
		{
			get { return mGenerate; }
			set { mGenerate = value; }
		}

		public eCodeGenPlatform NotOnPlatform
		{
			get { return mPlatform; }
			set { mPlatform = value; }
		}

		public eCodeGenFlags RemoveWhenSet
		{
			get { return mRemoveWhenSet; }
			set { mRemoveWhenSet = value; }
		}

		public bool IsGlobal
		{
			get
			{
				return mIsGlobal;
			}
			set
			{
				mIsGlobal = value;
			}
		}

		public bool UsesGlobal
		{
			get
			{
				return mUsesGlobal;
			}
			set
			{
				mUsesGlobal = value;
			}
		}

		/// <summary>
		/// Empty string until assigned.
		/// </summary>
		public string GlobalName
		{
			get
			{
				return mGlobalName;
			}
			set
			{
				mGlobalName = value;
			}
		}

	}
}
