using System;

namespace SurveyToGo.UserLogic.Interfaces
{
	/// <summary>
	/// Extends ISimpleCoordinates with satellite counts, two altitudes, heading, speed and last
	/// update time, plus Refresh and a full-info string.
	/// </summary>
	public interface ICoordinates : ISimpleCoordinates
	{
		int SatelliteCount { get;}
		int SatellitesInViewCount { get;}
		float EllipsoidAltitude { get;}
		float SeaLevelAltitude { get;}
		float Heading { get;}
		float Speed { get;}
		DateTime LastUpdate { get;}

		void Refresh();
		string GetFullInfo();
	}
}
