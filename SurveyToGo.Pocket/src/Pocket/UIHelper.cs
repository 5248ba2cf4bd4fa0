/*
 * Shared formatting helpers for survey screens: readable byte sizes, date/time picker formats from
 * a question's settings, answer button images, and fonts and colors for question, answer, topic
 * and instruction text on PC and PDA layouts, plus a small HTML encoder. The public text overloads
 * take a default color from the PC instance properties, or Color.Empty on PDA. They pass it to a
 * private SetTextProps overload, which picks a FontLib, resolves the color, applies a font and
 * turns off mnemonics. The image and text setters swallow every exception. MyMakeHTML encodes
 * through MyHtmlEncode, which finds each character to escape with IndexOfHtmlEncodingChars.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Text;
using SurveyToGo;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;

using Logic = SurveyToGo.Logic;

namespace SurveyToGo.Pocket
{
	public static class UIHelper
	{
        ///////////////////  Constants.  ///////////////////
		const long kTerra = 1024 * 1024 * 1024 * 1024L;
		const long kGiga = 1024 * 1024 * 1024;
		const long kMega = 1024 * 1024;
		const long kKilo = 1024;

		/// <summary>
		/// Uses the largest unit the size strictly exceeds, with two decimals in the current
		/// culture. Exactly 1024 stays "1024 B", while 1536 gives 1536 / 1024 = "1.50 KB". Zero and
		/// negative sizes fall through to plain bytes.
		/// </summary>
		public static string GetFileSizeString(long inSize)
		{
			string lRet = string.Empty;

			if (inSize > kTerra)
			{
				lRet = string.Format("{0:F2} TB", (float)inSize / (float)kTerra);
			}
			else if (inSize > kGiga)
			{
				lRet = string.Format("{0:F2} GB", (float)inSize / (float)kGiga);
			}
			else if (inSize > kMega)
			{
				lRet = string.Format("{0:F2} MB", (float)inSize / (float)kMega);
			}
			else if (inSize > kKilo)
			{
				lRet = string.Format("{0:F2} KB", (float)inSize / (float)kKilo);
			}
			else
			{
				lRet = string.Format("{0} B", inSize);
			}

			return lRet;
		}

        /// <summary>
        /// Any DateTimeFormat value not listed leaves the picker as it was; the time-only case also
        /// swaps the calendar drop-down for an up/down spinner.
        /// </summary>
        public static void SetCalendarFormat(DateTimePicker ioPicker, Logic.Question inQuestion)
        {
            switch (inQuestion.DateTimeFormat)
            {
                case Logic.eDateTimeFormat.OnlyDate:

                    ioPicker.Format = DateTimePickerFormat.Short;
                    break;

                case Logic.eDateTimeFormat.OnlyTime:

                    ioPicker.Format = DateTimePickerFormat.Custom;

                    if (inQuestion.TreatAsTimeSpan)
                    {
                        if (inQuestion.NoSeconds == true)
                            ioPicker.CustomFormat = "HH:mm";
                        else
                            ioPicker.CustomFormat = "HH:mm:ss";
                    }
                    else
                    {
                        if (inQuestion.NoSeconds == true)
                            ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                        else
                            ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    }

                    ioPicker.ShowUpDown = true;
                    break;

                case Logic.eDateTimeFormat.DateAndTime:

                    ioPicker.Format = DateTimePickerFormat.Custom;
                    ioPicker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    break;
            }
        }

		#region Methods - image
		/// <summary>
		/// ImageId is parsed as the Guid of an attachment; a malformed id throws, and the catch
		/// then skips the image silently. Alignments are cast straight into WinForms enums, so the
		/// stored numbers must match those enums. They come from the question when
		/// AnswerImageInheritProps is set, otherwise from the answer.
		/// </summary>
		public static void SetAnswerImage(Logic.Answer inAnswer, ButtonBase inButton, Logic.Attachments inAttacments)
		{
			if (!String.IsNullOrEmpty(inAnswer.ImageId) && inAttacments != null)
			{
				try
				{
					Guid lAttachId = new Guid(inAnswer.ImageId);
					Logic.Attachment lAttach = inAttacments.GetAttachment(lAttachId);

					Image lImg = null;
					if (lAttach != null)
					{
						AttachViewData lData = new AttachViewData(null, lAttach, lAttach.Description, lAttach.Name, true);

						if (lData.GetViewerType() == eViewerType.Picture)
						{
							string lFileName = lData.GetFileName();
							if (!string.IsNullOrEmpty(lFileName) && File.Exists(lFileName))
							{
								lImg = Image.FromFile(lFileName);
							}
						}
					}

					// Also reached when the attachment is missing, is not a picture, or its file
					// is absent, so the button still shows the embedded error image.
					if (lImg == null)
					{
						// will show error image
						lImg = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.Pocket.Graphics.Error_Image_BG.png"));
					}

					inButton.Image = lImg;

					if(inAnswer.AnswerImageInheritProps)
					{
						Logic.Question lQuest = inAnswer.Question;
						inButton.ImageAlign = (ContentAlignment) lQuest.ImageAlign;
						inButton.TextAlign = (ContentAlignment) lQuest.TextAlign;
						inButton.TextImageRelation = (TextImageRelation) lQuest.TextImageRelation;
					}
					else
					{
						inButton.ImageAlign = (ContentAlignment)inAnswer.ImageAlign;
						inButton.TextAlign = (ContentAlignment)inAnswer.TextAlign;
						inButton.TextImageRelation = (TextImageRelation)inAnswer.TextImageRelation;
					}
				}
				catch
				{
				}
			}
			
			// check for the text alignment
			try
			{
				// Runs whether or not an image was set or the image step failed, so text alignment
				// is applied even to answers without an ImageId.
				if (inAnswer.AnswerImageInheritProps)
				{
					Logic.Question lQuest = inAnswer.Question;
					inButton.TextAlign = (ContentAlignment)lQuest.TextAlign;
				}
				else
				{
					inButton.TextAlign = (ContentAlignment)inAnswer.TextAlign;
				}

			}
			catch
			{
			}
		}
		#endregion

		#region Methods - TextProperties
		/// <summary>
		/// When inProps is null the default stays Color.Empty, so SetTextProps falls back to black
		/// unless the question has its own color.
		/// </summary>
		public static void SetTextPropsPC(Logic.PCInstanceProp inProps, Logic.Question inQuestion, Control inControl)
		{
            Color lDefaultColor = Color.Empty;

            if (inProps != null)
                lDefaultColor = inProps.Colors.DefaultQuestionColor;

            SetTextProps(lDefaultColor, inQuestion, inControl, false);
		}

		public static void SetTextPropsPDA(Logic.Question inQuestion, Control inControl)
		{
            SetTextProps(Color.Empty, inQuestion, inControl, true);
		}

        /// <summary>
        /// With mnemonics off, an '&amp;' in survey text is drawn literally instead of underlining
        /// the next character. Other control types are left unchanged.
        /// </summary>
        private static void SetNoMnemonic(Control inControl)
        {
            // this is to display every text without hotkeys
            try
            {
                if (inControl is ButtonBase)
                    ((ButtonBase)inControl).UseMnemonic = false;

                if (inControl is Label)
                    ((Label)inControl).UseMnemonic = false;
            }
            catch
            {
            }
        }

        private static void SetTextProps(Color inDefaultColor, Logic.Question inQuestion, Control inControl, bool inISPDA)
        {
            try
            {
                FontLib lLibrary = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCQuestionFonts;

                Color lForeColor = Color.Black;
                // DisplayColor of -1 means no color is set. Otherwise it is read as a packed ARGB
                // integer. Precedence is the question's color, then the caller's default, then
                // black.
                if (inQuestion.DisplayColor != -1)
                {
                    lForeColor = Color.FromArgb(inQuestion.DisplayColor);
                }
                else if (inDefaultColor != Color.Empty)
                {
                    lForeColor = inDefaultColor;
                }

                if (inControl != null)
                {
                    inControl.ForeColor = lForeColor;

                    // With a library default font, bold is on unless NoUseBold is set. Otherwise
                    // the style enum picks a fixed Tahoma975 font: Default maps to bold, and a
                    // value not listed leaves the control's font unchanged.
                    if (lLibrary.HasDefaultFont)
                    {
                        inControl.Font = lLibrary.GetDefaultFont(!inQuestion.NoUseBold, inQuestion.UseItalic, inQuestion.UseUnderline);
                    }
                    else
                    {
                        switch (inQuestion.QuestionFontStyle)
                        {
                            case Logic.eQuestionFontStyle.BoldItalic: inControl.Font = lLibrary.Tahoma975BoldItalic; break;
                            case Logic.eQuestionFontStyle.BoldItalicUnderline: inControl.Font = lLibrary.Tahoma975BoldItalicUnderline; break;
                            case Logic.eQuestionFontStyle.BoldUnderline: inControl.Font = lLibrary.Tahoma975BoldUnderline; break;
                            case Logic.eQuestionFontStyle.Default: inControl.Font = lLibrary.Tahoma975Bold; break;
                            case Logic.eQuestionFontStyle.Italic: inControl.Font = lLibrary.Tahoma975Italic; break;
                            case Logic.eQuestionFontStyle.ItalicUnderline: inControl.Font = lLibrary.Tahoma975ItalicUnderline; break;
                            case Logic.eQuestionFontStyle.Regular: inControl.Font = lLibrary.Tahoma975Regular; break;
                            case Logic.eQuestionFontStyle.Underline: inControl.Font = lLibrary.Tahoma975Underline; break;
                        }
                    }

                    SetNoMnemonic(inControl);
                }
            }
            catch
            {
            }
        }

        public static void SetTextPropsPC(Logic.PCInstanceProp inProps, Logic.Answer inAnswer, Control inControl)
        {
            Color lDefaultColor = Color.Empty;

            if (inProps != null)
                lDefaultColor = inProps.Colors.DefaultAnswerColor;

            SetTextProps(lDefaultColor, inAnswer, inControl, false, false);
        }

        public static void SetTextPropsPDA(Logic.Answer inAnswer, Control inControl)
        {
            SetTextProps(Color.Empty, inAnswer, inControl, true, false);
        }

        /// <summary>
        /// IsAnswer alone decides the cast; anything not flagged as an answer is cast to Topic, and
        /// that cast throws InvalidCastException if the object is not one.
        /// </summary>
        public static void SetTextPropsPCForI(Logic.PCInstanceProp inProps, Logic.IAnswer inAnswer, Control inControl)
        {
            if (inAnswer.IsAnswer)
            {
                SetTextPropsPC(inProps, (Logic.Answer)inAnswer, inControl);
            }
            else
            {
                SetTextPropsPC(inProps, (Logic.Topic)inAnswer, inControl);
            }
        }

        public static void SetTextPropsPC(Logic.PCInstanceProp inProps, Logic.Topic inTopic, Control inControl)
        {
            Color lDefaultColor = Color.Empty;

            if (inProps != null)
                lDefaultColor = inProps.Colors.DefaultTopicColor;

            SetTextProps(lDefaultColor, inTopic, inControl, false, true);
        }

        public static void SetTextPropsPDA(Logic.Topic inTopic, Control inControl)
        {
            SetTextProps(Color.Empty, inTopic, inControl, true, true);
        }

        /// <summary>
        /// The PDA and topic flags pick one of four font libraries. Color is resolved the same way
        /// as for questions, but bold comes straight from UseBold rather than being on by default.
        /// </summary>
        private static void SetTextProps(Color inDefaultColor, Logic.IAnswer inAnswer, Control inControl, bool inISPDA, bool inIsTopic)
        {
            try
            {
                FontLib lLibrary = inISPDA ? 
                    (inIsTopic ? FontLib.PDATopicFonts : FontLib.PDAAnswerFonts) : 
                    (inIsTopic ? FontLib.PCTopicFonts : FontLib.PCAnswerFonts);
                
                Color lForeColor = Color.Black;
                if (inAnswer.DisplayColor != -1)
                {
                    lForeColor = Color.FromArgb(inAnswer.DisplayColor);
                }
                else if (inDefaultColor != Color.Empty)
                {
                    lForeColor = inDefaultColor;
                }

                if (inControl != null)
                {
                    inControl.ForeColor = lForeColor;

                    if (lLibrary.HasDefaultFont)
                    {
                        inControl.Font = lLibrary.GetDefaultFont(inAnswer.UseBold, inAnswer.UseItalic, inAnswer.UseUnderline);
                    }
                    else
                    {
                        // Bold, italic and underline form a three-bit value, covering all eight
                        // combinations. For example bold plus underline gives 4 + 0 + 1 = 5, which
                        // selects Tahoma9BoldUnderline.
                        int lVal = (inAnswer.UseBold ? 4 : 0) + (inAnswer.UseItalic ? 2 : 0) + (inAnswer.UseUnderline ? 1 : 0);

                        switch(lVal)
                        {
                            case 0: inControl.Font = lLibrary.Tahoma9Regular; break;
                            case 1: inControl.Font = lLibrary.Tahoma9Underline; break;
                            case 2: inControl.Font = lLibrary.Tahoma9Italic; break;
                            case 3: inControl.Font = lLibrary.Tahoma9ItalicUnderline; break;
                            case 4: inControl.Font = lLibrary.Tahoma9Bold; break;
                            case 5: inControl.Font = lLibrary.Tahoma9BoldUnderline; break;
                            case 6: inControl.Font = lLibrary.Tahoma9BoldItalic; break;
                            case 7: inControl.Font = lLibrary.Tahoma9BoldItalicUnderline; break;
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
        /// Instructions default to blue and never take an instance-wide default color. PDA reuses
        /// the question font library, while PC has its own instruction library.
        /// </summary>
        public static void SetInstructionTextProps(Logic.Question inQuestion, Control inControl, bool inISPDA)
        {
            try
            {
                FontLib lLibrary = inISPDA ? FontLib.PDAQuestionFonts : FontLib.PCInstructionFonts;
                
                Color lForeColor = Color.Blue;
                
                if (inQuestion.InstructionsColor != -1)
                {
                    lForeColor = Color.FromArgb(inQuestion.InstructionsColor);
                }

                if (inControl != null)
                {
                    inControl.ForeColor = lForeColor;

                    if (lLibrary.HasDefaultFont)
                    {
                        inControl.Font = lLibrary.GetDefaultFont(inQuestion.InstructionUseBold, inQuestion.InstructionUseItalic, inQuestion.InstructionUseUnderline);
                    }
                    else
                    {
                        switch (inQuestion.QuestionInstructionFontStyle)
                        {
                            case Logic.eQuestionFontStyle.BoldItalic: inControl.Font = lLibrary.Tahoma975BoldItalic; break;
                            case Logic.eQuestionFontStyle.BoldItalicUnderline: inControl.Font = lLibrary.Tahoma975BoldItalicUnderline; break;
                            case Logic.eQuestionFontStyle.BoldUnderline: inControl.Font = lLibrary.Tahoma975BoldUnderline; break;
                            case Logic.eQuestionFontStyle.Default: inControl.Font = lLibrary.Tahoma975Bold; break;
                            case Logic.eQuestionFontStyle.Italic: inControl.Font = lLibrary.Tahoma975Italic; break;
                            case Logic.eQuestionFontStyle.ItalicUnderline: inControl.Font = lLibrary.Tahoma975ItalicUnderline; break;
                            case Logic.eQuestionFontStyle.Regular: inControl.Font = lLibrary.Tahoma975Regular; break;
                            case Logic.eQuestionFontStyle.Underline: inControl.Font = lLibrary.Tahoma975Underline; break;    
                        }
                    }

                    SetNoMnemonic(inControl);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region HTML
        /// <summary>
        /// Tabs become three spaces before encoding. Null or empty input is returned as given.
        /// </summary>
        public static string MyMakeHTML(string s)
        {
            string lRet = s;

            if (!string.IsNullOrEmpty(s))
            {
                s = s.Replace("\t", "   ");
                lRet = MyHtmlEncode(s);
                // The replacement runs after encoding so the inserted tags are not escaped. "\r\n"
                // is replaced before "\n" so that a CRLF pair yields one break rather than
                // "\r</br>".
                lRet = lRet.Replace("\r\n", "</br>");
                lRet = lRet.Replace("\n", "</br>");
            }

            return lRet;
        }

        /// <summary>
        /// Returns null for null, and the same string when nothing needs encoding. Otherwise it
        /// copies each unchanged run and then escapes the flagged character, so "a&lt;b &amp; c"
        /// becomes "a&amp;lt;b &amp;amp; c". Apostrophes and characters from U+0100 upward pass
        /// through unchanged.
        /// </summary>
        public static string MyHtmlEncode(string s)
        {
            if (s == null)
            {
                return null;
            }

            int count = IndexOfHtmlEncodingChars(s, 0);
            if (count == -1)
            {
                return s;
            }

            StringBuilder sb = new StringBuilder(s.Length + 5);
            int length = s.Length;
            int lastPos = 0;
            do
            {
                if (count > lastPos)
                {
                    sb.Append(s, lastPos, count - lastPos);
                }

                char ch = s[count];
                // Characters from U+00A0 to U+00FF are written as numeric references; for example
                // 'é' (233) becomes "&#233;".
                if (ch > '>')
                {
                    sb.Append("&#");
                    sb.Append(((int)ch).ToString(NumberFormatInfo.InvariantInfo));
                    sb.Append(';');
                }
                else
                {
                    switch (ch)
                    {
                        case '"':
                            sb.Append("&quot;");
                            break;

                        case '=':
                            break;

                        case '<':
                            sb.Append("&lt;");
                            break;

                        case '>':
                            sb.Append("&gt;");
                            break;

                        case '&':
                            sb.Append("&amp;");
                            break;

                        default:
                            sb.Append(ch);
                            break;
                    }
                }

                // Stops when the escaped character was the last one, so no scan starts past the
                // end; the tail Append then copies zero characters.
                lastPos = count + 1;
                if (lastPos >= length)
                {
                    break;
                }
                count = IndexOfHtmlEncodingChars(s, lastPos);
            }
            while (count != -1);

            sb.Append(s, lastPos, length - lastPos);
            return sb.ToString();
        }

        /// <summary>
        /// Returns the absolute index of the first character at or after startPos that needs
        /// escaping, because s.Length - remaining equals startPos + offset. It returns -1 if there
        /// is none or startPos is at the end. For example "ab&lt;" from 0 gives 2. Flagged
        /// characters are &lt; &gt; " &amp; and U+00A0 to U+00FF.
        /// </summary>
        private static int IndexOfHtmlEncodingChars(string s, int startPos)
        {
            int remaining = s.Length - startPos;
            int offset = 0;
            while (remaining > 0)
            {
                char ch = s[startPos + offset];
                if (ch <= '>')
                {
                    switch (ch)
                    {
                        case '<':
                        case '>':
                        case '"':
                        case '&':
                            return (s.Length - remaining);
                    }
                }
                else if ((ch >= '\x00a0') && (ch < '\x0100'))
                {
                    return (s.Length - remaining);
                }
                offset++;
                remaining--;
            }
            return -1;
        }

        #endregion
    }
}
