/*
 * Base user control for attachment viewers. It sets up a component container and DPI scaling, and
 * gives no-op virtual Load, Unload, Stop and FitToScreen members for subclasses to override.
 * SupportFitToScreen reports false here, and Dispose frees the container before the base control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.Pocket.Controls
{
	public class BaseAttachmentViewer : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components = null;

        protected bool mAutoStart;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        public BaseAttachmentViewer(bool inAutoStart)
		{
			InitializeComponent();
		}

        public BaseAttachmentViewer() : this(false)
        {}

        public virtual void Load(string inFileName)
        {}

        public virtual void Unload()
        {}

        /// <summary>
        /// Subclasses that implement FitToScreen override this to return true, as the picture
        /// viewer does.
        /// </summary>
        public virtual bool SupportFitToScreen
        {
            get
            {
                return false;
            }
        }

        public virtual void Stop()
        {}

        public virtual void FitToScreen(bool inFitToScreen)
        { }
    }
}
