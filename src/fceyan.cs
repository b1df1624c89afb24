/*
 * Loads the current course's quiz questions from the server as JSON into a read-only grid, one row
 * per question. Each row keeps the question id in a hidden column and shows a link in the last
 * column. The constructor builds the controls and then loads the list at once, so the grid is
 * already filled when the form appears. The virtual hooks list_action, open_add and open_detail
 * choose the endpoint and the follow-up windows, while the fetch, fill and click handling stay
 * shared.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// The course's quiz questions; add opens fceyanadd, a row opens its results in fceydetail.
    /// ftoupiao lists the votes the same way.
    /// </summary>
    public class fceyan : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn questid;
        protected DataGridViewTextBoxColumn questtitle;
        protected DataGridViewTextBoxColumn questtype;
        private DataGridViewTextBoxColumn addtime;
        private Button button_add;
        private DataGridViewLinkColumn caozuo;
        private System.ComponentModel.IContainer components = null;

        public fceyan()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it writes cells by the column names
            // that InitializeComponent assigns.
            getquestlist();
        }

        //获取测验列表
        private void getquestlist()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                // The cookie carries the interface language, so the server can localise text such
                // as typename and msg.
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                // For example, with list_action() returning "pptceyan" the request goes to mdomain
                // + "/index.php/pptceyan/index?schoolid=…&userid=…&courseid=…&apikey=…".
                byte[] bytes = wc.DownloadData(config.mdomain + "/index.php/" + list_action() + "/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid
                    + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey);
                wc.Dispose();
                obj = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(bytes));
            }
            catch (Exception ex)
            {
                // Any network or JSON failure shows message 12 with the reason and leaves the grid
                // empty.
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            if (obj.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + obj.msg.ToString());
                return;
            }
            // This loop is outside the try, so an exception while reading an item is not caught by
            // the handler above.
            foreach (var item in obj.data)
            {
                int n = dataGridView1.Rows.Add();
                dataGridView1.Rows[n].Cells["questid"].Value = item.id.ToString();
                dataGridView1.Rows[n].Cells["questtitle"].Value = item.title.ToString();
                // This is a cast rather than ToString, so a null typename leaves the cell empty
                // instead of throwing.
                dataGridView1.Rows[n].Cells["questtype"].Value = (string)item.typename;
                dataGridView1.Rows[n].Cells["addtime"].Value = item.addtime.ToString();
                dataGridView1.Rows[n].Cells["caozuo"].Value = LanguageHelper.get_message(350);
            }
        }

        /// <summary>
        /// The returned name becomes the controller segment of the list URL, so an override changes
        /// only which list is fetched.
        /// </summary>
        protected virtual string list_action()
        {
            return "pptceyan";
        }

        protected virtual void open_add()
        {
            new fceyanadd().ShowDialog();
        }

        protected virtual void open_detail(int questid)
        {
            new fceydetail(questid).ShowDialog();
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            // After saving, the authoring window opens a fresh list of its own, so this one leaves
            // the screen first and closes when the authoring window returns.
            this.Hide();
            open_add();
            this.Close();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, and clicks in any column other than the link
            // column are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex == caozuo.Index)
            {
                // The id was stored as a string, so it is parsed back here; for example, "42"
                // becomes 42.
                open_detail(Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["questid"].Value));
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
            this.questid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.questtitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.questtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_add = new System.Windows.Forms.Button();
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
            this.questid,
            this.questtitle,
            this.questtype,
            this.addtime,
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
            // questid
            // 
            this.questid.Name = "questid";
            this.questid.Visible = false;
            // 
            // questtitle
            // 
            this.questtitle.HeaderText = LanguageHelper.get_message(55);
            this.questtitle.Name = "questtitle";
            this.questtitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // questtype
            // 
            this.questtype.HeaderText = LanguageHelper.get_message(54);
            this.questtype.Name = "questtype";
            this.questtype.Width = 120;
            // 
            // addtime
            // 
            this.addtime.HeaderText = LanguageHelper.get_message(348);
            this.addtime.Name = "addtime";
            this.addtime.Width = 170;
            // 
            // caozuo
            // 
            this.caozuo.HeaderText = "";
            this.caozuo.Name = "caozuo";
            this.caozuo.Width = 100;
            // 
            // button_add
            // 
            this.button_add.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_add.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_add.ForeColor = System.Drawing.Color.White;
            this.button_add.Location = new System.Drawing.Point(270, 385);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(140, 40);
            this.button_add.TabIndex = 1;
            this.button_add.Text = LanguageHelper.get_message(349);
            this.button_add.UseVisualStyleBackColor = false;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // fceyan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(680, 440);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button_add);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fceyan";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(58);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
