using System;

namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// Not available exceptions are used to indicate that the STG API does not have the query API available
	/// </summary>
	public class STGAPINotAvailableException : STGAPIException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inMessage">The exception message</param>
		public STGAPINotAvailableException(string inMessage) : base(inMessage)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public STGAPINotAvailableException() : this(String.Empty)
		{
		}
	}
}
