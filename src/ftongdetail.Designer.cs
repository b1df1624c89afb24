namespace QuanoRix
{
    partial class ftongdetail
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label_title = new System.Windows.Forms.Label();
            this.label_tijiao_done = new System.Windows.Forms.Label();
            this.label_tijiao_notyet = new System.Windows.Forms.Label();
            this.label_ratio_right = new System.Windows.Forms.Label();
            this.label_ratio_wrong = new System.Windows.Forms.Label();
            this.dataGridView1 = new DataGridViewForWs();
            this.questid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.questtype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.questtitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ratio_right = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ratio_wrong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chart_tijiao = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_right = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tijiao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_right)).BeginInit();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.Location = new System.Drawing.Point(12, 12);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(112, 27);
            this.label_title.TabIndex = 1;
            this.label_title.Text = "作业名称：";
            // 
            // label_tijiao_done
            // 
            this.label_tijiao_done.AutoSize = true;
            this.label_tijiao_done.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_tijiao_done.Location = new System.Drawing.Point(12, 49);
            this.label_tijiao_done.Name = "label_tijiao_done";
            this.label_tijiao_done.Size = new System.Drawing.Size(132, 27);
            this.label_tijiao_done.TabIndex = 2;
            this.label_tijiao_done.Text = LanguageHelper.get_message(67) + ": ";
            // 
            // label_tijiao_notyet
            // 
            this.label_tijiao_notyet.AutoSize = true;
            this.label_tijiao_notyet.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_tijiao_notyet.Location = new System.Drawing.Point(266, 49);
            this.label_tijiao_notyet.Name = "label_tijiao_notyet";
            this.label_tijiao_notyet.Size = new System.Drawing.Size(132, 27);
            this.label_tijiao_notyet.TabIndex = 3;
            this.label_tijiao_notyet.Text = LanguageHelper.get_message(68) + ": ";
            // 
            // label_ratio_right
            // 
            this.label_ratio_right.AutoSize = true;
            this.label_ratio_right.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_right.Location = new System.Drawing.Point(607, 49);
            this.label_ratio_right.Name = "label_ratio_right";
            this.label_ratio_right.Size = new System.Drawing.Size(92, 27);
            this.label_ratio_right.TabIndex = 4;
            this.label_ratio_right.Text = LanguageHelper.get_message(56) + ": ";
            // 
            // label_ratio_wrong
            // 
            this.label_ratio_wrong.AutoSize = true;
            this.label_ratio_wrong.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_wrong.Location = new System.Drawing.Point(856, 49);
            this.label_ratio_wrong.Name = "label_ratio_wrong";
            this.label_ratio_wrong.Size = new System.Drawing.Size(92, 27);
            this.label_ratio_wrong.TabIndex = 5;
            this.label_ratio_wrong.Text = LanguageHelper.get_message(57) + ": ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.questid,
            this.questtype,
            this.questtitle,
            this.ratio_right,
            this.ratio_wrong});
            this.dataGridView1.Location = new System.Drawing.Point(16, 354);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.Size = new System.Drawing.Size(1154, 375);
            this.dataGridView1.TabIndex = 6;
            // 
            // questid
            // 
            this.questid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.questid.HeaderText = LanguageHelper.get_message(53);
            this.questid.Name = "questid";
            this.questid.ReadOnly = true;
            this.questid.Visible = false;
            // 
            // questtype
            // 
            this.questtype.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.questtype.HeaderText = LanguageHelper.get_message(54);
            this.questtype.Name = "questtype";
            this.questtype.ReadOnly = true;
            // 
            // questtitle
            // 
            this.questtitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.questtitle.HeaderText = LanguageHelper.get_message(55);
            this.questtitle.Name = "questtitle";
            this.questtitle.ReadOnly = true;
            // 
            // ratio_right
            // 
            this.ratio_right.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ratio_right.HeaderText = LanguageHelper.get_message(56);
            this.ratio_right.Name = "ratio_right";
            this.ratio_right.ReadOnly = true;
            // 
            // ratio_wrong
            // 
            this.ratio_wrong.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ratio_wrong.HeaderText = LanguageHelper.get_message(57);
            this.ratio_wrong.Name = "ratio_wrong";
            this.ratio_wrong.ReadOnly = true;
            // 
            // chart_tijiao
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_tijiao.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart_tijiao.Legends.Add(legend1);
            this.chart_tijiao.Location = new System.Drawing.Point(16, 88);
            this.chart_tijiao.Name = "chart_tijiao";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.LabelForeColor = System.Drawing.Color.White;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart_tijiao.Series.Add(series1);
            this.chart_tijiao.Size = new System.Drawing.Size(560, 250);
            this.chart_tijiao.TabIndex = 7;
            this.chart_tijiao.Text = LanguageHelper.get_message(73);
            // 
            // chart_right
            // 
            chartArea2.Name = "ChartArea1";
            this.chart_right.ChartAreas.Add(chartArea2);
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart_right.Legends.Add(legend2);
            this.chart_right.Location = new System.Drawing.Point(610, 88);
            this.chart_right.Name = "chart_right";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series2.LabelForeColor = System.Drawing.Color.White;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chart_right.Series.Add(series2);
            this.chart_right.Size = new System.Drawing.Size(560, 250);
            this.chart_right.TabIndex = 8;
            this.chart_right.Text = LanguageHelper.get_message(72);
            // 
            // ftongdetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.chart_right);
            this.Controls.Add(this.chart_tijiao);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label_ratio_wrong);
            this.Controls.Add(this.label_ratio_right);
            this.Controls.Add(this.label_tijiao_notyet);
            this.Controls.Add(this.label_tijiao_done);
            this.Controls.Add(this.label_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ftongdetail";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "作业统计";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_tijiao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart_right)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Label label_tijiao_done;
        private System.Windows.Forms.Label label_tijiao_notyet;
        private System.Windows.Forms.Label label_ratio_right;
        private System.Windows.Forms.Label label_ratio_wrong;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn questid;
        private System.Windows.Forms.DataGridViewTextBoxColumn questtype;
        private System.Windows.Forms.DataGridViewTextBoxColumn questtitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ratio_right;
        private System.Windows.Forms.DataGridViewTextBoxColumn ratio_wrong;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_tijiao;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_right;
    }
}
