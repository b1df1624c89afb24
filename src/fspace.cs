/*
 * Shows the materials of the current course and class in a grid: it fetches them as JSON over
 * HTTP, and hidden columns keep each item's fields beside the visible title, author, time and link
 * columns. A thread-pool timer calls back to the UI thread to reload the list. The cangengx flag
 * and stopping the timer during a fetch keep reloads from overlapping, and each handled failure
 * restarts the timer. Clicking a link cell copies that row into the static spaceobj, parses its
 * file list and opens a picture, video or generic viewer dialog. Closing the form stops the timer
 * and clears the update handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Net;
using WebSocketSharp;
using Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuanoRix
{
    public class fspace : Form
    {
        fwaiting waiting;
        /// <summary>
        /// Periodic reload timer; start_timer_gengx replaces it and stop_timer_gengx disposes it.
        /// </summary>
        public System.Threading.Timer _timer_gengx;
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn resourceid;
        private System.Windows.Forms.DataGridViewTextBoxColumn resourcetitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn authorname;
        private System.Windows.Forms.DataGridViewTextBoxColumn addtime;
        private System.Windows.Forms.DataGridViewLinkColumn caozuo;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeid;
        private System.Windows.Forms.DataGridViewTextBoxColumn linkurl;
        private System.Windows.Forms.DataGridViewTextBoxColumn filepath;
        private System.Windows.Forms.DataGridViewTextBoxColumn isconverted;
        private System.Windows.Forms.DataGridViewTextBoxColumn swfpath;
        private System.Windows.Forms.DataGridViewTextBoxColumn convert2ext;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalpage;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_json;
        /// <summary>
        /// False while getresourcelist is fetching; a call that finds it false returns at once.
        /// </summary>
        public bool cangengx = true;
        private System.ComponentModel.IContainer components = null;
        public fspace()
        {
            InitializeComponent();
            // Hooked here so closing the form stops the timer and detaches the refresh handler.
            this.FormClosed += new FormClosedEventHandler(fspace_FormClosed);
        }
        private void fspace_Load(object sender, EventArgs e)
        {
            // The first load needs both ids positive, but the timer below starts either way; later
            // ticks check ketangid instead.
            if(ketangobj.courseid > 0 && ketangobj.kclassid > 0)
            {
                getresourcelist();
            }
            interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(gengx_do);
            start_timer_gengx();
            dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
        }

        /// <summary>
        /// Expects a JSON object whose code is "success" and whose data is an array of items. The
        /// download is synchronous on the calling thread, which is the UI thread both from Load and
        /// through Invoke from the timer. The timer is stopped for the whole fetch so no tick
        /// queues another reload meanwhile.
        /// </summary>
        private void getresourcelist()
        {
            if(!cangengx) {
                return;
            }
            cangengx = false;
            stop_timer_gengx();

            //create web cilent
            var objClient = new WebClient();
            // Sends the user's language in a cookie whose name comes from config.
            objClient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            string strWebData = "";
            try
            {
                byte[] buffer = objClient.DownloadData(config.mdomain + "/index.php/pptspace/index?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&courseid=" + ketangobj.courseid + "&kclassid=" + ketangobj.kclassid + "&apikey=" + userobj.xapikey);
                strWebData = Encoding.UTF8.GetString(buffer);
            }
            catch (System.Exception)
            {
                cangengx = true;
                start_timer_gengx();
                return;
            }
            finally
            {
                objClient.Dispose();
            }
            dynamic jo;
            try {
                jo = JsonConvert.DeserializeObject(strWebData);
            } catch (System.Exception)
            {
                cangengx = true;
                start_timer_gengx();
                return;
            }
            if(!(jo.code == "success")) {
                cangengx = true;
                start_timer_gengx();
                return;
            }
            // Rows are cleared only after a successful response, so a failed download, bad JSON or
            // a non-success code leaves the previous list on screen.
            dataGridView1.Rows.Clear();
            foreach(var j in jo.data)
            {
                // Each data item becomes one row. id and typeid are stored as the raw JSON tokens;
                // the other fields are stored as strings for the click handler.
                var n = dataGridView1.Rows.Add();
                dataGridView1.Rows[n].Cells["resourceid"].Value = j.id;
                dataGridView1.Rows[n].Cells["resourcetitle"].Value = (j.content).ToString();
                dataGridView1.Rows[n].Cells["authorname"].Value = (j.authorname).ToString();
                dataGridView1.Rows[n].Cells["addtime"].Value = (j.addtime).ToString();
                dataGridView1.Rows[n].Cells["typeid"].Value = (j.typeid);
                dataGridView1.Rows[n].Cells["linkurl"].Value = (j.link).ToString();
                dataGridView1.Rows[n].Cells["filepath"].Value = (j.filepath).ToString();
                dataGridView1.Rows[n].Cells["caozuo"].Value = LanguageHelper.get_message(28);
                dataGridView1.Rows[n].Cells["convert2ext"].Value = (j.convert2ext).ToString();
                dataGridView1.Rows[n].Cells["isconverted"].Value = (j.isconverted).ToString();
                dataGridView1.Rows[n].Cells["totalpage"].Value = (j.totalpage).ToString();
                dataGridView1.Rows[n].Cells["swfpath"].Value = (j.swfpath).ToString();
                dataGridView1.Rows[n].Cells["file_json"].Value = (j.file_json).ToString();
                // An empty title is replaced by a localized fallback text so the row is not blank.
                if(dataGridView1.Rows[n].Cells["resourcetitle"].Value.ToString().Length == 0)
                {
                    dataGridView1.Rows[n].Cells["resourcetitle"].Value = LanguageHelper.get_message(154);
                }
            }
            cangengx = true;
            start_timer_gengx();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Only a click in caozuo, the link column, opens a material.
            if (dataGridView1.CurrentCell.ColumnIndex == caozuo.Index)
            {
                //打开资料
                spaceobj.resourceid = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["resourceid"].Value);
                // The row's hidden cells are copied into spaceobj, where the viewer dialog opened
                // below can find the selected material.
                spaceobj.resourcetitle = dataGridView1.Rows[e.RowIndex].Cells["resourcetitle"].Value.ToString();
                spaceobj.typeid = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["typeid"].Value);
                spaceobj.linkurl = dataGridView1.Rows[e.RowIndex].Cells["linkurl"].Value.ToString();
                spaceobj.addtime = dataGridView1.Rows[e.RowIndex].Cells["addtime"].Value.ToString();
                spaceobj.convert2ext = dataGridView1.Rows[e.RowIndex].Cells["convert2ext"].Value.ToString();
                spaceobj.isconverted = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["isconverted"].Value);
                spaceobj.totalpage = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["totalpage"].Value);
                spaceobj.swfpath = dataGridView1.Rows[e.RowIndex].Cells["swfpath"].Value.ToString();
                spaceobj.file_json = dataGridView1.Rows[e.RowIndex].Cells["file_json"].Value.ToString();
                if(spaceobj.resourcetitle.Length == 0)
                {
                    spaceobj.resourcetitle = LanguageHelper.get_message(154);
                }
                // Starts empty. If file_json is not a JSON array, a message is shown and no viewer
                // opens.
                JArray jarr = JArray.Parse("[]");
                try
                {
                    jarr = JArray.Parse(spaceobj.file_json);
                } catch(System.Exception ee)
                {
                    MessageBox.Show(LanguageHelper.get_message(155) + ", " + ee.Message);
                    return;
                }
                // Stays "others" unless some file's extension is in one of the configured lists;
                // the loop stops at the first file that matches.
                string viewer = "others";
                spaceobj.swfpatharr = jarr;
                // The page count becomes the number of files in file_json and replaces the value
                // from the totalpage column; for example, three entries give 3.
                spaceobj.totalpage = jarr.Count;
                foreach (JToken item in jarr)
                {
                    string fileext = item["fileext"].ToString();
                    fileext = fileext.ToLower();
                    // The extension is wrapped in single quotes before the search, so it matches
                    // only a whole quoted entry: "pn" does not match inside "'png'".
                    if(config.lookaspicture.IndexOf("'" + fileext + "'") >= 0)
                    {
                        viewer = "picture";
                        break;
                    } else if(config.lookasvideo.IndexOf("'" + fileext + "'") >= 0 || config.lookassound.IndexOf("'" + fileext + "'") >= 0)
                    {
                        // Sound files also go to the video viewer.
                        viewer = "video";
                        break;
                    }
                }
                if (viewer == "picture")
                {
                    fzspicture f2 = new fzspicture();
                    f2.ShowDialog();
                } else if (viewer == "video"){
                    // For video, spaceobj is overwritten with type 1, marked converted, and given
                    // the path and extension of the first file in the array, which may differ from
                    // the file that matched.
                    spaceobj.typeid = 1;
                    spaceobj.isconverted = 1;
                    spaceobj.filepath = spaceobj.swfpatharr[0]["filepath"].ToString();
                    spaceobj.swfpath = spaceobj.swfpatharr[0]["filepath"].ToString();
                    spaceobj.fileexten = spaceobj.swfpatharr[0]["fileext"].ToString();
                    fvideo f3 = new fvideo();
                    f3.ShowDialog();
                } else
                {
                    fzsothers f2 = new fzsothers();
                    f2.ShowDialog();
                }
            }
        }

        public void gengx_tick(object sender)
        {
            HandleInterfaceUpdateDelegate update = interfaceUpdateHandle;
            if (update != null)
            {
                // The timer callback runs on a thread-pool thread, so the grid refresh is
                // marshalled to the UI thread. The handler is null after the form closes, which
                // skips the Invoke; the form may also close between the check and the call.
                try { this.Invoke(update); } catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. It reloads while ketangid is positive; otherwise
        /// it stops the timer, and nothing here starts it again.
        /// </summary>
        public void gengx_do()
        {
            if(ketangobj.ketangid > 0) {
                getresourcelist();
            } else {
                stop_timer_gengx();
            }
        }

        private void fspace_FormClosed(object sender, FormClosedEventArgs e)
        {
            stop_timer_gengx();
            // With the handler null, any tick still queued skips the Invoke.
            interfaceUpdateHandle = null;
        }

        /// <summary>
        /// The callback receives this form as its state argument.
        /// </summary>
        public void start_timer_gengx()
        {
            // Each call replaces the running timer with a new one, first firing after
            // config.gengxtimer and then every config.gengxtimer.
            stop_timer_gengx();
            _timer_gengx = new System.Threading.Timer(new System.Threading.TimerCallback(gengx_tick), this, config.gengxtimer, config.gengxtimer);
        }

        public void stop_timer_gengx()
        {
            // Disposing stops further callbacks but leaves the field set, so a later start or stop
            // disposes the same timer again before replacing it.
            if (_timer_gengx != null)
            {
                _timer_gengx.Dispose();
            }
        }

        /// <summary>
        /// Releases the designer component container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only grid of thirteen columns. Only title, author, add time and the caozuo
        /// link column are visible; the hidden ones carry per-row data. Column headers and the
        /// window title come from LanguageHelper, and the Load handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new DataGridViewForWs();
            this.resourceid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resourcetitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authorname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.caozuo = new System.Windows.Forms.DataGridViewLinkColumn();
            this.typeid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.linkurl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isconverted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.swfpath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.convert2ext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalpage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_json = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.White;
            headerStyle.Font = new System.Drawing.Font("微软雅黑", 10F);
            headerStyle.ForeColor = System.Drawing.Color.Black;
            headerStyle.SelectionBackColor = System.Drawing.Color.FromArgb(214, 234, 248);
            headerStyle.SelectionForeColor = System.Drawing.Color.Black;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resourceid,
            this.resourcetitle,
            this.authorname,
            this.addtime,
            this.caozuo,
            this.typeid,
            this.linkurl,
            this.filepath,
            this.isconverted,
            this.swfpath,
            this.convert2ext,
            this.totalpage,
            this.file_json});
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(235, 239, 242);
            this.dataGridView1.Location = new System.Drawing.Point(14, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(214, 234, 248);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowTemplate.Height = 40;
            this.dataGridView1.Size = new System.Drawing.Size(1156, 731);
            this.dataGridView1.TabIndex = 8;
            // 
            // resourceid
            // 
            this.resourceid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.resourceid.HeaderText = LanguageHelper.get_message(156);
            this.resourceid.Name = "resourceid";
            this.resourceid.ReadOnly = true;
            this.resourceid.Visible = false;
            // 
            // resourcetitle
            // 
            this.resourcetitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resourcetitle.HeaderText = LanguageHelper.get_message(157);
            this.resourcetitle.MinimumWidth = 200;
            this.resourcetitle.Name = "resourcetitle";
            this.resourcetitle.ReadOnly = true;
            this.resourcetitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // authorname
            // 
            this.authorname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.authorname.HeaderText = LanguageHelper.get_message(158);
            this.authorname.MinimumWidth = 200;
            this.authorname.Name = "authorname";
            this.authorname.ReadOnly = true;
            this.authorname.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.authorname.Width = 200;
            // 
            // addtime
            // 
            this.addtime.HeaderText = LanguageHelper.get_message(31);
            this.addtime.MinimumWidth = 260;
            this.addtime.Name = "addtime";
            this.addtime.ReadOnly = true;
            this.addtime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.addtime.Width = 260;
            // 
            // caozuo
            // 
            this.caozuo.HeaderText = LanguageHelper.get_message(33);
            this.caozuo.MinimumWidth = 100;
            this.caozuo.Name = "caozuo";
            this.caozuo.ReadOnly = true;
            this.caozuo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // typeid
            // 
            this.typeid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.typeid.HeaderText = LanguageHelper.get_message(159);
            this.typeid.Name = "typeid";
            this.typeid.ReadOnly = true;
            this.typeid.Visible = false;
            // 
            // linkurl
            // 
            this.linkurl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.linkurl.HeaderText = LanguageHelper.get_message(160);
            this.linkurl.Name = "linkurl";
            this.linkurl.ReadOnly = true;
            this.linkurl.Visible = false;
            // 
            // filepath
            // 
            this.filepath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.filepath.HeaderText = LanguageHelper.get_message(161);
            this.filepath.Name = "filepath";
            this.filepath.ReadOnly = true;
            this.filepath.Visible = false;
            // 
            // isconverted
            // 
            this.isconverted.HeaderText = LanguageHelper.get_message(162);
            this.isconverted.Name = "isconverted";
            this.isconverted.ReadOnly = true;
            this.isconverted.Visible = false;
            // 
            // swfpath
            // 
            this.swfpath.HeaderText = LanguageHelper.get_message(163);
            this.swfpath.Name = "swfpath";
            this.swfpath.ReadOnly = true;
            this.swfpath.Visible = false;
            // 
            // convert2ext
            // 
            this.convert2ext.HeaderText = LanguageHelper.get_message(164);
            this.convert2ext.Name = "convert2ext";
            this.convert2ext.ReadOnly = true;
            this.convert2ext.Visible = false;
            // 
            // totalpage
            // 
            this.totalpage.HeaderText = LanguageHelper.get_message(165);
            this.totalpage.Name = "totalpage";
            this.totalpage.ReadOnly = true;
            this.totalpage.Visible = false;
            // 
            // file_json
            // 
            this.file_json.HeaderText = LanguageHelper.get_message(166);
            this.file_json.Name = "file_json";
            this.file_json.ReadOnly = true;
            this.file_json.Visible = false;
            // 
            // fspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fspace";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = LanguageHelper.get_message(139);
            this.Load += new System.EventHandler(this.fspace_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A parameterless delegate, so that gengx_do can be passed to Control.Invoke.
        /// </summary>
        private delegate void HandleInterfaceUpdateDelegate();
    }
}
