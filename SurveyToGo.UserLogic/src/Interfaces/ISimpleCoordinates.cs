/*
 * A position with a validity flag, latitude and longitude as doubles and as strings, and a
 * combined string.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface ISimpleCoordinates
	{
		bool IsValid{ get;}
		double Latitude { get;}
		double Longitude { get;}
		string LatitudeAsString { get;}
		string LongitudeAsString { get;}
		string AsString {get;}
	}
}
