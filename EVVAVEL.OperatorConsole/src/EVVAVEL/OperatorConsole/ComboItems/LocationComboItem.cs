/*
 * Wraps a LocationStore as a combo entry labelled with its name and ID, and exposes that ID
 * directly.
 */
using System;
using EVVAVEL.OperatorConsole.BaseObjects;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole.ComboItems
{
    public class LocationComboItem : ObjectString<LocationStore>
    {
        /// <summary>
        /// A store named North with ID 7 is labelled "North (7)".
        /// </summary>
        public LocationComboItem(EVVAVEL.OperatorConsole.BaseObjects.LocationStore inLocation)
            : base(inLocation, String.Format("{0} ({1})", inLocation.Name, inLocation.ID))
        {
        }
        public int LocationID
        {
            get
            {
                return Value.ID;
            }
        }
    }
}
