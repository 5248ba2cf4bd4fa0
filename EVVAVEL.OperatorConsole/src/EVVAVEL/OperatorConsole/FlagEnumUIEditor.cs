using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// At most this many flags of a [Flags] enum property may be chosen in the FlagEnumUIEditor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FlagEnumMaxAttribute : Attribute
    {
        private int mMax;

        public FlagEnumMaxAttribute(int inMax)
        {
            mMax = inMax;
        }

        public int Max
        {
            get { return mMax; }
        }
    }

    /// <summary>
    /// Edits a [Flags] enum property in a property grid: a drop-down list with a check box per flag (the
    /// zero member left out). With a FlagEnumMax attribute on the property, the flags past the maximum are
    /// not taken (the first ones checked, in list order, are kept).
    /// </summary>
    public class FlagEnumUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (service == null || value == null || !value.GetType().IsEnum)
            {
                return value;
            }
            Type type = value.GetType();
            long current = Convert.ToInt64(value);
            CheckedListBox list = new CheckedListBox();
            list.CheckOnClick = true;
            list.BorderStyle = BorderStyle.None;
            foreach (object member in Enum.GetValues(type))
            {
                long bits = Convert.ToInt64(member);
                if (bits != 0)
                {
                    list.Items.Add(member, (current & bits) == bits);
                }
            }
            list.Height = Math.Min(list.ItemHeight * (list.Items.Count + 1), 300);
            service.DropDownControl(list);

            FlagEnumMaxAttribute max = context != null && context.PropertyDescriptor != null ?
                (FlagEnumMaxAttribute)context.PropertyDescriptor.Attributes[typeof(FlagEnumMaxAttribute)] : null;
            long result = 0;
            int taken = 0;
            foreach (object member in list.CheckedItems)
            {
                if (max != null && taken >= max.Max)
                {
                    break;
                }
                result |= Convert.ToInt64(member);
                taken++;
            }
            return Enum.ToObject(type, result);
        }
    }
}
