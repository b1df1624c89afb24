using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// The course's saved voice transcripts (what fvoice3 saves every 10 s), newest first.
    /// </summary>
    public class fvoicelist : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn content;
        private DataGridViewTextBoxColumn fanyi;
        private DataGridViewTextBoxColumn addtime;

        public fvoicelist()
        {
            InitializeComponent();
            getvoicelist();
        }

        //获取字幕记录
        private void getvoicelist()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                byte[] bytes = wc.DownloadData(userobj.xdomain + "/huaketang/voice2text/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid
                    + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey);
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
                dataGridView1.Rows[n].Cells["id"].Value = Convert.ToInt32(item.id);
                dataGridView1.Rows[n].Cells["content"].Value = item.content.ToString();
                dataGridView1.Rows[n].Cells["fanyi"].Value = item.fanyi.ToString();
                dataGridView1.Rows[n].Cells["addtime"].Value = item.addtime.ToString();
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridViewForWs();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fanyi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.content,
            this.fanyi,
            this.addtime});
            this.dataGridView1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.TabIndex = 0;
            // 
            // id
            // 
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // content
            // 
            this.content.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.content.HeaderText = LanguageHelper.get_message(357);
            this.content.Name = "content";
            // 
            // fanyi
            // 
            this.fanyi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fanyi.HeaderText = LanguageHelper.get_message(358);
            this.fanyi.Name = "fanyi";
            // 
            // addtime
            // 
            this.addtime.HeaderText = LanguageHelper.get_message(348);
            this.addtime.Name = "addtime";
            this.addtime.Width = 170;
            // 
            // fvoicelist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.dataGridView1);
            this.Name = "fvoicelist";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(356);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
