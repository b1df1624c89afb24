using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Shows a converted document page by page. swfpath names page 1 ("1.png"), so page i is
    /// swfpath with "1.png" replaced by i + ".png", as faddres.InsertFile.cs builds it. fzspicture
    /// pages through a space item's pictures the same way.
    /// </summary>
    public class foffice : Form
    {
        protected PictureBox pictureBox_page;
        private Button button_prev;
        private Button button_next;
        private Label label_page;
        private int page = 1;

        public foffice()
        {
            InitializeComponent();
            show_page();
        }

        protected virtual int page_count()
        {
            return spaceobj.totalpage;
        }

        protected virtual string page_url(int i)
        {
            return spaceobj.swfpath.Replace("1.png", i + ".png");
        }

        private void show_page()
        {
            label_page.Text = page + " / " + page_count();
            WebClient web = new WebClient();
            byte[] data = web.DownloadData(page_url(page));
            web.Dispose();
            pictureBox_page.Image = Image.FromStream(new MemoryStream(data));
        }

        private void button_prev_Click(object sender, EventArgs e)
        {
            if (page > 1)
            {
                page--;
                show_page();
            }
        }

        private void button_next_Click(object sender, EventArgs e)
        {
            if (page < page_count())
            {
                page++;
                show_page();
            }
        }

        private void InitializeComponent()
        {
            this.pictureBox_page = new System.Windows.Forms.PictureBox();
            this.button_prev = new System.Windows.Forms.Button();
            this.button_next = new System.Windows.Forms.Button();
            this.label_page = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_page)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_page
            // 
            this.pictureBox_page.BackColor = System.Drawing.Color.Gray;
            this.pictureBox_page.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_page.Name = "pictureBox_page";
            this.pictureBox_page.Size = new System.Drawing.Size(760, 520);
            this.pictureBox_page.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_page.TabStop = false;
            // 
            // button_prev
            // 
            this.button_prev.Location = new System.Drawing.Point(232, 544);
            this.button_prev.Name = "button_prev";
            this.button_prev.Size = new System.Drawing.Size(100, 30);
            this.button_prev.TabIndex = 0;
            this.button_prev.Text = LanguageHelper.get_message(330);
            this.button_prev.Click += new System.EventHandler(this.button_prev_Click);
            // 
            // label_page
            // 
            this.label_page.Location = new System.Drawing.Point(342, 544);
            this.label_page.Name = "label_page";
            this.label_page.Size = new System.Drawing.Size(100, 30);
            this.label_page.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_next
            // 
            this.button_next.Location = new System.Drawing.Point(452, 544);
            this.button_next.Name = "button_next";
            this.button_next.Size = new System.Drawing.Size(100, 30);
            this.button_next.TabIndex = 1;
            this.button_next.Text = LanguageHelper.get_message(331);
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // foffice
            // 
            this.ClientSize = new System.Drawing.Size(784, 586);
            this.Controls.Add(this.pictureBox_page);
            this.Controls.Add(this.button_prev);
            this.Controls.Add(this.label_page);
            this.Controls.Add(this.button_next);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "foffice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = spaceobj.resourcetitle;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_page)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
