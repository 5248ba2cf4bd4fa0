/*
 * Holds the web presentation settings of one survey instance: navigation and execution bit flags,
 * page addresses, fonts, progress colors and custom button specs, and exposes them to the
 * inherited persistence through 33 indexed columns. GetPage resolves the URL shown for each extra
 * page, choosing between built-in pages under ExtraPages, free-HTML pages and user-entered
 * addresses. Custom buttons are kept as ';'-separated strings in four fields; GetBtn parses and
 * caches them as CustomButton objects, and BeforeSerialize writes the cached objects back into the
 * strings, so edits made through GetBtn reach columns 20 to 23 only after BeforeSerialize runs.
 * WebInstanceProps supplies its base collection with the table name, a filter on one instance ID
 * and a factory for new items.
 */
using System;
using System.Collections;
using System.Drawing;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// This is a Web Page booster for the Instance class. It holds all the visual properties of the web page.
	/// It is created for each instance that is brought online.
	/// </summary>
	public class WebInstanceProp : SurveyObject
	{
		#region Private fields

		protected decimal mID = -1;
		protected decimal mInstanceID = -1;
		protected string mFullUrl = String.Empty;
		/// <summary>
		/// Execution bit set; new objects start with OneRun and AutoConduct on, and the bool
		/// properties in the Flags region read and toggle single bits of it.
		/// </summary>
		protected ushort	mExecuteFlags = (ushort)(eFileExecuteFlags.OneRun |eFileExecuteFlags.AutoConduct);
		/// <summary>
		/// Navigation bit set, starting with only the progress bar bit on.
		/// </summary>
		protected ushort mNavFlags = (ushort)eNavigationFlags.ShowProgressBar;
		protected ePositionFormat mPositionFormat = ePositionFormat.Small;
		protected int mBrandID = 1;
		/// <summary>
		/// Colors are kept as ARGB integers so they fit an int column; Color.FromArgb turns them
		/// back into colors.
		/// </summary>
		protected int mProgressBackColor = Color.LightGray.ToArgb();
		protected int mProgressForeColor = Color.Blue.ToArgb();
		protected int mQuestionsInPage = -1;
		/// <summary>
		/// Bit set read and written through Utils by UseDefaultPages and the UseMy...Html
		/// properties; it starts at 1.
		/// </summary>
		protected int mFlags = 1;
		protected string mHelpLink = String.Empty;
		protected int mHelpOptions;
		protected string mFilterPage = String.Empty;
		protected string mCancelPage = String.Empty;
		/// <summary>
		/// Font specs are ';'-separated strings; all four start from the same value, and only
		/// DefaultFont seeds a newly created FontSerializer.
		/// </summary>
		protected string mDefaultFont = "Verdana;10;False;False;False;False;3";
		protected string mQuestionFont = "Verdana;10;False;False;False;False;3";
		protected string mAnswerFont = "Verdana;10;False;False;False;False;3";
		protected string mTopicFont = "Verdana;10;False;False;False;False;3";
		protected string mFinishPage = String.Empty;
		protected string mErrorPage = String.Empty;
		protected string mNonActivePage = String.Empty;
		protected string mAlreadyConductedPage = String.Empty;
		/// <summary>
		/// Lazily built cache of four parsed buttons indexed by the eCustomButton value; it stays
		/// null until GetBtn first runs, and BeforeSerialize skips its write-back while it is null.
		/// </summary>
		protected CustomButton[] mCustomButtons = null;
		/// <summary>
		/// Button specs in ForeColor;BackColor;Caption form, parsed by GetBtn and rewritten by
		/// BeforeSerialize.
		/// </summary>
		protected string mNextBtnCustom = String.Empty;
		protected string mPrevBtnCustom = String.Empty;
		protected string mDoneBtnCustom = String.Empty;
		protected string mStopBtnCustom = String.Empty;

		/// <summary>
		/// Free HTML bodies for the extra pages; this class only stores and persists them (columns
		/// 24 to 29), while GetFreeHtmlPage builds the URL for such a page.
		/// </summary>
		protected string mFinishHtmlText = String.Empty;
		protected string mCancelHtmlText = String.Empty;
		protected string mFilterHtmlText = String.Empty;
		protected string mNonActiveHtmlText = String.Empty;
		protected string mErrorHtmlText = String.Empty;
		protected string mAlreadyConductedHtmlText = String.Empty;
		/// <summary>
		/// Created on first read of the FontSerializer property; while it is null the font setters
		/// skip syncing.
		/// </summary>
		protected FontSerializer mFontSerializer = null;
		#endregion

		#region Constants

		/// <summary>
		/// Arguments are page name, Hebrew suffix ("H" or empty) and brand ID.
		/// </summary>
		private const string kExtraPagesFormat = "ExtraPages/{0}{1}.aspx?brandID={2}";
		/// <summary>
		/// Arguments are Hebrew suffix, page name and brand ID, an order different from
		/// kExtraPagesFormat.
		/// </summary>
		private const string kFreeHtmlExtraPageFormat = "ExtraPages/GenericFreeHtmlPage{0}.aspx?extraPage={1}&brandID={2}";
		
		#endregion

		#region Constructors

		public WebInstanceProp() 
		{
		}

		/// <summary>
		/// Only the instance's ID is taken; a null inInstance throws NullReferenceException on the
		/// read.
		/// </summary>
		public WebInstanceProp(Instance inInstance) 
		{
			mInstanceID = inInstance.InstanceID;
		}

		/// <summary>
		/// Copies onto a fresh default-constructed object through the inherited CopyFields, so
		/// anything it does not copy keeps the field defaults declared above.
		/// </summary>
		public WebInstanceProp Clone()
		{
			WebInstanceProp newWeb = new WebInstanceProp();

			CopyFields(newWeb);
			return newWeb;
		}

		#endregion

		#region Public properties

		public decimal WebInstanceID 
		{
			get { return mID;	}
			set { mID = value; }
		}

		public decimal InstanceID
		{
			get{return mInstanceID;}
			set{mInstanceID = value;}
		}

		public string FullUrl
		{
			get{return mFullUrl;}
			set{mFullUrl = value;}
		}

		public ushort ExecuteFlags
		{
			get{return mExecuteFlags;}
			set{mExecuteFlags = value;}
		}

		public ushort NavFlags
		{
			get{return mNavFlags;}
			set{mNavFlags = value;}
		}

		public ePositionFormat PositionFormat
		{
			get{return mPositionFormat;}
			set{mPositionFormat = value;}
		}

		public string FinishPage
		{
			get{return mFinishPage;}
			set{mFinishPage = value;}
		}

		public string ErrorPage
		{
			get{return mErrorPage;}
			set{mErrorPage = value;}
		}

		public string FinishHtmlText
		{
			get{return mFinishHtmlText;}
			set{mFinishHtmlText = value;}
		}

		public string CancelHtmlText
		{
			get{return mCancelHtmlText;}
			set{mCancelHtmlText = value;}
		}

		public string FilterHtmlText
		{
			get{return mFilterHtmlText;}
			set{mFilterHtmlText = value;}
		}

		public string NonActiveHtmlText
		{
			get{return mNonActiveHtmlText;}
			set{mNonActiveHtmlText = value;}
		}

		public string ErrorHtmlText
		{
			get{return mErrorHtmlText;}
			set{mErrorHtmlText = value;}
		}

		public string AlreadyConductedHtmlText
		{
			get{return mAlreadyConductedHtmlText;}
			set{mAlreadyConductedHtmlText = value;}
		}

		public int BrandID
		{
			get{return mBrandID;}
			set{mBrandID = value;}
		}

		public string NonActivePage
		{
			get{return mNonActivePage;}
			set{mNonActivePage = value;}
		}

		public string AlreadyConductedPage
		{
			get{return mAlreadyConductedPage;}
			set{mAlreadyConductedPage = value;}
		}

		public int ProgressBackColor
		{
			get{return mProgressBackColor;}
			set{mProgressBackColor = value;}
		}

		public int ProgressForeColor
		{
			get{return mProgressForeColor;}
			set{mProgressForeColor = value;}
		}

		public int QuestionsInPage
		{
			get{return mQuestionsInPage;}
			set{mQuestionsInPage = value;}
		}

		public int Flags
		{
			get{return mFlags;}
			set{mFlags = value;}
		}

		public string HelpLink
		{
			get{return mHelpLink;}
			set{mHelpLink = value;}
		}

		public int HelpOptions
		{
			get{return mHelpOptions;}
			set{mHelpOptions = value;}
		}

		public string FilterPage
		{
			get{return mFilterPage;}
			set{mFilterPage = value;}
		}

		public string CancelPage
		{
			get{return mCancelPage;}
			set{mCancelPage = value;}
		}

		/// <summary>
		/// Setting a font also reloads the FontSerializer, if one exists, from the new string.
		/// </summary>
		public string DefaultFont
		{
			get
			{
				return mDefaultFont;
			}
			set
			{
				mDefaultFont = value;
				if(mFontSerializer != null)
				{
					mFontSerializer.SetFromString(mDefaultFont);
				}
			}
		}

		public string QuestionFont
		{
			get
			{
				return mQuestionFont;
			}
			set
			{
				// The same single serializer is reloaded here, so after this setter it reflects
				// the question font rather than DefaultFont until DefaultFont is set again.
				mQuestionFont = value;
				if(mFontSerializer != null)
				{
					mFontSerializer.SetFromString(mQuestionFont);
				}
			}
		}

		public string AnswerFont
		{
			get
			{
				return mAnswerFont;
			}
			set
			{
				mAnswerFont = value;
				if(mFontSerializer != null)
				{
					mFontSerializer.SetFromString(mAnswerFont);
				}
			}
		}

		public string TopicFont
		{
			get
			{
				return mTopicFont;
			}
			set
			{
				mTopicFont = value;
				if(mFontSerializer != null)
				{
					mFontSerializer.SetFromString(mTopicFont);
				}
			}
		}

		public string NextBtnCustom
		{
			get{return mNextBtnCustom;}
			set{mNextBtnCustom = value;}
		}

		public string PrevBtnCustom
		{
			get{return mPrevBtnCustom;}
			set{mPrevBtnCustom = value;}
		}

		public string DoneBtnCustom
		{
			get{return mDoneBtnCustom;}
			set{mDoneBtnCustom = value;}
		}

		public string StopBtnCustom
		{
			get{return mStopBtnCustom;}
			set{mStopBtnCustom = value;}
		}

		#region CustomButtons
		
		/// <summary>
		/// Read-only form: an unset button comes back as the shared empty sentinel, not an editable
		/// object.
		/// </summary>
		public CustomButton GetBtn(eCustomButton inButton)
		{
			return GetBtn(inButton, false);
		}

		/// <summary>
		/// Parses the stored spec on first use and caches it in mCustomButtons; later calls return
		/// the same object, so changes made to it last until BeforeSerialize writes them back.
		/// inButton must cast to 0..3, or the array access throws IndexOutOfRangeException.
		/// </summary>
		public CustomButton GetBtn(eCustomButton inButton, bool inForEdit)
		{
			CustomButton	result = null;

			if(mCustomButtons == null)
			{
					mCustomButtons = new CustomButton[4];
			}

			result = mCustomButtons[(int)inButton];

			if(result == null)
			{
				string	custString = String.Empty;

				switch(inButton)
				{
					case eCustomButton.Back:
						custString = mPrevBtnCustom;
						break;
					case eCustomButton.Next:
						custString = mNextBtnCustom;
						break;
					case eCustomButton.Stop:
						custString = mStopBtnCustom;
						break;
					case eCustomButton.Done:
						custString = mDoneBtnCustom;
						break;
				}

				// A null or empty spec maps to the shared CustomButton.Empty sentinel, so several
				// slots can hold the same object.
				if(custString != null && custString != String.Empty)
				{
					result = new CustomButton(custString);
				}
				else
				{
					result = CustomButton.Empty;
				}
				mCustomButtons[(int)inButton] = result;
			}

			// The sentinel throws on every setter, so an editing caller gets a fresh blank button
			// that replaces it in the cache; left blank, that button still serializes to an empty
			// string.
			if(inForEdit && result.IsEmpty)
			{
				result = new CustomButton(String.Empty);
				mCustomButtons[(int)inButton] = result;
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Builds a relative name such as "./GenericFinishPage"; if stored as a page address,
		/// GetPage maps it to ExtraPages/GenericFinishPage.aspx?brandID=&lt;brand&gt;, without the
		/// Hebrew suffix.
		/// </summary>
		public static string GetDefPage(eExtraPages inPage)
		{
			return "./" + inPage.ToString();
		}

		public string GetPage(eExtraPages inPage, bool inIsHebrew)
		{
			return GetPage(inPage, inIsHebrew, false);
		}

		/// <summary>
		/// With inOverride or UseDefaultPages it returns the built-in page, e.g. GenericFinishPage,
		/// Hebrew, BrandID 1 gives "ExtraPages/GenericFinishPageH.aspx?brandID=1". Otherwise each
		/// page uses its free-HTML URL when its UseMy...Html flag is set, else the stored page
		/// address.
		/// </summary>
		public string GetPage(eExtraPages inPage, bool inIsHebrew, bool inOverride)
		{

			string result = String.Empty;

			if(inOverride || UseDefaultPages)
			{
				// Passing inOverride true always lands here, which is what stops the fallback call
				// below after one level.
				result = String.Format(kExtraPagesFormat, inPage.ToString(), (inIsHebrew ? "H" : String.Empty), BrandID);
			}
			else
			{
				// An inPage outside the six cases leaves result empty, which ends in the built-in
				// fallback below.
				switch(inPage)
				{
					case eExtraPages.GenericCancelPage:
						if(UseMyCancelHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.CancelPage;
						}
						break;
					case eExtraPages.GenericErrorPage:
						if(UseMyErrorHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.ErrorPage;
						}
						break;
					case eExtraPages.GenericFilterPage:
						if(UseMyFilterHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.FilterPage;
						}
						break;
					case eExtraPages.GenericFinishPage:
						if(UseMyFinishHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.FinishPage;
						}
						break;
					case eExtraPages.GenericNonActivePage:
						if(UseMyNonActiveHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.NonActivePage;
						}
						break;
					case eExtraPages.GenericAlreadyConductedPage:
						if(UseMyAlreadyConductedHtml)
						{
							result = this.GetFreeHtmlPage(inPage, inIsHebrew);
						}
						else
						{
							result = this.AlreadyConductedPage;
						}
						break;
				}

				// A null stored address makes StartsWith throw NullReferenceException; the empty
				// catch absorbs it so the null check below can fall back.
				try
				{
					// Addresses starting with "./" are mapped onto the ExtraPages format and
					// anything after the "@_@" marker is appended after the brand ID:
					// "./MyEnd@_@&lang=2" with BrandID 4 gives
					// "ExtraPages/MyEnd.aspx?brandID=4&lang=2". Other values, such as absolute
					// URLs or free-HTML URLs, pass through unchanged.
					if(result.StartsWith("./"))
					{
						string	changeValues = String.Empty;
						int		cvIndex = result.IndexOf("@_@");

						if(cvIndex != -1)
						{
							changeValues = result.Substring(cvIndex + 3);
							result = result.Substring(0, cvIndex);
						}
						result = String.Format(kExtraPagesFormat, result.Remove(0,2), String.Empty, BrandID);
						result += changeValues;
					}
				}
				catch{}

				// A null, empty or all-whitespace result is replaced by the built-in page through
				// a second call with inOverride true.
				if(result == null || result.Trim() == String.Empty)
				{
					//we haver a wrong change , return the default
					result = this.GetPage(inPage, inIsHebrew, true);
				}
			}
			
			return result;
		}

		public string GetFreeHtmlPage(eExtraPages inPage, bool inIsHebrew)
		{
			return GetFreeHtmlPage(inPage, inIsHebrew, kFreeHtmlExtraPageFormat);
		}

		/// <summary>
		/// A caller-supplied format must take the same three arguments in the same order: Hebrew
		/// suffix, page enum (formatted by name), brand ID. E.g. GenericCancelPage, not Hebrew,
		/// BrandID 3 gives
		/// "ExtraPages/GenericFreeHtmlPage.aspx?extraPage=GenericCancelPage&amp;brandID=3".
		/// </summary>
		public string GetFreeHtmlPage(eExtraPages inPage, bool inIsHebrew, string inExtraPageFmt)
		{
			return String.Format(inExtraPageFmt, inIsHebrew ? "H" : String.Empty, inPage, BrandID);
		}
		#region Flags props
		
		/// <summary>
		/// Each property in this region maps to one bit of mNavFlags or mExecuteFlags. Setting true
		/// ORs the bit in; setting false XORs it out only when the getter reports it set, so
		/// clearing a bit that is already clear leaves the field as it is instead of toggling it
		/// on.
		/// </summary>
		public bool ShowCancel 
		{
			get { return ((mNavFlags & (ushort)eNavigationFlags.ShowCancel)!= 0); }
			set 
			{ 
				if(value) mNavFlags |= (ushort)eNavigationFlags.ShowCancel;
				else if(ShowCancel)
					mNavFlags ^= (ushort)eNavigationFlags.ShowCancel;
			}
		}

		public bool ShowHomeEnd 
		{
			get { return ((mNavFlags & (ushort)eNavigationFlags.ShowHomeEnd)!= 0); }
			set 
			{ 
				if(value)	mNavFlags |= (ushort)eNavigationFlags.ShowHomeEnd;
				else if(ShowHomeEnd)
					mNavFlags ^= (ushort)eNavigationFlags.ShowHomeEnd;
			}
		}

		public bool ShowProgressBar 
		{
			get { return ((mNavFlags & (ushort)eNavigationFlags.ShowProgressBar)!= 0); }
			set 
			{ 
				if(value)	mNavFlags |= (ushort)eNavigationFlags.ShowProgressBar;
				else if(ShowProgressBar)
					mNavFlags ^= (ushort)eNavigationFlags.ShowProgressBar;
			}
		}

		public bool ShowClearButton 
		{ 
			get { return ((mNavFlags & (ushort)eNavigationFlags.ShowClearButton)!= 0); }
			set 
			{ 
				if(value)	mNavFlags |= (ushort)eNavigationFlags.ShowClearButton;
				else if(ShowClearButton)
					mNavFlags ^= (ushort)eNavigationFlags.ShowClearButton;
			}
		}

		public bool NoShowBack 
		{ 
			get { return ((mNavFlags & (ushort)eNavigationFlags.NoShowBack)!= 0); }
			set 
			{ 
				if(value)	mNavFlags |= (ushort)eNavigationFlags.NoShowBack;
				else if(NoShowBack)
					mNavFlags ^= (ushort)eNavigationFlags.NoShowBack;
			}
		}

		/// <summary>
		/// From here the bits belong to mExecuteFlags, so they persist through column 3, not column
		/// 4 with the navigation bits.
		/// </summary>
		public bool OneRun 
		{ 
			get	{ return ((mExecuteFlags &(ushort)eFileExecuteFlags.OneRun) != 0); }
			set 
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.OneRun;
				else if(OneRun)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.OneRun;
			}
		}

		public bool AutoConduct 
		{ 
			get	{ return ((mExecuteFlags &(ushort)eFileExecuteFlags.AutoConduct)!= 0); }
			set 
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.AutoConduct;
				else if(AutoConduct)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.AutoConduct;
			}
		}

		public bool BorderlessQuestions
		{ 
			get	{ return ((mExecuteFlags &(ushort)eFileExecuteFlags.BorderlessQuestions)!= 0); }
			set 
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.BorderlessQuestions;
				else if(BorderlessQuestions)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.BorderlessQuestions;
			}
		}		
	
		public bool BorderlessSurvey
		{ 
			get	{ return ((mExecuteFlags &(ushort)eFileExecuteFlags.BorderlessSurvey)!= 0); }
			set 
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.BorderlessSurvey;
				else if(BorderlessSurvey)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.BorderlessSurvey;
			}
		}				
	
		public bool BorderlessNavBar
		{ 
			get	{ return ((mExecuteFlags &(ushort)eFileExecuteFlags.BorderlessNavBar)!= 0); }
			set 
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.BorderlessNavBar;
				else if(BorderlessNavBar)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.BorderlessNavBar;
			}
		}						
	
		public bool AllowModify
		{
			get { return ((mExecuteFlags & (ushort)eFileExecuteFlags.AllowModify) != 0); }
			set
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.AllowModify;
				else if(AllowModify)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.AllowModify;
			}
		}						
	

		[CodeGen]
		public bool HideQuestionNumber
		{
			get { return ((mExecuteFlags & (ushort)eFileExecuteFlags.HideQuestionNumber) != 0); }
			set
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.HideQuestionNumber;
				else if(HideQuestionNumber)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.HideQuestionNumber;
			}
		}

		[CodeGen]
		public bool MinimumSpaces
		{
			get { return ((mExecuteFlags & (ushort)eFileExecuteFlags.MinimumSpaces) != 0); }
			set
			{ 
				if(value)	mExecuteFlags |= (ushort)eFileExecuteFlags.MinimumSpaces;
				else if(MinimumSpaces)
					mExecuteFlags ^= (ushort)eFileExecuteFlags.MinimumSpaces;
			}
		}
		#endregion
		#region Flag props - bool
		/// <summary>
		/// These go through Utils on mFlags (ShowHelpLink on mHelpOptions), so they persist in
		/// columns 13 and 15.
		/// </summary>
		[CodeGen]
		public bool UseDefaultPages
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseDefaultPages);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseDefaultPages, value);}
		}

		[CodeGen]
		public bool UseMyFinishHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyFinishHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyFinishHtml, value);}
		}
		[CodeGen]
		public bool UseMyCancelHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyCancelHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyCancelHtml, value);}
		}
		[CodeGen]
		public bool UseMyFilterHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyFilterHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyFilterHtml, value);}
		}
		[CodeGen]
		public bool UseMyNonActiveHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyNonActiveHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyNonActiveHtml, value);}
		}
		[CodeGen]
		public bool UseMyErrorHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyErrorHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyErrorHtml, value);}
		}
		[CodeGen]
		public bool UseMyAlreadyConductedHtml
		{
			get{return Utils.IsFlagSet(mFlags, (int)eWebInstancePropFlags.UseMyAlreadyConductedHtml);}
			set{Utils.UpdateFlags(ref mFlags, (int)eWebInstancePropFlags.UseMyAlreadyConductedHtml, value);}
		}
		[CodeGen]
		public bool ShowHelpLink
		{
			get{return Utils.IsFlagSet(mHelpOptions, (int)eHelpOptionFlags.Show);}
			set{Utils.UpdateFlags(ref mHelpOptions, (int)eHelpOptionFlags.Show, value);}
		}
		#endregion
		/// <summary>
		/// Easy access to the fonts
		/// </summary>
		[CodeGen]
		public FontSerializer FontSerializer
		{
			// Built on first read from mDefaultFont, so it starts out matching the default font
			// regardless of the other font fields.
			get
			{
				if(mFontSerializer == null)
				{
					mFontSerializer = new FontSerializer();
					mFontSerializer.SetFromString( mDefaultFont );
				}
				return mFontSerializer;
			}
			// Writes the serializer's string form into mDefaultFont directly, bypassing the
			// DefaultFont setter; null restores the built-in default string, and the next read
			// creates a new serializer from it.
			set
			{
				mFontSerializer = value;
				if(mFontSerializer != null)
				{
					mDefaultFont = mFontSerializer.ConvertToString( );
				}
				else
				{
					mDefaultFont = "Verdana;10;False;False;False;False;3";
				}
			}
		}
    #endregion

    #region SurveyObject Methods
		/// <summary>
		/// Pushes cached CustomButton objects back into the four spec strings so columns 20 to 23
		/// carry edits made through GetBtn. When no button was ever fetched, the strings are left
		/// as they are.
		/// </summary>
		internal override void BeforeSerialize()
		{
			if(mCustomButtons != null)
			{
				mPrevBtnCustom = GetCustomButtonString(eCustomButton.Back);
				mNextBtnCustom = GetCustomButtonString(eCustomButton.Next);
				mStopBtnCustom = GetCustomButtonString(eCustomButton.Stop);
				mDoneBtnCustom = GetCustomButtonString(eCustomButton.Done);
			}
		}

		/// <summary>
		/// Goes through GetBtn, so a slot never fetched is parsed from its current string and
		/// re-serialized; the sentinel, or a button with no caption and no colors, yields an empty
		/// string.
		/// </summary>
		private string GetCustomButtonString(eCustomButton inButton)
		{
			string	result = String.Empty;
			CustomButton	cb = GetBtn(inButton);

			if(cb != null && ! cb.IsEmpty)
			{
				result = cb.WriteToString( );
			}
			return result;
		}

    /// <summary>
    /// Indices must line up with sNames and sTypes; 0 to 32 are mapped and any other index returns
    /// null. The ushort flag fields widen to int.
    /// </summary>
    internal override object GetColumnData(int inIdx)
    {
      object  result = null;

      switch(inIdx)
      {
        case 0:
          result = WebInstanceID;
          break;
        case 1:
          result = InstanceID;
          break;
        case 2:
          result = FullUrl;
          break;
        case 3:
          result = Convert.ToInt32(ExecuteFlags);
          break;
        case 4:
          result = Convert.ToInt32(NavFlags);
          break;
        case 5:
          result = (int)PositionFormat;
          break;
        case 6:
          result = FinishPage;
          break;
        case 7:
          result = ErrorPage;
          break;
        case 8:
          result = BrandID;
          break;
        case 9:
          result = NonActivePage;
          break;
        case 10:
          result = ProgressBackColor;
          break;
        case 11:
          result = ProgressForeColor;
          break;
        case 12:
          result = QuestionsInPage;
          break;
        case 13:
          result = Flags;
          break;
        case 14:
          result = mHelpLink;
          break;
        case 15:
          result = mHelpOptions;
          break;
        case 16:
          result = mFilterPage;
          break;
        case 17:
          result = mCancelPage;
          break;
        case 18:
          result = mDefaultFont;
          break;
        case 19:
          result = mAlreadyConductedPage;
          break;
        case 20:
          result = mNextBtnCustom;
          break;
        case 21:
          result = mPrevBtnCustom;
          break;
        case 22:
          result = mDoneBtnCustom;
          break;
        case 23:
          result = mStopBtnCustom;
          break;
        case 24:
          result = mFinishHtmlText;
          break;
        case 25:
          result = mCancelHtmlText;
          break;
        case 26:
          result = mFilterHtmlText;
          break;
        case 27:
          result = mNonActiveHtmlText;
          break;
        case 28:
          result = mErrorHtmlText;
          break;
        case 29:
          result = mAlreadyConductedHtmlText;
          break;
				case 30:
					result = mQuestionFont;
					break;
				case 31:
					result = mAnswerFont;
					break;
				case 32:
					result = mTopicFont;
					break;
      }

      return result;

    }
    /// <summary>
    /// Reverse of GetColumnData for the same 33 indices, returning false for any other index. Casts
    /// unbox directly, so a boxed value of another type throws InvalidCastException; columns 3 and
    /// 4 use Convert.ToUInt16, which accepts any convertible number in 0..65535 and throws
    /// OverflowException outside it.
    /// </summary>
    internal override bool SetColumnData(int inIdx, object inData)
    {
      bool  result = true;
      switch(inIdx)
      {
        case 0:
          WebInstanceID = (decimal)inData;
          break;
        case 1:
          InstanceID = (decimal)inData;
          break;
        case 2:
          FullUrl = (string)inData;
          break;
        case 3:
          ExecuteFlags = Convert.ToUInt16(inData);
          break;
        case 4:
          NavFlags = Convert.ToUInt16(inData);
          break;
        case 5:
          PositionFormat = (ePositionFormat)inData;
          break;
        case 6:
          FinishPage = (string)inData;
          break;
        case 7:
          ErrorPage = (string)inData;
          break;
        case 8:
          BrandID = (int)inData;
          break;
        case 9:
          NonActivePage = (string)inData;
          break;
        case 10:
          ProgressBackColor = (int)inData;
          break;
        case 11:
          ProgressForeColor = (int)inData;
          break;
        case 12:
          QuestionsInPage = (int)inData;
          break;
        case 13:
          Flags = (int)inData;
          break;
        case 14:
          HelpLink = (string)inData;
          break;
        case 15:
          HelpOptions = (int)inData;
          break;
        case 16:
          FilterPage = (string)inData;
          break;
        case 17:
          CancelPage = (string)inData;
          break;
        // Column 18 goes through the DefaultFont setter so an existing FontSerializer is reloaded;
        // columns 30 to 32 write their fields directly and leave it untouched.
        case 18:
          DefaultFont = (string)inData;
          break;
        case 19:
          AlreadyConductedPage = (string)inData;
          break;
        // Columns 20 to 23 set only the raw spec strings; buttons already cached in mCustomButtons
        // keep their old values, and BeforeSerialize would overwrite these strings from them.
        case 20:
          mNextBtnCustom = (string)inData;
          break;
        case 21:
          mPrevBtnCustom = (string)inData;
          break;
        case 22:
          mDoneBtnCustom = (string)inData;
          break;
        case 23:
          mStopBtnCustom = (string)inData;
          break;
        case 24:
          mFinishHtmlText = (string)inData;
          break;
        case 25:
          mCancelHtmlText = (string)inData;
          break;
        case 26:
          mFilterHtmlText = (string)inData;
          break;
        case 27:
          mNonActiveHtmlText = (string)inData;
          break;
        case 28:
          mErrorHtmlText = (string)inData;
          break;
        case 29:
          mAlreadyConductedHtmlText = (string)inData;
          break;
				case 30:
					mQuestionFont = (string)inData;
					break;
				case 31:
					mAnswerFont = (string)inData;
					break;
				case 32:
					mTopicFont = (string)inData;
					break;

        default:
          result = false;
          break;
      }
      return result;
    }

    /// <summary>
    /// Column count comes from the name table, 33 entries.
    /// </summary>
    internal override int GetNumOfCols()
    {
      return sNames.Length;
    }

    /// <summary>
    /// An index outside 0..32 throws IndexOutOfRangeException here, unlike GetColumnData, which
    /// returns null.
    /// </summary>
    internal override string GetColumnName(int inIdx)
    {
      return sNames[inIdx];
    }

    internal override Type GetColumnType(int inIdx)
    {
      return sTypes[inIdx];
    }
    #endregion

    #region Static Members

    /// <summary>
    /// Entry n is the type of column n, parallel to sNames and to the cases of GetColumnData and
    /// SetColumnData, so adding a column means editing all four at the same position.
    /// </summary>
    private static Type[] sTypes =  
      {
        typeof(decimal),  typeof(decimal),  typeof(string), typeof(UInt16),
        typeof(int),      typeof(int),      typeof(string), typeof(string), 
        typeof(int),      typeof(string),   typeof(int),    typeof(int),
        typeof(int),      typeof(int),			typeof(string), typeof(int),
			  typeof(string),   typeof(string),	typeof(string), typeof(string),
				typeof(string),		typeof(string),		
			  typeof(string),	  typeof(string),		typeof(string),
				typeof(string),  typeof(string),  typeof(string),
				typeof(string),	typeof(string),		typeof(string),
				typeof(string),		typeof(string)
			};

    /// <summary>
    /// The free HTML texts (24 to 29) are stored under Html...Page column names although their
    /// fields are named ...HtmlText.
    /// </summary>
    private static string[] sNames =  
      {
        "WebInstanceID",       "InstanceID",         "FullUrl",            "ExecuteFlags",
        "NavFlags",            "PositionFormat",     "FinishPage",         "ErrorPage",
        "BrandID",             "NonActivePage",      "ProgressBackColor",  "ProgressForeColor",
        "QuestionsInPage",     "Flags",              "HelpLink",					 "HelpOptions",
				"FilterPage",				   "CancelPage",				 "DefaultFont",       "AlreadyConductedPage",
				"NextBtnCustom",			 "PrevBtnCustom", 		 "DoneBtnCustom", 		  "StopBtnCustom",
				"HtmlFinishPage",			 "HtmlCancelPage",		 "HtmlFilterPage",		"HtmlNonActivePagePage",
				"HtmlErrorPage",			 "HtmlAlreadyConductedPage",
				"QuestionFont",				 "AnswerFont",					 "TopicFont"
			};
		#endregion

		/// <summary>
		/// One navigation button's fore color, back color and caption, read from and written to a
		/// ';'-separated string. The shared Empty instance stands for no customization and rejects
		/// every change.
		/// </summary>
		public class CustomButton
		{
			#region constants
			/// <summary>
			/// Position of each part in the split string; Last is 3, the part count, and sizes the
			/// array WriteToString joins.
			/// </summary>
			private enum eCustomButtonPart
			{
				ForeColor = 0, BackColor, Caption, Last
			}
			#endregion
			#region vars
			/// <summary>
			/// Built through the private constructor; the public constructor never sets mIsEmpty,
			/// so objects it creates stay editable.
			/// </summary>
			private static CustomButton sEmpty = new CustomButton();
			private Color	mForeColor;
			private Color	mBackColor;
			private string	mCaption;
			private bool	mIsEmpty;
			#endregion
			#region properties
			public bool IsEmpty { get{return mIsEmpty;}}
			public static CustomButton Empty
			{
				get{return sEmpty;}
			}
			#endregion
			#region constructors
			private CustomButton()
			{
				mIsEmpty = true;
				mForeColor = mBackColor = Color.Empty;
				mCaption = null;
			}
			public CustomButton(string inString)
			{
				ReadFromString(inString);
			}
			#endregion
			#region Public

			public Color ForeColor
			{
				get{return mForeColor;}
				set
				{
					if(mIsEmpty)
						throw new InvalidOperationException("This is the empty CustomButton");
					mForeColor = value;
				}
			}

			public Color BackColor
			{
				get{return mBackColor;}
				set
				{
					if(mIsEmpty)
						throw new InvalidOperationException("This is the empty CustomButton");
					mBackColor = value;
				}
			}

			public string Caption
			{
				get{return mCaption;}
				set
				{
					if(mIsEmpty)
						throw new InvalidOperationException("This is the empty CustomButton");
					mCaption = value;
				}
			}

			/// <summary>
			/// Parses "fore;back;caption"; missing trailing parts become Color.Empty or null and
			/// extra parts are ignored. E.g. "Red;White;Next" gives Red, White and "Next"; "Red"
			/// gives Red, Color.Empty and null. Null or empty input clears all three.
			/// </summary>
			public void ReadFromString(string inString)
			{
				if(mIsEmpty)
					throw new InvalidOperationException("This is the empty CustomButton");
				if(inString != null && inString != String.Empty)
				{
					string[]	arParts = inString.Split(';');

					mForeColor = ConvPartColor(arParts, eCustomButtonPart.ForeColor);
					mBackColor = ConvPartColor(arParts, eCustomButtonPart.BackColor);
					mCaption = ConvPartString(arParts, eCustomButtonPart.Caption);
				}
				else
				{
					mForeColor = mBackColor = Color.Empty;
					mCaption = null;
				}
			}

			/// <summary>
			/// Returns Color.Empty when the part is absent.
			/// </summary>
			private Color ConvPartColor(string[] inStrings, eCustomButtonPart inPart)
			{
				Color	result = Color.Empty;
				string pString = ConvPartString(inStrings, inPart);

				if(pString != null)
				{
					result = ConvColor(pString);
				}
				return result;
			}

			private string ConvPartString(string[] inStrings, eCustomButtonPart inPart)
			{
				string result = null;

				// The length check lets short inputs through: "Red".Split gives one part, so
				// BackColor and Caption read as null.
				if(inStrings.Length > (int)inPart)
				{
					result = inStrings[(int)inPart];
				}
				return result;
			}

			/// <summary>
			/// An empty part or any string ColorConverter rejects yields Color.Empty; conversion
			/// exceptions are absorbed here.
			/// </summary>
			private Color ConvColor(string inString)
			{
				Color result = Color.Empty;

				try
				{
					ColorConverter	cc = new ColorConverter( );
					
					result = (Color)cc.ConvertFromString(inString);
				}
				catch{}

				return result;
			}

			/// <summary>
			/// Clears ioIsEmpty when the color is set and never sets it back, letting WriteToString
			/// tell whether any part carries a value; Color.Empty gives an empty string.
			/// </summary>
			private string ConvColor(Color inColor, ref bool ioIsEmpty)
			{
				string	result = String.Empty;

				try
				{
					if(inColor != Color.Empty)
					{
						ioIsEmpty = false;

						ColorConverter	cc = new ColorConverter();

						result = cc.ConvertToString(inColor);
					}
				}
				catch{}

				return result;
			}

			/// <summary>
			/// Returns an empty string for the sentinel and for a button with no caption and both
			/// colors empty; otherwise joins all three parts even if some are blank. E.g. fore Red,
			/// back unset, caption "Go" gives "Red;;Go"; back Blue alone gives ";Blue;".
			/// </summary>
			public string WriteToString()
			{
				string	result = String.Empty;

				if(! mIsEmpty)
				{
					string[]	arParts = new string[(int)eCustomButtonPart.Last];
					// Ends true only when the caption and both colors are empty, since ConvColor
					// clears it for any set color; then nothing is written.
					bool		bOnlyCaption = (mCaption == null || mCaption == String.Empty);

					arParts[(int)eCustomButtonPart.ForeColor] = ConvColor(mForeColor, ref bOnlyCaption);
					arParts[(int)eCustomButtonPart.BackColor] = ConvColor(mBackColor, ref bOnlyCaption);
					arParts[(int)eCustomButtonPart.Caption] = mCaption;

					if(! bOnlyCaption)
					{
						result = String.Join(";", arParts);
					}
				}
				return result;
			}
			#endregion
		}

	}
	/// <summary>
	/// Encapsulates an IList of WebInstanceProp objects
	/// </summary>
	public class WebInstanceProps : SurveyObjectCollection
	{
		/// <summary>
		/// Instance whose rows this collection covers; -1 when built with the parameterless
		/// constructor.
		/// </summary>
		private decimal mInstanceID = -1;

		public WebInstanceProps(decimal inInstanceID) 
		{
			mInstanceID = inInstanceID;
		}

		public WebInstanceProps() 
		{
		}

		#region SurveyObjectCollection Methods

		protected override string GetTableName()
		{
			return sTableName;
		}

		/// <summary>
		/// Unlike AddNew, the object created here keeps InstanceID -1 until its columns are set.
		/// </summary>
		protected override SurveyObject CreateNewObject()
		{
			return new WebInstanceProp();
		}

		/// <summary>
		/// Filter text on the instance ID, e.g. instance 12 gives "InstanceID = 12"; the
		/// parameterless constructor yields "InstanceID = -1".
		/// </summary>
		protected override string GetSelectStatment()
		{
			return String.Format("InstanceID = {0}", mInstanceID);
		}
		#endregion


		#region Public functions
		public void Add ( WebInstanceProp inWebProp ) 
		{
      List.Add(inWebProp);
		}

		/// <summary>
		/// Stamps the collection's instance ID on the new item before adding it, so it matches the
		/// collection's filter.
		/// </summary>
		public WebInstanceProp AddNew()
    {
      WebInstanceProp  newWeb = new WebInstanceProp();
      newWeb.InstanceID = mInstanceID;

      Add(newWeb);

      return newWeb;
    }

		/// <summary>
		/// Rejects negative or past-end indices with IndexOutOfRangeException before touching the
		/// list; with Count 3 the valid indices are 0 to 2.
		/// </summary>
		public void Remove(int inIndex)
		{
			if(inIndex > Count-1 || inIndex < 0)
				throw new System.IndexOutOfRangeException("WebInstanceProp does not exist");
      List.RemoveAt(inIndex);
		}
		#endregion

		#region Public Properties
    public WebInstanceProp this[int index] 
    {
      get { return (WebInstanceProp)List[index]; }
    }

		#endregion

		private static string sTableName = "WebInstanceProps";
	}
}
