using System;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.UserLogic.Interfaces;

[assembly: System.Reflection.AssemblyKeyFile(@"_@_KEYFILE_@_")]

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// The survey logic: UserLogicCreator writes the survey's constants, code block, start code,
	/// handlers and their registration into this class at the marked lines.
	/// </summary>
	public class SurveyLogicTempl : UserLogicImpl
	{
		// constants
		// _@_Constants_@_

		// survey code block
		/*_@_USERCODE_START_@*/
		/*_@_USERCODE_END_@*/

		public override void StartSurvey()
		{
			/*_@_SS_START_@*/
			/*_@_SS_END_@*/
		}

		// handler registration
		// _@_AddHandler_@{
		// _@_AddHandler_@}

		// handlers
		// _@_HandlerZone_@{
		// _@_HandlerZone_@}
	}
}
