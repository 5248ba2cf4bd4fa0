using System;
using System.Collections.Generic;
using System.Text;

namespace SurveyToGo.SMC.SubjectStoreManager
{
    /// <summary>
    /// Some (hopefully) useful functions for the store manager
    /// </summary>
    public static class SubjStoreUtils
    {
        /// <summary>
        /// Case-insensitive substring test, so "Surname" also counts as a name.
        /// </summary>
        public static bool GuessName(string p)
        {
            string s = p.ToUpper();
            return s.Contains("NAME");
        }
        public static bool GuessMail(string p)
        {
            string s = p.ToUpper();
            return s.Contains("MAIL");
        }
        public static bool GuessTag(string p)
        {
            string s = p.ToUpper();
            return s.Contains("ID") || s.Contains("UNIQUE");
        }
        /// <summary>
        /// Creates a field name that will be: Only letters, digits and "_"
        /// </summary>
        /// <param name="inFieldIdx">The field idx, in worst case scenario, this will be returned: "Field_inFieldIdx"</param>
        /// <param name="inWantedName">The wanted field name, as provided by user</param>
        /// <returns></returns>
        public static string CreateFieldName(int inFieldIdx, string inWantedName)
        {
            // Fallback name uses a one-based number, so index 0 gives "Field_1".
            string newFieldName = string.Format("Field_{0}", inFieldIdx + 1);
            try
            {
                StringBuilder sb = new StringBuilder(inWantedName.Trim());
                sb.Replace(' ', '_');
                // Walks backwards so removing a character never shifts ones not yet checked.
                for (int i = sb.Length - 1; i >= 0; i--)
                {
                    // Letters and digits here include non-ASCII ones, not only A-Z and 0-9.
                    if (!Char.IsLetterOrDigit(sb[i]) && sb[i] != '_')
                    {
                        sb.Remove(i, 1);
                    }
                }
                // If nothing survives, for example a name of only symbols, the fallback is kept.
                // For example, "  my name! " becomes "my_name".
                if (sb.Length > 0)
                {
                    newFieldName = sb.ToString();
                }
            }
            catch
            {
            }

            return newFieldName;
        }
    }
}
