/*
 * Wraps a data row as a list entry, with column 0 as the name, column 1 as the ID and column 2 as
 * a number; it displays as, for example, "North (12)".
 */
using System;
using System.Data;

namespace EVVAVEL.OperatorConsole.Operations
{
  public class LocationItem
  {
    private int mItemID;
    private int mItemNum;
    private string mItemName;

    public LocationItem(DataRow inData)
    {
      // A value that cannot be parsed leaves the field at 0.
      int.TryParse(inData[1].ToString(), out mItemID);
      int.TryParse(inData[2].ToString(), out mItemNum);
      mItemName = inData[0].ToString();
    }

    public override string ToString()
    {
      return String.Format("{0} ({1})", mItemName, mItemID);
    }

    public int LocationItemID
    {
      get
      {
        return mItemID;
      }
    }

  }
}
