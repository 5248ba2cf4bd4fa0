using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// The number box of the desktop forms: the Pocket SPNumEdit (text limited to InputType within
	/// Min..Max, Value falling back to EmptyValue), typed with this namespace's eSPNumEditType,
	/// whose members match the Pocket one value for value.
	/// </summary>
	public class NumEdit : SPNumEdit
	{
		public new eSPNumEditType InputType
		{
			get { return (eSPNumEditType)base.InputType; }
			set { base.InputType = (Pocket.eSPNumEditType)value; }
		}
	}
}
