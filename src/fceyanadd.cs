/*
 * Collects one question with four options A to D and a chosen correct letter, checks that every
 * part is filled in, and posts it as a form-encoded request to the server's pptceyan/addok
 * endpoint. The save button's handler does the validation, encoding and HTTP call. On a success
 * reply it opens an fceyan dialog and then closes this form. Choosing the second or third type
 * radio button instead hands over to fceyanadd2 or fceyanadd3 and closes this form.
 */
namespace QuanoRix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public class fceyanadd : Form
    {
        private RadioButton radioButton_answer_d;
        private RadioButton radioButton_answer_c;
        private RadioButton radioButton_answer_b;
        private RadioButton radioButton_answer_a;
        private Panel panel_answer;
        private Label label_answer;
        private Label label_options;
        private Panel panel_options;
        private Label label_option_d;
        private Label label_option_c;
        private Label label_option_b;
        private Label label_option_a;
        private TextBox textBox_option_d;
        private TextBox textBox_option_c;
        private TextBox textBox_option_b;
        private TextBox textBox_option_a;
        private RadioButton radioButton_typeid_3;
        private Label label_content;
        private Button button_save;
        private TextBox textBox1;
        private Panel panel_typename;
        private RadioButton radioButton_typeid_1;
        private RadioButton radioButton_typeid_2;
        private Label label_typename;
        private IContainer components = null;

        public fceyanadd()
        {
            this.InitializeComponent();
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // This form only ever submits type 1. The other types are reached only by switching to
            // fceyanadd2 or fceyanadd3.
            int typeid = 1;
            string content = this.textBox1.Text;
            // Whitespace-only text counts as empty, but the untrimmed text is what gets sent.
            if (content.Trim().Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(59));
            }
            else if (!((this.textBox_option_a.Text.Trim().Length != 0) && (this.textBox_option_b.Text.Trim().Length != 0)) || ((this.textBox_option_c.Text.Trim().Length == 0) || (this.textBox_option_d.Text.Trim().Length == 0)))
            {
                // Reached when any of the four option boxes is blank after trimming, since all
                // four are required.
                MessageBox.Show(LanguageHelper.get_message(60));
            }
            else if (!(this.radioButton_answer_a.Checked || this.radioButton_answer_b.Checked) && (!this.radioButton_answer_c.Checked && !this.radioButton_answer_d.Checked))
            {
                // Reached when none of the four answer buttons is checked.
                MessageBox.Show(LanguageHelper.get_message(61));
            }
            else
            {
                string json;
                string answer = "";
                // The cast assumes panel_answer holds only RadioButtons, so adding any other
                // control there would throw. The answer letter is the last character of the
                // checked button's name, uppercased; for example, radioButton_answer_c gives "C".
                foreach (RadioButton current in this.panel_answer.Controls)
                {
                    if (current.Checked)
                    {
                        answer = current.Name.Substring(current.Name.Length - 1, 1).ToUpper();
                    }
                }
                // Every free-text field is URL-encoded. The answer is a single letter and is
                // appended as is.
                string data = "typeid=" + typeid + "&content=" + WebUtility.UrlEncode(content) + "&option_a=" + WebUtility.UrlEncode(this.textBox_option_a.Text) + "&option_b=" + WebUtility.UrlEncode(this.textBox_option_b.Text) + "&option_c=" + WebUtility.UrlEncode(this.textBox_option_c.Text) + "&option_d=" + WebUtility.UrlEncode(this.textBox_option_d.Text) + "&answer=" + answer;
                byte[] postdatabytes = Encoding.UTF8.GetBytes(data);
                string url = config.mdomain + "/index.php/pptceyan/addok?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey;
                WebClient wc = new WebClient();
                // Sends the current UI language as a cookie, alongside the form-encoded body.
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                dynamic result;
                try
                {
                    byte[] responseData = wc.UploadData(url, "POST", postdatabytes);
                    json = Encoding.UTF8.GetString(responseData);
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                }
                catch (Exception ex)
                {
                    // A network, HTTP or JSON parse failure ends the handler here with the form
                    // still open. The finally block still disposes the client.
                    MessageBox.Show(LanguageHelper.get_message(3) + ex.Message);
                    return;
                }
                finally { wc.Dispose(); }
                // Any reply code other than "success" shows the server's msg and keeps the form
                // open so the user can retry.
                if (result.code != "success")
                {
                    MessageBox.Show(LanguageHelper.get_message(3) + result.msg.ToString());
                }
                else
                {
                    MessageBox.Show(LanguageHelper.get_message(4));
                    // The new dialog is modal, so this form closes only after it is dismissed.
                    fceyan fceyan = new fceyan();
                    fceyan.ShowDialog();
                    fceyan.Dispose();
                    this.Close();
                }
            }
        }

        private void radioButton_typeid_2_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is unchecked, so the Checked test keeps
            // the switch to that first change.
            if (this.radioButton_typeid_2.Checked)
            {
                new fceyanadd2().ShowDialog();
                this.Close();
            }
        }

        private void radioButton_typeid_3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_typeid_3.Checked)
            {
                new fceyanadd3().ShowDialog();
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

      
        /// <summary>
        /// Type 1 starts checked and has no handler, so only selecting type 2 or 3 leaves this
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButton_answer_d = new System.Windows.Forms.RadioButton();
            this.radioButton_answer_c = new System.Windows.Forms.RadioButton();
            this.radioButton_answer_b = new System.Windows.Forms.RadioButton();
            this.radioButton_answer_a = new System.Windows.Forms.RadioButton();
            this.panel_answer = new System.Windows.Forms.Panel();
            this.label_answer = new System.Windows.Forms.Label();
            this.label_options = new System.Windows.Forms.Label();
            this.panel_options = new System.Windows.Forms.Panel();
            this.label_option_d = new System.Windows.Forms.Label();
            this.label_option_c = new System.Windows.Forms.Label();
            this.label_option_b = new System.Windows.Forms.Label();
            this.label_option_a = new System.Windows.Forms.Label();
            this.textBox_option_d = new System.Windows.Forms.TextBox();
            this.textBox_option_c = new System.Windows.Forms.TextBox();
            this.textBox_option_b = new System.Windows.Forms.TextBox();
            this.textBox_option_a = new System.Windows.Forms.TextBox();
            this.radioButton_typeid_3 = new System.Windows.Forms.RadioButton();
            this.label_content = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel_typename = new System.Windows.Forms.Panel();
            this.radioButton_typeid_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_typeid_2 = new System.Windows.Forms.RadioButton();
            this.label_typename = new System.Windows.Forms.Label();
            this.panel_answer.SuspendLayout();
            this.panel_options.SuspendLayout();
            this.panel_typename.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton_answer_d
            // 
            this.radioButton_answer_d.AutoSize = true;
            this.radioButton_answer_d.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_d.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_d.Location = new System.Drawing.Point(183, 7);
            this.radioButton_answer_d.Name = "radioButton_answer_d";
            this.radioButton_answer_d.Size = new System.Drawing.Size(44, 27);
            this.radioButton_answer_d.TabIndex = 18;
            this.radioButton_answer_d.TabStop = true;
            this.radioButton_answer_d.Text = "D";
            this.radioButton_answer_d.UseVisualStyleBackColor = true;
            // 
            // radioButton_answer_c
            // 
            this.radioButton_answer_c.AutoSize = true;
            this.radioButton_answer_c.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_c.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_c.Location = new System.Drawing.Point(123, 7);
            this.radioButton_answer_c.Name = "radioButton_answer_c";
            this.radioButton_answer_c.Size = new System.Drawing.Size(42, 27);
            this.radioButton_answer_c.TabIndex = 18;
            this.radioButton_answer_c.TabStop = true;
            this.radioButton_answer_c.Text = "C";
            this.radioButton_answer_c.UseVisualStyleBackColor = true;
            // 
            // radioButton_answer_b
            // 
            this.radioButton_answer_b.AutoSize = true;
            this.radioButton_answer_b.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_b.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_b.Location = new System.Drawing.Point(66, 7);
            this.radioButton_answer_b.Name = "radioButton_answer_b";
            this.radioButton_answer_b.Size = new System.Drawing.Size(42, 27);
            this.radioButton_answer_b.TabIndex = 1;
            this.radioButton_answer_b.TabStop = true;
            this.radioButton_answer_b.Text = "B";
            this.radioButton_answer_b.UseVisualStyleBackColor = true;
            // 
            // radioButton_answer_a
            // 
            this.radioButton_answer_a.AutoSize = true;
            this.radioButton_answer_a.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_answer_a.ForeColor = System.Drawing.Color.Black;
            this.radioButton_answer_a.Location = new System.Drawing.Point(7, 7);
            this.radioButton_answer_a.Name = "radioButton_answer_a";
            this.radioButton_answer_a.Size = new System.Drawing.Size(43, 27);
            this.radioButton_answer_a.TabIndex = 0;
            this.radioButton_answer_a.TabStop = true;
            this.radioButton_answer_a.Text = "A";
            this.radioButton_answer_a.UseVisualStyleBackColor = true;
            // 
            // panel_answer
            // 
            this.panel_answer.Controls.Add(this.radioButton_answer_d);
            this.panel_answer.Controls.Add(this.radioButton_answer_c);
            this.panel_answer.Controls.Add(this.radioButton_answer_b);
            this.panel_answer.Controls.Add(this.radioButton_answer_a);
            this.panel_answer.Location = new System.Drawing.Point(220, 460);
            this.panel_answer.Name = "panel_answer";
            this.panel_answer.Size = new System.Drawing.Size(832, 40);
            this.panel_answer.TabIndex = 30;
            // 
            // label_answer
            // 
            this.label_answer.AutoSize = true;
            this.label_answer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_answer.ForeColor = System.Drawing.Color.Black;
            this.label_answer.Location = new System.Drawing.Point(131, 469);
            this.label_answer.Name = "label_answer";
            this.label_answer.Size = new System.Drawing.Size(78, 23);
            this.label_answer.TabIndex = 29;
            this.label_answer.Text = LanguageHelper.get_message(62);
            // 
            // label_options
            // 
            this.label_options.AutoSize = true;
            this.label_options.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_options.ForeColor = System.Drawing.Color.Black;
            this.label_options.Location = new System.Drawing.Point(131, 297);
            this.label_options.Name = "label_options";
            this.label_options.Size = new System.Drawing.Size(78, 23);
            this.label_options.TabIndex = 28;
            this.label_options.Text = LanguageHelper.get_message(63);
            // 
            // panel_options
            // 
            this.panel_options.Controls.Add(this.label_option_d);
            this.panel_options.Controls.Add(this.label_option_c);
            this.panel_options.Controls.Add(this.label_option_b);
            this.panel_options.Controls.Add(this.label_option_a);
            this.panel_options.Controls.Add(this.textBox_option_d);
            this.panel_options.Controls.Add(this.textBox_option_c);
            this.panel_options.Controls.Add(this.textBox_option_b);
            this.panel_options.Controls.Add(this.textBox_option_a);
            this.panel_options.Location = new System.Drawing.Point(220, 286);
            this.panel_options.Name = "panel_options";
            this.panel_options.Size = new System.Drawing.Size(832, 148);
            this.panel_options.TabIndex = 27;
            // 
            // label_option_d
            // 
            this.label_option_d.AutoSize = true;
            this.label_option_d.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_option_d.ForeColor = System.Drawing.Color.Black;
            this.label_option_d.Location = new System.Drawing.Point(13, 112);
            this.label_option_d.Name = "label_option_d";
            this.label_option_d.Size = new System.Drawing.Size(23, 23);
            this.label_option_d.TabIndex = 11;
            this.label_option_d.Text = "D";
            // 
            // label_option_c
            // 
            this.label_option_c.AutoSize = true;
            this.label_option_c.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_option_c.ForeColor = System.Drawing.Color.Black;
            this.label_option_c.Location = new System.Drawing.Point(13, 78);
            this.label_option_c.Name = "label_option_c";
            this.label_option_c.Size = new System.Drawing.Size(21, 23);
            this.label_option_c.TabIndex = 10;
            this.label_option_c.Text = "C";
            // 
            // label_option_b
            // 
            this.label_option_b.AutoSize = true;
            this.label_option_b.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_option_b.ForeColor = System.Drawing.Color.Black;
            this.label_option_b.Location = new System.Drawing.Point(13, 43);
            this.label_option_b.Name = "label_option_b";
            this.label_option_b.Size = new System.Drawing.Size(21, 23);
            this.label_option_b.TabIndex = 9;
            this.label_option_b.Text = "B";
            // 
            // label_option_a
            // 
            this.label_option_a.AutoSize = true;
            this.label_option_a.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_option_a.ForeColor = System.Drawing.Color.Black;
            this.label_option_a.Location = new System.Drawing.Point(13, 10);
            this.label_option_a.Name = "label_option_a";
            this.label_option_a.Size = new System.Drawing.Size(22, 23);
            this.label_option_a.TabIndex = 8;
            this.label_option_a.Text = "A";
            // 
            // textBox_option_d
            // 
            this.textBox_option_d.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_option_d.ForeColor = System.Drawing.Color.Black;
            this.textBox_option_d.Location = new System.Drawing.Point(47, 109);
            this.textBox_option_d.Name = "textBox_option_d";
            this.textBox_option_d.Size = new System.Drawing.Size(775, 29);
            this.textBox_option_d.TabIndex = 7;
            // 
            // textBox_option_c
            // 
            this.textBox_option_c.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_option_c.ForeColor = System.Drawing.Color.Black;
            this.textBox_option_c.Location = new System.Drawing.Point(47, 75);
            this.textBox_option_c.Name = "textBox_option_c";
            this.textBox_option_c.Size = new System.Drawing.Size(775, 29);
            this.textBox_option_c.TabIndex = 5;
            // 
            // textBox_option_b
            // 
            this.textBox_option_b.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_option_b.ForeColor = System.Drawing.Color.Black;
            this.textBox_option_b.Location = new System.Drawing.Point(47, 40);
            this.textBox_option_b.Name = "textBox_option_b";
            this.textBox_option_b.Size = new System.Drawing.Size(775, 29);
            this.textBox_option_b.TabIndex = 3;
            // 
            // textBox_option_a
            // 
            this.textBox_option_a.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_option_a.ForeColor = System.Drawing.Color.Black;
            this.textBox_option_a.Location = new System.Drawing.Point(47, 7);
            this.textBox_option_a.Name = "textBox_option_a";
            this.textBox_option_a.Size = new System.Drawing.Size(775, 29);
            this.textBox_option_a.TabIndex = 1;
            // 
            // radioButton_typeid_3
            // 
            this.radioButton_typeid_3.AutoSize = true;
            this.radioButton_typeid_3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_typeid_3.ForeColor = System.Drawing.Color.Black;
            this.radioButton_typeid_3.Location = new System.Drawing.Point(173, 6);
            this.radioButton_typeid_3.Name = "radioButton_typeid_3";
            this.radioButton_typeid_3.Size = new System.Drawing.Size(65, 27);
            this.radioButton_typeid_3.TabIndex = 13;
            this.radioButton_typeid_3.Text = LanguageHelper.get_message(66);
            this.radioButton_typeid_3.UseVisualStyleBackColor = true;
            this.radioButton_typeid_3.CheckedChanged += new System.EventHandler(this.radioButton_typeid_3_CheckedChanged);
            // 
            // label_content
            // 
            this.label_content.AutoSize = true;
            this.label_content.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_content.ForeColor = System.Drawing.Color.Black;
            this.label_content.Location = new System.Drawing.Point(132, 156);
            this.label_content.Name = "label_content";
            this.label_content.Size = new System.Drawing.Size(78, 23);
            this.label_content.TabIndex = 21;
            this.label_content.Text = LanguageHelper.get_message(55);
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
            this.button_save.TabIndex = 23;
            this.button_save.Text = LanguageHelper.get_message(9);
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(223, 150);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(829, 118);
            this.textBox1.TabIndex = 22;
            // 
            // panel_typename
            // 
            this.panel_typename.Controls.Add(this.radioButton_typeid_3);
            this.panel_typename.Controls.Add(this.radioButton_typeid_1);
            this.panel_typename.Controls.Add(this.radioButton_typeid_2);
            this.panel_typename.Location = new System.Drawing.Point(220, 90);
            this.panel_typename.Name = "panel_typename";
            this.panel_typename.Size = new System.Drawing.Size(832, 40);
            this.panel_typename.TabIndex = 25;
            // 
            // radioButton_typeid_1
            // 
            this.radioButton_typeid_1.AutoSize = true;
            this.radioButton_typeid_1.Checked = true;
            this.radioButton_typeid_1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.radioButton_typeid_1.ForeColor = System.Drawing.Color.Black;
            this.radioButton_typeid_1.Location = new System.Drawing.Point(6, 6);
            this.radioButton_typeid_1.Name = "radioButton_typeid_1";
            this.radioButton_typeid_1.Size = new System.Drawing.Size(65, 27);
            this.radioButton_typeid_1.TabIndex = 8;
            this.radioButton_typeid_1.TabStop = true;
            this.radioButton_typeid_1.Text = LanguageHelper.get_message(64);
            this.radioButton_typeid_1.UseVisualStyleBackColor = true;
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
            this.label_typename.TabIndex = 24;
            this.label_typename.Text = LanguageHelper.get_message(54);
            // 
            // fceyanadd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.panel_answer);
            this.Controls.Add(this.label_answer);
            this.Controls.Add(this.label_options);
            this.Controls.Add(this.panel_options);
            this.Controls.Add(this.label_content);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel_typename);
            this.Controls.Add(this.label_typename);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "fceyanadd";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(58);
            this.panel_answer.ResumeLayout(false);
            this.panel_answer.PerformLayout();
            this.panel_options.ResumeLayout(false);
            this.panel_options.PerformLayout();
            this.panel_typename.ResumeLayout(false);
            this.panel_typename.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
