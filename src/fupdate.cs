/*
 * Shows the running version and, on request, checks a downloaded JSON description for a newer
 * build. ckupgrade fetches text from config.upgrade, parses it and compares numeric vercode
 * values. If the remote build is newer it asks for confirmation, then reads an install folder from
 * the current user's registry and hands the zip URL, folder and file name to a modal fupdatebar.
 * With showtype 0, failures and the up-to-date case are reported in message boxes; any other value
 * keeps them silent.
 */
using Microsoft.Win32;
using Newtonsoft.Json;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace QuanoRix
{
    public class fupdate : Form
    {
        private System.Windows.Forms.Button button_upgrade;
        private System.Windows.Forms.Label label_version_code;
        private System.Windows.Forms.Label label_version_title;

        private System.ComponentModel.IContainer components = null;

        public fupdate()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the label must exist; it replaces the
            // placeholder text set there.
            meversion();

        }
        private void meversion()
        {
            label_version_code.Text = "V" + config.version;
        }
        private void button_upgrade_Click(object sender, EventArgs e)
        {
            ckupgrade(0);
        }
        public void ckupgrade(int showtype = 0)
        {
            string getres = "";
            WebClient mywebclient = new WebClient();
            try
            {
                byte[] pagedata = mywebclient.DownloadData(config.upgrade);
                getres = System.Text.Encoding.UTF8.GetString(pagedata);
            }
            catch (Exception ex)
            {
                if (showtype == 0)
                    MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            finally
            {
                // Runs on both paths, including the early return from the catch block.
                mywebclient.Dispose();
            }
            dynamic result;
            try
            {
                result = JsonConvert.DeserializeObject(getres);
            }
            catch (Exception ex)
            {
                if (showtype == 0)
                    MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            if (Convert.ToDouble(config.vercode) >= Convert.ToDouble(result.vercode))
            {
                if (showtype == 0)
                    MessageBox.Show(LanguageHelper.get_message(182));
                return;
            }

            DialogResult dr = MessageBox.Show(
            LanguageHelper.get_message(183) + "V" +
            result.version.ToString() +
            LanguageHelper.get_message(184) +
            "\r\n" + LanguageHelper.get_message(185),
             LanguageHelper.get_message(186),
             MessageBoxButtons.OKCancel,
             MessageBoxIcon.Question
            );
            if (dr == DialogResult.OK)
            {
                String installpath = "";
                RegistryKey currentUser = Registry.CurrentUser;
                RegistryKey regKeyPath = currentUser.OpenSubKey(config.regkeypath);
                // A missing key counts as no stored path, which selects the default folder.
                String keyvalue = (regKeyPath?.GetValue("Manifest", "0") ?? "0").ToString();
                regKeyPath?.Close();
                if (keyvalue == "0")
                {
                    installpath = config.installfolder;
                }
                else
                {
                    installpath = System.IO.Path.GetDirectoryName(keyvalue.Replace("file:///",""));
                }

                String filepath = "huaketang_v" + result.version.ToString() + ".zip";
                // The name includes the remote version text, so a character that is invalid in
                // file names ends the update silently, even when showtype is 0.
                if (filepath.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                {
                    return;
                }
                fupdatebar fu = new fupdatebar(result.zipurl.ToString(), installpath, filepath);
                fu.ShowDialog();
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

        /// <summary>
        /// Captions come from LanguageHelper messages.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_upgrade = new System.Windows.Forms.Button();
            this.label_version_code = new System.Windows.Forms.Label();
            this.label_version_title = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_upgrade
            // 
            this.button_upgrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_upgrade.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(140)))), ((int)(((byte)(225)))));
            this.button_upgrade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

            this.button_upgrade.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.button_upgrade.ForeColor = System.Drawing.Color.White;
            this.button_upgrade.Location = new System.Drawing.Point(140, 169);
            this.button_upgrade.Name = "button_upgrade";
            this.button_upgrade.Size = new System.Drawing.Size(200, 40);
            this.button_upgrade.TabIndex = 5;
            this.button_upgrade.Text = LanguageHelper.get_message(187);
            this.button_upgrade.UseVisualStyleBackColor = false;
            this.button_upgrade.Click += new System.EventHandler(this.button_upgrade_Click);
            // 
            // label_version_code
            // 
            this.label_version_code.AutoSize = true;
            this.label_version_code.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_version_code.ForeColor = System.Drawing.Color.Black;
            this.label_version_code.Location = new System.Drawing.Point(280, 83);
            this.label_version_code.Name = "label_version_code";
            this.label_version_code.Size = new System.Drawing.Size(122, 27);
            this.label_version_code.TabIndex = 4;
            this.label_version_code.Text = "V20180101";
            // 
            // label_version_title
            // 
            this.label_version_title.AutoSize = true;
            this.label_version_title.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_version_title.ForeColor = System.Drawing.Color.Black;
            this.label_version_title.Location = new System.Drawing.Point(65, 83);
            this.label_version_title.Name = "label_version_title";
            this.label_version_title.Size = new System.Drawing.Size(180, 27);
            this.label_version_title.TabIndex = 3;
            this.label_version_title.Text = LanguageHelper.get_message(188)+": ";
            // 
            // fupdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(482, 305);
            this.Controls.Add(this.button_upgrade);
            this.Controls.Add(this.label_version_code);
            this.Controls.Add(this.label_version_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "fupdate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(186);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
