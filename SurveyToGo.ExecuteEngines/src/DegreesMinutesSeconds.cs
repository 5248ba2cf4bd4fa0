using System;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// Represents latitude and longitude expressed in degrees, minutes and seconds,
    /// and provides an overloaded string conversion.
    /// </summary>
    public class DegreesMinutesSeconds
    {
        #region member variables / properties
        private int degrees;
        public int Degrees
        {
            get 
            { 
                return this.degrees; 
            }
        }   // eo Degrees

        private int minutes;
        public int Minutes
        {
            get 
            { 
                return this.minutes; 
            }
        }   // eo Minutes

        private double seconds;
        public double Seconds
        {
            get 
            { 
                return this.seconds; 
            }
        }   // eo Seconds

        private bool negative;
        #endregion
        #region constructors
        /// <summary>
        /// Splits decimal degrees into parts. For example, 12.5 becomes 12 degrees, 30 minutes and
        /// 0 seconds. The sign is kept only on degrees (and also held separately, so it survives
        /// when degrees is zero), and minutes and seconds are always zero or more.
        /// </summary>
        public DegreesMinutesSeconds(double decimalDegrees)
        {
            this.degrees = (int) decimalDegrees;
            this.negative = decimalDegrees < 0;
            double tmp = (Math.Abs(decimalDegrees) - Math.Abs((double)this.degrees)) * 60;
            this.minutes = (int) tmp;
            this.seconds = (tmp - this.minutes) * 60;
        }   // eo ctor

        public DegreesMinutesSeconds(int degrees, int minutes, double seconds)
        {
            this.degrees = degrees;
            this.negative = degrees < 0;
            this.minutes = minutes;
            this.seconds = seconds;
        }   // eo ctor
        #endregion
        #region public methods
        /// <summary>
        /// To convert degrees, minutes and seconds to decimal degrees divide the number of minutes by 60, and the 
        /// number of seconds by 3600. Then add these numbers to the number of degrees. (150 XO 15’27″ = 150 + (15/
        /// 60) + (27 / 3600) = 150 + 0.25 + 0.0075 = 150.2575 XO).
        /// </summary>
        public double ToDecimalDegrees()
        {
            // The magnitude of the degrees is used, and the stored sign is then applied to the
            // whole sum. For example, -150, 15, 27 becomes -150.2575.
            int degSign = Math.Abs(this.degrees);
            double tmp = degSign + this.minutes / 60.0 + this.seconds / 3600.0;
            return this.negative ? -tmp : tmp;
        }   // eo ToDecimalDegrees
        #endregion

        /// <summary>
        /// Output format of DdM’S”
        /// </summary>
        public override string ToString()
        {
            // Gives, for example, "12d 30' 0"" with the seconds in the default double format. A
            // negative value with zero degrees gets its sign in front, as in "-0d 30' 0"".
            return (this.negative && this.degrees == 0 ? "-" : "") + this.degrees + "d " + this.minutes + "' " + this.seconds + "\"";
        }   // eo ToString
    }   // eoc DegreesMinutesSeconds
}
