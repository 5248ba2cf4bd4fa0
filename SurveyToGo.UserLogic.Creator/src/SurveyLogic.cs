using System;

namespace SurveyToGo.UserLogic.Creator
{
	/// <summary>
	/// What UserLogicCreator.Save hands back to be stored with the survey: the compiled logic, the
	/// rule data to edit it again, the source contents where the flavor keeps them, and the class
	/// to create.
	/// </summary>
	public class SurveyLogic
	{
		public byte[] assemblyData;
		public byte[] compiledAssembly;
		public string assemblySourceAndInfo;
		public string mainClassName;
	}
}
