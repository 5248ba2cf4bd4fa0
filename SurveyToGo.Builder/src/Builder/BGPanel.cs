/*
 * Panel whose background is painted as a horizontal gradient between the tool strip gradient
 * colours.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SurveyToGo.Builder
{
    internal class BGPanel : Panel
    {
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            // A zero width or height makes the gradient brush constructor throw, so painting is
            // skipped.
            if (r.Height != 0 && r.Width != 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(r, ProfessionalColors.ToolStripGradientEnd, ProfessionalColors.ToolStripGradientBegin, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(b, r);
                }
            }
        }
    }
}
