/*
 * Holds the settings of one extra column: its name, caption, value type and initial value. They
 * are plain read/write properties that the constructor fills in.
 */
using System;

namespace SurveyToGo.ControlLib
{
  public class AddedColumn
  {
    #region Properties
    private string mColumnName;
    public string ColumnName
    {
      get { return mColumnName; }
      set { mColumnName = value; }
    }

    private string mCaption;
    public string Caption
    {
      get { return mCaption; }
      set { mCaption = value; }
    }

    private Type mColumnType;
    public Type ColumnType
    {
      get { return mColumnType; }
      set { mColumnType = value; }    
    }

    private object mInitValue;
    public object InitValue
    {
      get { return mInitValue; }
      set { mInitValue = value; }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Stores all four arguments exactly as given, with no checks, so a null name, caption, type or
    /// initial value is kept.
    /// </summary>
    public AddedColumn(string inColumnName, string inColumnCaption,Type inColumnType, object inInitValue)
    {
      mColumnName = inColumnName;
      mCaption = inColumnCaption;
      mColumnType = inColumnType;
      mInitValue = inInitValue;
    }
    #endregion
  }
}
