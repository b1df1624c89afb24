/*
 * A form for entering a question with its text, four options A to D and one or more correct
 * letters, then posting it to the server with typeid fixed at 2. The save handler validates the
 * fields, builds the answer letters from the checkboxes, sends a form-encoded POST and reads a
 * JSON reply. If the reply code is "success", it opens fceyan modally and then closes itself.
 * Picking the first or third radio button opens fceyanadd or fceyanadd3 instead and closes this
 * form.
 */
namespace QuanoRix
{
    using System;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public class fceyanadd2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label_answer;
        private Label label_content;
        private Label label_option_a;
        private Label label_option_b;
        private Label label_option_c;
        private Label label_option_d;
        private Label label_options;
        private Label label_typename;
        private Panel panel_answer;
        private Panel panel_options;
        private Panel panel_typename;
        private RadioButton radioButton_typeid_1;
        private RadioButton radioButton_typeid_2;
        private RadioButton radioButton_typeid_3;
        private Button button_save;
        private CheckBox checkBox_answer_a;
        private CheckBox checkBox_answer_b;
        private CheckBox checkBox_answer_c;
        private CheckBox checkBox_answer_d;
        private TextBox textBox1;
        private TextBox textBox_option_a;
        private TextBox textBox_option_b;
        private TextBox textBox_option_c;
        private TextBox textBox_option_d;

