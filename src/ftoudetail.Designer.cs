namespace QuanoRix
{
    partial class ftoudetail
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ftoudetail));
            this.textBox_title = new System.Windows.Forms.TextBox();
            this.textBox_options = new System.Windows.Forms.TextBox();
            this.chart_options = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label_title_1 = new System.Windows.Forms.Label();
            this.pictureBox_prefix_1 = new System.Windows.Forms.PictureBox();
            this.panel_detail = new System.Windows.Forms.Panel();
            this.panel_person = new System.Windows.Forms.Panel();
            this.label_voted_numb = new System.Windows.Forms.Label();
            this.label_voted_tips = new System.Windows.Forms.Label();
            this.pictureBox_voted = new System.Windows.Forms.PictureBox();
            this.label_title_2 = new System.Windows.Forms.Label();
            this.pictureBox_prefix_2 = new System.Windows.Forms.PictureBox();
            this.panel_chart = new System.Windows.Forms.Panel();
            this.label_title_3 = new System.Windows.Forms.Label();
            this.pictureBox_prefix_3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.chart_options)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).BeginInit();
            this.panel_detail.SuspendLayout();
            this.panel_person.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_voted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).BeginInit();
            this.panel_chart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_3)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_title
            // 
            this.textBox_title.BackColor = System.Drawing.Color.White;
            this.textBox_title.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_title.ForeColor = System.Drawing.Color.Black;
            this.textBox_title.Location = new System.Drawing.Point(18, 56);
            this.textBox_title.Multiline = true;
            this.textBox_title.Name = "textBox_title";
            this.textBox_title.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_title.Size = new System.Drawing.Size(539, 62);
            this.textBox_title.TabIndex = 19;
            // 
            // textBox_options
            // 
            this.textBox_options.BackColor = System.Drawing.Color.White;
            this.textBox_options.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_options.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_options.ForeColor = System.Drawing.Color.Black;
            this.textBox_options.Location = new System.Drawing.Point(18, 124);
            this.textBox_options.Multiline = true;
            this.textBox_options.Name = "textBox_options";
            this.textBox_options.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_options.Size = new System.Drawing.Size(539, 128);
            this.textBox_options.TabIndex = 22;
            // 
            // chart_options
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_options.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart_options.Legends.Add(legend1);
            this.chart_options.Location = new System.Drawing.Point(18, 58);
            this.chart_options.Name = "chart_options";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart_options.Series.Add(series1);
            this.chart_options.Size = new System.Drawing.Size(1102, 345);
            this.chart_options.TabIndex = 21;
            this.chart_options.Text = LanguageHelper.get_message(74);
            // 
            // label_title_1
            // 
            this.label_title_1.AutoSize = true;
            this.label_title_1.BackColor = System.Drawing.Color.White;
            this.label_title_1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_title_1.ForeColor = System.Drawing.Color.Black;
            this.label_title_1.Location = new System.Drawing.Point(28, 15);
            this.label_title_1.Name = "label_title_1";
            this.label_title_1.Size = new System.Drawing.Size(92, 27);
            this.label_title_1.TabIndex = 24;
            this.label_title_1.Text = LanguageHelper.get_message(174);
            // 
            // pictureBox_prefix_1
            // 
            this.pictureBox_prefix_1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_1.Image")));
            this.pictureBox_prefix_1.Location = new System.Drawing.Point(18, 21);
            this.pictureBox_prefix_1.Name = "pictureBox_prefix_1";
            this.pictureBox_prefix_1.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_1.TabIndex = 23;
            this.pictureBox_prefix_1.TabStop = false;
            // 
            // panel_detail
            // 
            this.panel_detail.Controls.Add(this.label_title_1);
            this.panel_detail.Controls.Add(this.pictureBox_prefix_1);
            this.panel_detail.Controls.Add(this.textBox_title);
            this.panel_detail.Controls.Add(this.textBox_options);
            this.panel_detail.Location = new System.Drawing.Point(22, 23);
            this.panel_detail.Name = "panel_detail";
            this.panel_detail.Size = new System.Drawing.Size(560, 271);
            this.panel_detail.TabIndex = 25;
            this.panel_detail.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_detail_Paint);
            // 
            // panel_person
            // 
            this.panel_person.Controls.Add(this.label_voted_numb);
            this.panel_person.Controls.Add(this.label_voted_tips);
            this.panel_person.Controls.Add(this.pictureBox_voted);
            this.panel_person.Controls.Add(this.label_title_2);
            this.panel_person.Controls.Add(this.pictureBox_prefix_2);
            this.panel_person.Location = new System.Drawing.Point(600, 23);
            this.panel_person.Name = "panel_person";
            this.panel_person.Size = new System.Drawing.Size(560, 271);
            this.panel_person.TabIndex = 26;
            this.panel_person.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_person_Paint);
            // 
            // label_voted_numb
            // 
            this.label_voted_numb.BackColor = System.Drawing.Color.Transparent;
            this.label_voted_numb.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.label_voted_numb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(141)))), ((int)(((byte)(225)))));
            this.label_voted_numb.Location = new System.Drawing.Point(253, 106);
            this.label_voted_numb.Name = "label_voted_numb";
            this.label_voted_numb.Size = new System.Drawing.Size(57, 29);
            this.label_voted_numb.TabIndex = 29;
            this.label_voted_numb.Text = "000";
            this.label_voted_numb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_voted_tips
            // 
            this.label_voted_tips.AutoSize = true;
            this.label_voted_tips.BackColor = System.Drawing.Color.Transparent;
            this.label_voted_tips.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_voted_tips.ForeColor = System.Drawing.Color.Black;
            this.label_voted_tips.Location = new System.Drawing.Point(250, 138);
            this.label_voted_tips.Name = "label_voted_tips";
            this.label_voted_tips.Size = new System.Drawing.Size(61, 23);
            this.label_voted_tips.TabIndex = 28;
            this.label_voted_tips.Text = LanguageHelper.get_message(177);
            this.label_voted_tips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_voted
            // 
            this.pictureBox_voted.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_voted.Image")));
            this.pictureBox_voted.Location = new System.Drawing.Point(235, 90);
            this.pictureBox_voted.Name = "pictureBox_voted";
            this.pictureBox_voted.Size = new System.Drawing.Size(90, 90);
            this.pictureBox_voted.TabIndex = 27;
            this.pictureBox_voted.TabStop = false;
            this.pictureBox_voted.Tag = "";
            // 
            // label_title_2
            // 
            this.label_title_2.AutoSize = true;
            this.label_title_2.BackColor = System.Drawing.Color.White;
            this.label_title_2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_title_2.ForeColor = System.Drawing.Color.Black;
            this.label_title_2.Location = new System.Drawing.Point(26, 15);
            this.label_title_2.Name = "label_title_2";
            this.label_title_2.Size = new System.Drawing.Size(92, 27);
            this.label_title_2.TabIndex = 26;
            this.label_title_2.Text = LanguageHelper.get_message(178);
            // 
            // pictureBox_prefix_2
            // 
            this.pictureBox_prefix_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_2.Image")));
            this.pictureBox_prefix_2.Location = new System.Drawing.Point(16, 21);
            this.pictureBox_prefix_2.Name = "pictureBox_prefix_2";
            this.pictureBox_prefix_2.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_2.TabIndex = 25;
            this.pictureBox_prefix_2.TabStop = false;
            // 
            // panel_chart
            // 
            this.panel_chart.Controls.Add(this.label_title_3);
            this.panel_chart.Controls.Add(this.pictureBox_prefix_3);
            this.panel_chart.Controls.Add(this.chart_options);
            this.panel_chart.Location = new System.Drawing.Point(22, 317);
            this.panel_chart.Name = "panel_chart";
            this.panel_chart.Size = new System.Drawing.Size(1138, 414);
            this.panel_chart.TabIndex = 27;
            this.panel_chart.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_chart_Paint);
            // 
            // label_title_3
            // 
            this.label_title_3.AutoSize = true;
            this.label_title_3.BackColor = System.Drawing.Color.White;
            this.label_title_3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_title_3.ForeColor = System.Drawing.Color.Black;
            this.label_title_3.Location = new System.Drawing.Point(28, 17);
            this.label_title_3.Name = "label_title_3";
            this.label_title_3.Size = new System.Drawing.Size(92, 27);
            this.label_title_3.TabIndex = 26;
            this.label_title_3.Text = LanguageHelper.get_message(179);
            // 
            // pictureBox_prefix_3
            // 
            this.pictureBox_prefix_3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_3.Image")));
            this.pictureBox_prefix_3.Location = new System.Drawing.Point(18, 23);
            this.pictureBox_prefix_3.Name = "pictureBox_prefix_3";
            this.pictureBox_prefix_3.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_3.TabIndex = 25;
            this.pictureBox_prefix_3.TabStop = false;
            // 
            // ftoudetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.panel_chart);
            this.Controls.Add(this.panel_person);
            this.Controls.Add(this.panel_detail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ftoudetail";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(179);
            this.Load += new System.EventHandler(this.ftoudetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart_options)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).EndInit();
            this.panel_detail.ResumeLayout(false);
            this.panel_detail.PerformLayout();
            this.panel_person.ResumeLayout(false);
            this.panel_person.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_voted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).EndInit();
            this.panel_chart.ResumeLayout(false);
            this.panel_chart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_3)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox textBox_title;
        private System.Windows.Forms.TextBox textBox_options;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_options;
        private System.Windows.Forms.Label label_title_1;
        private System.Windows.Forms.PictureBox pictureBox_prefix_1;
        private System.Windows.Forms.Panel panel_detail;
        private System.Windows.Forms.Panel panel_person;
        private System.Windows.Forms.Panel panel_chart;
        private System.Windows.Forms.Label label_title_2;
        private System.Windows.Forms.PictureBox pictureBox_prefix_2;
        private System.Windows.Forms.Label label_title_3;
        private System.Windows.Forms.PictureBox pictureBox_prefix_3;
        private System.Windows.Forms.Label label_voted_numb;
        private System.Windows.Forms.Label label_voted_tips;
        private System.Windows.Forms.PictureBox pictureBox_voted;
    }
}
