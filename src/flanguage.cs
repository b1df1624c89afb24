/*
 * Shows a dialog where the user picks Chinese or English; confirming maps the choice to a language
 * code, stores it through LanguageHelper, shows a localized notice and closes. Button and title
 * texts are read from LanguageHelper when the form is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix {
    public class flanguage : Form {
        private ComboBox comboBox_lang;
        private Button button_confirm;
        private System.ComponentModel.IContainer components = null;

        public flanguage(){
            InitializeComponent();
        }

        //构造后初始化界面上的语言选项：默认语言为第一项，即中文
        #region 构造后初始化界面上的语言选项：默认语言为第一项，即中文
        private void flanguage_Load(object sender, EventArgs e) {
            // Preselecting 中文 keeps the confirm handler from seeing an empty selection.
            comboBox_lang.SelectedIndex = 0;
        }
        #endregion

        //用户点击确认按钮后的语言选项设置操作
        #region 用户点击确认按钮后的语言选项设置操作
        private void button_confirm_Click(object sender, EventArgs e) {
            //默认的语言选项为中文
            string select_lang = "中文";
            string dest_lang = "zh_cn";
            // SelectedItem is null when nothing is chosen, so ToString throws and the Chinese
            // default is kept.
            try {
                select_lang = comboBox_lang.SelectedItem.ToString();
            } catch (Exception) {
            }
            if (select_lang == "中文") {
                dest_lang = "zh_cn";
            } else if(select_lang == "English") {
                dest_lang = "en";
            }
            // Any item text other than the two listed keeps the "zh_cn" default.
            LanguageHelper.set_language(dest_lang);
            MessageBox.Show(LanguageHelper.get_message(243));
            Close();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            comboBox_lang = new ComboBox();
            button_confirm = new Button();
            this.SuspendLayout();
            comboBox_lang.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_lang.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            comboBox_lang.FormattingEnabled = true;
            comboBox_lang.Items.AddRange(new object[] { "中文", "English" });
            comboBox_lang.Location = new Point(147, 79);
            comboBox_lang.Name = "comboBox_lang";
            comboBox_lang.Size = new Size(199, 35);
            comboBox_lang.TabIndex = 0;
            button_confirm.BackColor = Color.FromArgb(41, 140, 225);
            button_confirm.FlatAppearance.BorderColor = Color.FromArgb(41, 140, 225);
            button_confirm.FlatStyle = FlatStyle.Flat;
            button_confirm.Font = new Font("微软雅黑", 10F);
            button_confirm.ForeColor = Color.White;
            button_confirm.Location = new Point(169, 145);
            button_confirm.Name = "button_confirm";
            button_confirm.Size = new Size(140, 40);
            button_confirm.TabIndex = 1;
            button_confirm.Text = LanguageHelper.get_message(26);
            button_confirm.UseVisualStyleBackColor = false;
            button_confirm.Click += new EventHandler(button_confirm_Click);
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(482, 305);
            this.Controls.Add(button_confirm);
            this.Controls.Add(comboBox_lang);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "flanguage";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(242);
            this.Load += new EventHandler(flanguage_Load);
            this.ResumeLayout(false);
        }
    }
}
