/*
 * Text box that accepts only text parsing as the chosen numeric type and, when checked, lying
 * between Min and Max inclusive. IsValid is the single check: the Text setter, the Value getter,
 * IsEmpty and keystrokes all go through it, while SetValue writes the text without it. Keystrokes
 * are checked by building the text as it would be after the key. Value returns EmptyValue whenever
 * the text is empty or fails the check.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace SurveyToGo.ControlLib.Pocket
{
    public class SPNumEdit : TextBox
    {
        private eSPNumEditType m_inpType;
        private decimal m_min;
        private decimal m_max;
        private decimal m_empty;

        public SPNumEdit() : base()
        {
            m_min = -decimal.MaxValue;
            m_max = decimal.MaxValue;
            // A new, empty ContextMenu is assigned, so right-clicking offers no commands.
            this.ContextMenu = new System.Windows.Forms.ContextMenu();

            InputType = eSPNumEditType.Integer;
        }

        /// <summary>
        /// Read once, from the current UI culture, when the class is first used; within this class
        /// only the Currency check reads it.
        /// </summary>
        public readonly static string sDecimalPointSign = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        public eSPNumEditType InputType
        {	
            // Changing the type resets Min and Max to the full decimal range, so set InputType
            // before the limits.
            set 
            {
                m_inpType = value;
                m_min = -decimal.MaxValue;
                m_max = decimal.MaxValue;
            }
            get 
            {
                return m_inpType;
            }
        }

        public decimal EmptyValue
        {
            set
            {
                m_empty = value;
            }
            get
            {
                return m_empty;
            }
        }

        public decimal Min
        {
            set
            {
                m_min = value;
            }
            get
            {
                return m_min;
            }
        }

        public decimal Max
        {
            set
            {
                m_max = value;
            }
            get
            {
                return m_max;
            }
        }
        private bool mValidateOnKeyPressed;
        public bool ValidateOnKeyPressed
        {
            set
            {
                mValidateOnKeyPressed = value;
            }
            get
            {
                return mValidateOnKeyPressed;
            }
        }

        public override string Text
        {
            set
            {
                // Values failing the check are dropped without error; a lone "-" is let through
                // here as an unfinished entry.
                if ( IsValid(value, true, true))
                {
                    base.Text = value;
                }
            }
            get
            {
                return base.Text;
            }
        }

        public decimal Value
        {
            get
            {
                if (Text != string.Empty && IsValid(Text, false, true))
				{
					// Exponent notation is accepted here; "-" alone fails the non-user check and
					// yields EmptyValue.
					return decimal.Parse(Text, NumberStyles.Number | NumberStyles.AllowExponent);
				}
				return m_empty;
            }
        }

        public bool IsEmpty()
        {
            bool bEmpty = true;
            if (Text != string.Empty && IsValid(Text, false, true))
                bEmpty = false;
            return bEmpty;
        }
        /// <summary>
        /// Each overload writes straight to the base text, skipping the type and range check.
        /// </summary>
        public void SetValue(decimal inValue)
        {
            base.Text = inValue.ToString();
        }

        public void SetValue(int inValue)
        {
            base.Text = inValue.ToString();
        }

        public void SetValue(short inValue)
        {
            base.Text = inValue.ToString();
        }
        
        public void SetValue(double inValue)
        {
            base.Text = inValue.ToString();
        }

        public void SetValue(float inValue)
        {
            base.Text = inValue.ToString();
        }


        private bool IsValid(string val, bool user, bool validateMinMax)
        {
            decimal decimalVal = new decimal(0);
            bool ret = true;


            // Empty text always counts as valid, and with user set a bare minus sign does too, so
            // typing can begin a negative number.
            if ( val.Equals(string.Empty) )
                return ret;

            if (user)
            {
                if (val.Equals("-"))
                    return ret;
            }

            try
            {
                switch (m_inpType)
                {

                    case eSPNumEditType.Currency:{
                            decimal decValue = decimal.Parse(val);
                            decimalVal = decValue;
                            // At most two digits may follow the separator: Substring keeps the
                            // separator itself, so with a "." separator "12.345" gives ".345",
                            // length 4, and fails.
                            int dp = val.IndexOf(sDecimalPointSign);
                            if (dp != -1)
                            {
                                ret = (val.Substring(dp).Length <= 3 ? true : false);
                            }
                        }
                        break;

                    case eSPNumEditType.Single:{
                            float sinValue = float.Parse(val);
                            // Float and double values outside decimal's range make the cast throw,
                            // which the catch below turns into invalid.
                            decimalVal = (decimal)((float)sinValue);
                        }
                        break;

                    case eSPNumEditType.Double:{
                            double dblValue = double.Parse(val);
                            decimalVal = (decimal)((double)dblValue);
                        }
                        break;

                    case eSPNumEditType.Decimal:{
                            decimal decValue = decimal.Parse(val);
                            decimalVal = decValue;
                        }
                        break;

                    case eSPNumEditType.SmallInteger:{
                            short shoValue = short.Parse(val);
                            decimalVal = shoValue;
                        }
                        break;

                    case eSPNumEditType.Integer:{
                            int intValue = int.Parse(val);
                            decimalVal = intValue;
                        }
                        break;
                        
                    case eSPNumEditType.LargeInteger:{
                            long lonValue = long.Parse(val);
                            decimalVal = lonValue;
                        }
                        break;
                    
                    default:
                        // An unknown type throws and is caught, so any non-empty text is rejected.
                        throw new System.ApplicationException();
                }
            }
            catch 
            {
                ret = false;
            }

            if ( ret == true )
            {
                if (validateMinMax == true)
                {
                    try
                    {
                        // Both bounds are inclusive.
                        ret = (decimalVal >= m_min && decimalVal <= m_max); 
                    }
                    catch
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char newChar = e.KeyChar;
            // Control characters such as Backspace pass straight to the base without a check.
            if (!Char.IsControl(newChar))
            {
                
                // Letters and spaces are refused before any parsing.
                if (char.IsLetter(newChar) || newChar == ' ')
                {
                    e.Handled = true;
                    return;
                }
                
                // The candidate text replaces the selection with the new character; e.g. Text "12"
                // with the caret at 1 and nothing selected becomes "152". The range is checked
                // only when ValidateOnKeyPressed is set, so with Min 10 the first key "1" would
                // then be refused.
                string val = Text.Substring(0, SelectionStart) + newChar + Text.Substring(SelectionStart + SelectionLength);
                if (IsValid(val, true,mValidateOnKeyPressed) == false)
                {
                    e.Handled = true;
                }
            }
            
            base.OnKeyPress(e);
        }
    }
}
