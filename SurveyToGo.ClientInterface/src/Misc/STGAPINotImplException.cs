using System;

namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// This global exception is used to indicate that a feature has not been
	/// implemented in the current version of STG
	/// </summary>
	public class STGAPINotImplException : STGAPIException
	{
		/// <summary>
		/// Thorws a new not implemented exception
		/// </summary>
		/// <param name="inMessage">The message for the exception</param>
		public STGAPINotImplException(string inMessage) : base(inMessage)
		{
		}
		/// <summary>
		/// Thorws a new not implemented exception with an empty message
		/// </summary>
		public STGAPINotImplException() : this(String.Empty)
		{
		}
	}
}
