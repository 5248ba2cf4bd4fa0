/*
 * Moves location property definitions between the client API and the DBMain web service, and
 * renames location columns in data tables. GetLocationProps wraps each wire record in a
 * LocationPropImpl. UpdateLocationProps and AddLocationProps go the other way: they cast each
 * ILocationPropInfo back to LocationPropImpl and send its wire form, so only objects made by this
 * class or by CreateLocationProps can be passed in. Columns whose names start with "_LP_" carry a
 * numeric property ID. FixLocationFields maps that ID to the property's code name and display
 * name, and RemoveLocationFields drops those columns.
 */
using System;
using System.Data;

using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    #region LocationPropsMgrImpl
    class LocationPropsMgrImpl : BaseObject, ILocationPropsManager
    {
        public LocationPropsMgrImpl(BaseObject inObject) : base (inObject)
        {
        }

        #region ILocationPropsManager Members

        /// <summary>
        /// Builds a local object only; nothing reaches the server until it is passed to
        /// AddLocationProps or UpdateLocationProps.
        /// </summary>
        public ILocationPropInfo CreateLocationProps(int inID, string inPropName, string inCodeName, eSTGLocationPropsFlags inFlags, eSTGPropFieldType inPropType, int inValueList, eSTGPropKnownType inKnownType, bool inActive)
        {
            return new LocationPropImpl(inID, inPropName, inCodeName, inFlags, inPropType, inValueList, inKnownType, inActive);
        }

        public ILocationPropInfo[] GetLocationProps()
        {
            LocationPropImpl[] returnValue = null;

            // Any failure of the service call or of wrapping a record is swallowed, so a caller
            // cannot tell a failed call from an empty list.
            try
            {
                LocationPropsInfoWire[] serverCount = Provider.DBMainService.GetLocationProps();
            
                if (null != serverCount && serverCount.Length > 0)
                {
                    returnValue = new LocationPropImpl[serverCount.Length];
                    for (int i = 0; i < serverCount.Length; i++)
                    {
                        returnValue[i] = new LocationPropImpl(serverCount[i]); 
                    }
                }
            }
            catch
            {
            }

            // Never returns null: a null or empty server result, or an exception, gives an empty
            // array.
            if (null != returnValue)
                return returnValue;
            else
                return new ILocationPropInfo[0];
        }

        public bool UpdateLocationProps(ILocationPropInfo[] inProps)
        {
            LocationPropsInfoWire[] serverCount = null;

            // With null or empty input, the service is called with a null array.
            if (null != inProps && inProps.Length > 0)
            {
                serverCount = new LocationPropsInfoWire[inProps.Length];
                for (int i = 0; i < inProps.Length; i++)
                {
                    // The cast throws InvalidCastException for any ILocationPropInfo that is not a
                    // LocationPropImpl.
                    serverCount[i] = ((LocationPropImpl)inProps[i]).GetWire();
                }
            }

            return Provider.DBMainService.UpdateLocationProps(serverCount);
        }

        public ILocationPropInfo AddLocationProps(ILocationPropInfo ioProp)
        {
            // The server-assigned ID is written back into the same object, which is then returned,
            // so the caller's own reference now holds the new ID.
            int retVal = Provider.DBMainService.AddLocationProp(((LocationPropImpl)ioProp).GetWire());
            ((LocationPropImpl)ioProp).SetID(retVal);
            return ioProp;
        }

        public void RemoveLocationFields(DataTable ioTable)
        {
            if (null != ioTable)
            {
                // Walks the columns from last to first so that RemoveAt does not shift the indexes
                // still to be visited.
                for (int i = ioTable.Columns.Count - 1; i >= 0; i--)
                {
                    if (ioTable.Columns[i].ColumnName.StartsWith("_LP_"))
                    {
                        ioTable.Columns.RemoveAt(i);
                    }
                }
            }
        }

        public void FixLocationFields(ILocationPropInfo[] inLocationProps,
            DataTable ioTable)
        {
            if (null != ioTable)
            {
                // Renaming does not change column positions, so each column is visited exactly
                // once.
                for (int i = ioTable.Columns.Count - 1; i >= 0; i--)
                {
                    if (ioTable.Columns[i].ColumnName.StartsWith("_LP_"))
                    {
                        int locPropID;
                        // For example, "_LP_17" parses to 17; "_LP_x" fails to parse and is left
                        // unchanged, as is a column whose ID matches no property.
                        if (int.TryParse(ioTable.Columns[i].ColumnName.Replace("_LP_", string.Empty), out locPropID))
                        {
                            // Array.Find returns the first property with a matching ID and throws
                            // ArgumentNullException if inLocationProps is null.
                            ILocationPropInfo matchedInfo = Array.Find<ILocationPropInfo>(inLocationProps, loc => locPropID == loc.ID);
                            if (null != matchedInfo)
                            {
                                bool ok = false;
                                // jammer is a suffix counter. The first try uses the plain code
                                // name. Setting ColumnName to a name another column already has
                                // throws DuplicateNameException, and the loop then retries with
                                // "_1", "_2" and so on. For example, if "Region" is taken, the
                                // column becomes "Region_1" and its caption PropName plus "_1".
                                int jammer = -1;
                                while (!ok)
                                {
                                    try
                                    {
                                        jammer++;
                                        ioTable.Columns[i].ColumnName = matchedInfo.CodeName + ((0==jammer)?string.Empty:"_"+jammer);
                                        ioTable.Columns[i].Caption = matchedInfo.PropName + ((0 == jammer) ? string.Empty : "_" + jammer);

                                        ok = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the property list from the server first; if that fetch fails, GetLocationProps
        /// returns an empty array and no column is renamed.
        /// </summary>
        public void FixLocationFields(DataTable ioTable)
        {
            ILocationPropInfo[] locationInfos = GetLocationProps();
            FixLocationFields(locationInfos, ioTable);
        }

        #endregion
    }
    #endregion
}
