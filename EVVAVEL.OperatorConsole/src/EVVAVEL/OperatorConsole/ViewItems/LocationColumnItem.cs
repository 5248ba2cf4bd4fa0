/*
 * Wraps a DataColumn so any control that shows items through ToString lists it by column name. It
 * also exposes the column itself and its DataType, so callers can check value types.
 */
using System;
using System.Data;

namespace EVVAVEL.OperatorConsole.ViewItems
{
    public class LocationColumnItem
    {
        private DataColumn mColumn;
        public LocationColumnItem(DataColumn inColumn)
        {
            mColumn = inColumn;
        }
        public override string ToString()
        {
            return mColumn.ColumnName;
        }
        public DataColumn Column
        {
            get
            {
                return mColumn;
            }
        }
        public Type ColumnType
        {
            get
            {
                return mColumn.DataType;
            }
        }
    }
}
