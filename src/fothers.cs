using System;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// A resource no viewer shows: its title, type, size and extension.
    /// </summary>
    public class fothers : Form
    {
        private Label label_title;
        private Label label_info;

        public fothers()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label_title = new System.Windows.Forms.Label();
            this.label_info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.label_title.Location = new System.Drawing.Point(20, 20);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(400, 30);
            this.label_title.Text = spaceobj.resourcetitle;
            // 
            // label_info
            // 
            this.label_info.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_info.Location = new System.Drawing.Point(20, 60);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(400, 80);
            this.label_info.Text = LanguageHelper.get_message(332) + spaceobj.typename + "\n"
                + LanguageHelper.get_message(333) + Helpers.Md5Helper.FormatFileSize(Convert.ToDouble(spaceobj.filesize) * 1024) + "\n"
                + LanguageHelper.get_message(334) + spaceobj.fileexten;
            // 
            // fothers
            // 
            this.ClientSize = new System.Drawing.Size(440, 160);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fothers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            this.ResumeLayout(false);
        }
    }
}
