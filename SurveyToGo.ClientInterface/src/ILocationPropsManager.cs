/*
 * Creates, reads, updates and adds location property definitions, and adjusts location-field
 * columns in a DataTable the caller passes in.
 */
using System.Data;

namespace SurveyToGo.ClientInterface
{
    public interface ILocationPropsManager
    {
        ILocationPropInfo CreateLocationProps(int inID, string inPropName, string inCodeName, eSTGLocationPropsFlags inFlags, eSTGPropFieldType inPropType, int inValueList, eSTGPropKnownType inKnownType, bool inActive);
        ILocationPropInfo[] GetLocationProps();
        bool UpdateLocationProps(ILocationPropInfo[] inProps);
        ILocationPropInfo AddLocationProps(ILocationPropInfo ioProps);
        /// <summary>
        /// Returns nothing, so its effect reaches the caller through the DataTable it is given.
        /// </summary>
        void RemoveLocationFields(DataTable ioTable);
        /// <summary>
        /// This overload takes the property definitions to apply explicitly, while the next one
        /// takes only the table.
        /// </summary>
        void FixLocationFields(ILocationPropInfo[] inLocationProps, DataTable ioTable);
        void FixLocationFields(DataTable ioTable);
    }
}
