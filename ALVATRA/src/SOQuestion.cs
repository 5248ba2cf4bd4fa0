/*
 * Holds one question as public fields: chapter, text, title, ID and index. FullChapterForDisplay
 * and ToString turn these into readable text.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;


namespace ALVATRA
{
    public class SOQuestion
    {
        public String FullChapter;
        public String Chapter;
        
        //question text
        public String Text ;
        
        public String Title ;
        public String ID ;
        public int QIdx;

        public String FullChapterForDisplay
        {
            get{
                String     lret = String.Empty;
                if ( FullChapter != null && FullChapter.Length > 0 )
                {
                    // Replaces every "@_@" separator with " - ", so "A@_@B" becomes "A - B". A
                    // null or empty FullChapter gives an empty string.
                    lret = FullChapter.Replace("@_@", " - ");
                }
                return lret;
            
            }
        }

        public override string ToString()
        {
            // With a null or empty Chapter, only Text is returned, which may itself be null.
            if ( Chapter != null && Chapter.Length > 0 )
            {
                return Chapter+" - "+Text;
            }
            else
            {
                return Text;
            }
        }
    }
}
