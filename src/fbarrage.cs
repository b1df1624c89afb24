/*
 * Shows chat messages from a WebSocket room as text that scrolls across a full-screen, borderless,
 * topmost overlay whose white background is made transparent. Load sizes the form, fills a pool of
 * hidden labels, connects the socket and starts the timer. Each "say" message is marshalled to the
 * UI thread into change, which places the text in the next pool label at the right edge at a
 * random height. Each timer tick moves visible labels 10 px left and hides them once they have
 * gone far enough off the left side. Closing stops the timer and marks the close as deliberate so
 * the socket does not reconnect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WebSocketSharp;
using Newtonsoft.Json;
using Helpers;

namespace QuanoRix
{
    public partial class fbarrage : Form
    {
        public fwaiting waiting;
        public WebSocket wsocket_barrage;
        public bool ishandclose = false;
        public int last_randX = 0;
        public int last_randY = 0;
        /// <summary>
        /// Ring index into list for the next message; change wraps it back to 0 after the last
        /// slot.
        /// </summary>
        public int last_labelid = 0;
        /// <summary>
        /// last_rectangle, last_font and last_words are written by change and read by
        /// label_i_Paint.
        /// </summary>
        public Rectangle last_rectangle;
        public Font last_font;
        public string last_words = "";

        /// <summary>
        /// Pool of 200 reusable labels; once 200 messages arrive before earlier ones scroll off,
        /// the oldest slot's text is overwritten.
        /// </summary>
        public Label[] list = new Label[200];

        /// <summary>
        /// One instance serves every randPosY call, so repeated draws come from one sequence.
        /// </summary>
        private static readonly Random sharedRandom = new Random();

        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;

        /// <summary>
        /// Used with Invoke so socket-thread callbacks can update labels on the UI thread.
        /// </summary>
        private delegate void HandleInterfaceUpdateDelegate(string text);

        public fbarrage()
        {
            InitializeComponent();
            FormClosing += fbarrage_FormClosing;
        }

        private void fbarrage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // stoptimer also disposes the timer, so no tick can touch labels after closing begins.
            stoptimer();
            if (wsocket_barrage != null)
            {
                // Closed by hand: the close handler must not connect again.
                ishandclose = true;
                wsocket_barrage.Close();
                wsocket_barrage = null;
            }
        }

        private void fbarrage_Load(object sender, EventArgs e)
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//双缓冲
            label_1.Paint += label_1_Paint;
            label_2.Paint += label_2_Paint;
            // Example: a 1920x1040 working area on a 1920x1080 screen gives a location of
            // (1920-1925, 1080-1090) = (-5, -10).
            Screen s = Screen.PrimaryScreen;
            this.Width = s.WorkingArea.Width;
            this.Height = s.WorkingArea.Height;
            this.DesktopLocation = new Point(s.Bounds.Width-(this.Width+5), s.Bounds.Height - (this.Height + 50));
            // The back colour is white, so every white pixel of the form is drawn transparent and
            // only the text shows.
            this.TransparencyKey = this.BackColor;
            this.TopMost = true;

            // With the designer position (833, 83), label_1 moves to (833, 283) and label_2 to
            // (833, 483).
            Point origin = new Point(label_1.Location.X, label_1.Location.Y+200);
            label_1.Location = new Point(origin.X, origin.Y);
            label_2.Location = new Point(origin.X, origin.Y+200);

            //初始化标签，存入集合
            for (int i=0;i<list.Length;i++)
            {
                list[i] = new Label();
                list[i].Text = "";
                list[i].AutoSize = true;
                list[i].Font = new Font("微软雅黑", 20, FontStyle.Regular);
                list[i].ForeColor = Color.Black;
                // Pool labels start hidden and off-screen until change assigns them text.
                list[i].Location = new Point(-100,-100);
                list[i].Visible = false;
            }
            // Added after label_1 and label_2; the timer moves every visible Label on the form,
            // including those two.
            this.Controls.AddRange(list);

            // The handle must exist before start_barrage, because OnMessage passes it to Invoke.
            interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(change);
            start_barrage();
            timer_flying.Start();
        }

        public void start_barrage()
        {
            //创建websocket
            wsocket_barrage = new WebSocket("ws://" + userobj.socketip + ":" + userobj.socketport);
            // Captured by all the handlers below and reused for every outgoing message.
            string msg = "";

            wsocket_barrage.EmitOnPing = true;
            wsocket_barrage.OnOpen += (sender, e) => {
            };
            wsocket_barrage.OnMessage += (sender, e) =>
            {
                string strText = e.Data;
                dynamic jsonObj = JsonConvert.DeserializeObject(strText);
                if (jsonObj.type == "ping")
                {
                    msg = "{\"type\":\"pong\"}";
                    wsocket_barrage.Send(msg);
                }
                else if (jsonObj.type == "say")
                {
                    // Invoke blocks the socket thread until change has finished on the UI thread.
                    this.Invoke(interfaceUpdateHandle, jsonObj.content.ToString());
                }
            };
            wsocket_barrage.OnError += (sender, e) => {
            };
            wsocket_barrage.OnClose += (sender, e) =>
            {
                // A socket the closing form closed by hand is not connected again.
                if (ishandclose)
                {
                    return;
                }
                //意外连接断开，系统自动重新连接.
                wsocket_barrage.Connect();

                //连接上后马上发送登录请求
                msg = "{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"school_" +
                         userobj.schoolid + "_course_" + ketangobj.courseid + "\",\"client_logo\":" +
                         JsonConvert.ToString(userobj.logo) + "}";
                wsocket_barrage.Send(msg);
            };

            wsocket_barrage.Origin = config.mdomain;
            // Connect runs before the sends below, which need an open connection.
            wsocket_barrage.Connect();

            //请求登录
            msg = "{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"school_" +
                userobj.schoolid+"_course_"+ ketangobj.courseid + "\",\"client_logo\":" +
                JsonConvert.ToString(userobj.logo) + "}";
            wsocket_barrage.Send(msg);
            //线路检测
            msg = "{\"type\":\"pong\"}";
            wsocket_barrage.Send(msg);
        }

        private void label_1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            string text = label_1.Text;
            RectangleF rect = label_1.ClientRectangle;
            Font font = label_1.Font;
            StringFormat format = StringFormat.GenericTypographic;
            float dpi = g.DpiY;

            // Three passes over the same text outline: a 2 px offset translucent black shadow,
            // then a black outline, then a white fill over the label's own text.
            using (GraphicsPath path = GetStringPath(text, dpi, rect, font, format))
            {
                RectangleF rect1 = rect;
                rect1.Offset(2, 2);//阴影
                using (GraphicsPath path1 = GetStringPath(text, dpi, rect1, font, format))
                {
                    Brush brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0));
                    g.FillPath(brush, path1);//绘制阴影
                    brush.Dispose();
                }

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(Pens.Black, path);//绘制文本轮廓
                g.FillPath(Brushes.White, path);//绘制文本内部
            }
        }

        private void label_2_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            string text = label_2.Text;
            RectangleF rect = label_1.ClientRectangle;
            Font font = label_2.Font;
            StringFormat format = StringFormat.GenericTypographic;
            float dpi = g.DpiY;

            using (GraphicsPath path = GetStringPath(text, dpi, rect, font, format))
            {
                RectangleF rect1 = rect;
                rect1.Offset(2, 2);//阴影
                using (GraphicsPath path1 = GetStringPath(text, dpi, rect1, font, format))
                {
                    Brush brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0));
                    g.FillPath(brush, path1);//绘制阴影
                    brush.Dispose();
                }

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(Pens.Black, path);//绘制文本轮廓
                g.FillPath(Brushes.White, path);//绘制文本内部
            }
        }

        public GraphicsPath GetStringPath(string s, float dpi, RectangleF rect, Font font, StringFormat format)
        {
            GraphicsPath path = new GraphicsPath();
            // AddString takes an em size in pixels, so points are converted at the device DPI; for
            // example 20 pt at 96 DPI gives 96*20/72 ≈ 26.67 px. The caller owns and disposes the
            // returned path.
            float size = dpi * font.SizeInPoints / 72;
            path.AddString(s, font.FontFamily, (int)font.Style, size, rect, format);

            return path;
        }

        public void change(string words)
        {
            // X is the form width, so the text starts at the right edge and scrolls in from there.
            int randX = randPosX();
            int randY = randPosY();
            list[last_labelid].Text = words;
            list[last_labelid].Location = new Point(randX,randY);
            list[last_labelid].ForeColor = RandomHelper.GetRandomColor();
            list[last_labelid].Visible = true;
            list[last_labelid].BringToFront();
            // Example: with last_labelid 199, slot 199 is filled, the index becomes 200 and wraps
            // to 0.
            last_labelid++;
            if (last_labelid >= list.Length)
            {
                last_labelid = 0;
            }
            last_words = words;
            // Read after the index has advanced, so these come from the next slot, not the one
            // just filled.
            last_rectangle = list[last_labelid].ClientRectangle;
            last_font = list[last_labelid].Font;
        }

        private void label_i_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Draws from the last_* fields that change records rather than from the sender label.
            string text = last_words;
            RectangleF rect = last_rectangle;
            Font font = last_font;
            StringFormat format = StringFormat.GenericTypographic;
            float dpi = g.DpiY;

            using (GraphicsPath path = GetStringPath(text, dpi, rect, font, format))
            {
                RectangleF rect1 = rect;
                rect1.Offset(2, 2);//阴影
                using (GraphicsPath path1 = GetStringPath(text, dpi, rect1, font, format))
                {
                    Brush brush = new SolidBrush(Color.FromArgb(100, 0, 0, 0));
                    g.FillPath(brush, path1);//绘制阴影
                    brush.Dispose();
                }

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(Pens.Black, path);//绘制文本轮廓
                g.FillPath(Brushes.White, path);//绘制文本内部
            }
        }

        public int randPosX()
        {
            // Also stored in last_randX.
            int randx = this.Width;
            last_randX = randx;
            return randx;
        }

        public int randPosY()
        {
            // Draws from [10, Height-200) and retries recursively until the value is at least 62
            // px from the previous Y, so consecutive messages do not overlap; with a last Y of
            // 300, 340 is redrawn and 362 is kept.
            int randy = sharedRandom.Next(10, this.Height-200);
            if (randy == last_randY)
            {
                return randPosY();
            }
            if (randy > last_randY && randy-last_randY <62) {
                return randPosY();
            }
            if (randy < last_randY && last_randY - randy < 62)
            {
                return randPosY();
            }
            last_randY = randy;
            return randy;
        }

        public void timer_flying_Tick(object sender, EventArgs e)
        {
            // Each tick moves every visible label 10 px left; at the default 100 ms interval that
            // is about 100 px per second.
            foreach (Control control in this.Controls)
            {
                if (control is Label && control.Visible == true)
                {
                    Point loc = new Point(control.Location.X, control.Location.Y);
                    // Example: a label starting at X 1920 reaches -500 after 242 ticks and is
                    // hidden and reset on the next tick.
                    if (loc.X > -500)
                    {
                        control.Location = new Point(loc.X - 10, loc.Y);
                    }
                    else
                    {
                        control.Location = new Point(-100,-100);
                        control.Text = "";
                        control.Visible = false;
                    }
                }
            }
        }

        public void stoptimer() {
            timer_flying.Stop();
            // After Dispose the timer cannot be restarted; only the FormClosing handler calls
            // this.
            timer_flying.Dispose();
        }
    }
}
