/*
 * Navigation options as single bits 0x1 to 0x10, combinable by OR, with None as zero.
 */
namespace SurveyToGo.Logic
{
    public enum eNavigationFlags : int
    {
        None=0,
        ShowHomeEnd = 0x1,
        ShowCancel = 0x2,
        ShowProgressBar = 0x4,
        ShowClearButton = 0x8,
        NoShowBack = 0x10,        
    }
}
