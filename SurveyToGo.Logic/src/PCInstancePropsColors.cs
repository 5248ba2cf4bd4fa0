/*
 * Holds a survey's device display colors and stores them as a string through LogicHelper. Most are
 * navigation button colors for the normal, pressed and disabled states; the rest cover text,
 * header, background and keyboard colors. Every field starts as Color.Empty, which the code treats
 * as not set. GetXML serializes the whole object. LoadFromString reads it back and falls back to
 * an object with every color empty.
 */
using System.Drawing;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// parametri di propietà dl questionario specifici per il pocketPc
    /// </summary>
	public class PCInstancePropsColors
	{
        #region constructor - dstructor
		public PCInstancePropsColors()
		{
		}
		#endregion

        /// <summary>
        /// Serializes this object with LogicHelper; the public fields below are the serialized
        /// data.
        /// </summary>
        internal string GetXML()
        {
            string lsXML;
            LogicHelper.SerializeObjectToString(this, out lsXML);
            return lsXML;
        }

        /// <summary>
        /// A null or empty string, a failed deserialization or a null result all give a fresh
        /// object with every color at Color.Empty. Exceptions are not passed on to the caller.
        /// </summary>
        internal static PCInstancePropsColors LoadFromString(string inString)
        {
            PCInstancePropsColors lobj = null;
            try
            {
                if (!string.IsNullOrEmpty(inString))
                {
                    LogicHelper.DeSerializeObjectFromString(inString, out lobj);
                }
            }
            catch
            {
                //swallow
            }
            if (lobj == null)
            {
                lobj = new PCInstancePropsColors();
            }
            return lobj;
        }

        /// <summary>
        /// Se almeno uno dei colori dei tasti di navigazione è != Color.Empty, utilizzando questa funzione si può capire se i colori siano settati
        /// </summary>
        /// <returns></returns>
        public bool IsNavButtonColorsAreSet()
        {
            // Checks the nav bar text color and the twelve button colors. Default, header,
            // background and keyboard colors do not count.
            bool llRet = (NavBarTextColor != Color.Empty || 
            NavBtnInner != Color.Empty ||
            NavBtnInnerBorder != Color.Empty ||
            NavBtnFill != Color.Empty ||
            NavBtnBorder != Color.Empty ||
            NavBtnInnerPressed != Color.Empty ||
            NavBtnInnerBorderPressed != Color.Empty ||
            NavBtnFillPressed != Color.Empty ||
            NavBtnBorderPressed != Color.Empty ||
            NavBtnInnerDisabled != Color.Empty ||
            NavBtnInnerBorderDisabled != Color.Empty ||
            NavBtnFillDisabled != Color.Empty ||
            NavBtnBorderDisabled != Color.Empty);
            return llRet;
        }

        #region properties members
        /// <summary>
        /// Each field is compared with Color.Empty, the value that means the color is not set.
        /// </summary>
        public XColor NavBtnInner = Color.Empty;
        public XColor NavBtnInnerBorder = Color.Empty;
        public XColor NavBtnFill = Color.Empty;
        public XColor NavBtnBorder = Color.Empty;
        // pressed state
        public XColor NavBtnInnerPressed = Color.Empty;
        public XColor NavBtnInnerDisabled = Color.Empty;
        public XColor NavBtnInnerBorderPressed = Color.Empty;
        public XColor NavBtnInnerBorderDisabled = Color.Empty;
        public XColor NavBtnFillPressed = Color.Empty;
        public XColor NavBtnFillDisabled = Color.Empty;
        public XColor NavBtnBorderPressed = Color.Empty;
        public XColor NavBtnBorderDisabled = Color.Empty;
        public XColor NavBarTextColor = Color.Empty;
        public XColor DefaultQuestionColor = Color.Empty;
        public XColor DefaultAnswerColor = Color.Empty;
        public XColor DefaultTopicColor = Color.Empty;
        // header
        public XColor HeaderColor = Color.Empty;
        // or
        public XColor HeaderColorStart = Color.Empty;
        public XColor HeaderColorEnd = Color.Empty;
        //abckground kbd
        public XColor SpaceBGColor = Color.Empty;

        //keyboard !!!
        public XColor KeyboardColor = Color.Empty;
        public XColor SpecialKeyboardColor = Color.Empty;
        #endregion
	}
}
