using System;
using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Borderless top-most caption strip across the bottom of the screen; fvoice3 shows it, feeds
    /// it the newest recognised words through change and closes it.
    /// </summary>
    public class fvoicezimu : Form
    {
        private Label label_words;

        public fvoicezimu()
        {
            InitializeComponent();
            System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.SetBounds(area.Left, area.Bottom - 90, area.Width, 90);
        }

        // The strip must not take the focus from the slide show.
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        //显示最新字幕
        public void change(string words)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(change), words);
                return;
            }
            label_words.Text = words;
        }

        private void InitializeComponent()
        {
            this.label_words = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_words
            // 
            this.label_words.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_words.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.label_words.ForeColor = System.Drawing.Color.White;
            this.label_words.Name = "label_words";
            this.label_words.TabIndex = 0;
            this.label_words.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fvoicezimu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1280, 90);
            this.Controls.Add(this.label_words);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fvoicezimu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
