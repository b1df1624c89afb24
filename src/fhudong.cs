/*
 * Shows the page at the given url in a WebBrowser that fills the window, layered over a label
 * holding the same url. If creating or navigating the browser throws, the browser is hidden so the
 * label is seen instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// The interactive page (Q&amp;A, quiz or vote) at url, in a browser filling the window.
    /// </summary>
    public class fhudong : Form
    {
        private WebBrowser webBrowser1;
        private Label label_url;
        private System.ComponentModel.IContainer components = null;

        public fhudong(string url)
        {
            InitializeComponent();
            label_url.Text = url;
            try
            {
                // The browser is created inside the try, so if creating the control fails, the
                // form still opens with only the label.
                this.webBrowser1 = new System.Windows.Forms.WebBrowser();
                this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.webBrowser1.Name = "webBrowser1";
                this.Controls.Add(this.webBrowser1);
                // Both controls fill the window, so the browser must be brought above the label to
                // be visible.
                this.webBrowser1.BringToFront();
                this.webBrowser1.Navigate(url);
            }
            catch (Exception)
            {
                // Without a browser engine the address stays readable in the label beneath.
                if (this.webBrowser1 != null)
                {
                    // webBrowser1 is still null here when the browser's constructor was the call
                    // that threw.
                    this.webBrowser1.Visible = false;
                }
            }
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
            this.label_url = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_url
            // 
            this.label_url.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_url.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_url.ForeColor = System.Drawing.Color.Black;
            this.label_url.Name = "label_url";
            this.label_url.TabIndex = 0;
            this.label_url.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fhudong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.label_url);
            this.Name = "fhudong";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
