/*
 * Declares the operations on surveyor property definitions: creating, listing, adding and updating
 * them, and removing or adjusting the surveyor fields in a DataTable, which is changed in place.
 */
using System.Data;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Manages the extra properties of surveyors, as ILocationPropsManager does for locations.
	/// </summary>
	public interface ISurveyorPropsManager
	{
		ISurveyorPropInfo CreateSurveyorProps(int inID, string inPropName, string inCodeName, int inFlags, int inPropType, int inValueList, short inKnownType, bool inActive);
		ISurveyorPropInfo[] GetSurveyorProps();
		bool UpdateSurveyorProps(ISurveyorPropInfo[] inProps);
		ISurveyorPropInfo AddSurveyorProps(ISurveyorPropInfo ioProp);
		void RemoveSurveyorFields(DataTable ioTable);
		/// <summary>
		/// This overload takes the property definitions to apply; the next takes only the table.
		/// </summary>
		void FixSurveyorFields(ISurveyorPropInfo[] inLocationProps, DataTable ioTable);
		void FixSurveyorFields(DataTable ioTable);
	}
}
