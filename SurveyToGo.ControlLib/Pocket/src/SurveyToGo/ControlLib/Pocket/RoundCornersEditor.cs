using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace SurveyToGo.ControlLib.Pocket
{
    /// <summary>
    /// Summary description for RoundCornersEditor.
    /// </summary>
    public class RoundCornersEditor : UITypeEditor
    {
        /// <summary>
        /// The drop-down style makes the designer call EditValue and host the list below the
        /// property grid.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
           return UITypeEditorEditStyle.DropDown;
        }

        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value) 
        {  
            //Get a reference to the drop-down editor service for this control. 
            if (!(value is Corners) || provider == null) 
                return value;
            IWindowsFormsEditorService edSer = 
                (IWindowsFormsEditorService)provider.GetService( 
                typeof(IWindowsFormsEditorService) );
            //Make sure we have a valid editor service.
            if (edSer != null)
            {
                CheckedListBox clb = new CheckedListBox();
                clb.BorderStyle = BorderStyle.None;
                clb.CheckOnClick = true;
                // Check states come from the edited button's RoundCorners, not from value, so
                // context.Instance must be a LorbenixButton or the cast throws.
                clb.Items.Add("TopLeft", (((LorbenixButton)context.Instance).RoundCorners & Corners.TopLeft) == Corners.TopLeft);
                clb.Items.Add("TopRight", (((LorbenixButton)context.Instance).RoundCorners & Corners.TopRight) == Corners.TopRight);
                clb.Items.Add("BottomLeft", (((LorbenixButton)context.Instance).RoundCorners & Corners.BottomLeft) == Corners.BottomLeft);
                clb.Items.Add("BottomRight", (((LorbenixButton)context.Instance).RoundCorners & Corners.BottomRight) == Corners.BottomRight);
                // This blocks until the drop-down closes, so CheckedItems holds the user's final
                // choice.
                edSer.DropDownControl(clb);
                Corners retVal = Corners.None;
                foreach (object item in clb.CheckedItems)
                {
                    // Item text must match a Corners member name for Enum.Parse; leaving all
                    // unchecked returns Corners.None.
                    retVal |= (Corners)Enum.Parse(typeof(Corners), item.ToString());
                }
                clb.Dispose();
                edSer.CloseDropDown();
                return retVal;
            }
            else
                return value;
        }
    }
}
