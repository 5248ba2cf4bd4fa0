/*
 * Holds a user or a group with an eSOProjectAccessType, an IsUser flag, and Deleted and Added
 * flags, all as public fields with no logic.
 */
using System;
using SurveyToGo.ClientInterface.Security;

namespace ALVATRA
{
    public class SOUserOrGroup
    {

        
        public Boolean IsUser;
        public IUser User;
        public IGroup Group;
        public eSOProjectAccessType AccessType;
        public Boolean Deleted;
        public Boolean Added;
    }
}
