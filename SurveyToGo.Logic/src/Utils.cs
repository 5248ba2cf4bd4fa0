using System;
using System.Collections;
using System.Reflection;

namespace SurveyToGo.Logic
{
	public class Utils
	{
		private Utils() {}

		public static bool IsValidDateTime(object inObject)
		{
			bool retVal = false;
			//the object might be null if survey inavlid
			if(inObject != null && inObject is DateTime)
			{
				DateTime dt = (DateTime)inObject;
				// MinValue and MaxValue are treated as unset markers and are not valid dates.
				retVal = (dt != DateTime.MinValue && dt != DateTime.MaxValue);
			}
			return retVal;	
		}

        public static readonly DateTime MinSQLTime = new DateTime(1800, 1, 1);

        public static string[] SplitString(string inString, string inSepartor)
        {
            ArrayList subStrings = new ArrayList();
            int idx = 0;
            int lastIdx = 0;

            // Text after the last separator is dropped. For example, "a,b,c" with "," gives
            // {"a","b"}, and input with no separator gives an empty array.
            idx = inString.IndexOf(inSepartor, lastIdx);

            while (idx != -1)
            {
                string subString = inString.Substring(lastIdx, idx - lastIdx);
                subStrings.Add(subString);

                lastIdx = idx + inSepartor.Length;
                idx = inString.IndexOf(inSepartor, lastIdx);
            }
            return (string[])subStrings.ToArray(typeof(string));
        }

        public static void UpdateFlags(ref uint ioFlags, uint inFlag, bool inAdd)
        {
            //remove flag if exists
            ioFlags = ioFlags & ~inFlag;
            if (inAdd)
            {
                //add it if conditions are right
                ioFlags = ioFlags | inFlag;
            }        
        }

        public static bool IsFlagSet(int inFlags, int inFlag)
        {
            return (inFlags & inFlag) != 0;
        }
        public static void UpdateFlags(ref int ioFlags, int inFlag, bool inAdd)
        {
            //remove flag if exists
            ioFlags = ioFlags & ~inFlag;
            if (inAdd)
            {
                //add it if conditions are right
                ioFlags = ioFlags | inFlag;
            }
        }

        public static bool IsFlagSet(uint inFlags, uint inFlag)
        {
            return (inFlags & inFlag) != 0;
        }

        /// <summary>
        /// The result, with the "...", is exactly inMaxLen characters long. For example, "abcdefgh"
        /// with 6 gives "abc...". inMaxLen below 3 throws when the string is longer.
        /// </summary>
        public static string GetShortString(string inString, int inMaxLen)
        {
            if (inString.Length > inMaxLen)
            {
                return inString.Substring(0, inMaxLen-3) + "...";
            }
            return inString;
        }

        #region "Version methods"

        /// <summary>
        /// return the current version for the logic dll (only numeric value).
        /// Notice that this also includes the Revision number that changes wvery time the
        /// dll is compiled automatically - i.e. use with caution as we don't
        /// want to be locked to the same revision (think - setup is downloaded
        /// from web - we don't want to be locked to the same revision every
        /// time the dll is rebuilt). 
        /// </summary>
        /// 
        public static string Version
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// return the current version for the logic dll (only numeric value).
        /// ignores revision info 
        /// </summary>
        /// 
        public static string VersionNoRevision
        {
            get
            {
                string version = Version;
                //now remove revision info
                version = version.Substring(0, version.LastIndexOf("."));

                return version;
            }
        }
        
        #endregion "Version methods"
        /// <summary>
        /// Returns the first answer whose QuestionID matches, or null when there is none or when
        /// the collection is null.
        /// </summary>
        public static SubjectAnswer FindByQuesID(SubjectAnswers inSubjectAnswers, int inQuesId)
        {
            SubjectAnswer retVal = null;
            if (inSubjectAnswers != null)
            {
                foreach (SubjectAnswer ans in inSubjectAnswers)
                {
                    if (ans.QuestionID == inQuesId)
                    {
                        retVal = ans;
                        break;
                    }
                }
            }
            return retVal;
        }
    }
}
