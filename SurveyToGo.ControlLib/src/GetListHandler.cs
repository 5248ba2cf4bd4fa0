/*
 * Delegate type that takes the selected EditableListViewItem and returns an array of
 * StringIntegerCombo values.
 */
namespace SurveyToGo.ControlLib
{
    public delegate StringIntegerCombo[] GetListHandler(EditableListViewItem inItemSelected);
}
