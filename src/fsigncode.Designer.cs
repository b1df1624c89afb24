namespace QuanoRix
{
    partial class fsigncode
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fsigncode));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pictureBox_signimage = new System.Windows.Forms.PictureBox();
            this.label_coursename = new System.Windows.Forms.Label();
            this.label_kclassname = new System.Windows.Forms.Label();
            this.dataGridView1 = new DataGridViewForWs();
            this.userid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.username = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.realname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_kaiketime = new System.Windows.Forms.Label();
            this.panel_course = new System.Windows.Forms.Panel();
            this.label_title_1 = new System.Windows.Forms.Label();
            this.pictureBox_prefix_1 = new System.Windows.Forms.PictureBox();
            this.panel_signdata = new System.Windows.Forms.Panel();
            this.label_ratio_numb = new System.Windows.Forms.Label();
            this.label_ratio_tips = new System.Windows.Forms.Label();
            this.label_nosign_numb = new System.Windows.Forms.Label();
            this.label_nosign_tips = new System.Windows.Forms.Label();
            this.pictureBox_ratio = new System.Windows.Forms.PictureBox();
            this.pictureBox_nosign = new System.Windows.Forms.PictureBox();
            this.label_signed_numb = new System.Windows.Forms.Label();
            this.label_signed_tips = new System.Windows.Forms.Label();
            this.pictureBox_signed = new System.Windows.Forms.PictureBox();
            this.label_title_2 = new System.Windows.Forms.Label();
            this.pictureBox_prefix_2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_signimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel_course.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).BeginInit();
            this.panel_signdata.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ratio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_nosign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_signed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_signimage
            // 
            this.pictureBox_signimage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_signimage.Image")));
            this.pictureBox_signimage.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_signimage.InitialImage")));
            this.pictureBox_signimage.Location = new System.Drawing.Point(610, 182);
            this.pictureBox_signimage.Name = "pictureBox_signimage";
            this.pictureBox_signimage.Size = new System.Drawing.Size(560, 560);
            this.pictureBox_signimage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_signimage.TabIndex = 0;
            this.pictureBox_signimage.TabStop = false;
            // 
            // label_coursename
            // 
            this.label_coursename.AutoSize = true;
            this.label_coursename.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_coursename.ForeColor = System.Drawing.Color.Black;
            this.label_coursename.Location = new System.Drawing.Point(28, 54);
            this.label_coursename.Name = "label_coursename";
            this.label_coursename.Size = new System.Drawing.Size(61, 23);
            this.label_coursename.TabIndex = 1;
            this.label_coursename.Text = LanguageHelper.get_message(19) + ": ";
            // 
            // label_kclassname
            // 
            this.label_kclassname.AutoSize = true;
            this.label_kclassname.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_kclassname.ForeColor = System.Drawing.Color.Black;
            this.label_kclassname.Location = new System.Drawing.Point(28, 84);
            this.label_kclassname.Name = "label_kclassname";
            this.label_kclassname.Size = new System.Drawing.Size(61, 23);
            this.label_kclassname.TabIndex = 2;
            this.label_kclassname.Text = LanguageHelper.get_message(51) + ": ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(214, 234, 248);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userid,
            this.username,
            this.realname,
            this.signtime,
            this.signed});
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(235, 239, 242);
            this.dataGridView1.Location = new System.Drawing.Point(12, 182);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(214, 234, 248);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 560);
            this.dataGridView1.TabIndex = 4;
            // 
            // userid
            // 
            this.userid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.userid.HeaderText = "userid";
            this.userid.Name = "userid";
            this.userid.ReadOnly = true;
            this.userid.Visible = false;
            // 
            // username
            // 
            this.username.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.username.HeaderText = LanguageHelper.get_message(147);
            this.username.Name = "username";
            this.username.ReadOnly = true;
            this.username.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.username.Visible = false;
            // 
            // realname
            // 
            this.realname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.realname.FillWeight = 7.614212F;
            this.realname.HeaderText = LanguageHelper.get_message(96);
            this.realname.Name = "realname";
            this.realname.ReadOnly = true;
            this.realname.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.realname.Width = 210;
            // 
            // signtime
            // 
            this.signtime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.signtime.FillWeight = 284.7716F;
            this.signtime.HeaderText = LanguageHelper.get_message(148);
            this.signtime.Name = "signtime";
            this.signtime.ReadOnly = true;
            this.signtime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.signtime.Width = 190;
            // 
            // signed
            // 
            this.signed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.signed.FillWeight = 7.614212F;
            this.signed.HeaderText = LanguageHelper.get_message(149);
            this.signed.Name = "signed";
            this.signed.ReadOnly = true;
            this.signed.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.signed.Width = 110;
            // 
            // label_kaiketime
            // 
            this.label_kaiketime.AutoSize = true;
            this.label_kaiketime.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_kaiketime.ForeColor = System.Drawing.Color.Black;
            this.label_kaiketime.Location = new System.Drawing.Point(28, 114);
            this.label_kaiketime.Name = "label_kaiketime";
            this.label_kaiketime.Size = new System.Drawing.Size(95, 23);
            this.label_kaiketime.TabIndex = 6;
            this.label_kaiketime.Text = LanguageHelper.get_message(146) + ": ";
            // 
            // panel_course
            // 
            this.panel_course.Controls.Add(this.label_title_1);
            this.panel_course.Controls.Add(this.pictureBox_prefix_1);
            this.panel_course.Controls.Add(this.label_coursename);
            this.panel_course.Controls.Add(this.label_kclassname);
            this.panel_course.Controls.Add(this.label_kaiketime);
            this.panel_course.Location = new System.Drawing.Point(12, 12);
            this.panel_course.Name = "panel_course";
            this.panel_course.Size = new System.Drawing.Size(560, 156);
            this.panel_course.TabIndex = 8;
            this.panel_course.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_course_Paint);
            // 
            // label_title_1
            // 
            this.label_title_1.AutoSize = true;
            this.label_title_1.BackColor = System.Drawing.Color.White;
            this.label_title_1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_title_1.ForeColor = System.Drawing.Color.Black;
            this.label_title_1.Location = new System.Drawing.Point(27, 13);
            this.label_title_1.Name = "label_title_1";
            this.label_title_1.Size = new System.Drawing.Size(92, 27);
            this.label_title_1.TabIndex = 8;
            this.label_title_1.Text = LanguageHelper.get_message(150);
            // 
            // pictureBox_prefix_1
            // 
            this.pictureBox_prefix_1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_1.Image")));
            this.pictureBox_prefix_1.Location = new System.Drawing.Point(17, 19);
            this.pictureBox_prefix_1.Name = "pictureBox_prefix_1";
            this.pictureBox_prefix_1.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_1.TabIndex = 7;
            this.pictureBox_prefix_1.TabStop = false;
            // 
            // panel_signdata
            // 
            this.panel_signdata.Controls.Add(this.label_ratio_numb);
            this.panel_signdata.Controls.Add(this.label_ratio_tips);
            this.panel_signdata.Controls.Add(this.label_nosign_numb);
            this.panel_signdata.Controls.Add(this.label_nosign_tips);
            this.panel_signdata.Controls.Add(this.pictureBox_ratio);
            this.panel_signdata.Controls.Add(this.pictureBox_nosign);
            this.panel_signdata.Controls.Add(this.label_signed_numb);
            this.panel_signdata.Controls.Add(this.label_signed_tips);
            this.panel_signdata.Controls.Add(this.pictureBox_signed);
            this.panel_signdata.Controls.Add(this.label_title_2);
            this.panel_signdata.Controls.Add(this.pictureBox_prefix_2);
            this.panel_signdata.Location = new System.Drawing.Point(610, 12);
            this.panel_signdata.Name = "panel_signdata";
            this.panel_signdata.Size = new System.Drawing.Size(560, 156);
            this.panel_signdata.TabIndex = 9;
            this.panel_signdata.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_signlist_Paint);
            // 
            // label_ratio_numb
            // 
            this.label_ratio_numb.BackColor = System.Drawing.Color.Transparent;
            this.label_ratio_numb.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_ratio_numb.ForeColor = System.Drawing.Color.FromArgb(41, 141, 225);
            this.label_ratio_numb.Location = new System.Drawing.Point(433, 70);
            this.label_ratio_numb.Name = "label_ratio_numb";
            this.label_ratio_numb.Size = new System.Drawing.Size(57, 29);
            this.label_ratio_numb.TabIndex = 19;
            this.label_ratio_numb.Text = "00%";
            this.label_ratio_numb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_ratio_tips
            // 
            this.label_ratio_tips.AutoSize = true;
            this.label_ratio_tips.BackColor = System.Drawing.Color.Transparent;
            this.label_ratio_tips.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_ratio_tips.ForeColor = System.Drawing.Color.Black;
            this.label_ratio_tips.Location = new System.Drawing.Point(430, 102);
            this.label_ratio_tips.Name = "label_ratio_tips";
            this.label_ratio_tips.Size = new System.Drawing.Size(61, 23);
            this.label_ratio_tips.TabIndex = 18;
            this.label_ratio_tips.Text = LanguageHelper.get_message(151);
            this.label_ratio_tips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_nosign_numb
            // 
            this.label_nosign_numb.BackColor = System.Drawing.Color.Transparent;
            this.label_nosign_numb.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_nosign_numb.ForeColor = System.Drawing.Color.FromArgb(41, 141, 225);
            this.label_nosign_numb.Location = new System.Drawing.Point(263, 70);
            this.label_nosign_numb.Name = "label_nosign_numb";
            this.label_nosign_numb.Size = new System.Drawing.Size(57, 29);
            this.label_nosign_numb.TabIndex = 17;
            this.label_nosign_numb.Text = "000";
            this.label_nosign_numb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_nosign_tips
            // 
            this.label_nosign_tips.AutoSize = true;
            this.label_nosign_tips.BackColor = System.Drawing.Color.Transparent;
            this.label_nosign_tips.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_nosign_tips.ForeColor = System.Drawing.Color.Black;
            this.label_nosign_tips.Location = new System.Drawing.Point(260, 102);
            this.label_nosign_tips.Name = "label_nosign_tips";
            this.label_nosign_tips.Size = new System.Drawing.Size(61, 23);
            this.label_nosign_tips.TabIndex = 16;
            this.label_nosign_tips.Text = LanguageHelper.get_message(124);
            this.label_nosign_tips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_ratio
            // 
            this.pictureBox_ratio.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_ratio.Image")));
            this.pictureBox_ratio.Location = new System.Drawing.Point(416, 54);
            this.pictureBox_ratio.Name = "pictureBox_ratio";
            this.pictureBox_ratio.Size = new System.Drawing.Size(90, 90);
            this.pictureBox_ratio.TabIndex = 15;
            this.pictureBox_ratio.TabStop = false;
            // 
            // pictureBox_nosign
            // 
            this.pictureBox_nosign.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_nosign.Image")));
            this.pictureBox_nosign.Location = new System.Drawing.Point(245, 54);
            this.pictureBox_nosign.Name = "pictureBox_nosign";
            this.pictureBox_nosign.Size = new System.Drawing.Size(90, 90);
            this.pictureBox_nosign.TabIndex = 14;
            this.pictureBox_nosign.TabStop = false;
            // 
            // label_signed_numb
            // 
            this.label_signed_numb.BackColor = System.Drawing.Color.Transparent;
            this.label_signed_numb.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_signed_numb.ForeColor = System.Drawing.Color.FromArgb(41, 141, 225);
            this.label_signed_numb.Location = new System.Drawing.Point(69, 70);
            this.label_signed_numb.Name = "label_signed_numb";
            this.label_signed_numb.Size = new System.Drawing.Size(57, 29);
            this.label_signed_numb.TabIndex = 13;
            this.label_signed_numb.Text = "000";
            this.label_signed_numb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_signed_tips
            // 
            this.label_signed_tips.AutoSize = true;
            this.label_signed_tips.BackColor = System.Drawing.Color.Transparent;
            this.label_signed_tips.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_signed_tips.ForeColor = System.Drawing.Color.Black;
            this.label_signed_tips.Location = new System.Drawing.Point(66, 102);
            this.label_signed_tips.Name = "label_signed_tips";
            this.label_signed_tips.Size = new System.Drawing.Size(61, 23);
            this.label_signed_tips.TabIndex = 12;
            this.label_signed_tips.Text = LanguageHelper.get_message(152);
            this.label_signed_tips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox_signed
            // 
            this.pictureBox_signed.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_signed.Image")));
            this.pictureBox_signed.Location = new System.Drawing.Point(51, 54);
            this.pictureBox_signed.Name = "pictureBox_signed";
            this.pictureBox_signed.Size = new System.Drawing.Size(90, 90);
            this.pictureBox_signed.TabIndex = 11;
            this.pictureBox_signed.TabStop = false;
            this.pictureBox_signed.Tag = "";
            // 
            // label_title_2
            // 
            this.label_title_2.AutoSize = true;
            this.label_title_2.BackColor = System.Drawing.Color.White;
            this.label_title_2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_title_2.ForeColor = System.Drawing.Color.Black;
            this.label_title_2.Location = new System.Drawing.Point(26, 13);
            this.label_title_2.Name = "label_title_2";
            this.label_title_2.Size = new System.Drawing.Size(92, 27);
            this.label_title_2.TabIndex = 10;
            this.label_title_2.Text = LanguageHelper.get_message(153);
            // 
            // pictureBox_prefix_2
            // 
            this.pictureBox_prefix_2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_prefix_2.Image")));
            this.pictureBox_prefix_2.Location = new System.Drawing.Point(16, 19);
            this.pictureBox_prefix_2.Name = "pictureBox_prefix_2";
            this.pictureBox_prefix_2.Size = new System.Drawing.Size(4, 16);
            this.pictureBox_prefix_2.TabIndex = 9;
            this.pictureBox_prefix_2.TabStop = false;
            // 
            // fsigncode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.panel_signdata);
            this.Controls.Add(this.panel_course);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.pictureBox_signimage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fsigncode";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(117);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_signimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel_course.ResumeLayout(false);
            this.panel_course.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_1)).EndInit();
            this.panel_signdata.ResumeLayout(false);
            this.panel_signdata.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_ratio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_nosign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_signed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_prefix_2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pictureBox_signimage;
        private System.Windows.Forms.Label label_coursename;
        private System.Windows.Forms.Label label_kclassname;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label_kaiketime;
        private System.Windows.Forms.Panel panel_course;
        private System.Windows.Forms.Panel panel_signdata;
        private System.Windows.Forms.PictureBox pictureBox_prefix_1;
        private System.Windows.Forms.Label label_title_1;
        private System.Windows.Forms.Label label_title_2;
        private System.Windows.Forms.PictureBox pictureBox_prefix_2;
        private System.Windows.Forms.PictureBox pictureBox_signed;
        private System.Windows.Forms.Label label_signed_tips;
        private System.Windows.Forms.Label label_signed_numb;
        private System.Windows.Forms.PictureBox pictureBox_nosign;
        private System.Windows.Forms.PictureBox pictureBox_ratio;
        private System.Windows.Forms.Label label_nosign_numb;
        private System.Windows.Forms.Label label_nosign_tips;
        private System.Windows.Forms.Label label_ratio_numb;
        private System.Windows.Forms.Label label_ratio_tips;
        private System.Windows.Forms.DataGridViewTextBoxColumn userid;
        private System.Windows.Forms.DataGridViewTextBoxColumn username;
        private System.Windows.Forms.DataGridViewTextBoxColumn realname;
        private System.Windows.Forms.DataGridViewTextBoxColumn signtime;
        private System.Windows.Forms.DataGridViewTextBoxColumn signed;
    }
}
