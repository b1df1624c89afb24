/*
 * Shows a form where the user enters a question text and four options (A to D), and posts them to
 * a server endpoint. The endpoint address is built from shared config, user and course objects.
 * Blank fields are rejected before anything is sent. On a "success" code the form confirms, opens
 * the ftoupiao dialog modally, then closes itself. Any other code, or a network or parse failure,
 * shows an error and leaves the form open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuanoRix
{
    public class ftouadd : Form
    {
        private Label label_content;

        private Button button_save;

        private TextBox textBox1;

        private Label label_option_d;

        private Label label_option_c;

        private Label label_option_b;

        private Label label_option_a;

        private TextBox textBox_option_d;

        private TextBox textBox_option_c;

        private TextBox textBox_option_b;

        private TextBox textBox_option_a;

        private Label label_options;

        private Panel panel_options;

        private IContainer components = null;

        public ftouadd()
        {
            InitializeComponent();
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            string content = textBox1.Text;
            // Only the trimmed length is checked, so whitespace-only text is refused, but the
            // untrimmed text is what gets sent.
            if (content.Trim().Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(172));
                return;
            }
            if (textBox_option_a.Text.Trim().Length == 0 || textBox_option_b.Text.Trim().Length == 0 || textBox_option_c.Text.Trim().Length == 0 || textBox_option_d.Text.Trim().Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(173));
                return;
            }
            // Each value is escaped so that a literal "&" or "=" typed by the user cannot split
            // fields; for example "a&b" is sent as "a%26b".
            string data = "content=" + Uri.EscapeDataString(content) + "&option_a=" + Uri.EscapeDataString(textBox_option_a.Text) + "&option_b=" + Uri.EscapeDataString(textBox_option_b.Text) + "&option_c=" + Uri.EscapeDataString(textBox_option_c.Text) + "&option_d=" + Uri.EscapeDataString(textBox_option_d.Text);
            byte[] postdatabytes = Encoding.UTF8.GetBytes(data);
            string url = config.mdomain + "/index.php/ppttoupiao/addok?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey;
            System.Net.WebClient webClient = new System.Net.WebClient();
            webClient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            // Declared dynamic so that code and msg are looked up at runtime on whatever JSON
            // object comes back.
            dynamic result;
            try
            {
                byte[] responseData = webClient.UploadData(url, "POST", postdatabytes);
                string json = Encoding.UTF8.GetString(responseData);
                result = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(3) + ex.Message);
                return;
            }
            finally { webClient.Dispose(); }

            if (result.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(3) + result.msg.ToString());
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(4));
                // Close runs only after the child dialog is dismissed, and the using block
                // disposes that dialog first.
                using (ftoupiao ftoupiao = new ftoupiao())
                {
                    ftoupiao.ShowDialog();
                }
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The option boxes live inside panel_options, so their locations are relative to the
        /// panel. TabIndex values 1, 3, 5 and 7 make Tab move through them in order A to D.
        /// </summary>
        private void InitializeComponent()
        {
            label_content = new System.Windows.Forms.Label();
            button_save = new System.Windows.Forms.Button();
            textBox1 = new System.Windows.Forms.TextBox();
            label_option_d = new System.Windows.Forms.Label();
            label_option_c = new System.Windows.Forms.Label();
            label_option_b = new System.Windows.Forms.Label();
            label_option_a = new System.Windows.Forms.Label();
            textBox_option_d = new System.Windows.Forms.TextBox();
            textBox_option_c = new System.Windows.Forms.TextBox();
            textBox_option_b = new System.Windows.Forms.TextBox();
            textBox_option_a = new System.Windows.Forms.TextBox();
            label_options = new System.Windows.Forms.Label();
            panel_options = new System.Windows.Forms.Panel();
            panel_options.SuspendLayout();
            SuspendLayout();
            label_content.AutoSize = true;
            label_content.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_content.ForeColor = System.Drawing.Color.Black;
            label_content.Location = new System.Drawing.Point(108, 113);
            label_content.Name = "label_content";
            label_content.Size = new System.Drawing.Size(78, 23);
            label_content.TabIndex = 31;
            label_content.Text = LanguageHelper.get_message(174);
            button_save.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            button_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            button_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button_save.Font = new System.Drawing.Font("微软雅黑", 12f);
            button_save.ForeColor = System.Drawing.Color.White;
            button_save.Location = new System.Drawing.Point(1011, 686);
            button_save.Name = "button_save";
            button_save.Size = new System.Drawing.Size(140, 40);
            button_save.TabIndex = 33;
            button_save.Text = LanguageHelper.get_message(9);
            button_save.UseVisualStyleBackColor = false;
            button_save.Click += new System.EventHandler(button_save_Click);
            textBox1.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            textBox1.Location = new System.Drawing.Point(199, 107);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(829, 118);
            textBox1.TabIndex = 32;
            label_option_d.AutoSize = true;
            label_option_d.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_option_d.ForeColor = System.Drawing.Color.Black;
            label_option_d.Location = new System.Drawing.Point(13, 112);
            label_option_d.Name = "label_option_d";
            label_option_d.Size = new System.Drawing.Size(23, 23);
            label_option_d.TabIndex = 11;
            label_option_d.Text = "D";
            label_option_c.AutoSize = true;
            label_option_c.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_option_c.ForeColor = System.Drawing.Color.Black;
            label_option_c.Location = new System.Drawing.Point(13, 78);
            label_option_c.Name = "label_option_c";
            label_option_c.Size = new System.Drawing.Size(21, 23);
            label_option_c.TabIndex = 10;
            label_option_c.Text = "C";
            label_option_b.AutoSize = true;
            label_option_b.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_option_b.ForeColor = System.Drawing.Color.Black;
            label_option_b.Location = new System.Drawing.Point(13, 43);
            label_option_b.Name = "label_option_b";
            label_option_b.Size = new System.Drawing.Size(21, 23);
            label_option_b.TabIndex = 9;
            label_option_b.Text = "B";
            label_option_a.AutoSize = true;
            label_option_a.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_option_a.ForeColor = System.Drawing.Color.Black;
            label_option_a.Location = new System.Drawing.Point(13, 10);
            label_option_a.Name = "label_option_a";
            label_option_a.Size = new System.Drawing.Size(22, 23);
            label_option_a.TabIndex = 8;
            label_option_a.Text = "A";
            textBox_option_d.Font = new System.Drawing.Font("微软雅黑", 10f);
            textBox_option_d.ForeColor = System.Drawing.Color.Black;
            textBox_option_d.Location = new System.Drawing.Point(47, 109);
            textBox_option_d.Name = "textBox_option_d";
            textBox_option_d.Size = new System.Drawing.Size(775, 29);
            textBox_option_d.TabIndex = 7;
            textBox_option_c.Font = new System.Drawing.Font("微软雅黑", 10f);
            textBox_option_c.ForeColor = System.Drawing.Color.Black;
            textBox_option_c.Location = new System.Drawing.Point(47, 75);
            textBox_option_c.Name = "textBox_option_c";
            textBox_option_c.Size = new System.Drawing.Size(775, 29);
            textBox_option_c.TabIndex = 5;
            textBox_option_b.Font = new System.Drawing.Font("微软雅黑", 10f);
            textBox_option_b.ForeColor = System.Drawing.Color.Black;
            textBox_option_b.Location = new System.Drawing.Point(47, 40);
            textBox_option_b.Name = "textBox_option_b";
            textBox_option_b.Size = new System.Drawing.Size(775, 29);
            textBox_option_b.TabIndex = 3;
            textBox_option_a.Font = new System.Drawing.Font("微软雅黑", 10f);
            textBox_option_a.ForeColor = System.Drawing.Color.Black;
            textBox_option_a.Location = new System.Drawing.Point(47, 7);
            textBox_option_a.Name = "textBox_option_a";
            textBox_option_a.Size = new System.Drawing.Size(775, 29);
            textBox_option_a.TabIndex = 1;
            label_options.AutoSize = true;
            label_options.Font = new System.Drawing.Font("微软雅黑", 10f);
            label_options.ForeColor = System.Drawing.Color.Black;
            label_options.Location = new System.Drawing.Point(107, 254);
            label_options.Name = "label_options";
            label_options.Size = new System.Drawing.Size(78, 23);
            label_options.TabIndex = 37;
            label_options.Text = LanguageHelper.get_message(175);
            panel_options.Controls.Add(label_option_d);
            panel_options.Controls.Add(label_option_c);
            panel_options.Controls.Add(label_option_b);
            panel_options.Controls.Add(label_option_a);
            panel_options.Controls.Add(textBox_option_d);
            panel_options.Controls.Add(textBox_option_c);
            panel_options.Controls.Add(textBox_option_b);
            panel_options.Controls.Add(textBox_option_a);
            panel_options.Location = new System.Drawing.Point(196, 243);
            panel_options.Name = "panel_options";
            panel_options.Size = new System.Drawing.Size(832, 148);
            panel_options.TabIndex = 36;
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(1182, 755);
            Controls.Add(label_content);
            Controls.Add(button_save);
            Controls.Add(textBox1);
            Controls.Add(label_options);
            Controls.Add(panel_options);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            base.Name = "ftouadd";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = LanguageHelper.get_message(176);
            panel_options.ResumeLayout(false);
            panel_options.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
