namespace SurveyToGo.ClientInterface
{
    /// <summary>
    /// Ties one location store row to the location ids it holds.
    /// </summary>
    public interface ILocationInfo
    {
        //Row id in the dataBse
        int LocationStoreID { get; }
        //Store id in the table
        int[] LocationIDs { get; }
    }
}
