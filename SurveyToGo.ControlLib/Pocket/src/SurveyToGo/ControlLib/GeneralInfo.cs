/*
 * Constant platform flags. Every property returns false, so callers branching on them always take
 * the false branch.
 */
namespace SurveyToGo.ControlLib
{
    public static class GeneralInfo { 
        public static bool IsPPC {get{return false;}}
        public static bool IsWeb {get{return false;}}
        public static bool IsPPCOnly { get { return false; } }
        public static bool IsWebOnly { get { return false; } }
        public static bool IsINETInstall { get { return false; } }
    }
}
