/*
 * Shared enumerations name the field slots, question kinds and product list modes used across the
 * program.
 */
namespace Main
{
	/// <summary>
	/// Where the last member ends in Last, its value is the count of members before it: emfLast is
	/// 13 in eMiscStringFields and 5 in eMiscDecFields.
	/// </summary>
	public enum eUDFProductFields { eudfQType, eudfCountType, eudfLocation, eafLast };
	public enum eUDFNetworkFields { IsPointNo, MarkType, enfLast };
	public enum eAvailablityFields { LinkedTo }
	public enum eLocationFields { LocationID }
	public enum eMiscStringFields { ErrorMessage, QuestionUID, EntranceRule, MissingValue, QuestionTextFormat, ValidationRule, ValidationText, ProductQuestionGroupCode, Attachments, VarName, ShortID, StartScript, EndScript, emfLast }
	public enum eMiscDecFields { Min, Max, NotHigherThen, AllowEmpty, HideBack, emfLast }
	public enum eQType { Numeric, YesNo, NumericCount, Empty, FreeText, NumericFloat, Expression }
	public enum eProductListType { AutoComplete, FullList }
}
