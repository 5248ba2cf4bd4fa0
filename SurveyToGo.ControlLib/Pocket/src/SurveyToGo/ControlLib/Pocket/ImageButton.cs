using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Button drawn from pictures: Image normally, PressedImage while the mouse is held down on
	/// it and DisabledImage when disabled (each falls back to Image when not set). The picture is
	/// centred and the Text, if any, is drawn centred over it.
	/// </summary>
	public class ImageButton : Control
	{
		private Image mImage;
		private Image mPressedImage;
		private Image mDisabledImage;
		private bool mPressed;
		private bool mDisposeOfImages = true;

		public ImageButton()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		public Image Image
		{
			get { return mImage; }
			set
			{
				mImage = value;
				Invalidate();
			}
		}

		public Image PressedImage
		{
			get { return mPressedImage; }
			set
			{
				mPressedImage = value;
				Invalidate();
			}
		}

		public Image DisabledImage
		{
			get { return mDisabledImage; }
			set
			{
				mDisabledImage = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Whether disposing the button also disposes its three images. Set it to false when the
		/// images are shared with other controls.
		/// </summary>
		public bool DisposeOfImages
		{
			get { return mDisposeOfImages; }
			set { mDisposeOfImages = value; }
		}

		private Image CurrentImage
		{
			get
			{
				Image image = null;
				if (!Enabled)
					image = mDisabledImage;
				else if (mPressed)
					image = mPressedImage;
				return (image != null) ? image : mImage;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Image image = CurrentImage;
			if (image != null)
			{
				e.Graphics.DrawImage(image, (ClientSize.Width - image.Width) / 2, (ClientSize.Height - image.Height) / 2, image.Width, image.Height);
			}

			if (!string.IsNullOrEmpty(Text))
			{
				TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
				if (RightToLeft == RightToLeft.Yes)
					flags |= TextFormatFlags.RightToLeft;
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				mPressed = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (mPressed)
			{
				mPressed = false;
				Invalidate();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			mPressed = false;
			Invalidate();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && mDisposeOfImages)
			{
				if (mImage != null)
					mImage.Dispose();
				if (mPressedImage != null && mPressedImage != mImage)
					mPressedImage.Dispose();
				if (mDisabledImage != null && mDisabledImage != mImage && mDisabledImage != mPressedImage)
					mDisabledImage.Dispose();
				mImage = mPressedImage = mDisabledImage = null;
			}
			base.Dispose(disposing);
		}
	}
}
