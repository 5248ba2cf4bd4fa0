/*
 * A panel that fills its background with a horizontal linear gradient, running from StartColor on
 * the left to EndColor on the right. Any resize forces a full repaint, so the gradient always
 * stretches across the current width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
    public class GradientPanel : Panel
    {

        #region Instance Variables
        /// <summary>
        /// By default the toolstrip gradient's end color is used as the start color, and its begin
        /// color as the end color.
        /// </summary>
        Color mStartColor = ProfessionalColors.ToolStripGradientEnd;
        Color mEndColor = ProfessionalColors.ToolStripGradientBegin;
        #endregion

        public GradientPanel()
        {
        }

        [Description("Set the end color for the gradient brush"),
       
        DefaultValue(typeof(ProfessionalColors), "ToolStripGradientBegin")]
        public Color EndColor
        {
            // The setters do not invalidate the panel, so a new color shows only at the next
            // repaint.
            get { return mEndColor; }
            set { mEndColor = value; }
        }

        [Description("Set the start color for the gradient brush"),
        DefaultValue(typeof(ProfessionalColors), "ToolStripGradientEnd")]
        public Color StartColor
        {
            get { return mStartColor; }
            set { mStartColor = value; }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Refresh();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle bounds = this.ClientRectangle;
            // A zero-size panel is skipped, because a LinearGradientBrush cannot be built from an
            // empty rectangle.
            if (bounds.Width > 0 && bounds.Height > 0)
            {
                using (LinearGradientBrush br = new LinearGradientBrush(bounds, this.StartColor, this.EndColor, LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(br, bounds);
                }
            }
        }
    }
}
