using SurveyToGo.Logic;
using SurveyToGo.UserLogic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
    /**
     * @enum eExecuteEngineStrings
     */
    public enum eExecuteEngineStrings { EEQuotaExceeded = 0, MissingAnswer, EndOfListMissing };

    /**
     * @enum eNavDir
     */
    public enum eNavDir { Home = 0, Back, Next, End, JumpToQuesIdx, JumpToPageIdx, JumpToChapter };
    /**
     * @enum ePagingMode
     */
    public enum ePagingMode { Regular = 0, ForceToOnePage, ForceToOneQuesInPage };
    /**
     * @enum eEndReason
     */
    public enum eEndReason { Submit = 0, Canceled, Saved };


}
