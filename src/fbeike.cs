using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// Prepare a lesson: the teacher's course, then that course's class and chapter, stored in
    /// ketangobj. fkaike reuses the same choosing.
    /// </summary>
    public class fbeike : Form
    {
        public Ribbon1 ctrlribbon;

        private Label label_course;
        private ComboBox comboBox_course;
        private Label label_kclass;
        private ComboBox comboBox_kclass;
        private Label label_tree;
        private ComboBox comboBox_tree;
        private Button button_yesok;
        private System.ComponentModel.IContainer components = null;

        public fbeike()
        {
            InitializeComponent();
            fill_combo(comboBox_course, "course", 0);
        }

        /// <summary>
        /// Fills a box from mdomain/pptbeike/action (data: [{id, name}]) and selects the first
        /// entry.
        /// </summary>
        private void fill_combo(ComboBox box, string action, int courseid)
        {
            box.Items.Clear();
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                byte[] bytes = wc.DownloadData(config.mdomain + "/index.php/pptbeike/" + action + "?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + courseid + "&apikey=" + userobj.xapikey);
                wc.Dispose();
                obj = JsonConvert.DeserializeObject(Encoding.UTF8.GetString(bytes));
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
            foreach (var item in obj.data)
            {
                box.Items.Add(new KeyValuePair<int, string>(Convert.ToInt32(item.id), item.name.ToString()));
            }
            if (box.Items.Count > 0)
            {
                box.SelectedIndex = 0;
            }
        }

        private void comboBox_course_SelectedIndexChanged(object sender, EventArgs e)
        {
            int courseid = ((KeyValuePair<int, string>)comboBox_course.SelectedItem).Key;
            fill_combo(comboBox_kclass, "kclass", courseid);
            fill_combo(comboBox_tree, "tree", courseid);
        }

        private void button_yesok_Click(object sender, EventArgs e)
        {
            if (comboBox_course.SelectedItem == null || comboBox_kclass.SelectedItem == null)
            {
                MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            KeyValuePair<int, string> course = (KeyValuePair<int, string>)comboBox_course.SelectedItem;
            KeyValuePair<int, string> kclass = (KeyValuePair<int, string>)comboBox_kclass.SelectedItem;
            ketangobj.courseid = course.Key;
            ketangobj.coursename = course.Value;
            ketangobj.kclassid = kclass.Key;
            ketangobj.kclassname = kclass.Value;
            ketangobj.treeid = 0;
            ketangobj.treename = "";
            if (comboBox_tree.SelectedItem != null)
            {
                KeyValuePair<int, string> tree = (KeyValuePair<int, string>)comboBox_tree.SelectedItem;
                ketangobj.treeid = tree.Key;
                ketangobj.treename = tree.Value;
            }
            choose_done();
        }

        /// <summary>
        /// Runs after the choice is stored; fkaike goes on into the lesson start.
        /// </summary>
        protected virtual void choose_done()
        {
            this.Close();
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
            this.label_course = new System.Windows.Forms.Label();
            this.comboBox_course = new System.Windows.Forms.ComboBox();
            this.label_kclass = new System.Windows.Forms.Label();
            this.comboBox_kclass = new System.Windows.Forms.ComboBox();
            this.label_tree = new System.Windows.Forms.Label();
            this.comboBox_tree = new System.Windows.Forms.ComboBox();
            this.button_yesok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_course
            // 
            this.label_course.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_course.ForeColor = System.Drawing.Color.Black;
            this.label_course.Location = new System.Drawing.Point(20, 35);
            this.label_course.Name = "label_course";
            this.label_course.Size = new System.Drawing.Size(100, 30);
            this.label_course.TabIndex = 0;
            this.label_course.Text = LanguageHelper.get_message(19);
            this.label_course.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_course
            // 
            this.comboBox_course.DisplayMember = "Value";
            this.comboBox_course.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_course.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboBox_course.Location = new System.Drawing.Point(130, 35);
            this.comboBox_course.Name = "comboBox_course";
            this.comboBox_course.Size = new System.Drawing.Size(260, 30);
            this.comboBox_course.TabIndex = 1;
            this.comboBox_course.SelectedIndexChanged += new System.EventHandler(this.comboBox_course_SelectedIndexChanged);
            // 
            // label_kclass
            // 
            this.label_kclass.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_kclass.ForeColor = System.Drawing.Color.Black;
            this.label_kclass.Location = new System.Drawing.Point(20, 85);
            this.label_kclass.Name = "label_kclass";
            this.label_kclass.Size = new System.Drawing.Size(100, 30);
            this.label_kclass.TabIndex = 2;
            this.label_kclass.Text = LanguageHelper.get_message(51);
            this.label_kclass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_kclass
            // 
            this.comboBox_kclass.DisplayMember = "Value";
            this.comboBox_kclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_kclass.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboBox_kclass.Location = new System.Drawing.Point(130, 85);
            this.comboBox_kclass.Name = "comboBox_kclass";
            this.comboBox_kclass.Size = new System.Drawing.Size(260, 30);
            this.comboBox_kclass.TabIndex = 3;
            // 
            // label_tree
            // 
            this.label_tree.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tree.ForeColor = System.Drawing.Color.Black;
            this.label_tree.Location = new System.Drawing.Point(20, 135);
            this.label_tree.Name = "label_tree";
            this.label_tree.Size = new System.Drawing.Size(100, 30);
            this.label_tree.TabIndex = 4;
            this.label_tree.Text = LanguageHelper.get_message(286);
            this.label_tree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox_tree
            // 
            this.comboBox_tree.DisplayMember = "Value";
            this.comboBox_tree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_tree.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.comboBox_tree.Location = new System.Drawing.Point(130, 135);
            this.comboBox_tree.Name = "comboBox_tree";
            this.comboBox_tree.Size = new System.Drawing.Size(260, 30);
            this.comboBox_tree.TabIndex = 5;
            // 
            // button_yesok
            // 
            this.button_yesok.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_yesok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_yesok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_yesok.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_yesok.ForeColor = System.Drawing.Color.White;
            this.button_yesok.Location = new System.Drawing.Point(150, 190);
            this.button_yesok.Name = "button_yesok";
            this.button_yesok.Size = new System.Drawing.Size(140, 40);
            this.button_yesok.TabIndex = 6;
            this.button_yesok.Text = LanguageHelper.get_message(26);
            this.button_yesok.UseVisualStyleBackColor = false;
            this.button_yesok.Click += new System.EventHandler(this.button_yesok_Click);
            // 
            // fbeike
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(440, 260);
            this.Controls.Add(this.label_course);
            this.Controls.Add(this.comboBox_course);
            this.Controls.Add(this.label_kclass);
            this.Controls.Add(this.comboBox_kclass);
            this.Controls.Add(this.label_tree);
            this.Controls.Add(this.comboBox_tree);
            this.Controls.Add(this.button_yesok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fbeike";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(285);
            this.ResumeLayout(false);
        }
    }
}
