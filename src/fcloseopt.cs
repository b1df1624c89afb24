/*
 * A two-option dialog that records a stop or continue choice in is_stop_ketang as 1 or 2. Clicking
 * either the label or the radio picture of an option sets the value, and change_choose then
 * redraws both options. The OK button copies the value into ctrlribbon and then calls its
 * stop_ketang_verify. Cancel calls stop_ketang_verify without copying. Both buttons then close the
 * form.
 */
namespace QuanoRix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class fcloseopt : Form
    {
        /// <summary>
        /// The caller must assign this before either button is clicked, since it is never set here
        /// and both handlers dereference it.
        /// </summary>
        public Ribbon1 ctrlribbon;
        private Button button_cancel;
        private Button button_yesok;
        /// <summary>
        /// Owns imageList_radio, so disposing the container also releases the radio images.
        /// </summary>
        private IContainer components = null;
        private ImageList imageList_radio;
        /// <summary>
        /// 1 stops the lesson and 2 continues it; starts at 1 to match label_stop's initial blue
        /// highlight.
        /// </summary>
        public int is_stop_ketang = 1;
        private Label label_continue;
        private Label label_stop;
        private Label label_tips;
        private Label label_title;
        private Panel panel1;
        private PictureBox pictureBox_continue;
        private PictureBox pictureBox_stop;
        private PictureBox pictureBox_tips;

        public fcloseopt()
        {
            this.InitializeComponent();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // The stop check still runs on cancel, with ctrlribbon's choice, which is 0 (keep the
            // lesson) until a confirmed choice and again after each stop.
            ctrlribbon.stop_ketang_verify();
            base.Close();
        }

        private void button_yesok_Click(object sender, EventArgs e)
        {
            // Only confirming copies the choice to ctrlribbon.
            ctrlribbon.is_stop_ketang = this.is_stop_ketang;
            ctrlribbon.stop_ketang_verify();
            base.Close();
        }

        /// <summary>
        /// Swaps the radio image and the highlight between the two options, so exactly one shows as
        /// selected: blue (35,173,242) marks the chosen option and grey (174,181,186) the other.
        /// </summary>
        private void change_choose()
        {
            // Any value other than 1 is drawn as the continue option. Image 0 is the "radio_yes"
            // key and 1 is "radio_not".
            if (this.is_stop_ketang == 1)
            {
                this.pictureBox_stop.Image = this.imageList_radio.Images[0];
                this.pictureBox_continue.Image = this.imageList_radio.Images[1];
                this.label_stop.BackColor = Color.FromArgb(35, 173, 242);
                this.label_continue.BackColor = Color.FromArgb(174, 181, 186);
            }
            else
            {
                this.pictureBox_stop.Image = this.imageList_radio.Images[1];
                this.pictureBox_continue.Image = this.imageList_radio.Images[0];
                this.label_stop.BackColor = Color.FromArgb(174, 181, 186);
                this.label_continue.BackColor = Color.FromArgb(35, 173, 242);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The radio pictures first show images from the resource file rather than from
        /// imageList_radio, and keep them until change_choose first runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fcloseopt));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_yesok = new System.Windows.Forms.Button();
            this.label_tips = new System.Windows.Forms.Label();
            this.pictureBox_tips = new System.Windows.Forms.PictureBox();
            this.label_continue = new System.Windows.Forms.Label();
            this.label_stop = new System.Windows.Forms.Label();
            this.pictureBox_continue = new System.Windows.Forms.PictureBox();
            this.pictureBox_stop = new System.Windows.Forms.PictureBox();
            this.imageList_radio = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_continue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_stop)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.panel1.Controls.Add(this.label_title);
            this.panel1.Location = new System.Drawing.Point(-2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(382, 40);
            this.panel1.TabIndex = 9;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.ForeColor = System.Drawing.Color.Black;
            this.label_title.Location = new System.Drawing.Point(119, 6);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(132, 27);
            this.label_title.TabIndex = 0;
            this.label_title.Text = LanguageHelper.get_message(75);
            this.label_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.button_cancel.ForeColor = System.Drawing.Color.Black;
            this.button_cancel.Location = new System.Drawing.Point(234, 191);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 40);
            this.button_cancel.TabIndex = 17;
            this.button_cancel.Text = LanguageHelper.get_message(27);
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_yesok
            // 
            this.button_yesok.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.button_yesok.ForeColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_yesok.Location = new System.Drawing.Point(50, 191);
            this.button_yesok.Name = "button_yesok";
            this.button_yesok.Size = new System.Drawing.Size(100, 40);
            this.button_yesok.TabIndex = 16;
            this.button_yesok.Text = LanguageHelper.get_message(26);
            this.button_yesok.UseVisualStyleBackColor = true;
            this.button_yesok.Click += new System.EventHandler(this.button_yesok_Click);
            // 
            // label_tips
            // 
            this.label_tips.AutoSize = true;
            this.label_tips.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_tips.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.label_tips.Location = new System.Drawing.Point(51, 141);
            this.label_tips.Name = "label_tips";
            this.label_tips.Size = new System.Drawing.Size(279, 20);
            this.label_tips.TabIndex = 15;
            this.label_tips.Text = LanguageHelper.get_message(76);
            // 
            // pictureBox_tips
            // 
            this.pictureBox_tips.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_tips.Image")));
            this.pictureBox_tips.Location = new System.Drawing.Point(35, 146);
            this.pictureBox_tips.Name = "pictureBox_tips";
            this.pictureBox_tips.Size = new System.Drawing.Size(12, 12);
            this.pictureBox_tips.TabIndex = 14;
            this.pictureBox_tips.TabStop = false;
            // 
            // label_continue
            // 
            this.label_continue.AutoSize = true;
            this.label_continue.BackColor = System.Drawing.Color.FromArgb(174, 181, 186);
            this.label_continue.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_continue.ForeColor = System.Drawing.Color.White;
            this.label_continue.Location = new System.Drawing.Point(236, 75);
            this.label_continue.Name = "label_continue";
            this.label_continue.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.label_continue.Size = new System.Drawing.Size(98, 31);
            this.label_continue.TabIndex = 13;
            this.label_continue.Text = LanguageHelper.get_message(77);
            this.label_continue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_continue.Click += new System.EventHandler(this.label_continue_Click);
            // 
            // label_stop
            // 
            this.label_stop.AutoSize = true;
            this.label_stop.BackColor = System.Drawing.Color.FromArgb(35, 173, 242);
            this.label_stop.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label_stop.ForeColor = System.Drawing.Color.White;
            this.label_stop.Location = new System.Drawing.Point(60, 75);
            this.label_stop.Name = "label_stop";
            this.label_stop.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.label_stop.Size = new System.Drawing.Size(98, 31);
            this.label_stop.TabIndex = 12;
            this.label_stop.Text = LanguageHelper.get_message(78);
            this.label_stop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_stop.Click += new System.EventHandler(this.label_stop_Click);
            // 
            // pictureBox_continue
            // 
            this.pictureBox_continue.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_continue.Image")));
            this.pictureBox_continue.Location = new System.Drawing.Point(210, 85);
            this.pictureBox_continue.Name = "pictureBox_continue";
            this.pictureBox_continue.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_continue.TabIndex = 11;
            this.pictureBox_continue.TabStop = false;
            this.pictureBox_continue.Click += new System.EventHandler(this.pictureBox_continue_Click);
            // 
            // pictureBox_stop
            // 
            this.pictureBox_stop.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_stop.Image")));
            this.pictureBox_stop.Location = new System.Drawing.Point(35, 85);
            this.pictureBox_stop.Name = "pictureBox_stop";
            this.pictureBox_stop.Size = new System.Drawing.Size(14, 14);
            this.pictureBox_stop.TabIndex = 10;
            this.pictureBox_stop.TabStop = false;
            this.pictureBox_stop.Click += new System.EventHandler(this.pictureBox_stop_Click);
            // 
            // imageList_radio
            // 
            this.imageList_radio.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_radio.ImageStream")));
            this.imageList_radio.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_radio.Images.SetKeyName(0, "radio_yes.png");
            this.imageList_radio.Images.SetKeyName(1, "radio_not.png");
            // 
            // fcloseopt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(378, 251);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_yesok);
            this.Controls.Add(this.label_tips);
            this.Controls.Add(this.pictureBox_tips);
            this.Controls.Add(this.label_continue);
            this.Controls.Add(this.label_stop);
            this.Controls.Add(this.pictureBox_continue);
            this.Controls.Add(this.pictureBox_stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fcloseopt";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_tips)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_continue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_stop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The label and the picture of an option set the same value, so clicking the text or the
        /// icon acts the same.
        /// </summary>
        private void label_continue_Click(object sender, EventArgs e)
        {
            this.is_stop_ketang = 2;
            this.change_choose();
        }

        private void label_stop_Click(object sender, EventArgs e)
        {
            this.is_stop_ketang = 1;
            this.change_choose();
        }

        private void pictureBox_continue_Click(object sender, EventArgs e)
        {
            this.is_stop_ketang = 2;
            this.change_choose();
        }

        private void pictureBox_stop_Click(object sender, EventArgs e)
        {
            this.is_stop_ketang = 1;
            this.change_choose();
        }
    }
}
