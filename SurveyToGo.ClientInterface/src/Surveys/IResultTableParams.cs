/*
 * Bundles the table type, the result filter, a column header format and three respect flags into
 * one settable object, with ToXML and LoadFromXML for saving and loading it.
 */
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Surveys
{
	public interface IResultTableParams
	{
		eResultTableType TableType { get; set; }
		IResultFilter Filter { get; set; }
		bool RespectExportable { get; set; }
		bool RespectIsNull { get; set; }
		bool RespectExportAsText { get; set; }
		string ColumnHeaderFormat { get; set; }

		string ToXML();
		void LoadFromXML();
	}
}
