// The survey logic: UserLogicCreator writes the survey's constants, code block, start code and
// handler functions into this script at the marked lines.

// constants
// _@_Constants_@_

// survey code block
/*_@_USERCODE_START_@*/
/*_@_USERCODE_END_@*/

function StartSurvey()
{
	/*_@_SS_START_@*/
	/*_@_SS_END_@*/
}

// Called once the script is loaded; all set-up is done by the script's top level.
function JSDBLInitAllScript()
{
}

// handlers
// _@_HandlerZone_@{
// _@_HandlerZone_@}
