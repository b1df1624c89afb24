/*
 * Shows a WinForms dialog for entering a quiz question whose type id is fixed at 3, with a
 * question text and a choice between answers A and B. The save handler checks both inputs, posts
 * them as a URL-encoded body with school, user, course and API key in the query string, and parses
 * the JSON reply. On success it opens fceyan modally and then closes itself. On a request or parse
 * error, or a reply code other than "success", it shows the message and stays open. Picking type 1
 * or 2 hands over to fceyanadd or fceyanadd2 the same modal way.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace QuanoRix
{
    public class fceyanadd3 : Form
    {
        private Label label_content;
        private TextBox textBox1;
        private Panel panel_typename;
        private RadioButton radioButton_typeid_3;
        private RadioButton radioButton_typeid_1;
        private RadioButton radioButton_typeid_2;
        private Label label_typename;
        private Panel panel_answer;
        private RadioButton radioButton_answer_b;
        private RadioButton radioButton_answer_a;
        private Label label_answer;
        private Button button_save;
        private System.ComponentModel.IContainer components = null;

        /**
         * 添加测验题
         **/
        public fceyanadd3()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Every failure path returns early or only shows a message, so the form stays open with
        /// the user's input kept.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            // 先校验，防止提交无内容的数据
            int typeid = 3;
            string content = this.textBox1.Text;
            if (content.Trim().Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(59));//题干 不能为空。
                return;
            }

            string answer = "";
            if (!this.radioButton_answer_a.Checked && !this.radioButton_answer_b.Checked )
            {
                MessageBox.Show(LanguageHelper.get_message(61));//请选择正确答案。
                return;
            }
            else
            {
                foreach (RadioButton c in this.panel_answer.Controls)
                {
                    if (c.Checked)
                    {
                        // Takes the last character of the checked button's name, so
                        // radioButton_answer_b yields "B". The loop casts every control in
                        // panel_answer, so that panel must hold only RadioButtons.
                        answer = c.Name.Substring((c.Name.Length - 1), 1).ToUpper();
                    }
                }
            }

            // Only content is escaped, so an & or = in the question text cannot split the fields;
            // typeid and answer are a digit and a letter.
            string postData = "typeid=" + typeid + "&content=" + Uri.EscapeDataString(content) + "&answer=" + answer;
            byte[] data = System.Text.Encoding.UTF8.GetBytes(postData);
            string url = config.mdomain + "/index.php/pptceyan/addok?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey;
            WebClient client = new WebClient();
            client.Headers.Add("Cookie", config.langcookie_wx + "="+LanguageHelper.get_language());
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            dynamic result;
            try
            {
                byte[] responseData = client.UploadData(url, "POST", data);
                string json = Encoding.UTF8.GetString(responseData);//返回结果  
                result = JsonConvert.DeserializeObject(json);
            }
            catch ( Exception ex )
            {
                MessageBox.Show(LanguageHelper.get_message(3) + ex.Message);
                return;
            }
            finally { client.Dispose(); }
            // result is dynamic, so code and msg are looked up on the parsed JSON only at run
            // time.
            if (result.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(3) + result.msg.ToString());
            }
            else {
                MessageBox.Show(LanguageHelper.get_message(4));
                fceyan fceyan = new fceyan();
                // ShowDialog blocks until fceyan closes, and only then is this form closed.
                fceyan.ShowDialog();
                fceyan.Dispose();
                this.Close();
            }
        }
        private void radioButton_typeid_1_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when a button is unchecked, so the swap happens only when
            // this button becomes checked.
            if (radioButton_typeid_1.Checked)
            {
                fceyanadd fceyanadd = new fceyanadd();
                fceyanadd.ShowDialog();
                this.Close();
            }
        }
        private void radioButton_typeid_2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_typeid_2.Checked)
            {
                fceyanadd2 fceyanadd2 = new fceyanadd2();
                fceyanadd2.ShowDialog();
                this.Close();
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
            this.label_content = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel_typename = new System.Windows.Forms.Panel();
            this.radioButton_typeid_3 = new System.Windows.Forms.RadioButton();
            this.radioButton_typeid_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_typeid_2 = new System.Windows.Forms.RadioButton();
            this.label_typename = new System.Windows.Forms.Label();
            this.panel_answer = new System.Windows.Forms.Panel();
            this.radioButton_answer_b = new System.Windows.Forms.RadioButton();
            this.radioButton_answer_a = new System.Windows.Forms.RadioButton();
            this.label_answer = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.panel_typename.SuspendLayout();
            this.panel_answer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_content
            // 
            this.label_content.AutoSize = true;
            this.label_content.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_content.ForeColor = System.Drawing.Color.Black;
            this.label_content.Location = new System.Drawing.Point(132, 156);
            this.label_content.Name = "label_content";
            this.label_content.Size = new System.Drawing.Size(78, 23);
            this.label_content.TabIndex = 26;
            this.label_content.Text = LanguageHelper.get_message(55);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(223, 150);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(829, 118);
            this.textBox1.TabIndex = 27;
            // 
            // panel_typename
            // 
            this.panel_typename.Controls.Add(this.radioButton_typeid_3);
            this.panel_typename.Controls.Add(this.radioButton_typeid_1);
            this.panel_typename.Controls.Add(this.radioButton_typeid_2);
            this.panel_typename.Location = new System.Drawing.Point(220, 90);
            this.panel_typename.Name = "panel_typename";
            this.panel_typename.Size = new System.Drawing.Size(832, 40);
            this.panel_typename.TabIndex = 29;
            // 
            // radioButton_typeid_3
            // 
            this.radioButton_typeid_3.AutoSize = true;
            this.radioButton_typeid_3.Checked = true;
            this.radioButton_typeid_3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_typeid_3.ForeColor = System.Drawing.Color.Black;
            this.radioButton_typeid_3.Location = new System.Drawing.Point(173, 6);
            this.radioButton_typeid_3.Name = "radioButton_typeid_3";
            this.radioButton_typeid_3.Size = new System.Drawing.Size(65, 27);
            this.radioButton_typeid_3.TabIndex = 13;
            this.radioButton_typeid_3.TabStop = true;
            this.radioButton_typeid_3.Text = LanguageHelper.get_message(66);
            this.radioButton_typeid_3.UseVisualStyleBackColor = true;
            // 
            // radioButton_typeid_1
            // 
            this.radioButton_typeid_1.AutoSize = true;
            this.radioButton_typeid_1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_typeid_1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_typeid_1.Location = new System.Drawing.Point(6, 6);
            this.radioButton_typeid_1.Name = "radioButton_typeid_1";
            this.radioButton_typeid_1.Size = new System.Drawing.Size(65, 27);
            this.radioButton_typeid_1.TabIndex = 8;
            this.radioButton_typeid_1.Text = LanguageHelper.get_message(64);
            this.radioButton_typeid_1.UseVisualStyleBackColor = true;
            this.radioButton_typeid_1.CheckedChanged += new System.EventHandler(this.radioButton_typeid_1_CheckedChanged);
            // 
            // radioButton_typeid_2
            // 
            this.radioButton_typeid_2.AutoSize = true;
            this.radioButton_typeid_2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_typeid_2.ForeColor = System.Drawing.Color.Black;
            this.radioButton_typeid_2.Location = new System.Drawing.Point(86, 6);
            this.radioButton_typeid_2.Name = "radioButton_typeid_2";
            this.radioButton_typeid_2.Size = new System.Drawing.Size(65, 27);
            this.radioButton_typeid_2.TabIndex = 9;
            this.radioButton_typeid_2.Text = LanguageHelper.get_message(65);
            this.radioButton_typeid_2.UseVisualStyleBackColor = true;
            this.radioButton_typeid_2.CheckedChanged += new System.EventHandler(this.radioButton_typeid_2_CheckedChanged);
            // 
            // label_typename
            // 
            this.label_typename.AutoSize = true;
            this.label_typename.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_typename.ForeColor = System.Drawing.Color.Black;
            this.label_typename.Location = new System.Drawing.Point(131, 97);
            this.label_typename.Name = "label_typename";
            this.label_typename.Size = new System.Drawing.Size(78, 23);
            this.label_typename.TabIndex = 28;
            this.label_typename.Text = LanguageHelper.get_message(54);
            // 
            // panel_answer
            // 
            this.panel_answer.Controls.Add(this.radioButton_answer_b);
            this.panel_answer.Controls.Add(this.radioButton_answer_a);
            this.panel_answer.Location = new System.Drawing.Point(220, 291);
            this.panel_answer.Name = "panel_answer";
            this.panel_answer.Size = new System.Drawing.Size(832, 40);
            this.panel_answer.TabIndex = 32;
            // 
            // radioButton_answer_b
            // 
            this.radioButton_answer_b.AutoSize = true;
            this.radioButton_answer_b.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_b.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_b.Location = new System.Drawing.Point(75, 7);
            this.radioButton_answer_b.Name = "radioButton_answer_b";
            this.radioButton_answer_b.Size = new System.Drawing.Size(48, 27);
            this.radioButton_answer_b.TabIndex = 1;
            this.radioButton_answer_b.TabStop = true;
            this.radioButton_answer_b.Text = LanguageHelper.get_message(240);
            this.radioButton_answer_b.UseVisualStyleBackColor = true;
            // 
            // radioButton_answer_a
            // 
            this.radioButton_answer_a.AutoSize = true;
            this.radioButton_answer_a.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_a.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_a.Location = new System.Drawing.Point(5, 7);
            this.radioButton_answer_a.Name = "radioButton_answer_a";
            this.radioButton_answer_a.Size = new System.Drawing.Size(48, 27);
            this.radioButton_answer_a.TabIndex = 0;
            this.radioButton_answer_a.TabStop = true;
            this.radioButton_answer_a.Text = LanguageHelper.get_message(239);
            this.radioButton_answer_a.UseVisualStyleBackColor = true;
            // 
            // label_answer
            // 
            this.label_answer.AutoSize = true;
            this.label_answer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_answer.ForeColor = System.Drawing.Color.Black;
            this.label_answer.Location = new System.Drawing.Point(131, 300);
            this.label_answer.Name = "label_answer";
            this.label_answer.Size = new System.Drawing.Size(78, 23);
            this.label_answer.TabIndex = 31;
            this.label_answer.Text = LanguageHelper.get_message(62);
            // 
            // button_save
            // 
            this.button_save.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_save.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.button_save.ForeColor = System.Drawing.Color.White;
            this.button_save.Location = new System.Drawing.Point(1011, 686);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(140, 40);
            this.button_save.TabIndex = 33;
            this.button_save.Text = LanguageHelper.get_message(9);
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // fceyanadd3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.panel_answer);
            this.Controls.Add(this.label_answer);
            this.Controls.Add(this.label_content);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel_typename);
            this.Controls.Add(this.label_typename);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fceyanadd3";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(58);
            this.panel_typename.ResumeLayout(false);
            this.panel_typename.PerformLayout();
            this.panel_answer.ResumeLayout(false);
            this.panel_answer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
