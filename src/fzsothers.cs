using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace QuanoRix
{
    /// <summary>
    /// A space item that is neither pictures nor video: its text, link, time and attached files
    /// (spaceobj.swfpatharr) by name.
    /// </summary>
    public class fzsothers : Form
    {
        private TextBox textBox_content;
        private Label label_url;
        private Label label_time;
        private Label label_files;
        private ListBox listBox_files;

        public fzsothers()
        {
            InitializeComponent();
            foreach (JToken item in spaceobj.swfpatharr)
            {
                listBox_files.Items.Add(Path.GetFileName(item["filepath"].ToString()));
            }
        }

        private void InitializeComponent()
        {
            this.textBox_content = new System.Windows.Forms.TextBox();
            this.label_url = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.label_files = new System.Windows.Forms.Label();
            this.listBox_files = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // textBox_content
            // 
            this.textBox_content.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.textBox_content.Location = new System.Drawing.Point(20, 20);
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ReadOnly = true;
            this.textBox_content.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_content.Size = new System.Drawing.Size(460, 120);
            this.textBox_content.TabStop = false;
            this.textBox_content.Text = spaceobj.resourcetitle;
            // 
            // label_url
            // 
            this.label_url.Location = new System.Drawing.Point(20, 150);
            this.label_url.Name = "label_url";
            this.label_url.Size = new System.Drawing.Size(460, 20);
            this.label_url.Text = LanguageHelper.get_message(336) + spaceobj.linkurl;
            // 
            // label_time
            // 
            this.label_time.Location = new System.Drawing.Point(20, 175);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(460, 20);
            this.label_time.Text = LanguageHelper.get_message(337) + spaceobj.addtime;
            // 
            // label_files
            // 
            this.label_files.Location = new System.Drawing.Point(20, 200);
            this.label_files.Name = "label_files";
            this.label_files.Size = new System.Drawing.Size(460, 20);
            this.label_files.Text = LanguageHelper.get_message(338);
            // 
            // listBox_files
            // 
            this.listBox_files.Location = new System.Drawing.Point(20, 222);
            this.listBox_files.Name = "listBox_files";
            this.listBox_files.Size = new System.Drawing.Size(460, 100);
            this.listBox_files.TabIndex = 0;
            // 
            // fzsothers
            // 
            this.ClientSize = new System.Drawing.Size(500, 336);
            this.Controls.Add(this.textBox_content);
            this.Controls.Add(this.label_url);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label_files);
            this.Controls.Add(this.listBox_files);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fzsothers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            this.ResumeLayout(false);
        }
    }
}
