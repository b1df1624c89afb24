/*
 * Uploads the presentation that is open in PowerPoint to the server for the current course and
 * chapter held in ketangobj. The constructor shows the course and chapter names. The button saves
 * the presentation to disk, posts the file with the user's ids and API key in the query string and
 * the current language as a cookie, and reads a JSON reply. When code is "success", it sets
 * ketangobj.isuploaded to 1 and closes. Otherwise the error is shown and the window stays open, so
 * the user can try again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// Uploads the active presentation's file into the current course and chapter.
    /// </summary>
    public class fupload : Form
    {
        public Ribbon1 ctrlribbon;
        /// <summary>
        /// Folder for presentations that have never been saved.
        /// </summary>
        public string temppath = Path.GetTempPath();

        private Label label_course;
        private Label label_tree;
        private Button button_upload;
        private System.ComponentModel.IContainer components = null;

        public fupload()
        {
            InitializeComponent();
            label_course.Text = LanguageHelper.get_message(19) + ": " + ketangobj.coursename;
            label_tree.Text = LanguageHelper.get_message(286) + ": " + ketangobj.treename;
        }

        private void button_upload_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Presentation ppt = Globals.ThisAddIn.Application.ActivePresentation;
            // A presentation that was never saved has no file yet, so it is saved into temppath;
            // one that has a file is saved first, so the upload holds its latest changes.
            if (ppt.Path == "")
            {
                // For example, an unsaved "Presentation1" has no extension, so it becomes
                // "Presentation1.pptx" in temppath.
                string newfile = temppath + "\\" + ppt.Name;
                if (Path.GetExtension(newfile) == "")
                {
                    newfile = newfile + ".pptx";
                }
                ppt.SaveAs(newfile);
            }
            else
            {
                ppt.Save();
            }
            // FullName is read after saving, so it names the file that was just written, including
            // the temp copy for a new presentation.
            string file = ppt.FullName;
            dynamic obj;
            try
            {
                // The school, user, course, chapter and API key go in the query string. The
                // language is passed as a cookie named by config.langcookie_pc.
                string result = Helpers.HttpHelper.UploadFile(userobj.xdomain + "/huaketang/uploadppt/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid +
                    "&courseid=" + ketangobj.courseid + "&treeid=" + ketangobj.treeid + "&apikey=" + userobj.xapikey,
                    file, config.langcookie_pc + "=" + LanguageHelper.get_language());
                obj = JsonConvert.DeserializeObject(result);
            }
            catch (Exception ex)
            {
                // A network failure or a reply that is not JSON ends up here, and the form stays
                // open.
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            // Any reply other than code "success" is shown using its msg field.
            if (obj.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + obj.msg.ToString());
                return;
            }
            // Records the successful upload in ketangobj, where other forms can read it.
            ketangobj.isuploaded = 1;
            MessageBox.Show(LanguageHelper.get_message(293));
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
            this.label_tree = new System.Windows.Forms.Label();
            this.button_upload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_course
            // 
            this.label_course.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_course.ForeColor = System.Drawing.Color.Black;
            this.label_course.Location = new System.Drawing.Point(30, 30);
            this.label_course.Name = "label_course";
            this.label_course.Size = new System.Drawing.Size(360, 30);
            this.label_course.TabIndex = 0;
            // 
            // label_tree
            // 
            this.label_tree.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tree.ForeColor = System.Drawing.Color.Black;
            this.label_tree.Location = new System.Drawing.Point(30, 70);
            this.label_tree.Name = "label_tree";
            this.label_tree.Size = new System.Drawing.Size(360, 30);
            this.label_tree.TabIndex = 1;
            // 
            // button_upload
            // 
            this.button_upload.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_upload.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_upload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_upload.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_upload.ForeColor = System.Drawing.Color.White;
            this.button_upload.Location = new System.Drawing.Point(140, 125);
            this.button_upload.Name = "button_upload";
            this.button_upload.Size = new System.Drawing.Size(140, 40);
            this.button_upload.TabIndex = 2;
            this.button_upload.Text = LanguageHelper.get_message(292);
            this.button_upload.UseVisualStyleBackColor = false;
            this.button_upload.Click += new System.EventHandler(this.button_upload_Click);
            // 
            // fupload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 190);
            this.Controls.Add(this.label_course);
            this.Controls.Add(this.label_tree);
            this.Controls.Add(this.button_upload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fupload";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(291);
            this.ResumeLayout(false);
        }
    }
}
