/*
 * Declares a button-state enum and Collector, whose Create overloads each return their argument
 * unchanged, typed as the control passed in. Overload resolution happens at compile time, so the
 * most specific overload for the argument's static type is used. The Control overload takes any
 * other control type. Collect has an empty body and is marked Conditional on DEBUG, so calls to it
 * are left out of builds where DEBUG is not defined.
 */
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Values start at 1, so none of the states is zero.
	/// </summary>
	public enum CustomButtonState
	{
		Normal = 1,
		Hot = 2,
		Pressed = 3,
		Disabled = 4,
		Focused = 5
	};

	public class Collector
	{
		public static ListView Create(ListView inParam)
		{
			return inParam;
		}
		public static SPNumEdit Create(SPNumEdit inParam)
		{
			return inParam;
		}
		public static Label Create(Label inParam)
		{
			return inParam;
		}
		public static ImageButton Create(ImageButton inParam)
		{
			return inParam;
		}
		public static LinkLabel Create(LinkLabel inParam)
		{
			return inParam;
		}
		public static Panel Create(Panel inParam)
		{
			return inParam;
		}
		public static ComboBox Create(ComboBox inParam)
		{
			return inParam;
		}
		public static CheckBox Create(CheckBox inParam)
		{
			return inParam;
		}
		public static WrappingRadioButton Create(WrappingRadioButton inParam)
		{
			return inParam;
		}
		public static WrappingCheckBox Create(WrappingCheckBox inParam)
		{
			return inParam;
		}
		public static MyScrollablePanel Create(MyScrollablePanel inParam)
		{
			return inParam;
		}
		public static Button Create(Button inParam)
		{
			return inParam;
		}
		public static RadioButton Create(RadioButton inParam)
		{
			return inParam;
		}
		public static TextBox Create(TextBox inParam)
		{
			return inParam;
		}
		public static RichTextBox Create(RichTextBox inParam)
		{
			return inParam;
		}
		public static AutoCompleteTextBox Create(AutoCompleteTextBox inParam)
		{
			return inParam;
		}
		public static ListBox Create(ListBox inParam)
		{
			return inParam;
		}
		public static NumericInputPanel Create(NumericInputPanel inParam)
		{
			return inParam;
		}
		public static NumericTextBox Create(NumericTextBox inParam)
		{
			return inParam;
		}
		public static Control Create(Control inParam)
		{
			return inParam;
		}
		#region Conditional Compilation

		/// <summary>
		/// Calls are compiled only when DEBUG is defined.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		protected static void Collect(Control inControl)
		{
		}

		#endregion

	}
}
