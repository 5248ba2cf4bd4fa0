/*
 * Takes over a PictureBox by copying its bounds, image and visibility, removing it from its
 * parent, and drawing the image in the parent's Paint handler. A color key makes colors between
 * the two given limits transparent. The Image and Visible setters and Refresh repaint only the
 * stored bounds.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace SurveyToGo.ControlLib.Pocket
{
    /// <summary>
    /// Summary description for PictureBoxUsurper.
    /// </summary>
    public sealed class PictureBoxUsurper
    {
        private Rectangle mBounds;
        private Image mImage;
        private Control mForm;
        private ImageAttributes mImageAttributes;
        private bool mVisible = true;

        public PictureBoxUsurper(PictureBox pictureBox, Color inLowCol, Color inUpCol)
        {
            mBounds = pictureBox.Bounds;
            mImage = pictureBox.Image;
            mForm = pictureBox.Parent;
            // The box must already have a parent, or this line throws.
            mForm.Paint += new PaintEventHandler(Paint);
            mForm.Controls.Remove(pictureBox);
            mImageAttributes = new ImageAttributes();
            mImageAttributes.SetColorKey(inLowCol,inUpCol);

            mVisible = pictureBox.Visible;
        }

        public Image Image
        {
            get { return mImage; }
            set
            {
                mImage = value;
                mForm.Invalidate(mBounds);
            }
        }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                mForm.Invalidate(mBounds);
            }
        }

        private void Paint(object sender, PaintEventArgs e)
        {
            // The image is read from its top-left corner at the bounds' size, so it is drawn
            // unscaled and cropped to the bounds.
            if (mVisible)
                e.Graphics.DrawImage(mImage, mBounds, 0, 0, mBounds.Width, mBounds.Height, GraphicsUnit.Pixel, mImageAttributes);
        }

        public void Refresh()
        {
            mForm.Invalidate(mBounds);
        }

        public Rectangle Bounds
        {
            get { return mBounds; }
            // This setter does not repaint, so call Refresh afterwards.
            set { mBounds = value; }
        }
    }
}
