/*
 * Holds a score subject's name and string ID; ToString returns Name.
 */
using System;
using SurveyToGo.ClientInterface;

namespace ALVATRA
{
    public class SOScoreSubject
    {
        public String Name;
        public String ID;
        public override string ToString()
        {
            return Name;
        }
    }
}
