using SurveyToGo.ControlLib;

namespace SurveyToGo.About.UI
{
    /// <summary>
    /// The "please wait" box shown while the update downloads: 006's AniMsgBox.
    /// </summary>
    public class MyAniMsgBox : AniMsgBox
    {
    }
}
