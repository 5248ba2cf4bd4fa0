using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// A named constant of the survey logic, declared in the generated code with its type and
	/// value.
	/// </summary>
	[Serializable]
	public class SurveyConstant
	{
		public string mName;
		public eSurveyConstantType mType;
		public object mValue;
	}
}
