using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// Shows an image file. The file is read into memory, so it stays free while shown.
    /// </summary>
    public class ImagePopup : Form
    {
        private readonly PictureBox picture = new PictureBox();

        public ImagePopup(string filePath)
        {
            Text = Path.GetFileName(filePath);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            // The image is copied while its stream is open: a bitmap may read its stream later.
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filePath)))
            using (Image image = Image.FromStream(stream))
            {
                picture.Image = new Bitmap(image);
            }
            ClientSize = new Size(System.Math.Min(picture.Image.Width, 1024), System.Math.Min(picture.Image.Height, 768));
            Controls.Add(picture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && picture.Image != null)
            {
                picture.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
