/*
 * Field-edit bits that can be combined.
 */
using System;

using SurveyToGo.SMC.UI;

namespace SurveyToGo.SMC.SubjectStoreManager
{
	#region public enum eEditMask
	[FlagsAttribute]
	public enum eEditMask
	{
		FieldName  = 0x01,
		CodeName   = 0x02,
		NotifyType = 0x04,
		PropType   = 0x08,
		/// <summary>
		/// 0x0FFFFFF sets the low 24 bits, which covers all four bits above.
		/// </summary>
		All = 0x0FFFFFF
	}
	#endregion
}
