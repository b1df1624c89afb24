namespace QuanoRix
{
    partial class fbarrage 
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_1 = new System.Windows.Forms.Label();
            this.label_2 = new System.Windows.Forms.Label();
            this.timer_flying = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_1
            // 
            this.label_1.AutoSize = true;
            this.label_1.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.label_1.ForeColor = System.Drawing.Color.White;
            this.label_1.Location = new System.Drawing.Point(833, 83);
            this.label_1.Name = "label_1";
            this.label_1.Size = new System.Drawing.Size(224, 45);
            this.label_1.TabIndex = 0;
            this.label_1.Text = LanguageHelper.get_message(46);
            // 
            // label_2
            // 
            this.label_2.AutoSize = true;
            this.label_2.Font = new System.Drawing.Font("微软雅黑", 20F);
            this.label_2.ForeColor = System.Drawing.Color.White;
            this.label_2.Location = new System.Drawing.Point(833, 190);
            this.label_2.Name = "label_2";
            this.label_2.Size = new System.Drawing.Size(224, 45);
            this.label_2.TabIndex = 1;
            this.label_2.Text = LanguageHelper.get_message(46);
            // 
            // timer_flying
            // 
            this.timer_flying.Tick += new System.EventHandler(this.timer_flying_Tick);
            // 
            // fbarrage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1350, 334);
            this.ControlBox = false;
            this.Controls.Add(this.label_2);
            this.Controls.Add(this.label_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fbarrage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.fbarrage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_1;
        private System.Windows.Forms.Label label_2;
        private System.Windows.Forms.Timer timer_flying;
    }
}
