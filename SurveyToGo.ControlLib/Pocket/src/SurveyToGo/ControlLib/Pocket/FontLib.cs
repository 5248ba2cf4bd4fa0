using System;
using System.Collections.Generic;
using System.Drawing;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// One set of the fonts used by the question screens, at a size factor. Each screen part
	/// (general, question, instruction, answer, topic) has its own set for the PC and for the PDA
	/// rendering; the PC sets follow the chosen font size, the PDA sets stay at their base size.
	/// Fonts are created on first use and kept until the factor changes.
	/// </summary>
	public class FontLib
	{
		public enum eFontSize
		{
			normal,
			size125,
			size150,
			size175
		}

		public static readonly FontLib PCGeneralFonts = new FontLib();
		public static readonly FontLib PCQuestionFonts = new FontLib();
		public static readonly FontLib PCInstructionFonts = new FontLib();
		public static readonly FontLib PCAnswerFonts = new FontLib();
		public static readonly FontLib PCTopicFonts = new FontLib();
		public static readonly FontLib PDAGeneralFonts = new FontLib();
		public static readonly FontLib PDAQuestionFonts = new FontLib();
		public static readonly FontLib PDAAnswerFonts = new FontLib();
		public static readonly FontLib PDATopicFonts = new FontLib();

		private const string kTahoma = "Tahoma";
		private const string kArial = "Arial";

		private float mFontFactor = 1F;
		private float mPanelFactor = 1F;
		private Font mDefaultFont;
		private Dictionary<string, Font> mFonts = new Dictionary<string, Font>();
		private Dictionary<FontStyle, Font> mDefaultFonts = new Dictionary<FontStyle, Font>();

		/// <summary>
		/// Size of these fonts against the base size: 1.25 for eFontSize.size125.
		/// </summary>
		public float FontFactor
		{
			get { return mFontFactor; }
		}

		/// <summary>
		/// Factor for panel heights; it follows the font factor up to the cap given to
		/// RecalcFontFactor.
		/// </summary>
		public float PanelFactor
		{
			get { return mPanelFactor; }
		}

		/// <summary>
		/// Zoom for rich text shown next to these fonts.
		/// </summary>
		public float RTFFactor
		{
			get { return mFontFactor; }
		}

		public int ScaleByFont(int inValue)
		{
			return (int)(inValue * mFontFactor);
		}

		public int ScaleByPanel(int inValue)
		{
			return (int)(inValue * mPanelFactor);
		}

		public void SetFontSize(eFontSize inSize)
		{
			SetFactors(FactorOf(inSize), FactorOf(inSize));
		}

		/// <summary>
		/// Rescales the set so that a font now of inCurrentSize points becomes inNewSize points.
		/// For example 12 against the current 9.75 at factor 1 gives a factor of about 1.23.
		/// </summary>
		public void RecalcFontFactor(float inNewSize, float inCurrentSize)
		{
			float factor = mFontFactor * inNewSize / inCurrentSize;
			SetFactors(factor, factor);
		}

		/// <summary>
		/// As above, with the panel factor capped at inMaxPanelSize.
		/// </summary>
		public void RecalcFontFactor(float inNewSize, float inCurrentSize, eFontSize inMaxPanelSize)
		{
			float factor = mFontFactor * inNewSize / inCurrentSize;
			SetFactors(factor, Math.Min(factor, FactorOf(inMaxPanelSize)));
		}

		/// <summary>
		/// A custom font that replaces the Tahoma table for this set; null goes back to the table.
		/// </summary>
		public void SetDefaultFont(Font inFont)
		{
			mDefaultFont = inFont;
			mDefaultFonts.Clear();
		}

		public bool HasDefaultFont
		{
			get { return mDefaultFont != null; }
		}

		public Font GetDefaultFont(bool inBold, bool inItalic, bool inUnderline)
		{
			FontStyle style = (inBold ? FontStyle.Bold : FontStyle.Regular) |
				(inItalic ? FontStyle.Italic : FontStyle.Regular) |
				(inUnderline ? FontStyle.Underline : FontStyle.Regular);
			Font font;
			if (!mDefaultFonts.TryGetValue(style, out font))
			{
				font = new Font(mDefaultFont.FontFamily, mDefaultFont.Size, style);
				mDefaultFonts[style] = font;
			}
			return font;
		}

		public Font Tahoma7Regular { get { return GetFont(kTahoma, 7F, FontStyle.Regular); } }
		public Font Tahoma7BoldUnderLine { get { return GetFont(kTahoma, 7F, FontStyle.Bold | FontStyle.Underline); } }
		public Font Tahoma9Regular { get { return GetFont(kTahoma, 9F, FontStyle.Regular); } }
		public Font Tahoma9Underline { get { return GetFont(kTahoma, 9F, FontStyle.Underline); } }
		public Font Tahoma9Italic { get { return GetFont(kTahoma, 9F, FontStyle.Italic); } }
		public Font Tahoma9ItalicUnderline { get { return GetFont(kTahoma, 9F, FontStyle.Italic | FontStyle.Underline); } }
		public Font Tahoma9Bold { get { return GetFont(kTahoma, 9F, FontStyle.Bold); } }
		public Font Tahoma9BoldUnderline { get { return GetFont(kTahoma, 9F, FontStyle.Bold | FontStyle.Underline); } }
		public Font Tahoma9BoldItalic { get { return GetFont(kTahoma, 9F, FontStyle.Bold | FontStyle.Italic); } }
		public Font Tahoma9BoldItalicUnderline { get { return GetFont(kTahoma, 9F, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline); } }
		public Font Tahoma925UnderLine { get { return GetFont(kTahoma, 9.25F, FontStyle.Underline); } }
		public Font Tahoma975Regular { get { return GetFont(kTahoma, 9.75F, FontStyle.Regular); } }
		public Font Tahoma975Underline { get { return GetFont(kTahoma, 9.75F, FontStyle.Underline); } }
		public Font Tahoma975Italic { get { return GetFont(kTahoma, 9.75F, FontStyle.Italic); } }
		public Font Tahoma975ItalicUnderline { get { return GetFont(kTahoma, 9.75F, FontStyle.Italic | FontStyle.Underline); } }
		public Font Tahoma975Bold { get { return GetFont(kTahoma, 9.75F, FontStyle.Bold); } }
		public Font Tahoma975BoldUnderline { get { return GetFont(kTahoma, 9.75F, FontStyle.Bold | FontStyle.Underline); } }
		public Font Tahoma975BoldItalic { get { return GetFont(kTahoma, 9.75F, FontStyle.Bold | FontStyle.Italic); } }
		public Font Tahoma975BoldItalicUnderline { get { return GetFont(kTahoma, 9.75F, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline); } }
		public Font Arial75Regular { get { return GetFont(kArial, 7.5F, FontStyle.Regular); } }
		public Font Arial8Regular { get { return GetFont(kArial, 8F, FontStyle.Regular); } }
		public Font Arial85Regular { get { return GetFont(kArial, 8.5F, FontStyle.Regular); } }
		public Font Arial12Bold { get { return GetFont(kArial, 12F, FontStyle.Bold); } }
		public Font Arial16Bold { get { return GetFont(kArial, 16F, FontStyle.Bold); } }
		public Font Arial18Bold { get { return GetFont(kArial, 18F, FontStyle.Bold); } }
		public Font Arial22Bold { get { return GetFont(kArial, 22F, FontStyle.Bold); } }

		private Font GetFont(string inFamily, float inBaseSize, FontStyle inStyle)
		{
			string key = inFamily + "|" + inBaseSize + "|" + (int)inStyle;
			Font font;
			if (!mFonts.TryGetValue(key, out font))
			{
				font = new Font(inFamily, inBaseSize * mFontFactor, inStyle);
				mFonts[key] = font;
			}
			return font;
		}

		/// <summary>
		/// Fonts already handed out stay with their controls; new requests get the new size.
		/// </summary>
		private void SetFactors(float inFontFactor, float inPanelFactor)
		{
			if (inFontFactor != mFontFactor)
			{
				mFonts.Clear();
			}
			mFontFactor = inFontFactor;
			mPanelFactor = inPanelFactor;
		}

		private static float FactorOf(eFontSize inSize)
		{
			switch (inSize)
			{
				case eFontSize.size125: return 1.25F;
				case eFontSize.size150: return 1.5F;
				case eFontSize.size175: return 1.75F;
				default: return 1F;
			}
		}
	}
}
