/*
 * Wraps a Color so that it serializes to XML as the text "Name;ARGB" and converts implicitly to
 * and from Color. The text is the serialized form, and the Color is rebuilt from it on first read
 * and then cached.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

namespace SurveyToGo.Logic
{
    [Serializable]
    public struct XColor
    {
        private string mColorString;
        /// <summary>
        /// A cached color; it has no value after XML deserialization sets only ColorString.
        /// </summary>
        private Color? mColor;

        [DefaultValue("")]
        [XmlText]
        public string ColorString
        {
            get
            {
                return mColorString;
            }
            set
            {
                // Does not reset mColor, so a Color already cached is still returned by the Color
                // getter.
                mColorString = value;
            }
        }

        public XColor(Color inColor)
        {
            this.mColorString = GetColorString(inColor);
            this.mColor = inColor;
        }

        public static XColor FromColor(Color color)
        {
            return new XColor(color);
        }

        private static string GetColorString(Color inColor)
        {
            string lReturnVal = String.Empty;

            if (inColor != Color.Empty)
            {
			    // Example: Color.Red gives "Red;-65536". Color.Empty gives an empty string.
			    lReturnVal = inColor.Name + ";" + inColor.ToArgb().ToString();
            }

            return lReturnVal;
        }

        public static implicit operator Color(XColor inColor)
        {
            return inColor.Color;
        }

        public static implicit operator XColor(Color inColor)
        {
            return new XColor(inColor);
        }

        [XmlIgnore]
        public Color Color
        {
            get
            {
                // Parses only when nothing is cached, then stores the result.
                if (mColor == null || 
                    mColor.HasValue == false)
                {
                    this.mColor = this.ToColor();
                }

                return this.mColor.Value;
            }
            set
            {
                this.mColor = value;
                this.mColorString = GetColorString(value);
            }
        }

        private Color ToColor()
        {
            return ToColor(this.mColorString);
        }

        /// <summary>
        /// A known name such as "Red" gives that color. An unknown name reads as a named but
        /// unknown color, so the ARGB text after ';' is parsed instead. A null or empty string, a
        /// missing second part or a bad number gives Color.Empty.
        /// </summary>
        private static Color ToColor(string inColorString)
        {
            Color lReturnColor = Color.Empty;

            if (String.IsNullOrEmpty(inColorString) == false)
            {
                string[] lParts = inColorString.Split(';');
                lReturnColor = Color.FromName(lParts[0]);

                // hackish but need to use namecolors so if this is new format try to convert it
                if (lReturnColor.IsEmpty == false &&
                    lReturnColor.IsNamedColor &&
                    lReturnColor.IsKnownColor == false)
                {
                    try
                    {
                        // Throws when there is no ';' part or the text is not a number, and the
                        // catch turns that into Color.Empty.
                        int lARGB = Int32.Parse(lParts[1]);
                        lReturnColor = Color.FromArgb(lARGB);
                    }
                    catch
                    {
                        lReturnColor = Color.Empty;
                    }
                }
            }
            else
            {
                lReturnColor = Color.Empty;
            }
            return lReturnColor;
        }
    }
}
