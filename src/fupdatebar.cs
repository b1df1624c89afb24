/*
 * Downloads a zip from a URL into the install folder and unpacks it there, while a small fixed
 * window shows progress. Work starts when the form loads, which begins an asynchronous WebClient
 * download to installpath\filename. Progress events move the bar and update the status text with
 * the percentage. The completion event either reports the download error or extracts the zip over
 * installpath, reporting any extraction failure. Every outcome ends by showing a message box and
 * closing the form, so the window never stays open after the download finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace QuanoRix
{
    /// <summary>
    /// Downloads the update zip into the install folder with a progress bar, then unpacks it
    /// there.
    /// </summary>
    public class fupdatebar : Form
    {
        /// <summary>
        /// Source URL, target folder and zip file name, set once by the constructor and read when
        /// loading and when the download completes.
        /// </summary>
        private string zipurl;
        private string installpath;
        private string filename;

        private Label label_status;
        private ProgressBar progressBar1;
        private System.ComponentModel.IContainer components = null;

        public fupdatebar(string zipurl, string installpath, string filename)
        {
            InitializeComponent();
            this.zipurl = zipurl;
            this.installpath = installpath;
            this.filename = filename;
        }

        /// <summary>
        /// WebClient raises its progress and completion events on the context that started the
        /// download. Starting here on the UI thread lets both handlers touch controls directly.
        /// </summary>
        private void fupdatebar_Load(object sender, EventArgs e)
        {
            WebClient wc = new WebClient();
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            // The file is written to installpath + "\" + filename, the same path the completion
            // handler extracts from.
            wc.DownloadFileAsync(new Uri(zipurl), installpath + "\\" + filename);
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100 and matches the bar's default range, so it can
            // be assigned without scaling.
            progressBar1.Value = e.ProgressPercentage;
            label_status.Text = LanguageHelper.get_message(305) + " " + e.ProgressPercentage + "%";
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // A failed or cancelled download skips extraction entirely and closes the window after
            // the message.
            if (e.Error != null)
            {
                MessageBox.Show(LanguageHelper.get_message(307) + e.Error.Message);
                this.Close();
                return;
            }
            // Sets the bar to full before extraction, because the last progress event may report
            // less than 100.
            progressBar1.Value = 100;
            try
            {
                // With a null file filter, FastZip extracts every entry into installpath next to
                // the downloaded zip.
                new FastZip().ExtractZip(installpath + "\\" + filename, installpath, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(308) + ex.Message);
                this.Close();
                return;
            }
            label_status.Text = LanguageHelper.get_message(306);
            MessageBox.Show(LanguageHelper.get_message(306));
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
            this.label_status = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label_status
            // 
            this.label_status.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_status.ForeColor = System.Drawing.Color.Black;
            this.label_status.Location = new System.Drawing.Point(20, 20);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(400, 30);
            this.label_status.TabIndex = 0;
            this.label_status.Text = LanguageHelper.get_message(305);
            this.label_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 60);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(400, 25);
            this.progressBar1.TabIndex = 1;
            // 
            // fupdatebar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(440, 110);
            this.Controls.Add(this.label_status);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fupdatebar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(186);
            this.Load += new System.EventHandler(this.fupdatebar_Load);
            this.ResumeLayout(false);
        }
    }
}
