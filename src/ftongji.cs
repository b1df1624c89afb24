using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// The course's homework for the current class with how many handed it in; a row opens its
    /// statistics in ftongdetail.
    /// </summary>
    public class ftongji : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn workid;
        private DataGridViewTextBoxColumn worktitle;
        private DataGridViewTextBoxColumn tijiao_done;
        private DataGridViewTextBoxColumn tijiao_notyet;
        private DataGridViewLinkColumn caozuo;
        private System.ComponentModel.IContainer components = null;

        public ftongji()
        {
            InitializeComponent();
            getworklist();
        }

        //获取作业列表
        private void getworklist()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                byte[] bytes = wc.DownloadData(userobj.xdomain + "/huaketang/tongji/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid
                    + "&courseid=" + ketangobj.courseid + "&kclassid=" + ketangobj.kclassid + "&apikey=" + userobj.xapikey);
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
                dataGridView1.Rows[n].Cells["workid"].Value = item.id.ToString();
                dataGridView1.Rows[n].Cells["worktitle"].Value = item.title.ToString();
                dataGridView1.Rows[n].Cells["tijiao_done"].Value = item.tijiao_done.ToString();
                dataGridView1.Rows[n].Cells["tijiao_notyet"].Value = item.tijiao_notyet.ToString();
                dataGridView1.Rows[n].Cells["caozuo"].Value = LanguageHelper.get_message(347);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == caozuo.Index)
            {
                ftongdetail fd = new ftongdetail(Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["workid"].Value));
                fd.ShowDialog();
            }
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
            this.dataGridView1 = new DataGridViewForWs();
            this.workid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.worktitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tijiao_done = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tijiao_notyet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caozuo = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.workid,
            this.worktitle,
            this.tijiao_done,
            this.tijiao_notyet,
            this.caozuo});
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(656, 360);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // workid
            // 
            this.workid.Name = "workid";
            this.workid.Visible = false;
            // 
            // worktitle
            // 
            this.worktitle.HeaderText = LanguageHelper.get_message(346);
            this.worktitle.Name = "worktitle";
            this.worktitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // tijiao_done
            // 
            this.tijiao_done.HeaderText = LanguageHelper.get_message(67);
            this.tijiao_done.Name = "tijiao_done";
            this.tijiao_done.Width = 135;
            // 
            // tijiao_notyet
            // 
            this.tijiao_notyet.HeaderText = LanguageHelper.get_message(68);
            this.tijiao_notyet.Name = "tijiao_notyet";
            this.tijiao_notyet.Width = 135;
            // 
            // caozuo
            // 
            this.caozuo.HeaderText = "";
            this.caozuo.Name = "caozuo";
            this.caozuo.Width = 100;
            // 
            // ftongji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(680, 384);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ftongji";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(345);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
