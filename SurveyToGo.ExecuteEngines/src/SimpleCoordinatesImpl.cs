/*
 * Exposes a longitude and latitude pair, each a DegreesMinutesSeconds, as decimal degrees and as
 * text through ISimpleCoordinates. Every getter first checks IsValid and returns 0 or an empty
 * string when either part is missing.
 */
using SG = SurveyToGo.Logic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
	public class SimpleCoordinatesImpl : ISimpleCoordinates
	{
        DegreesMinutesSeconds mLong;
        DegreesMinutesSeconds mLat;

        /// <summary>
        /// Takes longitude first, then latitude.
        /// </summary>
        public SimpleCoordinatesImpl(DegreesMinutesSeconds inLong, DegreesMinutesSeconds inLat)
		{
            mLong = inLong;
            mLat = inLat;
		}
        public SimpleCoordinatesImpl()
        { }

        /// <summary>
        /// Both parts must be set. The parameterless constructor leaves both null, and nothing here
        /// sets them later, so such an instance is never valid.
        /// </summary>
        public bool IsValid { get { return (mLong != null && mLat != null); } }
        public double Latitude
        {
            get
            {
                if (!IsValid)
                {
                    return 0;
                }

                return mLat.ToDecimalDegrees();
            }
        }

        public double Longitude
        {
            get
            {
                if (!IsValid)
                {
                    return 0;
                }

                return mLong.ToDecimalDegrees();
            }
        }

        public string LatitudeAsString
        {
            get
            {
                if (!IsValid)
                {
                    return string.Empty;
                }

                return mLat.ToString();
            }
        }

        public string LongitudeAsString
        {
            get
            {
                if (!IsValid)
                {
                    return string.Empty;
                }

                return mLong.ToString();
            }
        }

        public string AsString
        {
            get
            {
                if (!IsValid)
                {
                    return string.Empty;
                }
                // Longitude comes before latitude, joined by " , ", as in 12d 30' 0" , 5d 0' 0".
                return string.Format("{0} , {1}", LongitudeAsString, LatitudeAsString);
            }
        }
    }
}
