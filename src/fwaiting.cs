using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Small "please wait" window shown while a request or an insert runs.
    /// </summary>
    public class fwaiting : Form
    {
        private Label label_waiting;
        private System.ComponentModel.IContainer components = null;

        public fwaiting()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            // 
            // label_waiting
            // 
            this.label_waiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_waiting.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label_waiting.ForeColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.label_waiting.Name = "label_waiting";
            this.label_waiting.TabIndex = 0;
            this.label_waiting.Text = LanguageHelper.get_message(289);
            this.label_waiting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fwaiting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.Add(this.label_waiting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.Name = "fwaiting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
