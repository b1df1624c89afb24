/*
 * Asks the pptguanzhu endpoint, using the user's school, id and key, for a QR code address and
 * shows that image above a fixed tip label. The request runs in the constructor, so the window
 * opens already pointing at the image. If the request fails, message 12 is shown and the picture
 * box stays empty.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace QuanoRix
{
    /// <summary>
    /// Shows the follow QR code image that the server names.
    /// </summary>
    public class fguanzhu : Form
    {
        private PictureBox pictureBox_qrcode;
        private Label label_tips;
        private System.ComponentModel.IContainer components = null;

        public fguanzhu()
        {
            InitializeComponent();
            show_qrcode();
        }

        private void show_qrcode()
        {
            dynamic obj;
            try
            {
                WebClient wc = new WebClient();
                wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                byte[] bytes = wc.DownloadData(config.mdomain + "/index.php/pptguanzhu/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&apikey=" + userobj.xapikey);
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
            // Setting ImageLocation makes the PictureBox load the image from that address itself.
            // Zoom then scales the image into the 300×300 box while keeping its aspect ratio.
            pictureBox_qrcode.ImageLocation = obj.data.qrcode.ToString();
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
            this.pictureBox_qrcode = new System.Windows.Forms.PictureBox();
            this.label_tips = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_qrcode)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_qrcode
            // 
            this.pictureBox_qrcode.Location = new System.Drawing.Point(40, 20);
            this.pictureBox_qrcode.Name = "pictureBox_qrcode";
            this.pictureBox_qrcode.Size = new System.Drawing.Size(300, 300);
            this.pictureBox_qrcode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_qrcode.TabIndex = 0;
            this.pictureBox_qrcode.TabStop = false;
            // 
            // label_tips
            // 
            this.label_tips.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_tips.ForeColor = System.Drawing.Color.Black;
            this.label_tips.Location = new System.Drawing.Point(20, 330);
            this.label_tips.Name = "label_tips";
            this.label_tips.Size = new System.Drawing.Size(340, 30);
            this.label_tips.TabIndex = 1;
            this.label_tips.Text = LanguageHelper.get_message(304);
            this.label_tips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fguanzhu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(380, 375);
            this.Controls.Add(this.pictureBox_qrcode);
            this.Controls.Add(this.label_tips);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fguanzhu";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(303);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_qrcode)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
