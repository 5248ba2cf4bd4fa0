using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Favorites
{
    /// <summary>
    /// One favourite in the favourites table: its picture (the tab as it looked when saved) above its title.
    /// </summary>
    public class FavoriteBox : UserControl
    {
        private PictureBox picImage;
        private Label lblTitle;
        private TALTALORFavorites.FavoriteTab mFavoriteTab;

        public FavoriteBox(TALTALORFavorites.FavoriteTab inFavoriteTab)
        {
            mFavoriteTab = inFavoriteTab;
            picImage = new PictureBox();
            lblTitle = new Label();
            picImage.Dock = DockStyle.Fill;
            picImage.SizeMode = PictureBoxSizeMode.Zoom;
            lblTitle.Dock = DockStyle.Bottom;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Text = inFavoriteTab.Title;
            if (inFavoriteTab.Image != null && inFavoriteTab.Image.Length > 0)
            {
                try
                {
                    picImage.Image = Image.FromStream(new MemoryStream(inFavoriteTab.Image));
                }
                catch (ArgumentException)
                {
                    // Not a picture: the box shows the title only.
                }
            }
            this.Controls.Add(picImage);
            this.Controls.Add(lblTitle);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Size = new Size(160, 130);
        }
    }
}
