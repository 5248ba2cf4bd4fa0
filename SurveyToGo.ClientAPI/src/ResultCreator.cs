using System;
using Logic = SurveyToGo.Logic;
using SurveyToGo.ClientInterface;

namespace SurveyToGo.ClientAPI
{
	//
	// This object take care of Creating a Result object.
	// The object being passed in is a subject object the Result 
	// is created relative to it.
	//
	// In particular it will create a Result object from a Subject object.
	//
	#region internal class ResultCreator
    internal class ResultCreator : ObjectCreatorBase
    {
        private SurveyImpl     mSurveyImpl;
        private Logic.Surveyors mSurveyorsLog;
        private InstanceImpl mInstanceImpl;  
        
		//
		// Used to create result objects.
		//
		public ResultCreator(SurveyImpl inSurvey,Logic.Surveyors inSurveyors, InstanceImpl inInstanceImpl)
		{
			mSurveyImpl    = inSurvey;
			mSurveyorsLog  = inSurveyors;
            mInstanceImpl = inInstanceImpl;
		}
        
		//
		// this is where the result object objects are created.
		//
		public override Object Create(Object inObject)
		{
            // The input must be a Logic.Subject, or the cast throws InvalidCastException; a null
            // input passes the cast and reaches ResultImpl as null.
            return new ResultImpl((Logic.Subject)inObject, mSurveyImpl, mSurveyorsLog, mInstanceImpl);
		}
	} // end of ResultCreator object


    #endregion
}
