using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// Live result of one Q&amp;A question: its title, the number of replies and the replies,
    /// fetched again every config.gengxtimer ms while the form is open.
    /// </summary>
    public class faskdetail : Form
    {
        //当前问题id
        public int curquestionid = 0;
        //定时器
        public System.Threading.Timer _timer_gengx;
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;
        private delegate void HandleInterfaceUpdateDelegate();

        private TextBox textBox_title;
        private Label label_replynum;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn realname;
        private DataGridViewTextBoxColumn content;
        private DataGridViewTextBoxColumn addtime;

        public faskdetail(int id)
        {
            InitializeComponent();
            curquestionid = id;
            this.FormClosed += new FormClosedEventHandler(faskdetail_FormClosed);
        }

        private void faskdetail_Load(object sender, EventArgs e)
        {
            getreplylist();
            interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(getreplylist);
            _timer_gengx = new System.Threading.Timer(gengx_reply_list, this, config.gengxtimer, config.gengxtimer);
        }

        //获取最新回复
        private void getreplylist()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                byte[] bytes = wc.DownloadData(config.mdomain + "/index.php/pptwenda/detail?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid
                    + "&courseid=" + ketangobj.courseid + "&questid=" + curquestionid + "&apikey=" + userobj.xapikey);
                wc.Dispose();
                obj = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(bytes));
            }
            catch (Exception)
            {
                // The old display stays and the next tick retries.
                return;
            }
            if (obj.code != "success")
            {
                return;
            }
            textBox_title.Text = obj.question.title.ToString();
            label_replynum.Text = LanguageHelper.get_message(353) + obj.question.replynum.ToString();
            dataGridView1.Rows.Clear();
            foreach (var item in obj.data)
            {
                int n = dataGridView1.Rows.Add();
                dataGridView1.Rows[n].Cells["realname"].Value = item.realname.ToString();
                dataGridView1.Rows[n].Cells["content"].Value = item.content.ToString();
                dataGridView1.Rows[n].Cells["addtime"].Value = item.addtime.ToString();
            }
        }

        // Runs on a thread-pool thread, so the fetch, which touches controls, goes through Invoke.
        public void gengx_reply_list(object sender)
        {
            if (interfaceUpdateHandle != null)
            {
                this.Invoke(interfaceUpdateHandle);
            }
        }

        private void faskdetail_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_timer_gengx != null)
            {
                _timer_gengx.Dispose();
            }
            interfaceUpdateHandle = null;
        }

        private void InitializeComponent()
        {
            this.textBox_title = new System.Windows.Forms.TextBox();
            this.label_replynum = new System.Windows.Forms.Label();
            this.dataGridView1 = new DataGridViewForWs();
            this.realname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_title
            // 
            this.textBox_title.BackColor = System.Drawing.Color.White;
            this.textBox_title.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_title.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.textBox_title.Location = new System.Drawing.Point(18, 15);
            this.textBox_title.Multiline = true;
            this.textBox_title.Name = "textBox_title";
            this.textBox_title.ReadOnly = true;
            this.textBox_title.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_title.Size = new System.Drawing.Size(744, 62);
            this.textBox_title.TabIndex = 1;
            // 
            // label_replynum
            // 
            this.label_replynum.AutoSize = true;
            this.label_replynum.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_replynum.ForeColor = System.Drawing.Color.FromArgb(41, 141, 225);
            this.label_replynum.Location = new System.Drawing.Point(18, 85);
            this.label_replynum.Name = "label_replynum";
            this.label_replynum.TabIndex = 2;
            this.label_replynum.Text = LanguageHelper.get_message(353);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.realname,
            this.content,
            this.addtime});
            this.dataGridView1.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.Location = new System.Drawing.Point(18, 115);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(744, 420);
            this.dataGridView1.TabIndex = 0;
            // 
            // realname
            // 
            this.realname.HeaderText = LanguageHelper.get_message(354);
            this.realname.Name = "realname";
            this.realname.Width = 120;
            // 
            // content
            // 
            this.content.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.content.HeaderText = LanguageHelper.get_message(355);
            this.content.Name = "content";
            // 
            // addtime
            // 
            this.addtime.HeaderText = LanguageHelper.get_message(348);
            this.addtime.Name = "addtime";
            this.addtime.Width = 170;
            // 
            // faskdetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(780, 555);
            this.Controls.Add(this.textBox_title);
            this.Controls.Add(this.label_replynum);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "faskdetail";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(352);
            this.Load += new System.EventHandler(this.faskdetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
