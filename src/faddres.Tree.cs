using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Newtonsoft.Json;
using static Helpers.Md5Helper;

namespace QuanoRix
{
    public partial class faddres : Form
    {
        /// <summary>
        /// Rebuilds the tree as chapter, section, knowledge point, with each level's files as leaf
        /// nodes.
        /// </summary>
        private void getcoursetree(int courseid)
        {
            // Course id 0 means none is chosen, so the current tree is left as it is.
            if (courseid == 0) { return; }
            this.treeView1.Nodes.Clear();
            WebClient MyWebClient = new WebClient();
            MyWebClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());///增加语言参数
            dynamic htmldata;
            try
            {
                byte[] pageData = MyWebClient.DownloadData(userobj.xdomain+"/huaketang/addres/tree?userid=" + userobj.userid + "&courseid=" + courseid + "&apikey=" + userobj.xapikey);
                string pageHtml = Encoding.UTF8.GetString(pageData);
                htmldata = JsonConvert.DeserializeObject(pageHtml);
            }
            catch (Exception ex)
            {
                // A failed request or an unreadable reply shows message 12 with the error and
                // leaves the tree empty.
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            finally
            {
                MyWebClient.Dispose();
            }
            if (htmldata.code == "success")
            {
                foreach (dynamic ss in htmldata.data)
                {
                    // Key prefixes keep a chapter, section, knowledge point and file that share
                    // the same id apart.
                    TreeNodeCollection mainpap = treeView1.Nodes.Add("chapter-" + ss.id.ToString(), ss.name.ToString()).Nodes;
                    // Chapter files are added before sections, so they appear above them.
                    foreach (dynamic sr in ss.resources)
                    {
                        // filesize is treated as kilobytes: 2048 becomes 2097152 bytes before
                        // formatting.
                        mainpap.Add("resour-" + sr.id.ToString(), sr.title.ToString() + "(" + sr.fileext.ToString().ToUpper() + "," + FormatFileSize((double)sr.filesize*1024) + ")");
                    }
                    TreeNodeCollection con;
                   
                    foreach (dynamic sr in ss.sections)
                    {
                        con = mainpap.Add("section-" + sr.id.ToString(), sr.name.ToString()).Nodes;
                        foreach (dynamic rs in sr.resources)
                        {
                            con.Add("resour-" + rs.id.ToString(), rs.title.ToString() + "(" + rs.fileext.ToString().ToUpper() + "," + FormatFileSize((double)rs.filesize * 1024) + ")");
                        }
                        foreach (dynamic hj in sr.knowledges)
                        {
                            TreeNodeCollection ft= con.Add( "knowled-"+ hj.id.ToString(), hj.name.ToString()).Nodes;
                            foreach (dynamic zl in hj.resources)
                            {
                                ft.Add("resour-" + zl.id.ToString(), zl.title.ToString() + "(" + zl.fileext.ToString().ToUpper() + "," + FormatFileSize((double)zl.filesize*1024) + ")");
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(12)+htmldata.msg.ToString());
            }
            return;
        }
    }
}
