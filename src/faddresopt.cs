/*
 * A small fixed-size dialog for choosing between two options, held in add_link_or_file as 1 or 2
 * and shown as a pair of radio images with coloured labels. Clicking either image or label of an
 * option sets the value and calls change_choose to repaint both options. Confirming passes the
 * value to addres, calls its addres_type_done and closes the dialog. Cancelling closes without
 * touching addres.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRix
{
    public class faddresopt : Form
    {
        /// <summary>
        /// The caller must assign this before confirm is clicked, since button_yesok_Click
        /// dereferences it without a check.
        /// </summary>
        public faddres addres;
        private Panel panel1;
        private Label label_title;
        private PictureBox pictureBox_link;
        private PictureBox pictureBox_file;
        private Label label_link;
        private Label label_file;
        private PictureBox pictureBox_tips;
        private Label label_tips;
        private Button button_yesok;
        private Button button_cancel;
        private ImageList imageList_radio;
        /// <summary>
        /// The default of 1 matches the designer's initial colours, which highlight label_link.
        /// </summary>
        public int add_link_or_file = 1;
        private IContainer components = null;

        public faddresopt()
        {
            InitializeComponent();
        }

        private void pictureBox_link_Click(object sender, EventArgs e)
        {
            add_link_or_file = 1;
            change_choose();
        }

        private void pictureBox_file_Click(object sender, EventArgs e)
        {
            add_link_or_file = 2;
            change_choose();
        }

        private void label_link_Click(object sender, EventArgs e)
        {
            add_link_or_file = 1;
            change_choose();
        }

        private void label_file_Click(object sender, EventArgs e)
        {
            add_link_or_file = 2;
            change_choose();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_yesok_Click(object sender, EventArgs e)
        {
            // The value is copied before addres_type_done runs, so that call sees the new choice.
            addres.add_link_or_file = add_link_or_file;
            addres.addres_type_done();
            this.Close();
        }

        /// <summary>
        /// Any value other than 1 is drawn as the second option. Image 0 marks the selected option
        /// and image 1 the other one.
        /// </summary>
        private void change_choose()
        {
            if (add_link_or_file == 1)
            {
                pictureBox_link.Image = imageList_radio.Images[0];
                pictureBox_file.Image = imageList_radio.Images[1];
                label_link.BackColor = Color.FromArgb(35, 173, 242);
                label_file.BackColor = Color.FromArgb(174, 181, 186);
            }
            else
            {
                pictureBox_link.Image = imageList_radio.Images[1];
                pictureBox_file.Image = imageList_radio.Images[0];
                label_link.BackColor = Color.FromArgb(174, 181, 186);
                label_file.BackColor = Color.FromArgb(35, 173, 242);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Label and button texts come from LanguageHelper.get_message by number.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(faddresopt));
            panel1 = new Panel();
            label_title = new Label();
            pictureBox_link = new PictureBox();
            pictureBox_file = new PictureBox();
            label_link = new Label();
            label_file = new Label();
            pictureBox_tips = new PictureBox();
            label_tips = new Label();
            button_yesok = new Button();
            button_cancel = new Button();
            imageList_radio = new ImageList(components);
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBox_link).BeginInit();
            ((ISupportInitialize)pictureBox_file).BeginInit();
            ((ISupportInitialize)pictureBox_tips).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(244, 244, 244);
            panel1.Controls.Add(label_title);
            panel1.Location = new Point(0, 2);
            panel1.Name = "panel1";
            panel1.Size = new Size(382, 40);
            panel1.TabIndex = 0;
            // 
            // label_title
            // 
            label_title.AutoSize = true;
            label_title.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label_title.ForeColor = Color.Black;
            label_title.Location = new Point(125, 6);
            label_title.Name = "label_title";
            label_title.Size = new Size(132, 27);
            label_title.TabIndex = 0;
            label_title.Text = LanguageHelper.get_message(22);
            label_title.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox_link
            // 
            pictureBox_link.Image = ((Image)(resources.GetObject("pictureBox_link.Image")));
            pictureBox_link.Location = new Point(37, 85);
            pictureBox_link.Name = "pictureBox_link";
            pictureBox_link.Size = new Size(14, 14);
            pictureBox_link.TabIndex = 1;
            pictureBox_link.TabStop = false;
            pictureBox_link.Click += new EventHandler(pictureBox_link_Click);
            // 
            // pictureBox_file
            // 
            pictureBox_file.Image = ((Image)(resources.GetObject("pictureBox_file.Image")));
            pictureBox_file.Location = new Point(212, 85);
            pictureBox_file.Name = "pictureBox_file";
            pictureBox_file.Size = new Size(14, 14);
            pictureBox_file.TabIndex = 2;
            pictureBox_file.TabStop = false;
            pictureBox_file.Click += new EventHandler(pictureBox_file_Click);
            // 
            // label_link
            // 
            label_link.AutoSize = true;
            label_link.BackColor = Color.FromArgb(35, 173, 242);
            label_link.Font = new Font("微软雅黑", 10F);
            label_link.ForeColor = Color.White;
            label_link.Location = new Point(62, 75);
            label_link.Name = "label_link";
            label_link.Padding = new Padding(10, 4, 10, 4);
            label_link.Size = new Size(98, 31);
            label_link.TabIndex = 3;
            label_link.Text = LanguageHelper.get_message(23);
            label_link.TextAlign = ContentAlignment.MiddleCenter;
            label_link.Click += new EventHandler(label_link_Click);
            // 
            // label_file
            // 
            label_file.AutoSize = true;
            label_file.BackColor = Color.FromArgb(174, 181, 186);
            label_file.Font = new Font("微软雅黑", 10F);
            label_file.ForeColor = Color.White;
            label_file.Location = new Point(238, 75);
            label_file.Name = "label_file";
            label_file.Padding = new Padding(10, 4, 10, 4);
            label_file.Size = new Size(98, 31);
            label_file.TabIndex = 4;
            label_file.Text = LanguageHelper.get_message(24);
            label_file.TextAlign = ContentAlignment.MiddleCenter;
            label_file.Click += new EventHandler(label_file_Click);
            // 
            // pictureBox_tips
            // 
            pictureBox_tips.Image = ((Image)(resources.GetObject("pictureBox_tips.Image")));
            pictureBox_tips.Location = new Point(37, 146);
            pictureBox_tips.Name = "pictureBox_tips";
            pictureBox_tips.Size = new Size(12, 12);
            pictureBox_tips.TabIndex = 5;
            pictureBox_tips.TabStop = false;
            // 
            // label_tips
            // 
            label_tips.AutoSize = true;
            label_tips.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            label_tips.ForeColor = Color.FromArgb(153, 153, 153);
            label_tips.Location = new Point(53, 141);
            label_tips.Name = "label_tips";
            label_tips.Size = new Size(294, 20);
            label_tips.TabIndex = 6;
            label_tips.Text = LanguageHelper.get_message(25);
            // 
            // button_yesok
            // 
            button_yesok.Font = new Font("微软雅黑", 12F);
            button_yesok.ForeColor = Color.FromArgb(41, 140, 225);
            button_yesok.Location = new Point(52, 191);
            button_yesok.Name = "button_yesok";
            button_yesok.Size = new Size(100, 40);
            button_yesok.TabIndex = 7;
            button_yesok.Text = LanguageHelper.get_message(26);
            button_yesok.UseVisualStyleBackColor = true;
            button_yesok.Click += new EventHandler(button_yesok_Click);
            // 
            // button_cancel
            // 
            button_cancel.Font = new Font("微软雅黑", 12F);
            button_cancel.ForeColor = Color.Black;
            button_cancel.Location = new Point(236, 191);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(100, 40);
            button_cancel.TabIndex = 8;
            button_cancel.Text = LanguageHelper.get_message(27);
            button_cancel.UseVisualStyleBackColor = true;
            button_cancel.Click += new EventHandler(button_cancel_Click);
            // 
            // imageList_radio
            // 
            imageList_radio.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList_radio.ImageStream")));
            imageList_radio.TransparentColor = Color.Transparent;
            imageList_radio.Images.SetKeyName(0, "radio_yes.png");
            imageList_radio.Images.SetKeyName(1, "radio_not.png");
            // 
            // faddresopt
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(374, 247);
            this.Controls.Add(button_cancel);
            this.Controls.Add(button_yesok);
            this.Controls.Add(label_tips);
            this.Controls.Add(pictureBox_tips);
            this.Controls.Add(label_file);
            this.Controls.Add(label_link);
            this.Controls.Add(pictureBox_file);
            this.Controls.Add(pictureBox_link);
            this.Controls.Add(panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "faddresopt";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)pictureBox_link).EndInit();
            ((ISupportInitialize)pictureBox_file).EndInit();
            ((ISupportInitialize)pictureBox_tips).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
