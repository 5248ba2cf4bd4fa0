/*
 * Declares a parameterless update-notification delegate and the survey constant kinds.
 */
using System;

namespace SurveyToGo.UserLogic.Creator
{
	public delegate void UserLogicUpdatedHandler();

	public enum eSurveyConstantType
	{
		String,
		DateTime,
		Integer,
		Decimal,
		Boolean
	}
}
