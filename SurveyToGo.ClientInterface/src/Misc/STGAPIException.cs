/*
 * Declares an exception for API failures and a subclass for server errors, so a handler that
 * catches the base type also catches server errors.
 */
using System;

namespace SurveyToGo.ClientInterface.Misc
{
    public class STGAPIException : System.Exception
	{
		public STGAPIException(String inMsg, System.Exception ex) : base(inMsg, ex)
		{
		}

		public STGAPIException(String inMessage) : this(inMessage, null)
		{
		}

		/// <summary>
		/// Chains through the one-argument constructor, so the result has an empty message and a
		/// null inner exception.
		/// </summary>
		public STGAPIException() : this(string.Empty)
		{
		}
	}

	public class STGAPIServerError : STGAPIException
	{
		public STGAPIServerError(String inMsg, System.Exception ex) : base(inMsg, ex)
		{
		}

		public STGAPIServerError(String inMessage) : this(inMessage, null)
		{
		}

		public STGAPIServerError() : this(string.Empty)
		{
		}
	}
}
