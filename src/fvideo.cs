/*
 * Opens an 800×600 window, titled with spaceobj.resourcetitle, whose media player fills it and
 * starts from a URL chosen from spaceobj when the form is constructed.
 */
using System;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Plays an audio or video resource: the converted file (swfpath) once isconverted is 1,
    /// otherwise the original file (filepath).
    /// </summary>
    public class fvideo : Form
    {
        private AxWMPLib.AxWindowsMediaPlayer player;

        public fvideo()
        {
            InitializeComponent();
            if (spaceobj.isconverted == 1)
            {
                player.URL = spaceobj.swfpath;
            }
            else
            {
                player.URL = spaceobj.filepath;
            }
        }

        private void InitializeComponent()
        {
            this.player = new AxWMPLib.AxWindowsMediaPlayer();
            this.SuspendLayout();
            // 
            // player
            // 
            this.player.Dock = System.Windows.Forms.DockStyle.Fill;
            this.player.Name = "player";
            this.player.TabIndex = 0;
            // 
            // fvideo
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.player);
            this.Name = "fvideo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            this.ResumeLayout(false);
        }
    }
}
