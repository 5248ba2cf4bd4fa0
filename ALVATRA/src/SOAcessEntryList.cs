/*
 * Holds one access entry: an eSTGAccessType granted to a user or a group, as public fields with no
 * logic.
 */
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public class SOAcessEntryList
    {
        public SOAcessEntryList()
        {

        }
        
        public SurveyToGo.ClientInterface.eSTGAccessType AccessType;
        public SurveyToGo.ClientInterface.Security.IUser User;
        public SurveyToGo.ClientInterface.Security.IGroup Group;

    }
}
