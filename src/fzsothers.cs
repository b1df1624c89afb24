using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace QuanoRix
{
    /// <summary>
    /// A space item that is neither pictures nor video: its text, link, time and attached files
    /// (spaceobj.swfpatharr), each of which can be downloaded into the temp folder and opened.
    /// </summary>
    public class fzsothers : Form
    {
        private TextBox textBox_content;
        private Label label_url;
        private Label label_time;
        private Label label_files;
        private ListBox listBox_files;
        private Button button_open;

        public fzsothers()
        {
            InitializeComponent();
            foreach (JToken item in spaceobj.swfpatharr)
            {
                listBox_files.Items.Add(Path.GetFileName(item["filepath"].ToString()));
            }
        }

        private void button_open_Click(object sender, EventArgs e)
        {
            if (listBox_files.SelectedIndex < 0)
            {
                return;
            }
            try
            {
                string url = spaceobj.swfpatharr[listBox_files.SelectedIndex]["filepath"].ToString();
                string localfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(url));
                WebClient web = new WebClient();
                web.DownloadFile(url, localfile);
                web.Dispose();
                Process.Start(localfile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.textBox_content = new System.Windows.Forms.TextBox();
            this.label_url = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.label_files = new System.Windows.Forms.Label();
            this.listBox_files = new System.Windows.Forms.ListBox();
            this.button_open = new System.Windows.Forms.Button();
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
            this.listBox_files.DoubleClick += new System.EventHandler(this.button_open_Click);
            // 
            // button_open
            // 
            this.button_open.Location = new System.Drawing.Point(320, 332);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(160, 30);
            this.button_open.TabIndex = 1;
            this.button_open.Text = LanguageHelper.get_message(335);
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // fzsothers
            // 
            this.ClientSize = new System.Drawing.Size(500, 376);
            this.Controls.Add(this.textBox_content);
            this.Controls.Add(this.label_url);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label_files);
            this.Controls.Add(this.listBox_files);
            this.Controls.Add(this.button_open);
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
