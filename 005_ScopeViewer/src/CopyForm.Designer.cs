using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Controller;
using Controller.DS5300;
using Controller.DS5400;
using Controller.DS5400A;
using Controller.DS5500;
using Controller.DS5600;

namespace ScopeViewer
{
    public class CopyForm : SetupForm, IExportImage, IAutoRefresh
    {
        public CopyForm(Models model, string name)
        {
            switch (model)
            {
                case Models.DS5300:
                    Setup = new DS5300Copy(name);
                    break;
                case Models.DS5400:
                    Setup = new DS5400Copy(name);
                    break;
                case Models.DS5400A:
                    Setup = new DS5400ACopy(name);
                    break;
                case Models.DS5500:
                    Setup = new DS5500Copy(name);
                    break;
                case Models.DS5600:
                    Setup = new DS5600Copy(name);
                    break;
            }

            InitializeComponent();

            BackColor = Color.Black;
            ForeColor = Color.White;

            Text = name;
        }

        protected override void OnLoad(EventArgs e)
        {
            OnRefreshButtonClicked(new SetupEventArgs(Setup));
            base.OnLoad(e);
        }

        public event EventHandler<SetupEventArgs> RefreshButtonClicked;

        private void OnRefreshButtonClicked(SetupEventArgs e)
        {
            if (RefreshButtonClicked != null)
                RefreshButtonClicked(this, e);
        }
        public override void RefreshMembers(DrawType drawWaveform)
        {
            IHardCopy copy = Setup as IHardCopy;
            if (copy != null)
            {
                Image image = copy.HardCopy;
#pragma warning disable CA1416
                copyPictureBox.BackgroundImage = image;
#pragma warning restore CA1416
                base.RefreshMembers(drawWaveform);
            }
        }

        public Bitmap DrawToBitmap()
        {
#pragma warning disable CA1416
            return new Bitmap(copyPictureBox.BackgroundImage);
#pragma warning restore CA1416
        }

        /// <summary>
        /// Export image to a specified file.
        /// </summary>
        /// <param name="filename">exported filename</param>
        /// <param name="format">format of image</param>
        public void ExportImage(string filename, ImageFormat format)
        {
            using (Bitmap bmp = DrawToBitmap())
            {
                try
                {
                    bmp.Save(filename, format);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Designer

        private IContainer components;
        private PictureBox copyPictureBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CopyForm));
            this.copyPictureBox = new PictureBox();
            ((ISupportInitialize)(this.copyPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // copyPictureBox
            // 
            this.copyPictureBox.BackgroundImageLayout = ImageLayout.Center;
            this.copyPictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.copyPictureBox.Location = new Point(4, 3);
            this.copyPictureBox.Name = "copyPictureBox";
            this.copyPictureBox.Size = new Size(640, 480);
            this.copyPictureBox.TabIndex = 0;
            this.copyPictureBox.TabStop = false;
            // 
            // CopyForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(648, 486);
            this.Controls.Add(this.copyPictureBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CopyForm";
            this.ShowInTaskbar = false;
            this.Text = "New Image";
            ((ISupportInitialize)(this.copyPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
