using System;
using System.Windows.Forms;

/// <summary>
/// A tab control that hides its tabs at run time.
/// 
/// USAGE
/// Just set TabControl.Dock = DockStyle.Fill to get a pseudo-wizard!
/// </summary>
public class WizardPages : TabControl
{
    protected override void WndProc(ref Message m)
    {
        // Swallows this message outside design mode so the tab strip takes no space; the designer
        // still shows tabs.
        if(m.Msg == 0x1328 && !this.DesignMode)
        {
            m.Result = new IntPtr(1);
            return;
        }
        base.WndProc (ref m);
    }

}
