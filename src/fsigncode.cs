/*
 * Shows a lesson's sign-in QR code with its course details, and keeps a roster and sign-in counts
 * fresh by polling a web endpoint. The constructor moves the count labels onto their pictures and,
 * when ketangobj.ketangid is above zero, opens the fnotsign window, loads the QR code and course
 * text, and fetches the roster once. It then starts a thread-pool timer. Each tick calls
 * gengx_signed_list, which runs show_signed_student on the UI thread. That method stops the timer,
 * downloads and parses the JSON, fills the counts, ratio and grid, passes the list to notsign, and
 * restarts the timer. The cangengx and closed flags keep refreshes from overlapping and stop any
 * restart after the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace QuanoRix
{
    public partial class fsigncode : Form
    {
        /// <summary>
        /// These are doubles so the ratio division is not integer division. signratio is only
        /// recomputed when the total is above zero, so with zero people it keeps its last value.
        /// </summary>
        public double signednum = 0, nosignnum = 0, totalperson = 0, signratio = 0;
        public System.Threading.Timer _timer_gengx;
        public Ribbon1 ctrlribbon;
        public fnotsign notsign;

        /// <summary>
        /// Cleared while a refresh is in progress and set again on each exit after that, so a
        /// second call returns at once instead of running a second download.
        /// </summary>
        public bool cangengx = true;
        /// <summary>
        /// Set when the window closes and checked by start_timer_gengx, so a refresh that finishes
        /// after closing does not start a new timer.
        /// </summary>
        private bool closed = false;

        public fsigncode()
        {
            InitializeComponent();

            // Timer callbacks run on thread-pool threads and hand the refresh to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Must run after InitializeComponent, since it re-parents the designer's labels.
            signdata_touming();

            pictureBox_signimage.Paint += pictureBox_signimage_Paint;

            this.FormClosed += fsigncode_FormClosed;

            // Without a lesson id no data is loaded, but the timer still starts; its first tick
            // goes to the else branch of gengx_signed_list and stops it.
            if (ketangobj.ketangid > 0)
            {
                notsign = new fnotsign();

                notsign.Show();

                show_qrcode();

                show_signed_student();
            }

            start_timer_gengx();//启动问询定时器

        }

        //将签到数据透明
        private void signdata_touming() 
        {
            // Making the picture the parent lets the label's Transparent background show the
            // picture's image, and puts these coordinates inside the 90x90 picture.
            label_signed_numb.Parent = pictureBox_signed;
            label_signed_numb.Left = 16;
            label_signed_numb.Top = 16;

            label_signed_tips.Parent = pictureBox_signed;
            label_signed_tips.Left = 15;
            label_signed_tips.Top = 47;


            label_nosign_numb.Parent = pictureBox_nosign;
            label_nosign_numb.Left = 16;
            label_nosign_numb.Top = 16;

            label_nosign_tips.Parent = pictureBox_nosign;
            label_nosign_tips.Left = 15;
            label_nosign_tips.Top = 47;


            label_ratio_numb.Parent = pictureBox_ratio;
            label_ratio_numb.Left = 16;
            label_ratio_numb.Top = 16;

            label_ratio_tips.Parent = pictureBox_ratio;
            label_ratio_tips.Left = 15;
            label_ratio_tips.Top = 47;
        }


        //显示签到二维码
        private void show_qrcode() 
        {
            // ImageLocation makes the PictureBox load the image itself from this location.
            pictureBox_signimage.ImageLocation = ketangobj.signcode;
            label_coursename.Text = LanguageHelper.get_message(19) + ": " + ketangobj.coursename;
            label_kclassname.Text = LanguageHelper.get_message(51) + ": " + ketangobj.kclassname;
            label_kaiketime.Text = LanguageHelper.get_message(146) + ": " + ketangobj.kaiketime;
        }


        //更新签到名单
        public void gengx_signed_list(Object sender) 
        {
            if (ketangobj.ketangid > 0)
            {
                // The refresh writes the labels and the grid, so it runs on the UI thread. The
                // window may close before it gets there.
                try { Invoke((MethodInvoker)show_signed_student); } catch (InvalidOperationException) { }
            }
            else
            {
                // A lesson id of zero or less ends polling instead of refreshing.
                stop_timer_gengx();
            }
        }




       //显示用户已经签到的情况
        public void show_signed_student() 
        {

            if (!cangengx) 
            {
                return;
            }
            cangengx = false;

            // Stopping first means no tick fires while the download blocks the thread that runs
            // this method, which is the UI thread when reached through Invoke.
            stop_timer_gengx();

            WebClient MyWebClient = new WebClient();

            // The cookie sends the current language to the server.
            MyWebClient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());

            String mstr = "";

            //网址参数
            String courseid = ketangobj.courseid.ToString();

            dynamic ddresult;

            try
            {
                Byte[] pageData = MyWebClient.DownloadData(config.mdomain + "/index.php/pptsigned/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + courseid + "&apikey=" + userobj.xapikey); //从指定网站下载数据

                mstr = System.Text.Encoding.UTF8.GetString(pageData);
            }
            catch (Exception) 
            {
                // On a failed download, JSON parse or non-success reply, the guard is reset and
                // the timer restarted, so the next period retries.
                cangengx = true;

                start_timer_gengx();

                return;
            }
            finally
            {
                MyWebClient.Dispose();
            }

            try
            {
                ddresult = JsonConvert.DeserializeObject(mstr);
            }
            catch (Exception) 
            {
                cangengx = true;

                start_timer_gengx();

                return;
            }

            if (ddresult.code != "success") //返回不成功
            {
                cangengx = true;

                start_timer_gengx();

                return;
            }
            else 
            {
                label_signed_numb.Text = ddresult.signednum;

                label_nosign_numb.Text = ddresult.nosignnum;

                signednum = Convert.ToDouble(ddresult.signednum);
                nosignnum = Convert.ToDouble(ddresult.nosignnum);

                totalperson = signednum + nosignnum;

                // Example: 2 signed and 1 not gives 66.67, which rounds to 67. Math.Round rounds
                // halves to even, so 1 of 8 gives 12.5, which rounds to 12.
                if (totalperson > 0) 
                {
                    signratio = (signednum / totalperson) * 100;
                    signratio = Math.Round(signratio);
                }

                label_ratio_numb.Text = signratio + "%";


                //展示表格信息
                dataGridView1.Rows.Clear();

                // The grid is cleared first, so it ends with one row per item in data, and its
                // cells are addressed by column name.
                foreach (var item in ddresult.data)
                {
                    int n = dataGridView1.Rows.Add();
                 
                    dataGridView1.Rows[n].Cells["userid"].Value = item.userid;

                    dataGridView1.Rows[n].Cells["username"].Value = item.username.ToString();

                    dataGridView1.Rows[n].Cells["realname"].Value = item.realname.ToString();

                    dataGridView1.Rows[n].Cells["signed"].Value = item.signed.ToString();

                    dataGridView1.Rows[n].Cells["signtime"].Value = item.signtime.ToString();
                }


                // The absent-student window gets the same list the grid shows; it exists only
                // when this window opened during a lesson.
                if (notsign != null)
                {
                    notsign.signedlist = ddresult.data;
                }

                cangengx = true;

                start_timer_gengx();

                return;
            }
        }



        /// <summary>
        /// The flag is set before the timer is stopped, so an Invoke-ed refresh already underway
        /// cannot restart it.
        /// </summary>
        private void fsigncode_FormClosed(object sender,FormClosedEventArgs e)
        {
            closed = true;
            stop_timer_gengx();//停止问询定时器

            if (notsign != null)
            {
                notsign.Close();
            }
        }

        //启动定时更新程序
        public void start_timer_gengx()
        {
            // The first tick comes one period after start. A timer still running is stopped
            // first, and none starts once the window is closed.
            stop_timer_gengx();
            if (closed)
            {
                return;
            }
            // The due time and period are both config.gengxtimer; the state object passed is the
            // form itself.
            _timer_gengx = new System.Threading.Timer(new TimerCallback(gengx_signed_list), this, config.gengxtimer, config.gengxtimer);
        }

        //停止定时更新程序
        public void stop_timer_gengx()
        {
            if (_timer_gengx != null)
            {
                // Disposing the timer stops any further callbacks.
                _timer_gengx.Dispose();
            }
        }


        //画左侧板块的边框
        private void panel_course_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_course.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        //右侧签到数据统计的板块边框
        private void panel_signlist_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, panel_signdata.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }


        //二维码边框
        private void pictureBox_signimage_Paint(object sender, PaintEventArgs e)
        {
            PictureBox ssender = (PictureBox)sender;
           
            //将线段定义在Picturebox中
            using (Pen p1 = new Pen(Color.LightGray))
            {
                // The width and height are reduced by one because DrawRectangle covers one pixel
                // more than its size, which would push the right and bottom edges outside the
                // client area.
                e.Graphics.DrawRectangle(p1, 0, 0, ssender.ClientSize.Width - 1, ssender.ClientSize.Height - 1);
            }
        }
    }
}
