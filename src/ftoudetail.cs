/*
 * Shows the detail of one question and keeps it refreshed. The question id comes in through the
 * constructor. getquestratioright downloads the question as JSON and fills the title box, the
 * reply count, the option list and the chart. A System.Threading.Timer calls gengx_tick on a pool
 * thread, which uses Invoke to run gengx_do on the UI thread, which fetches again. Each fetch
 * stops the timer first and restarts it on every exit, and closing the form stops the timer and
 * clears the delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuanoRix
{
    public partial class ftoudetail : Form
    {
        //当前问题id
        public int curquestionid = 0;
        //定时器
        public System.Threading.Timer _timer_gengx;
        //是否可以重新获取
        public bool cangengx = true;

        public ftoudetail(int questid)
        {
            InitializeComponent();
            curquestionid = questid;
            voteddata_touming();
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ftoudetail_FormClosed);
        }

        private void ftoudetail_Load(object sender, EventArgs e)
        {
            getquestratioright();
            interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(gengx_do);
            start_timer_gengx();
        }

        //投票区域透明
        private void voteddata_touming()
        {
            // Making the picture box the parent lets the labels' transparent backgrounds show its
            // image, and Left/Top become offsets inside the 90x90 picture box instead of the
            // panel.
            label_voted_numb.Parent = pictureBox_voted;
            label_voted_numb.Left = 16;
            label_voted_numb.Top = 16;
            label_voted_tips.Parent = pictureBox_voted;
            label_voted_tips.Left = 15;
            label_voted_tips.Top = 47;
        }

        //获取最新详细
        private void getquestratioright()
        {
            // The flag is cleared for the whole fetch, so a call made before the previous one
            // finishes returns at once.
            if (!cangengx)
            {
                return;
            }
            cangengx = false;

            // Stopping the timer keeps ticks from queuing up behind a slow download; every path
            // below restarts it.
            stop_timer_gengx();

            WebClient wc = new WebClient();
            // Sends the current language as a cookie, whose name comes from config.
            wc.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            string responseString = "";//定义string对象用于获得返回信息
            // The user, school and api key come from the shared userobj, and the course comes from
            // ketangobj.
            string posturl = config.mdomain + "/index.php/ppttoupiao/detail?schoolid=" + userobj.schoolid
                + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&questid=" + curquestionid + "&apikey=" + userobj.xapikey;
            try
            {
                //下载数据到客户端
                Byte[] buffer = wc.DownloadData(posturl);
                responseString = Encoding.UTF8.GetString(buffer);
            }
            catch (Exception)
            {
                cangengx = true;
                start_timer_gengx();
                return;
            }
            finally
            {
                wc.Dispose();
            }

            dynamic resobj;
            try
            {
                resobj = Newtonsoft.Json.JsonConvert.DeserializeObject(responseString);

                // On failure the old display stays and the next tick retries; an empty reply or one
                // lacking a field read below takes the catch and is retried the same way.
                if (resobj.code != "success")//获取失败
                {
                    cangengx = true;
                    start_timer_gengx();
                }
                else
                {
                    dynamic question = resobj.question;
                    textBox_title.Text = question.title;
                    label_voted_numb.Text = question.replynum;

                    List<string> xdata = new List<string>();
                    List<int> ydata = new List<int>();

                    textBox_options.Text = "";
                    foreach (var item in resobj.data)
                    {
                        // For example, code "A" with choose 3 gives the label "A (3" followed by
                        // message 71 and then ") ".
                        xdata.Add(item.code.ToString() + " (" + item.choose.ToString() + LanguageHelper.get_message(71) + ") ");
                        // If choose is not numeric, Convert.ToInt32 throws, and the catch below
                        // schedules a retry.
                        ydata.Add(Convert.ToInt32(item.choose));
                        textBox_options.AppendText(item.code.ToString() + ". " + item.content.ToString() + "\r\n");
                    }
                    // Cuts the trailing "\r\n" left by the last AppendText. When data has no items
                    // the text is empty, so Substring throws and the catch retries.
                    textBox_options.Text = textBox_options.Text.Substring(0, textBox_options.Text.Length - 2);

                    // Replaces all points on each refresh, pairing labels and counts by index.
                    chart_options.Series[0].Points.DataBindXY(xdata, ydata);

                    cangengx = true;
                    start_timer_gengx();
                }
            }
            catch (Exception)
            {
                cangengx = true;
                start_timer_gengx();
                return;
            }
        }

        private void panel_detail_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, panel_detail.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        private void panel_person_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, panel_person.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        private void panel_chart_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, panel_chart.ClientRectangle, Color.LightGray, ButtonBorderStyle.Solid);
        }

        //注册更新签到数量
        //声明一个委托
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;
        private delegate void HandleInterfaceUpdateDelegate();
        /// <summary>
        /// Runs on a pool thread, and Invoke blocks until the UI thread has run the update. The
        /// local copy means that clearing the field on close cannot null it after the check.
        /// </summary>
        public void gengx_tick(object sender)
        {
            HandleInterfaceUpdateDelegate update = interfaceUpdateHandle;
            if (update != null)
            {
                //使用委托更新界面上状态数据
                // The form may close between the check and the call.
                try { this.Invoke(update); } catch (InvalidOperationException) { }
            }
        }

        public void gengx_do()
        {
            getquestratioright();
        }

        /// <summary>
        /// With the delegate null, a tick already in flight does nothing.
        /// </summary>
        private void ftoudetail_FormClosed(object sender, FormClosedEventArgs e)
        {
            stop_timer_gengx();
            interfaceUpdateHandle = null;
        }

        //开启定时器
        public void start_timer_gengx()
        {
            // The same interval serves as the first delay and the period, and each fetch replaces
            // this timer with a new one; the one running is stopped first.
            stop_timer_gengx();
            // Passes the form as the callback state, and gengx_tick ignores it.
            _timer_gengx = new System.Threading.Timer(gengx_tick, this, config.gengxtimer, config.gengxtimer);
        }

        //关闭定时器
        public void stop_timer_gengx()
        {
            // Dispose leaves the field set, so a later call disposes the same timer again, which
            // has no further effect.
            if (_timer_gengx != null)
            {
                _timer_gengx.Dispose();
            }
        }
    }
}
