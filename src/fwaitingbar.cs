using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Progress of the slide upload: the caller sets max_step and min_step and calls goahead
    /// after each slide, all on the UI thread.
    /// </summary>
    public class fwaitingbar : Form
    {
        public int max_step = 100;
        public int min_step = 0;

        private Label label_waiting;
        private ProgressBar progressBar1;
        private System.ComponentModel.IContainer components = null;

        public fwaitingbar()
        {
            InitializeComponent();
        }

        public void goahead(int step)
        {
            progressBar1.Minimum = min_step;
            progressBar1.Maximum = max_step;
            progressBar1.Value = step;
            label_waiting.Text = LanguageHelper.get_message(290) + " " + step + "/" + max_step;
            // The caller keeps the UI thread busy, so the window is repainted here.
            this.Refresh();
            this.label_waiting.Refresh();
            this.progressBar1.Refresh();
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Callers show this window and then block the UI thread, so it is painted once now
            // (Mono paints only after the shown window's events are handled).
            if (value)
            {
                Application.DoEvents();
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
            this.label_waiting = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label_waiting
            // 
            this.label_waiting.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_waiting.ForeColor = System.Drawing.Color.Black;
            this.label_waiting.Location = new System.Drawing.Point(20, 15);
            this.label_waiting.Name = "label_waiting";
            this.label_waiting.Size = new System.Drawing.Size(360, 30);
            this.label_waiting.TabIndex = 0;
            this.label_waiting.Text = LanguageHelper.get_message(290);
            this.label_waiting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 25);
            this.progressBar1.TabIndex = 1;
            // 
            // fwaitingbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.Controls.Add(this.label_waiting);
            this.Controls.Add(this.progressBar1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fwaitingbar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
