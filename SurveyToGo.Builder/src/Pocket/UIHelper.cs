/*
 * Formats values and styles WinForms controls for survey display. GetFileSizeString shows a byte
 * count in binary units, and SetCalendarFormat sets up a DateTimePicker from a question's date and
 * time settings. The text-property setters for questions, answers, topics and instructions share
 * the same steps. They choose a font library by target (PC or PDA) and kind, work out the fore
 * color, and apply either the library's default font or one of its fixed Tahoma fonts. Then they
 * turn off mnemonics. Any exception in these steps is swallowed, so a control can be left partly
 * styled. MyMakeHTML and MyHtmlEncode turn plain text into HTML-escaped text;
 * IndexOfHtmlEncodingChars finds each character that needs encoding.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SurveyToGo.Logic;
using System.Globalization;
using System.Text;
using SurveyToGo.ControlLib.Pocket;
using formSizeOptions = SurveyToGo.ControlLib.Pocket.gfAppDlg.FormSizeOptions;
using SurveyToGo.SurveyProperties;

namespace SurveyToGo.Pocket
{
    public static class UIHelper
    {
        /// <summary>
        /// These are binary units: each constant is 1024 times the next smaller one (2^40, 2^30,
        /// 2^20 and 2^10 bytes).
        /// </summary>
        const long kTerra = 1099511627776;
        const long kGiga = 1073741824;
        const long kMega = 1048576;
        const long kKilo = 1024;

        /// <summary>
        /// The comparisons are strict, so a value exactly on a boundary uses the smaller unit. For
        /// example, 1024 gives "1024 B", while 1536 gives 1536 / 1024 = 1.5, shown as "1.50 KB".
        /// Zero and negative sizes fall through to the byte branch.
        /// </summary>
        public static string GetFileSizeString(long inSize)
        {
            string theSize = string.Empty;

            if (inSize > kTerra)
            {
                // Dividing by a float keeps the fraction; integer division would drop it before
                // the two-decimal formatting.
                theSize = string.Format("{0:F2} TB", inSize / (float)kTerra);
            }
            else
                if (inSize > kGiga)
                {
                    theSize = string.Format("{0:F2} GB", inSize / (float)kGiga);
                }
                else
                    if (inSize > kMega)
                    {
                        theSize = string.Format("{0:F2} MB", inSize / (float)kMega);
                    }
                    else
                        if (inSize > kKilo)
                        {
                            theSize = string.Format("{0:F2} KB", inSize / (float)kKilo);
                        }
                        else
                        {
                            theSize = string.Format("{0} B", inSize);
                        }

            return theSize;
        }

        /// <summary>
        /// sets the datetimepicker to either shor, long, or custom time.
        /// </summary>
        public static void SetCalendarFormat(DateTimePicker ioPicker, Question inQuestion)
        {
            // Enum values not listed here leave the picker's format unchanged. ShowUpDown is only
            // ever set to true here, never back to false.
            switch (inQuestion.DateTimeFormat)
            {
                case eDateTimeFormat.ShortMonthDayYear:
                    ioPicker.Format = DateTimePickerFormat.Short;
                    break;
                case eDateTimeFormat.ShortYearMonthDay:
                    // This branch shows a time with an up-down spinner. A question treated as a
                    // time span gets fixed 24-hour patterns whatever the culture; any other
                    // question gets the current culture's short time pattern (no seconds) or long
                    // time pattern.
                    ioPicker.Format = DateTimePickerFormat.Custom;
                    if (inQuestion.TreatAsTimeSpan)
                    {
                        if (inQuestion.NoSeconds)
                        {
                            ioPicker.CustomFormat = "HH:mm";
                        }
                        else
                        {
                            ioPicker.CustomFormat = "HH:mm:ss";
                        }
                    }
                    else
                    if (inQuestion.NoSeconds)
                    {
                        ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                    }
                    else
                    {
                        ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    }
                    ioPicker.ShowUpDown = true;
                    break;
                case eDateTimeFormat.LongMonthDayYear:
                    ioPicker.Format = DateTimePickerFormat.Long;
                    break;
            }

        }

        /// <summary>
        /// sets the proper instructions text properties PC
        /// </summary>
        public static void SetTextPropsPC(PCInstanceProp inProps, Question inQuestion, Control inControl)
        {
            Color defColor = Color.Empty;
            // With no instance properties the default stays Color.Empty, which SetTextProps treats
            // as having no default, so it falls back to black.
            if (inProps != null)
            {
                defColor = (Color)inProps.Colors.DefaultQuestionColor;
            }
            SetTextProps(defColor, inQuestion, inControl, false);
        }

        /// <summary>
        /// sets the proper instructions text properties PDA
        /// </summary>
        public static void SetTextPropsPDA(Question inQuestion, Control inControl)
        {
            SetTextProps(Color.Empty, inQuestion, inControl, true);
        }

        /// <summary>
        /// Turning off UseMnemonic makes an '&amp;' in survey text show as a literal character
        /// instead of marking an access key. Control types other than buttons and labels are left
        /// alone.
        /// </summary>
        static private void SetNoMnemonic(Control inControl)
        {
            try
            {
                if (inControl is ButtonBase)
                {
                    ((ButtonBase)inControl).UseMnemonic = false;
                }
                if (inControl is Label)
                {
                    ((Label)inControl).UseMnemonic = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The color is chosen in this order: the question's own DisplayColor unless it is -1, then
        /// the caller's default, then black.
        /// </summary>
        static private void SetTextProps(Color inDefaultColor, Question inQuestion, Control inControl, bool inISPDA)
        {
            try
            {
                FontLib theFonts = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCQuestionFonts;
                Color theColor = Color.Black;
                if (inQuestion.DisplayColor != -1)
                {
                    // OR-ing in 0xFF000000 sets the alpha byte to fully opaque. For example, a
                    // stored value of 0x00FF0000 becomes opaque red instead of fully transparent.
                    theColor = Color.FromArgb(inQuestion.DisplayColor | unchecked((int)0xFF000000));
                }
                else
                    if (inDefaultColor != Color.Empty)
                    {
                        theColor = inDefaultColor;
                    }
                // With a null control nothing is applied, so the call has no effect beyond working
                // out the color.
                if (inControl != null)
                {
                    inControl.ForeColor = theColor;
                    if (theFonts.HasDefaultFont)
                    {
                        // Bold is the inverse of NoUseBold here, so question text is bold unless
                        // that option is switched on.
                        inControl.Font = theFonts.GetDefaultFont(!inQuestion.NoUseBold, inQuestion.UseItalic, inQuestion.UseUnderline);
                    }
                    else
                    {
                        // Without a default font, the style enum picks one of the library's fixed
                        // Tahoma fonts. A style value not listed keeps the control's current font.
                        switch (inQuestion.QuestionFontStyle)
                        {
                            case eQuestionFontStyle.BoldItalic:
                                inControl.Font = theFonts.Tahoma975BoldItalic;
                                break;
                            case eQuestionFontStyle.BoldItalicUnderline:
                                inControl.Font = theFonts.Tahoma975BoldItalicUnderline;
                                break;
                            case eQuestionFontStyle.BoldUnderline:
                                inControl.Font = theFonts.Tahoma975BoldUnderline;
                                break;
                            case eQuestionFontStyle.Bold:
                                inControl.Font = theFonts.Tahoma975Bold;
                                break;
                            case eQuestionFontStyle.Italic:
                                inControl.Font = theFonts.Tahoma975Italic;
                                break;
                            case eQuestionFontStyle.ItalicUnderline:
                                inControl.Font = theFonts.Tahoma975ItalicUnderline;
                                break;
                            case eQuestionFontStyle.Regular:
                                inControl.Font = theFonts.Tahoma975Regular;
                                break;
                            case eQuestionFontStyle.Underline:
                                inControl.Font = theFonts.Tahoma975Underline;
                                break;
                        }
                    }
                    // This runs after the color and font are set, so an exception while choosing
                    // the font also skips it.
                    SetNoMnemonic(inControl);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// sets the proper answer text properties PC
        /// </summary>
        public static void SetTextPropsPC(PCInstanceProp inProps, Answer inAnswer, Control inControl)
        {
            Color defColor = Color.Empty;
            if (inProps != null)
            {
                defColor = (Color)inProps.Colors.DefaultAnswerColor;
            }
            SetTextProps(defColor, inAnswer, inControl, false, false);
        }

        /// <summary>
        /// sets the proper answer text properties PDA
        /// </summary>
        public static void SetTextPropsPDA(Answer inAnswer, Control inControl)
        {
            SetTextProps(Color.Empty, inAnswer, inControl, true, false);
        }

        /// <summary>
        /// IsAnswer decides the cast. Any item that is not an answer is cast to Topic and gets
        /// topic colors and fonts.
        /// </summary>
        public static void SetTextPropsPCForI(PCInstanceProp inProps, IAnswer inAnswer, Control inControl)
        {
            if (inAnswer.IsAnswer)
            {
                SetTextPropsPC(inProps, (Answer)inAnswer, inControl);
            }
            else
            {
                SetTextPropsPC(inProps, (Topic)inAnswer, inControl);
            }
        }

        public static void SetTextPropsPC(PCInstanceProp inProps, Topic inTopic, Control inControl)
        {
            Color defColor = Color.Empty;
            if (inProps != null)
            {
                defColor = (Color)inProps.Colors.DefaultTopicColor;
            }
            SetTextProps(defColor, inTopic, inControl, false, true);
        }

        public static void SetTextPropsPDA(Topic inTopic, Control inControl)
        {
            SetTextProps(Color.Empty, inTopic, inControl, true, true);
        }

        static private void SetTextProps(Color inDefaultColor, IAnswer inAnswer, Control inControl, bool inISPDA, bool inIsTopic)
        {
            try
            {
                // One of four libraries is chosen: PDA or PC, each for topic or answer.
                FontLib theFonts = inISPDA ? (inIsTopic ? FontLib.PDATopicFonts : FontLib.PDAAnswerFonts) : (inIsTopic ? FontLib.PCTopicFonts : FontLib.PCAnswerFonts);
                Color theColor = Color.Black;
                if (inAnswer.DisplayColor != -1)
                {
                    theColor = Color.FromArgb(inAnswer.DisplayColor | unchecked((int)0xFF000000));
                }
                else
                    if (inDefaultColor != Color.Empty)
                    {
                        theColor = inDefaultColor;
                    }
                if (inControl != null)
                {
                    inControl.ForeColor = theColor;
                    if (theFonts.HasDefaultFont)
                    {
                        inControl.Font = theFonts.GetDefaultFont(inAnswer.UseBold, inAnswer.UseItalic, inAnswer.UseUnderline);
                    }
                    else
                    {
                        // The three style flags form a 3-bit number: bold = 4, italic = 2,
                        // underline = 1. For example, bold plus underline gives 4 + 0 + 1 = 5,
                        // which selects Tahoma9BoldUnderline. The cases cover all eight values
                        // from 0 to 7.
                        int theFontFlags = (inAnswer.UseBold ? 4 : 0) + (inAnswer.UseItalic ? 2 : 0) + (inAnswer.UseUnderline ? 1 : 0);
                        switch (theFontFlags)
                        {
                            case 0:
                                inControl.Font = theFonts.Tahoma9Regular;
                                break;
                            case 1:
                                inControl.Font = theFonts.Tahoma9Underline;
                                break;
                            case 2:
                                inControl.Font = theFonts.Tahoma9Italic;
                                break;
                            case 3:
                                inControl.Font = theFonts.Tahoma9ItalicUnderline;
                                break;
                            case 4:
                                inControl.Font = theFonts.Tahoma9Bold;
                                break;
                            case 5:
                                inControl.Font = theFonts.Tahoma9BoldUnderline;
                                break;
                            case 6:
                                inControl.Font = theFonts.Tahoma9BoldItalic;
                                break;
                            case 7:
                                inControl.Font = theFonts.Tahoma9BoldItalicUnderline;
                                break;
                        }
                    }
                    SetNoMnemonic(inControl);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// There is no caller-supplied default color here: instruction text is blue unless
        /// InstructionsColor is set. On PDA the question font library is used, while PC has its own
        /// instruction library.
        /// </summary>
        public static void SetInstructionTextProps(Question inQuestion, Control inControl, bool inISPDA)
        {
            try
            {
                FontLib theFonts = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCInstructionFonts;

                Color theColor = Color.Blue;
                if (inQuestion.InstructionsColor != -1)
                {
                    theColor = Color.FromArgb(inQuestion.InstructionsColor | unchecked((int)0xFF000000));
                }
                if (inControl != null)
                {
                    inControl.ForeColor = theColor;
                    if (theFonts.HasDefaultFont)
                    {
                        // Unlike question text, bold here comes straight from InstructionUseBold.
                        inControl.Font = theFonts.GetDefaultFont(inQuestion.InstructionUseBold, inQuestion.InstructionUseItalic, inQuestion.InstructionUseUnderline);
                    }
                    else
                    {
                        switch (inQuestion.QuestionInstructionFontStyle)
                        {
                            case eQuestionFontStyle.BoldItalic:
                                inControl.Font = theFonts.Tahoma975BoldItalic;
                                break;
                            case eQuestionFontStyle.BoldItalicUnderline:
                                inControl.Font = theFonts.Tahoma975BoldItalicUnderline;
                                break;
                            case eQuestionFontStyle.BoldUnderline:
                                inControl.Font = theFonts.Tahoma975BoldUnderline;
                                break;
                            case eQuestionFontStyle.Bold:
                                inControl.Font = theFonts.Tahoma975Bold;
                                break;
                            case eQuestionFontStyle.Italic:
                                inControl.Font = theFonts.Tahoma975Italic;
                                break;
                            case eQuestionFontStyle.ItalicUnderline:
                                inControl.Font = theFonts.Tahoma975ItalicUnderline;
                                break;
                            case eQuestionFontStyle.Regular:
                                inControl.Font = theFonts.Tahoma975Regular;
                                break;
                            case eQuestionFontStyle.Underline:
                                inControl.Font = theFonts.Tahoma975Underline;
                                break;
                        }
                    }
                    SetNoMnemonic(inControl);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        public static string MyMakeHTML(string s)
        {
            string theCleanString = s;
            if (!String.IsNullOrEmpty(s))
            {
                //turn tabs to space to protect from header lines that wrap around
                s = s.Replace("\t", "   ");
                // Encoding runs before the line breaks are inserted, so the "</br>" tags are not
                // themselves escaped.
                theCleanString = MyHtmlEncode(s);
                //replace some characters to make things more better for us.
                theCleanString = theCleanString.Replace("\r\n", "</br>");
                // "\r\n" is replaced first, so a Windows line ending gives one break. In the other
                // order a stray '\r' would be left before the break.
                theCleanString = theCleanString.Replace("\n", "</br>");
            }
            return theCleanString;
        }

        /// <summary>
        /// Returns the same string instance when nothing needs encoding. Otherwise it copies each
        /// run of plain characters in bulk and encodes one flagged character at a time. Trace for
        /// "a&lt;b": the first index is 1, so "a" is copied and "&amp;lt;" appended. The search
        /// then resumes at 2, finds nothing, and the tail "b" is appended, giving "a&amp;lt;b".
        /// </summary>
        public static string MyHtmlEncode(string s)
        {
            if (s == null)
            {
                return null;
            }

            // Some Asian code pages strings seem to use special characters that are chars > 255 so
			// index on the chars rather than bytes.
            int index = IndexOfHtmlEncodingChars(s, 0);
            if (index == -1)
            {
                return s;
            }

            // The capacity is only an initial size; the builder grows as entities are added.
            StringBuilder output = new StringBuilder(s.Length + 5);
            int num2 = s.Length;
            int startIndex = 0;
            do
            {
                if (index > startIndex)
                {
                    output.Append(s, startIndex, index - startIndex);
                }
                char ch = s[index];
                // Any char past '>' that reached here is written as a numeric entity, so
                // characters from 160 to 255 become, for example, "&#233;".
                if (ch > '>')
                {
                    output.Append("&#");
                    output.Append(((int)ch).ToString(NumberFormatInfo.InvariantInfo));
                    output.Append(';');
                }
                else
                {
                    switch (ch)
                    {
                        case '&':
                            output.Append("&amp;");
                            break;

                        case '<':
                            output.Append("&lt;");
                            break;

                        case '>':
                            output.Append("&gt;");
                            break;

                        case '"':
                            output.Append("&quot;");
                            break;

                        case '=':
                            break;

                        default:
                            output.Append(ch);
                            break;
                    }
                }
                startIndex = index + 1;
                // When the flagged character is the last one, the loop stops here and the final
                // Append copies zero characters.
                if (startIndex >= num2)
                {
                    break;
                }
                index = IndexOfHtmlEncodingChars(s, startIndex);
            }
            while (index != -1);
            output.Append(s, startIndex, num2 - startIndex);
            return output.ToString();
        }

        /// <summary>
        /// Returns the index in the whole string of the first character at or after startPos that
        /// needs encoding, or -1 if there is none. The flagged characters are &amp;, &lt;, &gt;,
        /// the double quote, and codes 160 to 255; codes above 255 are not flagged. s.Length - num
        /// always equals num2, the current position. A startPos at or past the end returns -1
        /// without reading any character.
        /// </summary>
        private static int IndexOfHtmlEncodingChars(string s, int startPos)
        {
            int num = s.Length - startPos;
            int num2 = startPos;
            while (num > 0)
            {
                char ch = s[num2];
                // Checking ch <= '>' first means letters, which all come after '>' (62), skip the
                // switch.
                if (ch <= '>')
                {
                    switch (ch)
                    {
                        case '&':
                        case '<':
                        case '>':
                        case '"':
                            return (s.Length - num);

                        case '=':
                            break;

                        default:
                            break;
                    }
                }
                else if (ch >= 160 && ch < 256)
                {
                    return (s.Length - num);
                }
                num2++;
                num--;
            }
            return -1;
        }
    }
}
