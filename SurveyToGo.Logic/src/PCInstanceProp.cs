/*
 * Holds the PC display settings of one survey instance as a row of the PCInstanceProps table:
 * window size, fonts, background colour, an exit password, a colours object and a set of on/off
 * options. The on/off options share one integer, mFlags; each property reads or writes one
 * power-of-two bit through Utils, and the whole integer is saved as the Flags column. Colours live
 * in a PCInstancePropsColors object that is turned to and from a string for the ColorInfo column.
 * The column overrides map indexes to the 16 entries of sTypes and sNames declared at the end of
 * the class.
 */
using System;

namespace SurveyToGo.Logic
{
	/// //SMO CopyVersion=None
	public class PCInstanceProp : SurveyObject
	{	
		#region Members
		/// <summary>
		/// Bit field behind the flag properties. The bits used here run from 2 through 8192, and
		/// bit 1 has no property.
		/// </summary>
		private int				mFlags;
		/// <summary>
		/// Null until Colors is read or ColorString is set with non-empty text.
		/// </summary>
		private PCInstancePropsColors mColors;
		#endregion
		#region Properties
		public decimal				ID
		{
			get { return mID; }
			set { mID = value; }
		}
		public decimal				InstanceID
		{
			get { return mInstanceID; }
			set { mInstanceID = value; }
		}
		/// <summary>
		/// Backed by mNumOfQuestions and saved as the NumOfQuestions column.
		/// </summary>
		public int NumOfColumns
		{
			get { return mNumOfQuestions; }
			set { mNumOfQuestions = value; }
		}
		public int QPanelWidth
		{
			get { return mQPanelWidth; }
			set { mQPanelWidth = value; }
		}
		public int ClientWidth
		{
			get { return mClientWidth; }
			set { mClientWidth = value; }
		}
		public int ClientHeight
		{
			get { return mClientHeight; }
			set { mClientHeight = value; }
		}
		public int BGColor
		{
			get { return mBGColor; }
			set { mBGColor = value; }
		}
		public string DefaultFont
		{
			get { return mDefaultFont; }
			set { mDefaultFont = value; }
		}
		public string AnswerFont
		{
			get { return mAnswerFont; }
			set { mAnswerFont = value; }
		}
		public string QuestionFont
		{
			get { return mQuestionFont; }
			set { mQuestionFont = value; }
		}
		public string InstructionFont
		{
			get { return mInstructionFont; }
			set { mInstructionFont = value; }
		}
		public string TopicFont
		{
			get { return mTopicFont; }
			set { mTopicFont = value; }
		}
		public int FontFactor
		{
			get { return mFontFactor; }
			set { mFontFactor = value; }
		}
		public string ExitPassword
		{
			get { return mExitPassword; }
			set { mExitPassword = value; }
		}
		/// <summary>
		/// Bit 2 of mFlags. For example, with mFlags 6 both this and PCWindowIsFixedSize read true.
		/// </summary>
		[CodeGen]
		public bool PCClientMaximized
		{
			get { return Utils.IsFlagSet(mFlags, 2); }
			set { Utils.UpdateFlags(ref mFlags, 2, value); }
		}
		[CodeGen]
		public bool PCWindowIsFixedSize
		{
			get { return Utils.IsFlagSet(mFlags, 4); }
			set { Utils.UpdateFlags(ref mFlags, 4, value); }
		}
		[CodeGen]
		public bool HorizontalFlowLayout
		{
			get { return Utils.IsFlagSet(mFlags, 8); }
			set { Utils.UpdateFlags(ref mFlags, 8, value); }
		}
		[CodeGen]
		public bool IsTableLayout
		{
			get { return Utils.IsFlagSet(mFlags, 16); }
			set { Utils.UpdateFlags(ref mFlags, 16, value); }
		}
		[CodeGen]
		public bool HideClock
		{
			get { return Utils.IsFlagSet(mFlags, 32); }
			set { Utils.UpdateFlags(ref mFlags, 32, value); }
		}
		[CodeGen]
		public bool HideButtons
		{
			get { return Utils.IsFlagSet(mFlags, 64); }
			set { Utils.UpdateFlags(ref mFlags, 64, value); }
		}
		[CodeGen]
		public bool HideControlBox
		{
			get { return Utils.IsFlagSet(mFlags, 128); }
			set { Utils.UpdateFlags(ref mFlags, 128, value); }
		}
		[CodeGen]
		public bool HideStatusPanel
		{
			get { return Utils.IsFlagSet(mFlags, 256); }
			set { Utils.UpdateFlags(ref mFlags, 256, value); }
		}
		[CodeGen]
		public bool TakeFullScreen
		{
			get { return Utils.IsFlagSet(mFlags, 512); }
			set { Utils.UpdateFlags(ref mFlags, 512, value); }
		}
		[CodeGen]
		public bool ShowResetButton
		{
			get { return Utils.IsFlagSet(mFlags, 1024); }
			set { Utils.UpdateFlags(ref mFlags, 1024, value); }
		}
		/// <summary>
		/// Bit 8192, the highest one used. Bits are not assigned in property order: RunInLoop and
		/// HideVirtualKeyboard below use 2048 and 4096.
		/// </summary>
		[CodeGen]
		public bool NoPassForReset
		{
			get { return Utils.IsFlagSet(mFlags, 8192); }
			set { Utils.UpdateFlags(ref mFlags, 8192, value); }
		}
		[CodeGen]
		public bool RunInLoop
		{
			get { return Utils.IsFlagSet(mFlags, 2048); }
			set { Utils.UpdateFlags(ref mFlags, 2048, value); }
		}
		[CodeGen]
		public bool HideVirtualKeyboard
		{
			get { return Utils.IsFlagSet(mFlags, 4096); }
			set { Utils.UpdateFlags(ref mFlags, 4096, value); }
		}
		#endregion
		#region Clone
		public PCInstanceProp Clone()
		{
			PCInstanceProp wVer = new PCInstanceProp();
			this.CopyFields(wVer);
			return wVer;
		}
		#endregion

