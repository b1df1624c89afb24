namespace QuanoRix
{
    partial class fvoice2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.textBox_result = new System.Windows.Forms.TextBox();
            this.textBox_fanyi = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_fanyi = new System.Windows.Forms.Button();
            this.comboBox_plus = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // textBox_result
            // 
            this.textBox_result.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_result.Location = new System.Drawing.Point(22, 18);
            this.textBox_result.Multiline = true;
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_result.Size = new System.Drawing.Size(490, 78);
            this.textBox_result.TabIndex = 0;
            // 
            // textBox_fanyi
            // 
            this.textBox_fanyi.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_fanyi.Location = new System.Drawing.Point(23, 150);
            this.textBox_fanyi.Multiline = true;
            this.textBox_fanyi.Name = "textBox_fanyi";
            this.textBox_fanyi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_fanyi.Size = new System.Drawing.Size(490, 80);
            this.textBox_fanyi.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(18, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "ToLanguage";
            // 
            // button_fanyi
            // 
            this.button_fanyi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_fanyi.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_fanyi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_fanyi.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_fanyi.ForeColor = System.Drawing.Color.White;
            this.button_fanyi.Location = new System.Drawing.Point(389, 104);
            this.button_fanyi.Name = "button_fanyi";
            this.button_fanyi.Size = new System.Drawing.Size(120, 40);
            this.button_fanyi.TabIndex = 7;
            this.button_fanyi.Text = "Translate";
            this.button_fanyi.UseVisualStyleBackColor = false;
            this.button_fanyi.Click += new System.EventHandler(this.button_fanyi_Click);
            // 
            // comboBox_plus
            // 
            this.comboBox_plus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_plus.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_plus.ForeColor = System.Drawing.Color.Black;
            this.comboBox_plus.FormattingEnabled = true;
            this.comboBox_plus.Items.AddRange(new object[] {
            "zh-中文",
            "en-英语-English",
            "yue-粤语",
            "wyw-文言文",
            "jp-日语-日本語",
            "kor-韩语-한국어.",
            "fra-法语-Français",
            "spa-西班牙语-Español",
            "th-泰语-ภาษาไทย",
            "ara-阿拉伯语-\u00A0عربي ،",
            "ru-俄语-русский язык\u00A0",
            "pt-葡萄牙语-Português",
            "de-德语-Deutsch",
            "it-意大利语-Italiano",
            "el-希腊语-Ελληνικά",
            "nl-荷兰语-Nederlands",
            "pl-波兰语-Polski",
            "bul-保加利亚语-Български",
            "est-爱沙尼亚语-Eesti",
            "dan-丹麦语-Dansk",
            "fin-芬兰语-Suomi",
            "cs-捷克语-Česko",
            "rom-罗马尼亚语-roman",
            "slo-斯洛文尼亚语-SlovenskoName",
            "swe-瑞典语-Svenska",
            "hu-匈牙利语-MagyarName",
            "cht-繁体中文",
            "vie-越南语-Vietnámi"});
            this.comboBox_plus.Location = new System.Drawing.Point(158, 107);
            this.comboBox_plus.Name = "comboBox_plus";
            this.comboBox_plus.Size = new System.Drawing.Size(209, 32);
            this.comboBox_plus.TabIndex = 15;
            // 
            // fvoice2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(532, 255);
            this.Controls.Add(this.comboBox_plus);
            this.Controls.Add(this.button_fanyi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_fanyi);
            this.Controls.Add(this.textBox_result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "fvoice2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VoiceToText";
            this.Load += new System.EventHandler(this.fvoice2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox textBox_result;
        private System.Windows.Forms.TextBox textBox_fanyi;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_fanyi;
        private System.Windows.Forms.ComboBox comboBox_plus;
    }
}
