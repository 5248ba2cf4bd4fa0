/*
 * Splits pasted text into numbered items with one compiled regex. Each match gives an ID, the text
 * after it and whether a line break came before it, and is wrapped as a trimmed TextItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SurveyToGo.Builder.FastEnter
{
    class FastEnterTextHandler
    {
        public Regex mExpression;

        public FastEnterTextHandler(Boolean inIgnoreTabs)
        {
            // With tabs ignored, an ID is required and the text runs to the end of the line, tabs
            // included. Otherwise the ID may be absent and the text stops at a tab, a pipe or a
            // line break, so each cell becomes its own item.
            if (inIgnoreTabs)
                mExpression = new Regex(@"\s*(?<ID>\d+)(?:\s|\.|\:|\(|\)|\-)*(?<TEXT>.*)", RegexOptions.Compiled);
            else
                mExpression = new Regex(@"\s*(?<ID>\d+)?(?:\s|\.|\:|\(|\)|\-)*(?<TEXT>[^\t|\r\n]*)", RegexOptions.Compiled);
        }

        public TextItem[] GetItems(string inText)
        {


            MatchCollection someMatches = mExpression.Matches(inText);

            List<TextItem> someItems = new List<TextItem>();

            foreach (Match aMatch in someMatches)
            {
                // Skipped because the optional-ID pattern can match nothing, for example at the
                // very end of the input.
                if (aMatch.Length == 0)
                    continue;

                try
                {
                    string aId = aMatch.Groups[1].Value;
                    string aText = aMatch.Groups[2].Value;

                    // The leading \s* can swallow a CRLF. When tabs are not ignored, "1 Yes\r\n2
                    // No" gives ("1","Yes",false) and ("2","No",true).
                    TextItem anItem = new TextItem(aId, aText , aMatch.Value.StartsWith("\r\n"));

                    someItems.Add(anItem);
                }
                catch
                {
                    continue;
                }
            }

            return someItems.ToArray();
        }

    }


    public class TextItem
    {
        string mID;
        string mText;

        bool mStartsNewLine;

        public TextItem(string inID, string inText, Boolean inStartsWithNewLine)
        {
            mID = inID.Trim();
            mText = inText.Trim();
            mStartsNewLine = inStartsWithNewLine;
        }

        public string ID
        {
            get
            {
                return mID;
            }
        }

        public string Text
        {
            get
            {
                return mText;
            }
        }

        public bool StartsWithNewLine
        {
            get
            {
                return mStartsNewLine;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}:\t {1}", mID, mText);
        }
    }



}
