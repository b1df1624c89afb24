using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Shows the picture at spaceobj.filepath, scaled to fit the window.
    /// </summary>
    public class fpicture : Form
    {
        private PictureBox pictureBox_show;

        public fpicture()
        {
            InitializeComponent();
            show_picture();
        }

        private void show_picture()
        {
            WebClient web = new WebClient();
            byte[] data = web.DownloadData(spaceobj.filepath);
            web.Dispose();
            pictureBox_show.Image = Image.FromStream(new MemoryStream(data));
        }

        private void InitializeComponent()
        {
            this.pictureBox_show = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_show)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_show
            // 
            this.pictureBox_show.BackColor = System.Drawing.Color.Black;
            this.pictureBox_show.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_show.Name = "pictureBox_show";
            this.pictureBox_show.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_show.TabIndex = 0;
            this.pictureBox_show.TabStop = false;
            // 
            // fpicture
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pictureBox_show);
            this.Name = "fpicture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_show)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
