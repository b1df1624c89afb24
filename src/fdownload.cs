/*
 * Fetches the course's uploaded presentations into a read-only grid when the form is constructed,
 * keeping each file's id and download URL in hidden columns. The download button takes the current
 * row's URL and saves the file under the last segment of the URL path. It then opens the file in a
 * new PowerPoint instance and closes the form. Both requests send the language cookie, and a
 * failure shows message 12 with the reason.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// The course's uploaded presentations; the chosen one is downloaded into temppath and
    /// opened in PowerPoint.
    /// </summary>
    public class fdownload : Form
    {
        public Ribbon1 ctrlribbon;
        /// <summary>
        /// This defaults to the user's temp folder; a caller can assign another folder before
        /// downloading.
        /// </summary>
        public string temppath = Path.GetTempPath();

        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn title;
        private DataGridViewTextBoxColumn addtime;
        private DataGridViewTextBoxColumn filepath;
        private Button button_download;
        private System.ComponentModel.IContainer components = null;

        public fdownload()
        {
            InitializeComponent();
            getpptlist();
        }

        private void getpptlist()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                // This list comes from userobj.xdomain, not config.mdomain, under
                // /huaketang/downppt/index.
                byte[] bytes = wc.DownloadData(userobj.xdomain + "/huaketang/downppt/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey);
                wc.Dispose();
                obj = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(bytes));
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            if (obj.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + obj.msg.ToString());
                return;
            }
            foreach (var item in obj.data)
            {
                int n = dataGridView1.Rows.Add();
                dataGridView1.Rows[n].Cells["id"].Value = item.id.ToString();
                dataGridView1.Rows[n].Cells["title"].Value = item.title.ToString();
                dataGridView1.Rows[n].Cells["addtime"].Value = item.addtime.ToString();
                // The value must be an absolute URL, because the download handler parses it with
                // new Uri.
                dataGridView1.Rows[n].Cells["filepath"].Value = item.filepath.ToString();
            }
        }

        private void button_download_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after the list failed to
            // load.
            if (dataGridView1.CurrentRow == null)
            {
                MessageBox.Show(LanguageHelper.get_message(298));
                return;
            }
            string url = dataGridView1.CurrentRow.Cells["filepath"].Value.ToString();
            string file = temppath + "\\" + Path.GetFileName(new Uri(url).AbsolutePath);
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                // DownloadFile overwrites any existing file with the same name.
                wc.DownloadFile(url, file);
                wc.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            // This line is reached only after a successful download; it starts a new PowerPoint
            // COM application and opens the saved copy.
            new Microsoft.Office.Interop.PowerPoint.Application().Presentations.Open(file);
            this.Close();
        }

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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_download = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.title,
            this.addtime,
            this.filepath});
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(556, 330);
            this.dataGridView1.TabIndex = 0;
            // 
            // id
            // 
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // title
            // 
            this.title.HeaderText = LanguageHelper.get_message(296);
            this.title.Name = "title";
            this.title.Width = 330;
            // 
            // addtime
            // 
            this.addtime.HeaderText = LanguageHelper.get_message(297);
            this.addtime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.addtime.Name = "addtime";
            // 
            // filepath
            // 
            this.filepath.Name = "filepath";
            this.filepath.Visible = false;
            // 
            // button_download
            // 
            this.button_download.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_download.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_download.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_download.ForeColor = System.Drawing.Color.White;
            this.button_download.Location = new System.Drawing.Point(200, 355);
            this.button_download.Name = "button_download";
            this.button_download.Size = new System.Drawing.Size(180, 40);
            this.button_download.TabIndex = 1;
            this.button_download.Text = LanguageHelper.get_message(295);
            this.button_download.UseVisualStyleBackColor = false;
            this.button_download.Click += new System.EventHandler(this.button_download_Click);
            // 
            // fdownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(580, 410);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button_download);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fdownload";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(294);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
