/*
 * A search window that sends a keyword to a remote resource-search endpoint, lists the hits in a
 * grid and tracks which resource is selected. The constructor runs the first search, and the
 * search button reruns it with the trimmed textbox text. Each successful reply clears the grid and
 * the selection, refills the rows, and selects the first hit. Clicking a row replaces that
 * selection. A failed request or an error reply shows a message and leaves the grid as it was.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace QuanoRix
{
    public partial class fressearch : Form
    {
        private fwaiting waiting;

        private DataGridView dataGridView1;
        private Button button_search;
        private TextBox textBox_search;
        private Button button_preview;
        private Button button_save;
        private DataGridViewTextBoxColumn resid;
        private DataGridViewTextBoxColumn title;
        private DataGridViewTextBoxColumn fileexten;
        private DataGridViewTextBoxColumn filesize;
        private DataGridViewTextBoxColumn addtime;

        /// <summary>
        /// Search text read by getsearchlist; set before every search so the request uses it.
        /// </summary>
        public string keyword = "";

        /// <summary>
        /// Id of the selected resource, with 0 meaning none. It is written by getsearchlist and by
        /// the cell click handler.
        /// </summary>
        private int resourceid = 0;

        public string temppath = Path.GetTempPath();

        //文本类文件扩展名   
        private string allow_text_types = "'txt'";

        //图片类文件扩展名   
        private string allow_image_types = "'jpg','gif','png','jpeg','bmp','dwg'";

        //文档类扩展名   
        private string allow_docs_types = "'pdf','doc','docx','xls','xlsx','ppt','pptx'";

        //视频类扩展名   
        private string allow_video_types = "'wmv','rm','rmvb','mkv','mpg','mpeg','3gp','asf','mp4','flv','f4v','avi'";

        //音频类扩展名   
        private string allow_audio_types = "'mp3','wav','ogg','ape','acc'";

        //Flash动画扩展名   
        private string allow_flash_types = "'swf'";

        private System.ComponentModel.IContainer components = null;

        public fressearch(string keyword)
        {
            InitializeComponent();
            this.keyword = keyword;
            textBox_search.Text = keyword;
            getsearchlist();
        }

        public void getsearchlist()
        {
            //创建WebClient实例web
            WebClient myWebClient = new WebClient();
            // Sends the current language in a cookie whose name comes from config.
            myWebClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            //url路径
            dynamic json;
            // A failed download and a reply that does not parse are both reported here.
            try
            {
                // Only the keyword is URL-encoded; the user id and API key are appended as they
                // are.
                Byte[] pageData = myWebClient.DownloadData(userobj.xdomain + "/huaketang/ressearch/index?userid=" + userobj.userid + "&apikey=" + userobj.xapikey + "&keyword=" + Helpers.HttpHelper.UrlEncode(keyword));
                //使用UTF-8解析网页并且赋到一个string类型里去
                string pageText = System.Text.Encoding.UTF8.GetString(pageData);
                json = Newtonsoft.Json.JsonConvert.DeserializeObject(pageText);
            }
            catch (Exception objerr)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + objerr.Message);
                return;
            }
            finally
            {
                myWebClient.Dispose();
            }
            // Only a code of success changes the grid. Any other reply shows its msg and keeps the
            // previous rows and selection.
            if (json.code == "success")
            {
                int i = 0;
                dataGridView1.Rows.Clear();
                resourceid = 0;
                foreach (var mydata in json.data)
                {
                    int index = dataGridView1.Rows.Add();
                    dataGridView1.Rows[index].Cells["resid"].Value = mydata.id;
                    dataGridView1.Rows[index].Cells["title"].Value = mydata.title;
                    dataGridView1.Rows[index].Cells["fileexten"].Value = mydata.fileext;
                    // The reply's filesize is multiplied by 1024 before formatting, so a value of
                    // 2 is formatted as 2048.
                    dataGridView1.Rows[index].Cells["filesize"].Value = Helpers.Md5Helper.FormatFileSize(Convert.ToDouble(mydata.filesize) * 1024);
                    dataGridView1.Rows[index].Cells["addtime"].Value = mydata.addtime;
                    i++;
                    if (i == 1)
                    {
                        // The first hit becomes the chosen resource until a row is clicked; with
                        // no hits, none is chosen.
                        resourceid = Convert.ToInt32(mydata.id);
                    }
                }

                // This runs after every successful search, so after three searches one click runs
                // the handler three times; each run stores the same id.
                dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(12) + json.msg.ToString());
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives a RowIndex of -1 and changes nothing.
            if (e.RowIndex < 0)
                return;
            var resnoCell = dataGridView1.Rows[e.RowIndex].Cells["resid"];
            resourceid = Convert.ToInt32(resnoCell.Value);
        }

        private void button_search_Click(object sender, EventArgs e)
        {
            string keyword = textBox_search.Text.Trim();
            // Rejects empty text and text equal to message 11 by showing message 17, and no search
            // runs.
            if (keyword.Length == 0 || keyword == LanguageHelper.get_message(11))
            {
                MessageBox.Show(LanguageHelper.get_message(17));
            }
            else
            {
                // The field must be updated first because getsearchlist builds its request from
                // it, not from the textbox.
                this.keyword = keyword;
                getsearchlist();
            }
        }
    }
}
