/*
 * Pairs a field name with an index; ToString shows them as name and index, for example "Age - 3".
 */
using System;

namespace SurveyToGo.Builder
{
  public class FieldItem
  {
    protected int mIdx;
    /// <summary>
    /// Empty by default, so FieldName is not null after the parameterless constructor.
    /// </summary>
    protected string mFieldName = String.Empty;

    public FieldItem() { }
    public FieldItem(string inFieldName, int inIdx)
    {
      mFieldName = inFieldName;
      mIdx = inIdx;
    }
    public int Idx
    {
      get { return mIdx; }
      set { mIdx = value; }
    }
    public string FieldName
    {
      get { return mFieldName; }
      set { mFieldName = value; }
    }
    public override string ToString()
    {
      return String.Format("{0} - {1}", mFieldName, mIdx);
    }
  }
}
