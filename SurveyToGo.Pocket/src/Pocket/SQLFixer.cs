using System;
using System.Text;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Fixes the SQL parts (columns, where, order, group) that survey scripts hand to the lookup
    /// queries before they are put into the select run against SQL Server Compact. Scripts write
    /// their conditions in script style; "==", "&amp;&amp;" and "||" outside quoted text become
    /// "=", "AND" and "OR". Text that starts with "@@" was built by the engine itself: the marker
    /// is removed and the rest is used as it is.
    /// </summary>
    public class SQLFixer
    {
        private const string kFixedMarker = "@@";

        public string Fix(string inSQL)
        {
            if (string.IsNullOrEmpty(inSQL))
            {
                return inSQL;
            }
            if (inSQL.StartsWith(kFixedMarker))
            {
                return inSQL.Substring(kFixedMarker.Length);
            }

            StringBuilder tRes = new StringBuilder(inSQL.Length);
            char tQuote = '\0';
            for (int i = 0; i < inSQL.Length; i++)
            {
                char c = inSQL[i];
                if (tQuote != '\0')
                {
                    // inside '...', "..." or [...]: copied as it is
                    if (c == tQuote)
                    {
                        tQuote = '\0';
                    }
                    tRes.Append(c);
                    continue;
                }
                char tNext = (i + 1 < inSQL.Length) ? inSQL[i + 1] : '\0';
                if (c == '\'' || c == '"')
                {
                    tQuote = c;
                    tRes.Append(c);
                }
                else if (c == '[')
                {
                    tQuote = ']';
                    tRes.Append(c);
                }
                else if (c == '=' && tNext == '=')
                {
                    tRes.Append('=');
                    i++;
                }
                else if (c == '&' && tNext == '&')
                {
                    tRes.Append(" AND ");
                    i++;
                }
                else if (c == '|' && tNext == '|')
                {
                    tRes.Append(" OR ");
                    i++;
                }
                else
                {
                    tRes.Append(c);
                }
            }
            return tRes.ToString();
        }
    }
}
