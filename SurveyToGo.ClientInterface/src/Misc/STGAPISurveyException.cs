using System;

namespace SurveyToGo.ClientInterface.Misc
{
	/// <summary>
	/// An exception with a survey ID
	/// </summary>
	public class STGAPISurveyException : STGAPIException
	{
		#region Internal

		/// <summary>
		/// Set only by the constructors, so the survey ID cannot change after the exception is
		/// created.
		/// </summary>
		private Guid mSurveyID;	// indicates the guid

		#endregion

		/// <summary>
		/// Constructor for the STG API survey exception
		/// </summary>
		/// <param name="inSurveyID">Survey ID</param>
		/// <param name="inMsg">The message</param>
		/// <param name="ex">The inner exception</param>
		public STGAPISurveyException(Guid inSurveyID, string inMsg, Exception ex) : base(inMsg, ex)
		{
			// store the survey id
			mSurveyID = inSurveyID;
		}

		/// <summary>
		/// Constructor for the STG API survey exception
		/// </summary>
		/// <param name="inSurveyID">Survey ID</param>
		/// <param name="inMessage">The message</param>
		public STGAPISurveyException(Guid inSurveyID, string inMessage)
			: this (inSurveyID, inMessage, null)
		{
		}

		/// <summary>
		/// Lets a handler tell which survey failed without parsing the message text.
		/// </summary>
		public Guid SurveyID
		{
			get
			{
				// retun the survey guid
				return mSurveyID;
			}
		}
	}
}