		#region Colors
		/// <summary>
		/// Creates an empty colours object on first read and keeps it, so reads never return null.
		/// </summary>
		public PCInstancePropsColors Colors
		{
			get
			{
				if (mColors == null)
					mColors = new PCInstancePropsColors();
				return mColors;
			}
		}

		/// <summary>
		/// Text form of the colours for the ColorInfo column. It is empty when no colours object
		/// exists, and otherwise the object's XML.
		/// </summary>
		internal string ColorString
		{
			get
			{
				string result = string.Empty;
				if (mColors != null)
					result = mColors.GetXML();
				return result;
			}
			// Drops the current colours first. Null or empty text leaves none, so a later Colors
			// read starts with a new object. Other text is loaded through LoadFromString.
			set
			{
				mColors = null;
				if (string.IsNullOrEmpty(value)) return;
				mColors = PCInstancePropsColors.LoadFromString(value);
			}
		}
		#endregion
		/// <summary>
		/// Returns the value of column inIdx in sNames order, or null outside 0..15. Column 3 is
		/// the raw mFlags integer and column 13 is the colours text, read through ColorString so no
		/// colours object is created.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object o = null;
			switch (inIdx)
			{
				case 0:
					o = this.ID;
					break;
				case 1:
					o = this.InstanceID;
					break;
				case 2:
					o = this.NumOfColumns;
					break;
				case 3:
					o = this.mFlags;
					break;
				case 4:
					o = this.QPanelWidth;
					break;
				case 5:
					o = this.ClientWidth;
					break;
				case 6:
					o = this.BGColor;
					break;
				case 7:
					o = this.DefaultFont;
					break;
				case 8:
					o = this.AnswerFont;
					break;
				case 9:
					o = this.QuestionFont;
					break;
				case 10:
					o = this.TopicFont;
					break;
				case 11:
					o = this.FontFactor;
					break;
				case 12:
					o = this.ClientHeight;
					break;
				case 13:
					o = this.ColorString;
					break;
				case 14:
					o = this.ExitPassword;
					break;
				case 15:
					o = this.InstructionFont;
					break;
			}
			return o;
		}
		/// <summary>
		/// Stores each value only if it has the column type. Anything else, such as DBNull, leaves
		/// the field as it was and still returns true. An index outside 0..15 returns false.
		/// Setting column 13 replaces the colours object.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool result = true;
			switch(inIdx)
			{
				case 0:
					if (inData is decimal)
						this.ID = (decimal)inData;
					break;
				case 1:
					if (inData is decimal)
						this.InstanceID = (decimal)inData;
					break;
				case 2:
					if (inData is int)
						this.NumOfColumns = (int)inData;
					break;
				case 3:
					if (inData is int)
						mFlags = (int)inData;
					break;
				case 4:
					if (inData is int)
						this.QPanelWidth = (int)inData;
					break;
				case 5:
					if (inData is int)
						this.ClientWidth = (int)inData;
					break;
				case 6:
					if (inData is int)
						this.BGColor = (int)inData;
					break;
				case 7:
					if (inData is string)
						this.DefaultFont = (string)inData;
					break;
				case 8:
					if (inData is string)
						this.AnswerFont = (string)inData;
					break;
				case 9:
					if (inData is string)
						this.QuestionFont = (string)inData;
					break;
				case 10:
					if (inData is string)
						this.TopicFont = (string)inData;
					break;
				case 11:
					if (inData is int)
						this.FontFactor = (int)inData;
					break;
				case 12:
					if (inData is int)
						this.ClientHeight = (int)inData;
					break;
				case 13:
					if (inData is string)
						this.ColorString = (string)inData;
					break;
				case 14:
					if (inData is string)
						this.ExitPassword = (string)inData;
					break;
				case 15:
					if (inData is string)
						this.InstructionFont = (string)inData;
					break;

				default:
					result = false;
					break;
			}
			return result;
		}

		/// <summary>
		/// Sixteen columns, counted from sNames.
		/// </summary>
		internal override int GetNumOfCols()
		{
			return sNames.Length;
		}
		internal override string GetColumnName(int inIdx)
		{
			return sNames[inIdx];
		}
		internal override System.Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}

		/// <summary>
		/// Defaults: IDs and numbers start at -1 and strings start empty. mFlags has no
		/// initializer, so it starts at 0 with no bits set.
		/// </summary>
		private decimal mID				= -1;
		private decimal mInstanceID		= -1;
		private int		mNumOfQuestions	= -1;
		private int		mQPanelWidth	= -1;
		private int		mClientWidth	= -1;
		private int		mClientHeight	= -1;
		private int		mBGColor		= -1;
		private string	mDefaultFont	= string.Empty;
		private string	mAnswerFont		= string.Empty;
		private string	mQuestionFont	= string.Empty;
		private string  mTopicFont		= string.Empty;
		private int		mFontFactor		= -1;
		private string	mExitPassword	= string.Empty;
		private string	mInstructionFont= string.Empty;
		/// <summary>
		/// Column types by index, parallel to sNames and to both column switches. ClientHeight sits
		/// at 12, and InstructionFont at 15 after the other fonts.
		/// </summary>
		private static System.Type[]	sTypes = 
						{
							typeof(decimal),
							typeof(decimal),
							typeof(int),
							typeof(int),
							typeof(int),
							typeof(int),
							typeof(int),
							typeof(string),
							typeof(string),
							typeof(string),
							typeof(string),
							typeof(int),
							typeof(int),
							typeof(string),
							typeof(string),
							typeof(string)
						};
		/// <summary>
		/// Column names. Index 0 is PCInstanceID, fed by ID, and index 13 is ColorInfo, fed by
		/// ColorString.
		/// </summary>
		private static string[]			sNames = 
						{
							"PCInstanceID",
							"InstanceID",
							"NumOfQuestions",
							"Flags",
							"QPanelWidth",
							"ClientWidth",
							"BGColor",
							"DefaultFont",
							"AnswerFont",
							"QuestionFont",
							"TopicFont",
							"FontFactor",
							"ClientHeight",
							"ColorInfo",
							"ExitPassword",
							"InstructionFont",
						};
	}
}
