/*
 * A window holding only a Flash control that fills it.
 */
using System;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Plays the Flash resource at spaceobj.filepath.
    /// </summary>
    public class fflash : Form
    {
        private AxShockwaveFlashObjects.AxShockwaveFlash flash;

        public fflash()
        {
            InitializeComponent();
            // This runs after InitializeComponent has created the control.
            flash.Movie = spaceobj.filepath;
        }

        private void InitializeComponent()
        {
            this.flash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.SuspendLayout();
            // 
            // flash
            // 
            this.flash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flash.Name = "flash";
            this.flash.TabIndex = 0;
            // 
            // fflash
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.flash);
            this.Name = "fflash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            this.ResumeLayout(false);
        }
    }
}
