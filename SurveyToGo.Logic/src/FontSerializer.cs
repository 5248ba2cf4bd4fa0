/*
 * Holds a font's name, size, four style flags and unit as plain fields, and moves them between a
 * System.Drawing.Font, a semicolon-separated string and an HTML style fragment. SetFromFont or
 * SetFromString fill the fields; ConvertToString, ConvertToFont, GetStyle and ToUIString read them
 * back. A null font, or a null or empty string, falls back to parsing kDefaultFont.
 */
using System;
using System.Drawing;
using System.Globalization;
namespace SurveyToGo.Logic
{
	public class FontSerializer
	{
		/// <summary>
		/// Each value is the position of that part in the serialized string. SetFromString uses
		/// them as array indexes, so their order must match the order in which ConvertToString
		/// writes the parts.
		/// </summary>
		private enum eFontSerializerFields
		{
			Name,
			Size,
			Bold,
			Italic,
			Strikeout,
			Underline,
			Unit
		}
		
		private const char kSeperator = ';';
		public const string kDefaultFont = "Verdana;10;False;False;False;False;3";
		
		#region Internal Data Members

		// Font name
		string						mName;

		// Font size
		float						mSize;
		
		// Bold
		bool						mBold;
		
		// Italic
		bool						mItalic;
		
		// Strikeout
		bool						mStrikeout;
		
		// Underline
		bool						mUnderline;
		
		// Unit
		int							mUnit;

		#endregion
		
		#region Constructors and Destructors

		public FontSerializer()
		{
				
		}
		#endregion

		#region Public properties

		// Font name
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

		// Font size
		public float Size
		{
			get
			{
				return mSize;
			}
			set
			{
				mSize = value;
			}
		}

		// Bold
		public bool Bold
		{
			get
			{
				return mBold;
			}
			set
			{
				mBold = value;
			}
		}

		// Italic
		public bool Italic
		{
			get
			{
				return mItalic;
			}
			set
			{
				mItalic = value;
			}
		}

		// Strikeout
		public bool Strikeout
		{
			get
			{
				return mStrikeout;
			}
			set
			{
				mStrikeout = value;
			}
		}

		// Underline
		public bool Underline
		{
			get
			{
				return mUnderline;
			}
			set
			{
				mUnderline = value;
			}
		}

		// Unit
		public int Unit
		{
			get
			{
				return mUnit;
			}
			set
			{
				mUnit = value;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Sets the fields from a font.
		/// </summary>
		public void SetFromFont(Font inFont)
		{
			if(inFont!=null)
			{
				Name=inFont.Name;
				Size=inFont.Size;
				Bold=inFont.Bold;
				Italic=inFont.Italic;
				Strikeout=inFont.Strikeout;
				Underline=inFont.Underline;
				// The GraphicsUnit enum is kept as its int value; ConvertToFont casts it back.
				Unit= (int) inFont.Unit;
			}
			else
			{
				SetFromString(kDefaultFont);
			}
		}


		/// <summary>
		/// Converts to a string representation.
		/// </summary>
		public string ConvertToString()
		{
			// Size and the flags use current-culture ToString; SetFromString takes either decimal
			// separator, so the text is read back under any culture.
			string		cRetVal = string.Empty;

			cRetVal += Name + kSeperator;
			cRetVal += Size.ToString() + kSeperator;
			cRetVal += Bold.ToString() + kSeperator;
			cRetVal += Italic.ToString() + kSeperator;
			cRetVal += Strikeout.ToString() + kSeperator;
			cRetVal += Underline.ToString() + kSeperator;
			cRetVal += Unit.ToString();
			
			return cRetVal;
		}

		/// <summary>
		/// Converts from a string representation.
		/// </summary>
		public void SetFromString(string inString)
		{
				if(inString!=null && inString.Length>0)
				{
                    string[] cSplits = inString.Split(kSeperator);
					// With fewer than seven parts, every field keeps its old value and nothing is
					// thrown. Any parts after the seventh are ignored.
					if(cSplits.Length>=7)
					{
						Name = cSplits[(int) eFontSerializerFields.Name];
						// The comma swap lets text written under a comma-decimal culture parse,
						// e.g. "10,5" becomes "10.5", which reads as 10.5 under the invariant
						// culture.
						Size = float.Parse(cSplits[(int) eFontSerializerFields.Size].Replace(',', '.'), CultureInfo.InvariantCulture);
						// bool.Parse takes the "True"/"False" text that bool.ToString writes. Any
						// other text throws FormatException out of this method, after the name and
						// size have already been set.
						Bold = bool.Parse(cSplits[(int) eFontSerializerFields.Bold]);
						Italic = bool.Parse(cSplits[(int) eFontSerializerFields.Italic]);
						Strikeout = bool.Parse(cSplits[(int) eFontSerializerFields.Strikeout]);
						Underline = bool.Parse(cSplits[(int) eFontSerializerFields.Underline]);
						Unit = int.Parse(cSplits[(int) eFontSerializerFields.Unit]);
					}
				}
				else
				{// use default!
					// This recursion stops at one level because kDefaultFont is non-empty.
					SetFromString(kDefaultFont);
				}
		}

		public Font ConvertToFont()
		{
			FontStyle	cStyle = GetFontStyle();
			// The Font constructor throws if Name or Size is not usable, for example when nothing
			// has been loaded yet and Size is still 0.
			return new Font( Name, Size, cStyle, (GraphicsUnit) Unit);
		}

		private FontStyle GetFontStyle()
		{
			FontStyle	cRetVal = FontStyle.Regular;
			
			if(Bold)
				cRetVal |= FontStyle.Bold;

			if(Italic)
				cRetVal |= FontStyle.Italic;

			if(Underline)
				cRetVal |= FontStyle.Underline;

			if(Strikeout)
				cRetVal |= FontStyle.Strikeout;

			return cRetVal;
		}
		
		/// <summary>
		/// Get html style
		/// </summary>
		/// <returns></returns>
		public string GetStyle()
		{
			string cStyle = string.Empty;
			
			string cFont = "font-family: " + this.Name + ";";
			// Size is formatted with the current culture here.
			string cFontSize = "font-size: " + this.Size + "pt;";
			string cFontStyle = string.Empty;
			string cFontStyle2 = string.Empty;
			string cDecoration = string.Empty;
			if (this.Bold) 
			{
				// The bold and italic parts carry a trailing semicolon; when both are set they
				// end up as "font-style: italic;font-weight: bold;".
				cFontStyle = "font-weight: bold;";
			}
			if (this.Italic) 
			{
				cFontStyle2 = "font-style: italic;";
			}
			if (this.Underline) 
			{
				// The padding spaces let both words sit side by side, e.g. "text-decoration:
				// underline  line-through ;".
				cDecoration = " underline ";
			}
			if (this.Strikeout) 
			{
				cDecoration += " line-through ";
			}
			if (cDecoration != string.Empty) 
			{
				cDecoration = "text-decoration: " + cDecoration + ";";
			}
			// The parts are joined in the order decoration, family, size, italic, bold.
			cStyle = cDecoration + cFont + cFontSize + cFontStyle2 + cFontStyle;
			return cStyle;
		}
		
		public string ToUIString()
		{
			// FontStyle's ToString gives the flag names, e.g. "Verdana, 10, Bold, Italic", or
			// "Regular" when no flag is set.
			return Name + ", " + Size + ", " + GetFontStyle();
		}

		#endregion
	}
}
