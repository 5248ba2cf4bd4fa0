/*
 * Gets and sets a per-scale position order with its group-randomization flag.
 */
namespace SurveyToGo.ExecuteEngines
{
    public interface IExecuteData
    {
        int[] GetScaleRandom(int inScaleID, out bool outGroupRandom);
        void SetScaleRandom(int inScaleID, int[] inRandom, bool inGroupRandom);
    
    }
}
