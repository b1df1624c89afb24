/*
 * Collects free-text feedback and posts it, together with the running lesson's ketangid, to the
 * pptfeedback/addok endpoint. No request is made until send is clicked. On success the form shows
 * message 302 and closes; on any failure it stays open with the text still in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// The teacher's feedback on the running lesson (ketangobj.ketangid), sent to the server.
    /// </summary>
    public class feedback : Form
    {
        private TextBox textBox_content;
        private Button button_send;
        private System.ComponentModel.IContainer components = null;

        public feedback()
        {
            InitializeComponent();
        }

        private void button_send_Click(object sender, EventArgs e)
        {
            // Trimming means whitespace-only input counts as empty and is rejected with message
            // 301.
            string content = textBox_content.Text.Trim();
            if (content.Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(301));
                return;
            }
            dynamic obj;
            try
            {
                // Identity goes in the query string, while the body carries ketangid and the
                // URL-encoded content; the third argument is the language cookie.
                string result = Helpers.HttpHelper.HttpPost(config.mdomain + "/index.php/pptfeedback/addok?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&apikey=" + userobj.xapikey,
                    "ketangid=" + ketangobj.ketangid + "&content=" + Helpers.HttpHelper.UrlEncode(content),
                    config.langcookie_wx + "=" + LanguageHelper.get_language());
                obj = JsonConvert.DeserializeObject(result);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            // When the server refuses, its msg is shown and the typed text is kept.
            if (obj.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + obj.msg.ToString());
                return;
            }
            MessageBox.Show(LanguageHelper.get_message(302));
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
            this.textBox_content = new System.Windows.Forms.TextBox();
            this.button_send = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox_content
            // 
            this.textBox_content.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_content.Location = new System.Drawing.Point(20, 20);
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_content.Size = new System.Drawing.Size(440, 200);
            this.textBox_content.TabIndex = 0;
            // 
            // button_send
            // 
            this.button_send.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_send.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_send.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_send.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_send.ForeColor = System.Drawing.Color.White;
            this.button_send.Location = new System.Drawing.Point(170, 235);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(140, 40);
            this.button_send.TabIndex = 1;
            this.button_send.Text = LanguageHelper.get_message(300);
            this.button_send.UseVisualStyleBackColor = false;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // feedback
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 290);
            this.Controls.Add(this.textBox_content);
            this.Controls.Add(this.button_send);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "feedback";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(299);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
