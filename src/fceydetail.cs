/*
 * Shows live statistics for one question in a Windows Forms dialog: submitted and not-yet counts,
 * right and wrong ratios as two pie charts, and per-option choice counts beside the option texts.
 * On load it fetches once, then starts a System.Threading.Timer whose gengx_tick runs on a pool
 * thread and hands gengx_do to the UI thread through Invoke, which fetches again. The cangengx
 * flag, and stopping the timer for the length of a fetch, keep refreshes from overlapping. Each
 * path past that guard sets the flag back and restarts the timer, so a failed fetch is retried on
 * the next tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel; 
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Text;
using System.Drawing.Drawing2D; 

namespace QuanoRix {
    public class fceydetail : Form
    {
        private delegate void HandleInterfaceUpdateDelegate();

        /// <summary>
        /// Holds gengx_do once the form has loaded. It is null before that and after close, and
        /// gengx_tick checks for that.
        /// </summary>
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;
        /// <summary>
        /// Sent to the server as questid.
        /// </summary>
        public int curquestionid = 0;
        public System.Threading.Timer _timer_gengx; 
        /// <summary>
        /// False while a fetch is running, so a second call returns at once without touching the
        /// timer.
        /// </summary>
        public bool cangengx = true; 

        private System.Windows.Forms.DataVisualization.Charting.Chart chart_right;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_tijiao;
        private Label label_ratio_wrong;
        private Label label_ratio_right;
        private Label label_tijiao_notyet;
        private Label label_tijiao_done;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart_options;
        private TextBox textBox_options;
        private TextBox textBox_title;
        private IContainer components = null;

        public fceydetail(int questid) { 
            InitializeComponent(); 
            curquestionid = questid;
            this.FormClosed += new FormClosedEventHandler(fceydetail_FormClosed);
        }
  
        private void fceydetail_Load(object sender, EventArgs e)
        {
            // The first fetch runs synchronously, before the delegate exists and before any timer
            // starts.
            getquestratioright();
            interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(gengx_do);
            start_timer_gengx(); 
        } 
 
        private void getquestratioright()
        { 
            if (!cangengx) { return; }
            cangengx = false;
            // No tick is queued while the blocking download runs; the timer is recreated once the
            // reply is handled.
            stop_timer_gengx();
            //远程获取题目统计
            WebClient webclient = new WebClient();
            // Sends the current language as a cookie whose name comes from config.
            webclient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            string responseString = "";
            // A GET request carrying the school, user, course, question and class ids and the api
            // key.
            string posturl = config.mdomain + "/index.php/pptceyan/detail?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&questid=" + curquestionid + "&banjiid=" + ketangobj.kclassid + "&apikey=" + userobj.xapikey; 
            try {
                // DownloadData blocks, and this method runs on the UI thread, so the window does
                // not respond until the reply arrives or fails.
                byte[] resultBytes = webclient.DownloadData(posturl);
                responseString = Encoding.UTF8.GetString(resultBytes);
            }
            catch (Exception ex) { 
                // On a network failure the guard is reopened and the timer restarted so the next
                // tick retries.
                cangengx = true;
                start_timer_gengx(); 
                return;
            } finally {
                if (webclient != null) {
                    webclient.Dispose();
                }
            }
            //解析json 
            dynamic resobj;
            try {
                resobj = Newtonsoft.Json.JsonConvert.DeserializeObject(responseString);
                // A missing or non-"success" code is treated as a failure and retried on the next
                // tick; an empty reply or a payload lacking a field read below takes the catch and
                // is retried the same way.
                if (resobj.code != "success") {
                    cangengx = true;
                    start_timer_gengx();
                    return; 
                }else{
                    dynamic question = resobj.question;
                    textBox_title.Text = LanguageHelper.get_message(55) + ": " + question.title;
                    label_tijiao_done.Text = LanguageHelper.get_message(67) + ": " + question.tijiao_done;
                    label_tijiao_notyet.Text = LanguageHelper.get_message(68) + ": " + question.tijiao_notyet;
                    // ratio_right is read as a fraction. For example 0.83333 becomes 83.333,
                    // rounded to 83.33, shown as "83.33%".
                    label_ratio_right.Text = LanguageHelper.get_message(56) + ": " + Math.Round(Convert.ToDouble(question.ratio_right) * 100, 2) + "%";
                    label_ratio_wrong.Text = LanguageHelper.get_message(57) + ": " + Math.Round(Convert.ToDouble(question.ratio_wrong) * 100, 2) + "%";
                    List<string> xdata = new List<string>() { LanguageHelper.get_message(69), LanguageHelper.get_message(70) };
                    List<int> ydata = new List<int>();
                    ydata.Add(Convert.ToInt32(question.tijiao_done));
                    ydata.Add(Convert.ToInt32(question.tijiao_notyet));
                    // A pie chart with two slices, done and not yet, labelled by messages 69 and
                    // 70.
                    chart_tijiao.Series[0].Points.DataBindXY(xdata, ydata);
                    List<string> xdata2 = new List<string>() { LanguageHelper.get_message(56), LanguageHelper.get_message(57) };
                    List<double> ydata2 = new List<double>();
                    ydata2.Add(Math.Round(Convert.ToDouble(question.ratio_right) * 100, 2));
                    ydata2.Add(Math.Round(Convert.ToDouble(question.ratio_wrong) * 100, 2));
                    chart_right.Series[0].Points.DataBindXY(xdata2, ydata2);
                    List<string> xdata3 = new List<string>();
                    List<int> ydata3 = new List<int>();
                    textBox_options.Text = "";
                    // Each row gives one option with its code, choose count and content. Code A
                    // chosen 12 times becomes the chart label "A (12" followed by message 71 and
                    // ") ", and the text line "A. " plus the content.
                    foreach (var row in resobj.data) { 
                        xdata3.Add(row.code.ToString() + " (" + row.choose.ToString() + LanguageHelper.get_message(71) + ") ");
                        ydata3.Add(Convert.ToInt32(row.choose));
                        textBox_options.AppendText(row.code.ToString() + ". " + row.content.ToString() + "\r\n");
                    } 
                    // Only runs when at least one option was appended. It drops the last line break,
                    // both its characters.
                    if (textBox_options.Text.Length > 0) {
                        textBox_options.Text = textBox_options.Text.Substring(0, textBox_options.Text.Length - 2);
                    }
                    // With no rows the chart is bound to empty lists and the text box stays empty.
                    chart_options.Series[0].Points.DataBindXY(xdata3, ydata3);
                    cangengx = true;
                    start_timer_gengx(); 
                }
            } catch (Exception ex) {
                cangengx = true;
                start_timer_gengx();
                return;
            }
        }
          
        /// <summary>
        /// Called on a thread-pool thread. The field is copied to a local so that a close clearing
        /// it after the null check cannot turn the call into a null delegate.
        /// </summary>
        public void gengx_tick(object sender) {
            HandleInterfaceUpdateDelegate update = interfaceUpdateHandle;
            if (update != null) {
                // The form may close between the check and the call.
                try { this.Invoke(update); } catch (InvalidOperationException) { }
            }
        }

        public void gengx_do() {
            getquestratioright(); 
        }

        /// <summary>
        /// Later ticks that are already queued find the delegate null and do nothing.
        /// </summary>
        private void fceydetail_FormClosed(object sender, FormClosedEventArgs e) {
            this.stop_timer_gengx();
            interfaceUpdateHandle = null;
        }

        public void start_timer_gengx() {
            // First tick comes after config.gengxtimer ms, then repeats at that period. A timer
            // already running is stopped first, so only one ever ticks.
            stop_timer_gengx();
            _timer_gengx = new System.Threading.Timer(gengx_tick, this, config.gengxtimer, config.gengxtimer);
        }

        public void stop_timer_gengx() {
            if (_timer_gengx != null) { _timer_gengx.Dispose(); } 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title box at the top, the four labels, two pie charts side by side, the
        /// options text box and a full-width options chart. No chart type is set on that chart, so
        /// it draws in the chart's default type. The Load handler that starts the fetching is also
        /// hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chart_right = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_tijiao = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label_ratio_wrong = new Label();
            this.label_ratio_right = new Label();
            this.label_tijiao_notyet = new Label();
            this.label_tijiao_done = new Label();
            this.chart_options = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBox_options = new TextBox();
            this.textBox_title = new TextBox();
            ((ISupportInitialize)(this.chart_right)).BeginInit();
            ((ISupportInitialize)(this.chart_tijiao)).BeginInit();
            ((ISupportInitialize)(this.chart_options)).BeginInit();
            this.SuspendLayout();
            // chart_right
            chartArea1.Name = "ChartArea1";
            this.chart_right.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart_right.Legends.Add(legend1);
            this.chart_right.Location = new Point(620, 113);
            this.chart_right.Name = "chart_right";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.LabelForeColor = Color.White;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart_right.Series.Add(series1);
            this.chart_right.Size = new Size(550, 240);
            this.chart_right.TabIndex = 15;
            this.chart_right.Text = LanguageHelper.get_message(72);
            // chart_tijiao
            chartArea2.Name = "ChartArea1";
            this.chart_tijiao.ChartAreas.Add(chartArea2);
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart_tijiao.Legends.Add(legend2);
            this.chart_tijiao.Location = new Point(16, 113);
            this.chart_tijiao.Name = "chart_tijiao";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series2.LabelForeColor = Color.White;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chart_tijiao.Series.Add(series2);
            this.chart_tijiao.Size = new Size(550, 240);
            this.chart_tijiao.TabIndex = 14;
            this.chart_tijiao.Text = LanguageHelper.get_message(73);
            // label_ratio_wrong
            this.label_ratio_wrong.AutoSize = true;
            this.label_ratio_wrong.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_wrong.ForeColor = Color.Black;
            this.label_ratio_wrong.Location = new Point(786, 78);
            this.label_ratio_wrong.Name = "label_ratio_wrong";
            this.label_ratio_wrong.Size = new Size(92, 27);
            this.label_ratio_wrong.TabIndex = 13;
            this.label_ratio_wrong.Text = LanguageHelper.get_message(57) + ": ";
            // label_ratio_right
            this.label_ratio_right.AutoSize = true;
            this.label_ratio_right.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_ratio_right.ForeColor = Color.Black;
            this.label_ratio_right.Location = new Point(615, 78);
            this.label_ratio_right.Name = "label_ratio_right";
            this.label_ratio_right.Size = new Size(92, 27);
            this.label_ratio_right.TabIndex = 12;
            this.label_ratio_right.Text = LanguageHelper.get_message(56) + ": ";
            // label_tijiao_notyet
            this.label_tijiao_notyet.AutoSize = true;
            this.label_tijiao_notyet.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_tijiao_notyet.ForeColor = Color.Black;
            this.label_tijiao_notyet.Location = new Point(172, 78);
            this.label_tijiao_notyet.Name = "label_tijiao_notyet";
            this.label_tijiao_notyet.Size = new Size(132, 27);
            this.label_tijiao_notyet.TabIndex = 11;
            this.label_tijiao_notyet.Text = LanguageHelper.get_message(68) + ": ";
            // label_tijiao_done
            this.label_tijiao_done.AutoSize = true;
            this.label_tijiao_done.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_tijiao_done.ForeColor = Color.Black;
            this.label_tijiao_done.Location = new Point(12, 78);
            this.label_tijiao_done.Name = "label_tijiao_done";
            this.label_tijiao_done.Size = new Size(132, 27);
            this.label_tijiao_done.TabIndex = 10;
            this.label_tijiao_done.Text = LanguageHelper.get_message(67) + ": ";
            // chart_options
            chartArea3.Name = "ChartArea1";
            this.chart_options.ChartAreas.Add(chartArea3);
            legend3.Enabled = false;
            legend3.Name = "Legend1";
            this.chart_options.Legends.Add(legend3);
            this.chart_options.Location = new Point(16, 495);
            this.chart_options.Name = "chart_options";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chart_options.Series.Add(series3);
            this.chart_options.Size = new Size(1154, 240);
            this.chart_options.TabIndex = 16;
            this.chart_options.Text = LanguageHelper.get_message(74);
            // textBox_options
            this.textBox_options.BackColor = Color.White;
            this.textBox_options.BorderStyle = BorderStyle.None;
            this.textBox_options.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBox_options.ForeColor = Color.Black;
            this.textBox_options.Location = new Point(16, 364);
            this.textBox_options.Multiline = true;
            this.textBox_options.Name = "textBox_options";
            this.textBox_options.ScrollBars = ScrollBars.Vertical;
            this.textBox_options.Size = new Size(1154, 120);
            this.textBox_options.TabIndex = 17;
            // textBox_title
            this.textBox_title.BackColor = Color.White;
            this.textBox_title.BorderStyle = BorderStyle.None;
            this.textBox_title.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBox_title.ForeColor = Color.Black;
            this.textBox_title.Location = new Point(16, 13);
            this.textBox_title.Multiline = true;
            this.textBox_title.Name = "textBox_title";
            this.textBox_title.ScrollBars = ScrollBars.Vertical;
            this.textBox_title.Size = new Size(1154, 60);
            this.textBox_title.TabIndex = 18;
            this.textBox_title.Text = LanguageHelper.get_message(55) + ": ";
            // fceydetail
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1182, 755);
            this.Controls.Add(this.textBox_title);
            this.Controls.Add(this.textBox_options);
            this.Controls.Add(this.chart_options);
            this.Controls.Add(this.chart_right);
            this.Controls.Add(this.chart_tijiao);
            this.Controls.Add(this.label_ratio_wrong);
            this.Controls.Add(this.label_ratio_right);
            this.Controls.Add(this.label_tijiao_notyet);
            this.Controls.Add(this.label_tijiao_done);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fceydetail";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(58);
            this.Load += new EventHandler(this.fceydetail_Load);
            ((ISupportInitialize)(this.chart_right)).EndInit();
            ((ISupportInitialize)(this.chart_tijiao)).EndInit();
            ((ISupportInitialize)(this.chart_options)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
