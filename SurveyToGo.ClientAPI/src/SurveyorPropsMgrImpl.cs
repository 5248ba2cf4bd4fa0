/*
 * Manages surveyor properties held by the DBMain service and maps them onto data table columns.
 * Properties travel to and from the service as SurveyorPropsInfoWire objects wrapped by
 * SurveyorPropImpl, so update and add accept only that implementation. Columns named with the
 * "_LP_" prefix followed by a property ID are either removed or renamed to the matching property's
 * code name and caption. The one-table overload of FixSurveyorFields fetches the property list
 * itself before renaming.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface.Misc;
using System.Data;

namespace SurveyToGo.ClientAPI
{
    internal class SurveyorPropsMgrImpl : BaseObject, SurveyToGo.ClientInterface.ISurveyorPropsManager
    {
        public SurveyorPropsMgrImpl(BaseObject inObject)
            :base (inObject)
        { }

        #region ISurveyorPropsManager Members


        public ISurveyorPropInfo CreateSurveyorProps(int inID, string inPropName, string inCodeName, int inFlags, int inPropType, int inValueList, short inKnownType, bool inActive)
        {
            return new SurveyorPropImpl(inID, inPropName, inCodeName, inFlags, inPropType, inValueList, inKnownType, inActive);
        }

        public ISurveyorPropInfo[] GetSurveyorProps()
        {
            SurveyorPropImpl[] retVal = null;
            try
            {
                // Any failure of the call or the conversion is swallowed; a null, empty or failed
                // result becomes an empty array, so callers never get null.
                SurveyorPropsInfoWire[] locProps = Provider.DBMainService.GetSurveyorProps();

                if (locProps != null && locProps.Length > 0)
                {
                    retVal = new SurveyorPropImpl[locProps.Length];
                    for (int idx = 0; idx < locProps.Length; idx++)
                    {
                        retVal[idx] = new SurveyorPropImpl(locProps[idx]);
                    }
                }
            }
            catch { }

            if (retVal != null)
            {
                return retVal;
            }

            return new ISurveyorPropInfo[0];
        }

        public bool UpdateSurveyorProps(ISurveyorPropInfo[] inProps)
        {
            SurveyorPropsInfoWire[] localWire = null;
            // A null or empty input sends null to the service rather than an empty array; any
            // element not of type SurveyorPropImpl throws InvalidCastException.
            if (inProps != null && inProps.Length > 0)
            {
                localWire = new SurveyorPropsInfoWire[inProps.Length];
                for (int i = 0; i < inProps.Length; i++)
                {
                    localWire[i] = ((SurveyorPropImpl)inProps[i]).GetWire();
                }
            }
            return Provider.DBMainService.UpdateSurveyorProps(localWire);
        }

        public ISurveyorPropInfo AddSurveyorProps(ISurveyorPropInfo ioProp)
        {
            // The ID returned by the service is written into the same object, which is then
            // returned to the caller.
            int retID = Provider.DBMainService.AddSurveyorProp(((SurveyorPropImpl)ioProp).GetWire());
            ((SurveyorPropImpl)ioProp).SetID(retID);
            return ioProp;
        }

        public void RemoveSurveyorFields(System.Data.DataTable ioTable)
        {
            if (ioTable != null)
            {
                // Walks columns from the end so RemoveAt does not shift the indexes still to be
                // visited.
                for (int i = ioTable.Columns.Count - 1; i >= 0; i--)
                {
                    if (ioTable.Columns[i].ColumnName.StartsWith("_LP_"))
                    {
                        ioTable.Columns.RemoveAt(i);
                    }
                }
            }
        }

        public void FixSurveyorFields(ISurveyorPropInfo[] inLocationProps, DataTable ioTable)
        {
            if (ioTable != null)
            {
                for (int j = ioTable.Columns.Count - 1; j >= 0; j--)
                {
                    if (ioTable.Columns[j].ColumnName.StartsWith("_LP_"))
                    {
                        int locPropID;
                        // Strips the prefix and parses the rest as a property ID, so "_LP_12"
                        // gives 12; a column whose rest is not a number, or whose ID matches no
                        // property, keeps its name.
                        if (Int32.TryParse(ioTable.Columns[j].ColumnName.Replace("_LP_", String.Empty), out locPropID))
                        {
                            ISurveyorPropInfo tempProp = Array.Find(inLocationProps, delegate(ISurveyorPropInfo loc) { return locPropID == loc.ID; });
                            if (tempProp != null)
                            {
                                bool changeSet = false;
                                int tempPosfix = -1;
                                // Tries the code name, then the code name with _1, _2 and so on
                                // until setting ColumnName succeeds: if another column already
                                // holds "Region", the next column mapped to Region becomes
                                // "Region_1" and its caption gets the same suffix. Any exception
                                // from the assignment moves on to the next suffix.
                                while (!changeSet)
                                {
                                    try
                                    {
                                        tempPosfix++;
                                        ioTable.Columns[j].ColumnName = tempProp.CodeName + (tempPosfix == 0 ? String.Empty : "_" + tempPosfix.ToString());
                                        ioTable.Columns[j].Caption = tempProp.PropName + (tempPosfix == 0 ? String.Empty : "_" + tempPosfix.ToString());
                                        changeSet = true;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void FixSurveyorFields(DataTable ioTable)
        {
            // GetSurveyorProps never returns null, so Array.Find in the other overload always gets
            // an array to search.
            ISurveyorPropInfo[] locLocationProps = this.GetSurveyorProps();
            this.FixSurveyorFields(locLocationProps, ioTable);
        }

        #endregion

    }
}
