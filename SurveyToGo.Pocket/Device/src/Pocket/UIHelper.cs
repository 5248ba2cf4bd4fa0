/*
 * Static helpers for the survey UI. They format byte counts as readable sizes, set a
 * DateTimePicker's format from a question's date/time settings, and apply colors and fonts to
 * controls for questions, answers, topics and instructions, on either the PC or the PDA font
 * libraries. They also turn plain text into HTML by encoding special characters and turning line
 * breaks into break tags. The text-style methods swallow every exception, and each finishes by
 * turning off mnemonic handling on the control.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using System.Windows.Forms;

namespace SurveyToGo.Pocket
{
    public static class UIHelper
    {
        /// <summary>
        /// Binary multiples: each unit is 1024 times the one below it.
        /// </summary>
        private const long kTerra = 1024L * 1024L * 1024L * 1024L;
        private const long kGiga = 1024L * 1024L * 1024L;
        private const long kMega = 1024L * 1024L;
        private const long kKilo = 1024L;


        /// <summary>
        /// Comparisons are strictly greater-than, so a value exactly at a boundary stays in the
        /// smaller unit. For example, 1024 gives "1024 B", 1536 gives 1536 / 1024 = "1.50 KB", and
        /// 1048576 gives "1024.00 KB". The decimal separator follows the current culture.
        /// </summary>
        static public String GetFileSizeString(long inSize)
        {
            String lStr = String.Empty;
            if (inSize > kTerra)
            {// Terra          
                lStr = String.Format("{0:F2} TB", (inSize / (float)(kTerra)));
            }
            else if (inSize > kGiga)
            {// Giga              
                lStr = String.Format("{0:F2} GB", (inSize / (float)(kGiga)));
            }
            else if (inSize > kMega)
            {//Mega                 
                lStr = String.Format("{0:F2} MB", (inSize / (float)(kMega)));
            }
            else if (inSize > kKilo)
            {//kilo              
                lStr = String.Format("{0:F2} KB", ((float)inSize / (float)kKilo));
            }
            else
            {//bytes                  
                // Values of 1024 or less, including zero and negatives, are printed as whole
                // bytes, for example "0 B".
                lStr = String.Format("{0} B", inSize);
            }
            return lStr;
        }



        #region PDA stuff



        /// <summary>
        /// Only the three listed formats change the picker. Any other value leaves its format as it
        /// was.
        /// </summary>
        public static void SetCalendarFormat(System.Windows.Forms.DateTimePicker ioPicker, SurveyToGo.Logic.Question inQuestion)
        {
            switch (inQuestion.DateTimeFormat)
            {
                case SurveyToGo.Logic.eDateTimeFormat.Date: {
                    ioPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
                    break;
                }
                case SurveyToGo.Logic.eDateTimeFormat.Time: {
                    ioPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    // A time span always uses a 24-hour "HH:mm" pattern whatever the culture, so a
                    // value such as 13:05 is not shown with an AM/PM suffix.
                    if (inQuestion.TreatAsTimeSpan == true)
                    {
                        if (inQuestion.NoSeconds == true)
                        {
                            ioPicker.CustomFormat = "HH:mm";
                        }
                        else
                        {
                            ioPicker.CustomFormat = "HH:mm:ss";
                        }
                    }
                    else
                    {
                        if (inQuestion.NoSeconds == true)
                        {
                            // A time of day follows the current culture's short pattern (no
                            // seconds) or long pattern.
                            ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                        }
                        else
                        {
                            ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                        }

                    }
                    // Time-only pickers get spin buttons instead of a drop-down calendar.
                    ioPicker.ShowUpDown = true;
                    break;
                }
                case SurveyToGo.Logic.eDateTimeFormat.DateTime: {
                    ioPicker.Format = DateTimePickerFormat.Custom;
                    ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    break;
                }
            }

        }
        /// <summary>
        /// PC questions fall back to the instance's default question color. When there are no
        /// props, Color.Empty makes SetTextProps use black.
        /// </summary>
        public static void SetTextPropsPC(SurveyToGo.Logic.PCInstanceProp inProps, SurveyToGo.Logic.Question inQuestion, System.Windows.Forms.Control inControl)
        {
            Color lBackup = Color.Empty;
            if (inProps != null)
            {
                lBackup = (Color )inProps.Colors.DefaultQuestionColor;
            }
            SetTextProps(lBackup, inQuestion, inControl, false);
        }

        /// <summary>
        /// The PDA path has no default color, so the text is black unless the question sets its own
        /// color.
        /// </summary>
        public static void SetTextPropsPDA( SurveyToGo.Logic.Question inQuestion, System.Windows.Forms.Control inControl)
        {
            SetTextProps(Color.Empty, inQuestion, inControl, true);
        }

       
        //must be called for each change or the mnemonic may not be visible, unless we're protecting against it
        private static void SetNoMnemonic(Control inControl)
        {
            // Turning off mnemonics makes an "&" in the text show literally instead of underlining
            // the next character. Only buttons and labels have this setting; other controls pass
            // through unchanged.
            try
            {
                //even if the base ones stop using the mnemonic char, we need to turn it off
                if (inControl is ButtonBase)
                {
                    (inControl as ButtonBase).UseMnemonic = false;
                }
                if (inControl is Label)
                {
                    (inControl as Label).UseMnemonic = false;
                }
            }
            catch
            {
                //ok eat
            }
        }
        /// <summary>
        /// Color precedence is the question's own color (any value other than -1), then
        /// inDefaultColor unless it is Color.Empty, then black. ForeColor is set before the font,
        /// so an exception while picking the font leaves the new color in place.
        /// </summary>
        private static void SetTextProps(Color inDefaultColor, SurveyToGo.Logic.Question inQuestion, System.Windows.Forms.Control inControl, bool inISPDA)
        {
            try //just in case we click before we're doen in some instances
            {
                FontLib lLib = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCQuestionFonts;
                Color lBackup = Color.Black;
                if (inQuestion.DisplayColor != -1)
                {
                    lBackup = Color.FromArgb(inQuestion.DisplayColor);
                }
                else if (inDefaultColor != Color.Empty)
                {
                    lBackup = inDefaultColor;
                }
                if (inControl != null)
                {
                    inControl.ForeColor = lBackup;

                    if (lLib.HasDefaultFont == true)
                    {
                        // Bold is on unless the question sets NoUseBold.
                        inControl.Font = lLib.GetDefaultFont(inQuestion.NoUseBold == false, inQuestion.UseItalic, inQuestion.UseUnderline);
                    }
                    else
                    {
                        // When the library has no default font, the question's font style picks
                        // one of the fixed fonts. A style not listed below leaves the control's
                        // font unchanged.
                        switch (inQuestion.QuestionFontStyle)
                        {
                            case eQuestionFontStyle.BoldItalic:
                                {
                                    inControl.Font = lLib.Tahoma975BoldItalic;
                                    break;
                                }
                            case eQuestionFontStyle.BoldItalicUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975BoldItalicUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.BoldUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975BoldUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.Bold:
                                {
                                    inControl.Font = lLib.Tahoma975Bold;
                                    break;
                                }
                            case eQuestionFontStyle.Italic:
                                {
                                    inControl.Font = lLib.Tahoma975Italic;
                                    break;
                                }
                            case eQuestionFontStyle.ItalicUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975ItalicUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.Regular:
                                {
                                    inControl.Font = lLib.Tahoma975Regular;
                                    break;
                                }
                            case eQuestionFontStyle.Underline:
                                {
                                    inControl.Font = lLib.Tahoma975Underline;
                                    break;
                                }
                        }
                    }
                    SetNoMnemonic(inControl);
                }
            }
            catch { }
        }
        /// <summary>
        /// Answers use the instance's default answer color on PC. The final false selects the
        /// answer fonts instead of the topic fonts.
        /// </summary>
        public static void SetTextPropsPC(SurveyToGo.Logic.PCInstanceProp inProps, SurveyToGo.Logic.Answer inAnswer, System.Windows.Forms.Control inControl)
        {
            Color lBackup = Color.Empty;
            if (inProps != null)
            {
                lBackup = (Color) inProps.Colors.DefaultAnswerColor;
            }
            SetTextProps(lBackup, inAnswer, inControl, false, false);
        }

        public static void SetTextPropsPDA(SurveyToGo.Logic.Answer inAnswer, System.Windows.Forms.Control inControl)
        {
            SetTextProps(Color.Empty, inAnswer, inControl, true, false);
        }

        /// <summary>
        /// Items that do not report IsAnswer are cast to Topic. An item that is neither makes the
        /// cast throw here, outside the swallowing try blocks.
        /// </summary>
        public static void SetTextPropsPCForI(SurveyToGo.Logic.PCInstanceProp inProps, SurveyToGo.Logic.IAnswer inAnswer, System.Windows.Forms.Control inControl)
        {
            if (inAnswer.IsAnswer)
            {
                SetTextPropsPC(inProps, (SurveyToGo.Logic.Answer)inAnswer, inControl);
                return;
            }
            SetTextPropsPC(inProps, (SurveyToGo.Logic.Topic)inAnswer, inControl);
        }

        /// <summary>
        /// Topics use the instance's default topic color and the topic font libraries.
        /// </summary>
        public static void SetTextPropsPC(SurveyToGo.Logic.PCInstanceProp inProps, SurveyToGo.Logic.Topic inTopic, System.Windows.Forms.Control inControl)
        {
            Color lBackup = Color.Empty;
            if (inProps != null)
            {
                lBackup =  (Color)inProps.Colors.DefaultTopicColor;
            }
            SetTextProps(lBackup, inTopic, inControl, false, true);
        }

        public static void SetTextPropsPDA(SurveyToGo.Logic.Topic inTopic, System.Windows.Forms.Control inControl)
        {
            SetTextProps(Color.Empty, inTopic, inControl, true, true);
        }

       

        private static void SetTextProps(Color inDefaultColor, SurveyToGo.Logic.IAnswer inAnswer, System.Windows.Forms.Control inControl, bool inISPDA, bool inIsTopic)
        {
            try //just in case we click before we're doen in some instances
            {
                // Picks one of four libraries: PDA or PC, each with a topic or an answer variant.
                FontLib lLib = inISPDA ? inIsTopic ? FontLib.PDATopicFonts : FontLib.PDAAnswerFonts : inIsTopic ? FontLib.PCTopicFonts : FontLib.PCAnswerFonts;

                // Same color precedence as the question overload: the item's color unless it is
                // -1, then the default, then black.
                Color lBackup = Color.Black;
                if (inAnswer.DisplayColor != -1)
                {
                    lBackup = Color.FromArgb(inAnswer.DisplayColor);
                }
                else if (inDefaultColor != Color.Empty)
                {
                    lBackup = inDefaultColor;
                }
                if (inControl != null)
                {
                    inControl.ForeColor = lBackup;

                    if (lLib.HasDefaultFont == true)
                    {
                        inControl.Font = lLib.GetDefaultFont(inAnswer.UseBold, inAnswer.UseItalic, inAnswer.UseUnderline);
                    }
                    else
                    {
                        // Packs the three flags into a number from 0 to 7: bold 4, italic 2,
                        // underline 1. For example, bold with underline gives 4 + 0 + 1 = 5, which
                        // selects Tahoma9BoldUnderline.
                        int lVal = (inAnswer.UseBold ? 4 : 0) + (inAnswer.UseItalic ? 2 : 0) + (inAnswer.UseUnderline ? 1 : 0);
                        switch (lVal)
                        {
                            case 0: {
                                inControl.Font =
                                lLib.Tahoma9Regular;
                                break;
                            }
                            case 1: {
                                inControl.Font = lLib.Tahoma9Underline;
                                break;
                            }
                            case 2: {
                                inControl.Font = lLib.Tahoma9Italic;
                                break;
                            }
                            case 3: {
                                inControl.Font = lLib.Tahoma9ItalicUnderline;
                                break;
                            }
                            case 4: {
                                inControl.Font = lLib.Tahoma9Bold;
                                break;
                            }
                            case 5: {
                                inControl.Font = lLib.Tahoma9BoldUnderline;
                                break;
                            }
                            case 6: {
                                inControl.Font = lLib.Tahoma9BoldItalic;
                                break;
                            }
                            case 7: {
                                inControl.Font = lLib.Tahoma9BoldItalicUnderline;
                                break;
                            }
                        }
                    }
                    SetNoMnemonic(inControl);
                }
            }
            catch { }
        }

        /// <summary>
        /// Instruction text defaults to blue, not black, and takes no fallback color from the
        /// caller. PDA instructions reuse the PDA question fonts, while PC instructions use their
        /// own library.
        /// </summary>
        public static void SetInstructionTextProps(SurveyToGo.Logic.Question inQuestion, System.Windows.Forms.Control inControl, bool inISPDA)
        {
            try //just in case we click before we're doen in some instances
            {
                FontLib lLib = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCInstructionFonts;
                Color lBackup = Color.Blue;
                if (inQuestion.InstructionsColor != -1)
                {
                    lBackup = Color.FromArgb(inQuestion.InstructionsColor);
                }
               
                if (inControl != null)
                {
                    inControl.ForeColor = lBackup;

                    if (lLib.HasDefaultFont == true)
                    {
                        inControl.Font = lLib.GetDefaultFont(inQuestion.InstructionUseBold, inQuestion.InstructionUseItalic, inQuestion.InstructionUseUnderline);
                    }
                    else
                    {
                        // Uses the instruction font style, which is separate from the question
                        // text's style. Unlisted styles leave the font unchanged.
                        switch (inQuestion.QuestionInstructionFontStyle)
                        {
                            case eQuestionFontStyle.BoldItalic:
                                {
                                    inControl.Font = lLib.Tahoma975BoldItalic;
                                    break;
                                }
                            case eQuestionFontStyle.BoldItalicUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975BoldItalicUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.BoldUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975BoldUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.Bold:
                                {
                                    inControl.Font = lLib.Tahoma975Bold;
                                    break;
                                }
                            case eQuestionFontStyle.Italic:
                                {
                                    inControl.Font = lLib.Tahoma975Italic;
                                    break;
                                }
                            case eQuestionFontStyle.ItalicUnderline:
                                {
                                    inControl.Font = lLib.Tahoma975ItalicUnderline;
                                    break;
                                }
                            case eQuestionFontStyle.Regular:
                                {
                                    inControl.Font = lLib.Tahoma975Regular;
                                    break;
                                }
                            case eQuestionFontStyle.Underline:
                                {
                                    inControl.Font = lLib.Tahoma975Underline;
                                    break;
                                }
                        }
                    }
                    SetNoMnemonic(inControl);
                }
            }
            catch { }
        }
        #endregion //PDA stuff

        public static string MyMakeHTML(String s)
        {
            // Null or empty input is returned as it is.
            string lReturn = s;
            
            if(!string.IsNullOrEmpty(s))
            {
                // first, replace extention \t by spaces 
                s = s.Replace("\t", "   ");
                
                // only &, <, >, " and some extended characters are encoded
                lReturn = MyHtmlEncode(s);
                
                // replace return and line feed with line break </br>
                lReturn = lReturn.Replace("\r\n", "</br>");
                // "\r\n" is replaced first so a Windows line ending becomes one break rather than
                // two. A lone "\r" is left in the text.
                lReturn = lReturn.Replace("\n", "</br>");
            }



            return lReturn;
        }

        // The standard .Net HtmlEncoder causes trouble with characters such as &, < and > in survey names,
        // so we use our own HTML encoder
        #region HTML Encoder Code

        //
        // Summary:
        //     Encodes a string so that it can be displayed in a browser.
        //
        // Parameters:
        //   s:
        //     A string to be encoded.
        //
        // Returns:
        //     The encoded text.
        public static string MyHtmlEncode(string s)
        {
            // Encodes ", &, < and > as named entities, and U+00A0 to U+00FF as decimal references.
            // Everything else, including the apostrophe and characters above U+00FF, is copied
            // unchanged. For example, "a<b é" becomes "a&lt;b &#233;". If nothing needs encoding,
            // the same string instance is returned.
            if (s == null)
            {
                // Null in gives null out.
                return null;
            }

            int lIndex = IndexOfHtmlEncodingChars(s, 0);
            if (lIndex == -1)
            {
                // Nothing to encode, so no new string is built.
                return s;
            }

            // The extra capacity covers the first expansions. The builder grows as needed if more
            // entities are added.
            StringBuilder lBuilder = new StringBuilder(s.Length + 5);
            int lLength = s.Length;
            int lPos = 0;
            do
            {
                // Copies the unchanged run between the previous encoded character and this one.
                // For "x&y" this appends "x" before "&amp;".
                if (lIndex > lPos)
                {
                    lBuilder.Append(s, lPos, lIndex - lPos);
                }

                char c = s[lIndex];
                // Everything IndexOfHtmlEncodingChars returns at or below '>' is one of the four
                // special characters. Everything above it is in the U+00A0 to U+00FF range and
                // gets a numeric reference.
                if (c <= '>')
                {
                    if (c != '"')
                    {
                        switch (c)
                        {
                            case '<':
                                {
                                    lBuilder.Append("&lt;");
                                    break;
                                }
                            case '>':
                                {
                                    lBuilder.Append("&gt;");
                                    break;
                                }
                            case '&':
                                {
                                    lBuilder.Append("&amp;");
                                    break;
                                }
                            default:
                                {
                                    lBuilder.Append(c);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        lBuilder.Append("&quot;");
                    }
                }
                else
                {
                    lBuilder.Append("&#");
                    // Invariant formatting keeps the number free of culture-specific digits. For
                    // example, U+00A0 becomes "&#160;".
                    lBuilder.Append(((int)c).ToString(NumberFormatInfo.InvariantInfo));
                    lBuilder.Append(';');
                }

                // Moves past the encoded character. If it was the last one, the loop stops and the
                // tail append below adds nothing.
                lPos = lIndex + 1;
                if (lPos >= lLength)
                {
                    break;
                }

                lIndex = IndexOfHtmlEncodingChars(s, lPos);
            }
            while (lIndex != -1);
            // Appends the unchanged text after the last encoded character. For "x&y" this is "y",
            // giving "x&amp;y".
            lBuilder.Append(s, lPos, lLength - lPos);
            return lBuilder.ToString();
        }


        // Returns the index of the first character from startPos on that must be encoded, or -1



        private static int IndexOfHtmlEncodingChars(string s, int startPos)
        {
            // A start position at or past the end returns -1 immediately.
            for (int lIndex = startPos; lIndex < s.Length; lIndex++)
            {
                char c = s[lIndex];
                // Among the ASCII characters, only ", &, < and > count. The apostrophe and all
                // other characters up to '>' are left alone.
                if (c <= '>')
                {
                    if (c == '"' || c == '&' || c == '<' || c == '>')
                    {
                        return lIndex;
                    }
                }
                else if (c >= '\u00a0' && c < '\u0100')
                {
                    return lIndex;
                }
            }

            return -1;
        }
        #endregion
    }
}