        public fceyanadd2()
        {
            this.InitializeComponent();
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // Fixed at 2 whatever radio button is set; radioButton_typeid_2 is the one checked by
            // default.
            int typeid = 2;
            string content = this.textBox1.Text;
            // The checks run in order (content, then all four options, then at least one answer),
            // and only the first failure is shown. Blank means empty after trimming, but the
            // untrimmed text is what gets sent.
            if (content.Trim().Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(59));
            }
            else if ((((this.textBox_option_a.Text.Trim().Length == 0) || (this.textBox_option_b.Text.Trim().Length == 0)) || (this.textBox_option_c.Text.Trim().Length == 0)) || (this.textBox_option_d.Text.Trim().Length == 0))
            {
                MessageBox.Show(LanguageHelper.get_message(60));
            }
            else if ((!this.checkBox_answer_a.Checked && !this.checkBox_answer_b.Checked) && (!this.checkBox_answer_c.Checked && !this.checkBox_answer_d.Checked))
            {
                MessageBox.Show(LanguageHelper.get_message(61));
            }
            else
            {
                string answer = "";
                // The cast assumes every child of panel_answer is a CheckBox. The letter is the
                // last character of the control's Name, uppercased, so "checkBox_answer_c" gives
                // "C".
                foreach (CheckBox cb in this.panel_answer.Controls)
                {
                    if (cb.Checked)
                    {
                        answer = answer + cb.Name.Substring(cb.Name.Length - 1, 1).ToUpper();
                    }
                }
                // The checkboxes were added to the panel in the order d, c, b, a, so the loop
                // collects letters backwards. For example, with A and C checked the loop gives
                // "CA" and the reverse gives "AC".
                char[] chars = answer.ToCharArray();
                Array.Reverse(chars);
                answer = new string(chars);
                // User text is percent-escaped; typeid and answer hold only digits and letters, so
                // they go in as they are.
                string data = string.Concat(new object[] { "typeid=", typeid, "&content=", Uri.EscapeDataString(content), "&option_a=", Uri.EscapeDataString(this.textBox_option_a.Text), "&option_b=", Uri.EscapeDataString(this.textBox_option_b.Text), "&option_c=", Uri.EscapeDataString(this.textBox_option_c.Text), "&option_d=", Uri.EscapeDataString(this.textBox_option_d.Text), "&answer=", answer });
                byte[] postdatabytes = Encoding.UTF8.GetBytes(data);
                string url = string.Concat(new object[] { config.mdomain, "/index.php/pptceyan/addok?schoolid=", userobj.schoolid, "&userid=", userobj.userid, "&courseid=", ketangobj.courseid, "&apikey=", userobj.xapikey });
                WebClient wc = new WebClient();
                // Sends the current interface language as a cookie.
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                dynamic result;
                try
                {
                    byte[] responseData = wc.UploadData(url, "POST", postdatabytes);
                    string json = Encoding.UTF8.GetString(responseData);
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                }
                catch (Exception ex)
                {
                    // A network, HTTP or JSON parse failure shows message 3 with the exception
                    // text and returns before result is read.
                    MessageBox.Show(LanguageHelper.get_message(3) + ex.Message);
                    return;
                }
                finally { wc.Dispose(); }
                // Any code other than "success" shows the server's msg and leaves the form open so
                // the user can edit and retry.
                if (result.code != "success")
                {
                    MessageBox.Show(LanguageHelper.get_message(3) + result.msg.ToString());
                }
                else
                {
                    MessageBox.Show(LanguageHelper.get_message(4));
                    // The next form is shown modally, disposed after it closes, and only then is
                    // this form closed.
                    fceyan f2 = new fceyan();
                    f2.ShowDialog();
                    f2.Dispose();
                    this.Close();
                }
            }
        }

        private void radioButton_typeid_1_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is unchecked, so only the checked case
            // moves to another form.
            if (this.radioButton_typeid_1.Checked)
            {
                fceyanadd add = new fceyanadd();
                add.ShowDialog();
                this.Close();
            }
        }

        private void radioButton_typeid_3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton_typeid_3.Checked)
            {
                fceyanadd3 add = new fceyanadd3();
                add.ShowDialog();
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
        /// Creates the controls, sets their layout and localized texts, and wires the handlers.
        /// Setting radioButton_typeid_2 checked here leaves the other two unchecked, so neither of
        /// their navigation handlers runs while the form is being built.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_typename = new Label();
            this.radioButton_typeid_1 = new RadioButton();
            this.label_content = new Label();
            this.button_save = new Button();
            this.textBox1 = new TextBox();
            this.panel_typename = new Panel();
            this.radioButton_typeid_3 = new RadioButton();
            this.radioButton_typeid_2 = new RadioButton();
            this.label_option_d = new Label();
            this.label_option_c = new Label();
            this.label_option_b = new Label();
            this.label_option_a = new Label();
            this.textBox_option_d = new TextBox();
            this.textBox_option_c = new TextBox();
            this.textBox_option_b = new TextBox();
            this.textBox_option_a = new TextBox();
            this.panel_answer = new Panel();
            this.checkBox_answer_d = new CheckBox();
            this.checkBox_answer_c = new CheckBox();
            this.checkBox_answer_b = new CheckBox();
            this.checkBox_answer_a = new CheckBox();
            this.label_answer = new Label();
            this.label_options = new Label();
            this.panel_options = new Panel();
            this.panel_typename.SuspendLayout();
            this.panel_answer.SuspendLayout();
            this.panel_options.SuspendLayout();
            base.SuspendLayout();
            this.label_typename.AutoSize = true;
            this.label_typename.Font = new Font("微软雅黑", 10f);
            this.label_typename.ForeColor = Color.Black;
            this.label_typename.Location = new Point(131, 97);
            this.label_typename.Name = "label_typename";
            this.label_typename.Size = new Size(78, 23);
            this.label_typename.TabIndex = 34;
            this.label_typename.Text = LanguageHelper.get_message(54);
            this.radioButton_typeid_1.AutoSize = true;
            this.radioButton_typeid_1.Font = new Font("微软雅黑", 10f);
            this.radioButton_typeid_1.ForeColor = Color.Black;
            this.radioButton_typeid_1.Location = new Point(6, 6);
            this.radioButton_typeid_1.Name = "radioButton_typeid_1";
            this.radioButton_typeid_1.Size = new Size(65, 27);
            this.radioButton_typeid_1.TabIndex = 8;
            this.radioButton_typeid_1.Text = LanguageHelper.get_message(64);
            this.radioButton_typeid_1.UseVisualStyleBackColor = true;
            this.radioButton_typeid_1.CheckedChanged += new EventHandler(this.radioButton_typeid_1_CheckedChanged);
            this.label_content.AutoSize = true;
            this.label_content.Font = new Font("微软雅黑", 10f);
            this.label_content.ForeColor = Color.Black;
            this.label_content.Location = new Point(132, 156);
            this.label_content.Name = "label_content";
            this.label_content.Size = new Size(78, 23);
            this.label_content.TabIndex = 31;
            this.label_content.Text = LanguageHelper.get_message(55);
            this.button_save.BackColor = Color.FromArgb(41, 140, 225);
            this.button_save.FlatAppearance.BorderColor = Color.FromArgb(41, 140, 225);
            this.button_save.FlatStyle = FlatStyle.Flat;
            this.button_save.Font = new Font("微软雅黑", 12f);
            this.button_save.ForeColor = Color.White;
            this.button_save.Location = new Point(1011, 686);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(140, 40);
            this.button_save.TabIndex = 33;
            this.button_save.Text = LanguageHelper.get_message(9);
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new EventHandler(this.button_save_Click);
            this.textBox1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.textBox1.Location = new Point(223, 150);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(829, 118);
            this.textBox1.TabIndex = 32;
            this.panel_typename.Controls.Add(this.radioButton_typeid_3);
            this.panel_typename.Controls.Add(this.radioButton_typeid_1);
            this.panel_typename.Controls.Add(this.radioButton_typeid_2);
            this.panel_typename.Location = new Point(220, 90);
            this.panel_typename.Name = "panel_typename";
            this.panel_typename.Size = new Size(832, 40);
            this.panel_typename.TabIndex = 35;
            this.radioButton_typeid_3.AutoSize = true;
            this.radioButton_typeid_3.Font = new Font("微软雅黑", 10f);
            this.radioButton_typeid_3.ForeColor = Color.Black;
            this.radioButton_typeid_3.Location = new Point(173, 6);
            this.radioButton_typeid_3.Name = "radioButton_typeid_3";
            this.radioButton_typeid_3.Size = new Size(65, 27);
            this.radioButton_typeid_3.TabIndex = 13;
            this.radioButton_typeid_3.Text = LanguageHelper.get_message(66);
            this.radioButton_typeid_3.UseVisualStyleBackColor = true;
            this.radioButton_typeid_3.CheckedChanged += new EventHandler(this.radioButton_typeid_3_CheckedChanged);
            this.radioButton_typeid_2.AutoSize = true;
            this.radioButton_typeid_2.Checked = true;
            this.radioButton_typeid_2.Font = new Font("微软雅黑", 10f);
            this.radioButton_typeid_2.ForeColor = Color.Black;
            this.radioButton_typeid_2.Location = new Point(86, 6);
            this.radioButton_typeid_2.Name = "radioButton_typeid_2";
            this.radioButton_typeid_2.Size = new Size(65, 27);
            this.radioButton_typeid_2.TabIndex = 9;
            this.radioButton_typeid_2.TabStop = true;
            this.radioButton_typeid_2.Text = LanguageHelper.get_message(65);
            this.radioButton_typeid_2.UseVisualStyleBackColor = true;
            this.label_option_d.AutoSize = true;
            this.label_option_d.Font = new Font("微软雅黑", 10f);
            this.label_option_d.ForeColor = Color.Black;
            this.label_option_d.Location = new Point(13, 112);
            this.label_option_d.Name = "label_option_d";
            this.label_option_d.Size = new Size(23, 23);
            this.label_option_d.TabIndex = 11;
            this.label_option_d.Text = "D";
            this.label_option_c.AutoSize = true;
            this.label_option_c.Font = new Font("微软雅黑", 10f);
            this.label_option_c.ForeColor = Color.Black;
            this.label_option_c.Location = new Point(13, 78);
            this.label_option_c.Name = "label_option_c";
            this.label_option_c.Size = new Size(21, 23);
            this.label_option_c.TabIndex = 10;
            this.label_option_c.Text = "C";
            this.label_option_b.AutoSize = true;
            this.label_option_b.Font = new Font("微软雅黑", 10f);
            this.label_option_b.ForeColor = Color.Black;
            this.label_option_b.Location = new Point(13, 43);
            this.label_option_b.Name = "label_option_b";
            this.label_option_b.Size = new Size(21, 23);
            this.label_option_b.TabIndex = 9;
            this.label_option_b.Text = "B";
            this.label_option_a.AutoSize = true;
            this.label_option_a.Font = new Font("微软雅黑", 10f);
            this.label_option_a.ForeColor = Color.Black;
            this.label_option_a.Location = new Point(13, 10);
            this.label_option_a.Name = "label_option_a";
            this.label_option_a.Size = new Size(22, 23);
            this.label_option_a.TabIndex = 8;
            this.label_option_a.Text = "A";
            this.textBox_option_d.Font = new Font("微软雅黑", 10f);
            this.textBox_option_d.ForeColor = Color.Black;
            this.textBox_option_d.Location = new Point(47, 109);
            this.textBox_option_d.Name = "textBox_option_d";
            this.textBox_option_d.Size = new Size(775, 29);
            this.textBox_option_d.TabIndex = 7;
            this.textBox_option_c.Font = new Font("微软雅黑", 10f);
            this.textBox_option_c.ForeColor = Color.Black;
            this.textBox_option_c.Location = new Point(47, 75);
            this.textBox_option_c.Name = "textBox_option_c";
            this.textBox_option_c.Size = new Size(775, 29);
            this.textBox_option_c.TabIndex = 5;
            this.textBox_option_b.Font = new Font("微软雅黑", 10f);
            this.textBox_option_b.ForeColor = Color.Black;
            this.textBox_option_b.Location = new Point(47, 40);
            this.textBox_option_b.Name = "textBox_option_b";
            this.textBox_option_b.Size = new Size(775, 29);
            this.textBox_option_b.TabIndex = 3;
            this.textBox_option_a.Font = new Font("微软雅黑", 10f);
            this.textBox_option_a.ForeColor = Color.Black;
            this.textBox_option_a.Location = new Point(47, 7);
            this.textBox_option_a.Name = "textBox_option_a";
            this.textBox_option_a.Size = new Size(775, 29);
            this.textBox_option_a.TabIndex = 1;
            this.panel_answer.Controls.Add(this.checkBox_answer_d);
            this.panel_answer.Controls.Add(this.checkBox_answer_c);
            this.panel_answer.Controls.Add(this.checkBox_answer_b);
            this.panel_answer.Controls.Add(this.checkBox_answer_a);
            this.panel_answer.Location = new Point(220, 460);
            this.panel_answer.Name = "panel_answer";
            this.panel_answer.Size = new Size(832, 40);
            this.panel_answer.TabIndex = 39;
            this.checkBox_answer_d.AutoSize = true;
            this.checkBox_answer_d.Font = new Font("微软雅黑", 10f);
            this.checkBox_answer_d.ForeColor = Color.Black;
            this.checkBox_answer_d.Location = new Point(183, 7);
            this.checkBox_answer_d.Name = "checkBox_answer_d";
            this.checkBox_answer_d.Size = new Size(45, 27);
            this.checkBox_answer_d.TabIndex = 40;
            this.checkBox_answer_d.Text = "D";
            this.checkBox_answer_d.UseVisualStyleBackColor = true;
            this.checkBox_answer_c.AutoSize = true;
            this.checkBox_answer_c.Font = new Font("微软雅黑", 10f);
            this.checkBox_answer_c.ForeColor = Color.Black;
            this.checkBox_answer_c.Location = new Point(125, 7);
            this.checkBox_answer_c.Name = "checkBox_answer_c";
            this.checkBox_answer_c.Size = new Size(43, 27);
            this.checkBox_answer_c.TabIndex = 2;
            this.checkBox_answer_c.Text = "C";
            this.checkBox_answer_c.UseVisualStyleBackColor = true;
            this.checkBox_answer_b.AutoSize = true;
            this.checkBox_answer_b.Font = new Font("微软雅黑", 10f);
            this.checkBox_answer_b.ForeColor = Color.Black;
            this.checkBox_answer_b.Location = new Point(67, 7);
            this.checkBox_answer_b.Name = "checkBox_answer_b";
            this.checkBox_answer_b.Size = new Size(43, 27);
            this.checkBox_answer_b.TabIndex = 1;
            this.checkBox_answer_b.Text = "B";
            this.checkBox_answer_b.UseVisualStyleBackColor = true;
            this.checkBox_answer_a.AutoSize = true;
            this.checkBox_answer_a.Font = new Font("微软雅黑", 10f);
            this.checkBox_answer_a.ForeColor = Color.Black;
            this.checkBox_answer_a.Location = new Point(7, 7);
            this.checkBox_answer_a.Name = "checkBox_answer_a";
            this.checkBox_answer_a.Size = new Size(44, 27);
            this.checkBox_answer_a.TabIndex = 0;
            this.checkBox_answer_a.Text = "A";
            this.checkBox_answer_a.UseVisualStyleBackColor = true;
            this.label_answer.AutoSize = true;
            this.label_answer.Font = new Font("微软雅黑", 10f);
            this.label_answer.ForeColor = Color.Black;
            this.label_answer.Location = new Point(131, 465);
            this.label_answer.Name = "label_answer";
            this.label_answer.Size = new Size(78, 23);
            this.label_answer.TabIndex = 38;
            this.label_answer.Text = LanguageHelper.get_message(62);
            this.label_options.AutoSize = true;
            this.label_options.Font = new Font("微软雅黑", 10f);
            this.label_options.ForeColor = Color.Black;
            this.label_options.Location = new Point(131, 297);
            this.label_options.Name = "label_options";
            this.label_options.Size = new Size(78, 23);
            this.label_options.TabIndex = 37;
            this.label_options.Text = LanguageHelper.get_message(63);
            this.panel_options.Controls.Add(this.label_option_d);
            this.panel_options.Controls.Add(this.label_option_c);
            this.panel_options.Controls.Add(this.label_option_b);
            this.panel_options.Controls.Add(this.label_option_a);
            this.panel_options.Controls.Add(this.textBox_option_d);
            this.panel_options.Controls.Add(this.textBox_option_c);
            this.panel_options.Controls.Add(this.textBox_option_b);
            this.panel_options.Controls.Add(this.textBox_option_a);
            this.panel_options.Location = new Point(220, 286);
            this.panel_options.Name = "panel_options";
            this.panel_options.Size = new Size(832, 148);
            this.panel_options.TabIndex = 36;
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(1182, 755);
            base.Controls.Add(this.label_typename);
            base.Controls.Add(this.label_content);
            base.Controls.Add(this.button_save);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.panel_typename);
            base.Controls.Add(this.panel_answer);
            base.Controls.Add(this.label_answer);
            base.Controls.Add(this.label_options);
            base.Controls.Add(this.panel_options);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "fceyanadd2";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(58);
            this.panel_typename.ResumeLayout(false);
            this.panel_typename.PerformLayout();
            this.panel_answer.ResumeLayout(false);
            this.panel_answer.PerformLayout();
            this.panel_options.ResumeLayout(false);
            this.panel_options.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
