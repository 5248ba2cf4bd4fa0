/*
 * Static helpers that turn runtime values into C# source text. SplitString breaks a string into
 * quoted literals of at most 1024 characters joined with +. FixString escapes backslash, CR, LF
 * and double quotes. FixBool writes lowercase keywords. SplitString adds no escaping of its own;
 * its chunk rule keeps a trailing backslash from escaping a chunk's closing quote.
 */
using System;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;
using System.CodeDom;
using Microsoft.CSharp;
using Lorbenix.GenericLib;

namespace RuleCreator
{
    public static class CodeHelper
    {
        /// <summary>
        /// split the input string to small pieces of 1024, too long 
        /// string cause the c# compiler to create StackOverflow
        /// </summary>
        public static string SplitString(string inString)
        {
            string retVal = string.Empty;
            try
            {
                // Null and empty input both produce the expression string.Empty instead of a
                // quoted literal.
                int len = (inString == null ? 0 : inString.Length);
                if (len == 0)
                {
                    retVal = "string.Empty";
                    return retVal;
                }
                StringBuilder sb = new StringBuilder();
                bool firstBlood = true;
                for (int i = 0; i < len; )
                {
                    int actualLen = Math.Min(1024, len - i);


                    //make sure that there is no '\' char in the end of the string
                    if (inString[i + actualLen - 1] == '\\')
                    {
                        char curChar = inString[i + actualLen - 1];
                        while (curChar == '\\')
                        {
                            actualLen--;
                            if (actualLen == 0)
                                break;
                            curChar = inString[i + actualLen - 1];
                        }
                        // If the chunk is nothing but backslashes, the full length is restored so
                        // the loop still advances.
                        if (actualLen == 0)
                        {
                            actualLen = Math.Min(1024, len - i);
                        }
                    }
                    if (!firstBlood)
                    {
                        // Later pieces are joined with "+", a newline and a new literal, giving
                        // "abc"+ \n"def".
                        if (actualLen != 0)
                            sb.AppendFormat("+ \n\"{0}\"", inString.Substring(i, actualLen));
                    }
                    else
                    {
                        if (actualLen != 0)
                            sb.AppendFormat("\"{0}\"", inString.Substring(i, actualLen));
                        firstBlood = false;
                    }
                    // actualLen is at least 1 here, so the loop always moves forward.
                    i += actualLen;
                }

                retVal = sb.ToString();
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }

        public static string FixBool(bool inBool)
        {
            // Lowercase to match the C# keywords; bool.ToString() would give "True" or "False".
            if (inBool == false)
                return "false";
            else
                return "true";
        }

        public static string FixString(string inString)
        {

            // Backslashes are doubled first, so the backslashes added by the later replacements
            // are not doubled again.
            string retVal = inString.Replace("\\", "\\\\");
            retVal = retVal.Replace("\r", "\\r");
            retVal = retVal.Replace("\n", "\\n");
            retVal = retVal.Replace("\"", "\\\"");

            return retVal;
        }
    }
}
