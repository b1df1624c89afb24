using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// Sign-in dialog: user name, password and "remember me"; on success fills userobj and hands
    /// over to Ribbon1.login_success.
    /// </summary>
    public class flogin : Form
    {
        public Ribbon1 ctrlribbon;
        public fbackgro backgro;

        private Label label_username;
        private TextBox textBox_username;
        private Label label_password;
        private TextBox textBox_password;
        private CheckBox checkBox_remember;
        private Button button_login;
        private System.ComponentModel.IContainer components = null;

        public flogin()
        {
            InitializeComponent();
        }

        private void button_login_Click(object sender, EventArgs e)
        {
            string username = textBox_username.Text.Trim();
            string password = textBox_password.Text;
            if (username.Length == 0 || password.Length == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(284));
                return;
            }
            dynamic obj;
            try
            {
                string result = Helpers.HttpHelper.HttpPost(config.mdomain + "/index.php/pptlogin/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&apikey=" + userobj.xapikey,
                    "username=" + Helpers.HttpHelper.UrlEncode(username) + "&password=" + Helpers.HttpHelper.UrlEncode(password),
                    config.langcookie_wx + "=" + LanguageHelper.get_language());
                obj = JsonConvert.DeserializeObject(result);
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
            dynamic data = obj.data;
            userobj.schoolid = Convert.ToInt32(data.schoolid);
            userobj.userid = Convert.ToInt32(data.userid);
            userobj.roleid = Convert.ToInt32(data.roleid);
            userobj.username = data.username.ToString();
            userobj.truename = data.truename.ToString();
            userobj.wx_openid = data.wx_openid.ToString();
            userobj.wx_facepic = data.wx_facepic.ToString();
            userobj.xdomain = data.xdomain.ToString();
            userobj.mdomain = data.mdomain.ToString();
            userobj.socketip = data.socketip.ToString();
            userobj.socketport = Convert.ToInt32(data.socketport);
            userobj.xapikey = data.xapikey.ToString();
            userobj.logo = data.logo.ToString();
            ctrlribbon.remember = checkBox_remember.Checked;
            // login_success opens the lesson dialog modally, so this dialog and the backdrop are
            // out of sight first.
            this.Hide();
            backgro.Dispose();
            ctrlribbon.login_success();
            this.Close();
        }

        private void flogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Dispose rather than Close: Mono ignores Close on a window that this modal dialog
            // has disabled.
            backgro.Dispose();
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
            this.label_username = new System.Windows.Forms.Label();
            this.textBox_username = new System.Windows.Forms.TextBox();
            this.label_password = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.checkBox_remember = new System.Windows.Forms.CheckBox();
            this.button_login = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_username
            // 
            this.label_username.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_username.ForeColor = System.Drawing.Color.Black;
            this.label_username.Location = new System.Drawing.Point(30, 40);
            this.label_username.Name = "label_username";
            this.label_username.Size = new System.Drawing.Size(100, 30);
            this.label_username.TabIndex = 0;
            this.label_username.Text = LanguageHelper.get_message(281);
            this.label_username.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_username
            // 
            this.textBox_username.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_username.Location = new System.Drawing.Point(140, 40);
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.Size = new System.Drawing.Size(210, 30);
            this.textBox_username.TabIndex = 1;
            // 
            // label_password
            // 
            this.label_password.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_password.ForeColor = System.Drawing.Color.Black;
            this.label_password.Location = new System.Drawing.Point(30, 90);
            this.label_password.Name = "label_password";
            this.label_password.Size = new System.Drawing.Size(100, 30);
            this.label_password.TabIndex = 2;
            this.label_password.Text = LanguageHelper.get_message(282);
            this.label_password.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_password
            // 
            this.textBox_password.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.textBox_password.Location = new System.Drawing.Point(140, 90);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(210, 30);
            this.textBox_password.TabIndex = 3;
            // 
            // checkBox_remember
            // 
            this.checkBox_remember.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBox_remember.ForeColor = System.Drawing.Color.Black;
            this.checkBox_remember.Location = new System.Drawing.Point(140, 135);
            this.checkBox_remember.Name = "checkBox_remember";
            this.checkBox_remember.Size = new System.Drawing.Size(210, 26);
            this.checkBox_remember.TabIndex = 4;
            this.checkBox_remember.Text = LanguageHelper.get_message(283);
            // 
            // button_login
            // 
            this.button_login.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_login.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_login.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_login.ForeColor = System.Drawing.Color.White;
            this.button_login.Location = new System.Drawing.Point(140, 180);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(140, 40);
            this.button_login.TabIndex = 5;
            this.button_login.Text = LanguageHelper.get_message(280);
            this.button_login.UseVisualStyleBackColor = false;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // flogin
            // 
            this.AcceptButton = this.button_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 250);
            this.Controls.Add(this.label_username);
            this.Controls.Add(this.textBox_username);
            this.Controls.Add(this.label_password);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.checkBox_remember);
            this.Controls.Add(this.button_login);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "flogin";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(280);
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.flogin_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
