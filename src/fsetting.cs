/*
 * Loads and saves four score weights (sign, wenda, test, space) for the current course in a
 * fixed-size dialog. The constructor builds the layout, then getconfigscore downloads the current
 * weights as JSON and selects the matching entry in each combo box. The save button reads the four
 * selections, posts them as a form body, and closes the dialog when the reply's code is "success".
 * Both requests put the same school, user, course and key values from userobj and ketangobj in the
 * query string and send a language cookie. Both stop with a localized message box on an exception
 * or a non-success code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    public class fsetting : Form
    {
        public fsetting()
        {
            InitializeComponent();
            // This has to run after InitializeComponent, since it fills combo boxes that only
            // exist after that call. The download runs synchronously, so the window is not built
            // until the server answers. A failed request is reported like a reply that does not
            // parse, and the boxes stay empty.
            this.getconfigscore();
        }

        /// <summary>
        /// Each element of data is matched on its code, and its weight string picks the combo
        /// entry. Codes other than the four known ones are ignored, and if a code repeats, the
        /// later element wins.
        /// </summary>
        public void getconfigscore()
        {
            WebClient mywebclient = new WebClient();
            // Sends the current language as the cookie named by config.langcookie_wx, as the save
            // request also does.
            mywebclient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            dynamic myjson;
            try
            {
                // DownloadData blocks until the whole reply has arrived.
                byte[] responseData = mywebclient.DownloadData(config.mdomain + "/index.php/pptconscore/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey);
                String recvdata = Encoding.UTF8.GetString(responseData);            
                // With no target type, the JSON becomes a Json.NET token read through dynamic
                // below. A body that is not valid JSON throws here and is handled by the catch.
                myjson = JsonConvert.DeserializeObject(recvdata);
            }
            catch (Exception e)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + e.Message);
                return;
            }
            finally
            {
                // Runs on success and also after the return in the catch, so the client is
                // disposed on both paths.
                mywebclient.Dispose();
            }

            if (myjson.code == "success")
            {
                foreach (var item in myjson.data)
                {
                    string code = item.code.ToString();
                    string name = item.name.ToString();
                    string weight = item.weight.ToString();
                    string standard = item.standard.ToString();

                    if (code == "sign")
                    {
                        // IndexOf needs an exact string match against the "0" to "100" items. For
                        // example, weight "30" gives index 3, while "35" gives -1, which clears
                        // the selection.
                        this.comboBox_sign.SelectedIndex = this.comboBox_sign.Items.IndexOf(weight);
                    }
                    else if (code == "wenda")
                    {
                        this.comboBox_wenda.SelectedIndex = this.comboBox_wenda.Items.IndexOf(weight);
                    }
                    else if (code == "test")
                    {
                        this.comboBox_test.SelectedIndex = this.comboBox_test.Items.IndexOf(weight);
                    }
                    else if (code == "space")
                    {
                        this.comboBox_space.SelectedIndex = this.comboBox_space.Items.IndexOf(weight);
                    }
                }
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(12) + myjson.msg.ToString());
            }
        }

        /// <summary>
        /// For example, selections 30, 20, 40 and 10 produce the body
        /// "score_sign=30&amp;score_wenda=20&amp;score_test=40&amp;score_space=10".
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            // A box with no selection sends an empty weight, which the server refuses.
            string score_sign = Convert.ToString(this.comboBox_sign.SelectedItem);
            string score_wenda = Convert.ToString(this.comboBox_wenda.SelectedItem);
            string score_test = Convert.ToString(this.comboBox_test.SelectedItem);
            string score_space = Convert.ToString(this.comboBox_space.SelectedItem);
            // The boxes are DropDownList style with only digit items, so the body holds nothing
            // that needs escaping.
            string poststring = "score_sign=" + score_sign + "&score_wenda=" + score_wenda + "&score_test=" + score_test + "&score_space=" + score_space;
            byte[] dt = Encoding.UTF8.GetBytes(poststring);
            string posturl = config.mdomain + "/index.php/pptconscore/basicok?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&apikey=" + userobj.xapikey;

            WebClient mywebclient = new WebClient();
            mywebclient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            // This header lets the server read the body as form fields rather than raw bytes.
            mywebclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            dynamic myjson;
            try
            {
                byte[] responseData = mywebclient.UploadData(posturl, "POST", dt);
                string recvdata = Encoding.UTF8.GetString(responseData);
                myjson = JsonConvert.DeserializeObject(recvdata);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(136) + ", " + ex.Message);
                return;
            }
            finally
            {
                mywebclient.Dispose();
            }

            // On failure the dialog stays open with the chosen values, so the user can try saving
            // again.
            if (myjson.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(136) + ", " + myjson.msg.ToString());
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(137));
                // The dialog closes only after the success message box is dismissed.
                this.Close();
            }
        }

        /// <summary>
        /// Paint handlers like this one draw a one-pixel light gray frame around their panel's
        /// client area on every repaint.
        /// </summary>
        private void panel_sign_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_sign.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        private void panel_wenda_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_wenda.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        private void panel_test_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_test.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        private void panel_space_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.panel_space.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Child controls added to the form are released by base.Dispose. The components container
        /// is disposed only if it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds four bordered panels, each holding a title label, a DropDownList combo with 0 to
        /// 100 in steps of 10, a "%" label, a tip label and two images. All visible text comes from
        /// LanguageHelper.get_message, and the images come from the form's resource file. Layout is
        /// suspended while the controls are set up and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fsetting));
            this.label_sign = new System.Windows.Forms.Label();
            this.comboBox_sign = new System.Windows.Forms.ComboBox();
            this.comboBox_wenda = new System.Windows.Forms.ComboBox();
            this.label_wenda = new System.Windows.Forms.Label();
            this.comboBox_test = new System.Windows.Forms.ComboBox();
            this.label_test = new System.Windows.Forms.Label();
            this.comboBox_space = new System.Windows.Forms.ComboBox();
            this.label_space = new System.Windows.Forms.Label();
            this.label_ratio_1 = new System.Windows.Forms.Label();
            this.label_tips_1 = new System.Windows.Forms.Label();
            this.label_ratio_2 = new System.Windows.Forms.Label();
            this.label_ratio_3 = new System.Windows.Forms.Label();
            this.label_ratio_4 = new System.Windows.Forms.Label();
            this.label_tips_2 = new System.Windows.Forms.Label();
            this.label_tips_3 = new System.Windows.Forms.Label();
            this.label_tips_4 = new System.Windows.Forms.Label();
            this.button_save = new System.Windows.Forms.Button();
            this.panel_sign = new System.Windows.Forms.Panel();
            this.pictureBox_tips_1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_prefix_1 = new System.Windows.Forms.PictureBox();
            this.panel_wenda = new System.Windows.Forms.Panel();
            this.pictureBox_tips_2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_prefix_2 = new System.Windows.Forms.PictureBox();
            this.panel_test = new System.Windows.Forms.Panel();
            this.pictureBox_tips_3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_prefix_3 = new System.Windows.Forms.PictureBox();
            this.panel_space = new System.Windows.Forms.Panel();
            this.pictureBox_tips_4 = new System.Windows.Forms.PictureBox();
            this.pictureBox_prefix_4 = new System.Windows.Forms.PictureBox();
            this.panel_sign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).BeginInit();
            this.panel_wenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).BeginInit();
            this.panel_test.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_3)).BeginInit();
            this.panel_space.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_4)).BeginInit();
            this.SuspendLayout();
            // 
            // label_sign
            // 
            this.label_sign.AutoSize = true;
            this.label_sign.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_sign.ForeColor = System.Drawing.Color.Black;
            this.label_sign.Location = new System.Drawing.Point(31, 18);
            this.label_sign.Name = "label_sign";
            this.label_sign.Size = new System.Drawing.Size(92, 27);
            this.label_sign.TabIndex = 0;
            this.label_sign.Text = LanguageHelper.get_message(117);
            // 
            // comboBox_sign
            // 
            this.comboBox_sign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sign.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_sign.ForeColor = System.Drawing.Color.Black;
            this.comboBox_sign.FormattingEnabled = true;
            this.comboBox_sign.Items.AddRange(new object[] {
            "0",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.comboBox_sign.Location = new System.Drawing.Point(197, 83);
            this.comboBox_sign.Name = "comboBox_sign";
            this.comboBox_sign.Size = new System.Drawing.Size(121, 35);
            this.comboBox_sign.TabIndex = 1;
            // 
            // comboBox_wenda
            // 
            this.comboBox_wenda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_wenda.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_wenda.ForeColor = System.Drawing.Color.Black;
            this.comboBox_wenda.FormattingEnabled = true;
            this.comboBox_wenda.Items.AddRange(new object[] {
            "0",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.comboBox_wenda.Location = new System.Drawing.Point(219, 83);
            this.comboBox_wenda.Name = "comboBox_wenda";
            this.comboBox_wenda.Size = new System.Drawing.Size(121, 35);
            this.comboBox_wenda.TabIndex = 3;
            // 
            // label_wenda
            // 
            this.label_wenda.AutoSize = true;
            this.label_wenda.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_wenda.ForeColor = System.Drawing.Color.Black;
            this.label_wenda.Location = new System.Drawing.Point(32, 18);
            this.label_wenda.Name = "label_wenda";
            this.label_wenda.Size = new System.Drawing.Size(92, 27);
            this.label_wenda.TabIndex = 2;
            this.label_wenda.Text = LanguageHelper.get_message(138);
            // 
            // comboBox_test
            // 
            this.comboBox_test.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_test.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_test.ForeColor = System.Drawing.Color.Black;
            this.comboBox_test.FormattingEnabled = true;
            this.comboBox_test.Items.AddRange(new object[] {
            "0",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.comboBox_test.Location = new System.Drawing.Point(163, 78);
            this.comboBox_test.Name = "comboBox_test";
            this.comboBox_test.Size = new System.Drawing.Size(121, 35);
            this.comboBox_test.TabIndex = 5;
            // 
            // label_test
            // 
            this.label_test.AutoSize = true;
            this.label_test.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_test.ForeColor = System.Drawing.Color.Black;
            this.label_test.Location = new System.Drawing.Point(27, 18);
            this.label_test.Name = "label_test";
            this.label_test.Size = new System.Drawing.Size(92, 27);
            this.label_test.TabIndex = 4;
            this.label_test.Text = LanguageHelper.get_message(58);
            // 
            // comboBox_space
            // 
            this.comboBox_space.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_space.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_space.ForeColor = System.Drawing.Color.Black;
            this.comboBox_space.FormattingEnabled = true;
            this.comboBox_space.Items.AddRange(new object[] {
            "0",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.comboBox_space.Location = new System.Drawing.Point(218, 78);
            this.comboBox_space.Name = "comboBox_space";
            this.comboBox_space.Size = new System.Drawing.Size(121, 35);
            this.comboBox_space.TabIndex = 7;
            // 
            // label_space
            // 
            this.label_space.AutoSize = true;
            this.label_space.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_space.ForeColor = System.Drawing.Color.Black;
            this.label_space.Location = new System.Drawing.Point(20, 18);
            this.label_space.Name = "label_space";
            this.label_space.Size = new System.Drawing.Size(92, 27);
            this.label_space.TabIndex = 6;
            this.label_space.Text = LanguageHelper.get_message(139);
            // 
            // label_ratio_1
            // 
            this.label_ratio_1.AutoSize = true;
            this.label_ratio_1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_1.ForeColor = System.Drawing.Color.Black;
            this.label_ratio_1.Location = new System.Drawing.Point(324, 86);
            this.label_ratio_1.Name = "label_ratio_1";
            this.label_ratio_1.Size = new System.Drawing.Size(30, 27);
            this.label_ratio_1.TabIndex = 8;
            this.label_ratio_1.Text = "%";
            // 
            // label_tips_1
            // 
            this.label_tips_1.AutoSize = true;
            this.label_tips_1.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tips_1.ForeColor = System.Drawing.Color.Black;
            this.label_tips_1.Location = new System.Drawing.Point(178, 159);
            this.label_tips_1.Name = "label_tips_1";
            this.label_tips_1.Size = new System.Drawing.Size(197, 23);
            this.label_tips_1.TabIndex = 9;
            this.label_tips_1.Text = LanguageHelper.get_message(140);
            // 
            // label_ratio_2
            // 
            this.label_ratio_2.AutoSize = true;
            this.label_ratio_2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_2.ForeColor = System.Drawing.Color.Black;
            this.label_ratio_2.Location = new System.Drawing.Point(346, 86);
            this.label_ratio_2.Name = "label_ratio_2";
            this.label_ratio_2.Size = new System.Drawing.Size(30, 27);
            this.label_ratio_2.TabIndex = 10;
            this.label_ratio_2.Text = "%";
            // 
            // label_ratio_3
            // 
            this.label_ratio_3.AutoSize = true;
            this.label_ratio_3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_3.ForeColor = System.Drawing.Color.Black;
            this.label_ratio_3.Location = new System.Drawing.Point(290, 81);
            this.label_ratio_3.Name = "label_ratio_3";
            this.label_ratio_3.Size = new System.Drawing.Size(30, 27);
            this.label_ratio_3.TabIndex = 11;
            this.label_ratio_3.Text = "%";
            // 
            // label_ratio_4
            // 
            this.label_ratio_4.AutoSize = true;
            this.label_ratio_4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_4.ForeColor = System.Drawing.Color.Black;
            this.label_ratio_4.Location = new System.Drawing.Point(345, 81);
            this.label_ratio_4.Name = "label_ratio_4";
            this.label_ratio_4.Size = new System.Drawing.Size(30, 27);
            this.label_ratio_4.TabIndex = 12;
            this.label_ratio_4.Text = "%";
            // 
            // label_tips_2
            // 
            this.label_tips_2.AutoSize = true;
            this.label_tips_2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tips_2.ForeColor = System.Drawing.Color.Black;
            this.label_tips_2.Location = new System.Drawing.Point(207, 159);
            this.label_tips_2.Name = "label_tips_2";
            this.label_tips_2.Size = new System.Drawing.Size(197, 23);
            this.label_tips_2.TabIndex = 13;
            this.label_tips_2.Text = LanguageHelper.get_message(141);
            // 
            // label_tips_3
            // 
            this.label_tips_3.AutoSize = true;
            this.label_tips_3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tips_3.ForeColor = System.Drawing.Color.Black;
            this.label_tips_3.Location = new System.Drawing.Point(134, 154);
            this.label_tips_3.Name = "label_tips_3";
            this.label_tips_3.Size = new System.Drawing.Size(241, 23);
            this.label_tips_3.TabIndex = 14;
            this.label_tips_3.Text = LanguageHelper.get_message(142);
            // 
            // label_tips_4
            // 
            this.label_tips_4.AutoSize = true;
            this.label_tips_4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tips_4.ForeColor = System.Drawing.Color.Black;
            this.label_tips_4.Location = new System.Drawing.Point(207, 154);
            this.label_tips_4.Name = "label_tips_4";
            this.label_tips_4.Size = new System.Drawing.Size(197, 23);
            this.label_tips_4.TabIndex = 15;
            this.label_tips_4.Text = LanguageHelper.get_message(143);
            // 
            // button_save
            // 
            this.button_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_save.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_save.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_save.ForeColor = System.Drawing.Color.White;
            this.button_save.Location = new System.Drawing.Point(1020, 22);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(140, 40);
            this.button_save.TabIndex = 17;
            this.button_save.Text = LanguageHelper.get_message(144);
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // panel_sign
            // 
            this.panel_sign.Controls.Add(this.pictureBox_tips_1);
            this.panel_sign.Controls.Add(this.pictureBox_prefix_1);
            this.panel_sign.Controls.Add(this.label_sign);
            this.panel_sign.Controls.Add(this.comboBox_sign);
            this.panel_sign.Controls.Add(this.label_ratio_1);
            this.panel_sign.Controls.Add(this.label_tips_1);
            this.panel_sign.Location = new System.Drawing.Point(22, 142);
            this.panel_sign.Name = "panel_sign";
            this.panel_sign.Size = new System.Drawing.Size(566, 220);
            this.panel_sign.TabIndex = 18;
            this.panel_sign.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_sign_Paint);
            // 
            // pictureBox_tips_1
            // 
            this.pictureBox_tips_1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_tips_1.Image")));
            this.pictureBox_tips_1.Location = new System.Drawing.Point(158, 163);
            this.pictureBox_tips_1.Name = "pictureBox_tips_1";
            this.pictureBox_tips_1.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_tips_1.TabIndex = 11;
            this.pictureBox_tips_1.TabStop = false;
            // 
            // pictureBox_prefix_1
            // 
            this.pictureBox_prefix_1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_1.Image")));
            this.pictureBox_prefix_1.Location = new System.Drawing.Point(21, 24);
            this.pictureBox_prefix_1.Name = "pictureBox_prefix_1";
            this.pictureBox_prefix_1.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_1.TabIndex = 10;
            this.pictureBox_prefix_1.TabStop = false;
            // 
            // panel_wenda
            // 
            this.panel_wenda.Controls.Add(this.pictureBox_tips_2);
            this.panel_wenda.Controls.Add(this.pictureBox_prefix_2);
            this.panel_wenda.Controls.Add(this.label_wenda);
            this.panel_wenda.Controls.Add(this.comboBox_wenda);
            this.panel_wenda.Controls.Add(this.label_ratio_2);
            this.panel_wenda.Controls.Add(this.label_tips_2);
            this.panel_wenda.Location = new System.Drawing.Point(598, 142);
            this.panel_wenda.Name = "panel_wenda";
            this.panel_wenda.Size = new System.Drawing.Size(562, 220);
            this.panel_wenda.TabIndex = 19;
            this.panel_wenda.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_wenda_Paint);
            // 
            // pictureBox_tips_2
            // 
            this.pictureBox_tips_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_tips_2.Image")));
            this.pictureBox_tips_2.Location = new System.Drawing.Point(187, 163);
            this.pictureBox_tips_2.Name = "pictureBox_tips_2";
            this.pictureBox_tips_2.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_tips_2.TabIndex = 12;
            this.pictureBox_tips_2.TabStop = false;
            // 
            // pictureBox_prefix_2
            // 
            this.pictureBox_prefix_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_2.Image")));
            this.pictureBox_prefix_2.Location = new System.Drawing.Point(22, 24);
            this.pictureBox_prefix_2.Name = "pictureBox_prefix_2";
            this.pictureBox_prefix_2.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_2.TabIndex = 12;
            this.pictureBox_prefix_2.TabStop = false;
            // 
            // panel_test
            // 
            this.panel_test.Controls.Add(this.pictureBox_tips_3);
            this.panel_test.Controls.Add(this.pictureBox_prefix_3);
            this.panel_test.Controls.Add(this.label_test);
            this.panel_test.Controls.Add(this.comboBox_test);
            this.panel_test.Controls.Add(this.label_ratio_3);
            this.panel_test.Controls.Add(this.label_tips_3);
            this.panel_test.Location = new System.Drawing.Point(22, 420);
            this.panel_test.Name = "panel_test";
            this.panel_test.Size = new System.Drawing.Size(566, 220);
            this.panel_test.TabIndex = 20;
            this.panel_test.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_test_Paint);
            // 
            // pictureBox_tips_3
            // 
            this.pictureBox_tips_3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_tips_3.Image")));
            this.pictureBox_tips_3.Location = new System.Drawing.Point(115, 158);
            this.pictureBox_tips_3.Name = "pictureBox_tips_3";
            this.pictureBox_tips_3.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_tips_3.TabIndex = 22;
            this.pictureBox_tips_3.TabStop = false;
            // 
            // pictureBox_prefix_3
            // 
            this.pictureBox_prefix_3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_3.Image")));
            this.pictureBox_prefix_3.Location = new System.Drawing.Point(17, 24);
            this.pictureBox_prefix_3.Name = "pictureBox_prefix_3";
            this.pictureBox_prefix_3.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_3.TabIndex = 22;
            this.pictureBox_prefix_3.TabStop = false;
            // 
            // panel_space
            // 
            this.panel_space.Controls.Add(this.pictureBox_tips_4);
            this.panel_space.Controls.Add(this.pictureBox_prefix_4);
            this.panel_space.Controls.Add(this.label_space);
            this.panel_space.Controls.Add(this.comboBox_space);
            this.panel_space.Controls.Add(this.label_ratio_4);
            this.panel_space.Controls.Add(this.label_tips_4);
            this.panel_space.Location = new System.Drawing.Point(598, 420);
            this.panel_space.Name = "panel_space";
            this.panel_space.Size = new System.Drawing.Size(562, 220);
            this.panel_space.TabIndex = 21;
            this.panel_space.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_space_Paint);
            // 
            // pictureBox_tips_4
            // 
            this.pictureBox_tips_4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_tips_4.Image")));
            this.pictureBox_tips_4.Location = new System.Drawing.Point(187, 158);
            this.pictureBox_tips_4.Name = "pictureBox_tips_4";
            this.pictureBox_tips_4.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_tips_4.TabIndex = 22;
            this.pictureBox_tips_4.TabStop = false;
            // 
            // pictureBox_prefix_4
            // 
            this.pictureBox_prefix_4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_4.Image")));
            this.pictureBox_prefix_4.Location = new System.Drawing.Point(10, 24);
            this.pictureBox_prefix_4.Name = "pictureBox_prefix_4";
            this.pictureBox_prefix_4.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_4.TabIndex = 22;
            this.pictureBox_prefix_4.TabStop = false;
            // 
            // fsetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.panel_space);
            this.Controls.Add(this.panel_test);
            this.Controls.Add(this.panel_wenda);
            this.Controls.Add(this.panel_sign);
            this.Controls.Add(this.button_save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fsetting";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(145);
            this.panel_sign.ResumeLayout(false);
            this.panel_sign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).EndInit();
            this.panel_wenda.ResumeLayout(false);
            this.panel_wenda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).EndInit();
            this.panel_test.ResumeLayout(false);
            this.panel_test.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_3)).EndInit();
            this.panel_space.ResumeLayout(false);
            this.panel_space.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_sign;
        /// <summary>
        /// The four comboBox fields are the state shared by getconfigscore, which sets their
        /// selection, and button_save_Click, which reads it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_sign;
        private System.Windows.Forms.ComboBox comboBox_wenda;
        private System.Windows.Forms.Label label_wenda;
        private System.Windows.Forms.ComboBox comboBox_test;
        private System.Windows.Forms.Label label_test;
        private System.Windows.Forms.ComboBox comboBox_space;
        private System.Windows.Forms.Label label_space;
        private System.Windows.Forms.Label label_ratio_1;
        private System.Windows.Forms.Label label_tips_1;
        private System.Windows.Forms.Label label_ratio_2;
        private System.Windows.Forms.Label label_ratio_3;
        private System.Windows.Forms.Label label_ratio_4;
        private System.Windows.Forms.Label label_tips_2;
        private System.Windows.Forms.Label label_tips_3;
        private System.Windows.Forms.Label label_tips_4;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Panel panel_sign;
        private System.Windows.Forms.PictureBox pictureBox_prefix_1;
        private System.Windows.Forms.PictureBox pictureBox_tips_1;
        private System.Windows.Forms.Panel panel_wenda;
        private System.Windows.Forms.Panel panel_test;
        private System.Windows.Forms.Panel panel_space;
        private System.Windows.Forms.PictureBox pictureBox_prefix_2;
        private System.Windows.Forms.PictureBox pictureBox_prefix_3;
        private System.Windows.Forms.PictureBox pictureBox_prefix_4;
        private System.Windows.Forms.PictureBox pictureBox_tips_2;
        private System.Windows.Forms.PictureBox pictureBox_tips_3;
        private System.Windows.Forms.PictureBox pictureBox_tips_4;
        /// <summary>
        /// InitializeComponent does not assign this, so it stays null unless set elsewhere, and
        /// Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
