using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Beside fsigncode: the students not yet signed in, refilled on every refresh fsigncode
    /// hands over.
    /// </summary>
    public class fnotsign : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn username;
        private DataGridViewTextBoxColumn realname;
        private System.ComponentModel.IContainer components = null;

        public fnotsign()
        {
            InitializeComponent();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Top);
        }

        /// <summary>
        /// The rows of the signed list (userid, username, realname, signed, signtime); those
        /// whose signed is not "1" are shown.
        /// </summary>
        public dynamic signedlist
        {
            set
            {
                // fsigncode's refresh timer may still tick after both windows are closed.
                if (this.IsDisposed)
                {
                    return;
                }
                dataGridView1.Rows.Clear();
                foreach (var item in value)
                {
                    if (item.signed.ToString() == "1")
                    {
                        continue;
                    }
                    int n = dataGridView1.Rows.Add();
                    dataGridView1.Rows[n].Cells["username"].Value = item.username.ToString();
                    dataGridView1.Rows[n].Cells["realname"].Value = item.realname.ToString();
                }
            }
        }

        private void fnotsign_EnabledChanged(object sender, EventArgs e)
        {
            // Mono disables this window while fsigncode is modal and then ignores fsigncode's
            // Close, so the list stays enabled.
            this.Enabled = true;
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
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.realname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.username,
            this.realname});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.TabIndex = 0;
            // 
            // username
            // 
            this.username.HeaderText = LanguageHelper.get_message(147);
            this.username.Name = "username";
            this.username.ReadOnly = true;
            // 
            // realname
            // 
            this.realname.HeaderText = LanguageHelper.get_message(96);
            this.realname.Name = "realname";
            this.realname.ReadOnly = true;
            // 
            // fnotsign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 500);
            this.Controls.Add(this.dataGridView1);
            // fsigncode closes this window and keeps filling it until then, so it has no close box.
            this.ControlBox = false;
            this.Name = "fnotsign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = LanguageHelper.get_message(288);
            this.TopMost = true;
            this.EnabledChanged += new System.EventHandler(this.fnotsign_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
