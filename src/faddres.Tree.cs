/*
 * Loads the outline of one course from the server as JSON and rebuilds treeView1 from it. The
 * request carries a language cookie plus the user id, course id and API key taken from userobj.
 * Chapters form the top level; each holds its own resources and then its sections, and each
 * section holds resources and then knowledge points with their resources.
 */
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
        private void getcoursetree(int courseid)
        {
            // A zero course id returns before the tree is cleared, so whatever tree was shown
            // stays.
            if (courseid == 0) { return; }
            this.treeView1.Nodes.Clear();
            WebClient MyWebClient = new WebClient();
            MyWebClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());///增加语言参数
            dynamic jsonobj;
            try
            {
                byte[] pageData = MyWebClient.DownloadData(userobj.xdomain+"/huaketang/addres/tree?userid=" + userobj.userid + "&courseid=" + courseid + "&apikey=" + userobj.xapikey);
                string pageText = Encoding.UTF8.GetString(pageData);
                jsonobj = JsonConvert.DeserializeObject(pageText);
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
                // Runs on both success and the early return from the catch, so the client is
                // always released.
                MyWebClient.Dispose();
            }
            // Any code other than "success" leaves the tree cleared and shows message 12 followed
            // by the server's msg text.
            if (jsonobj.code == "success")
            {
                foreach (dynamic chapter in jsonobj.data)
                {
                    // Each node key joins a type prefix with the server id, and its text is the
                    // name.
                    TreeNodeCollection chapternodes = treeView1.Nodes.Add("chapter-" + chapter.id.ToString(), chapter.name.ToString()).Nodes;
                    foreach (dynamic resource in chapter.resources)
                    {
                        // The size is multiplied by 1024 before formatting, so a filesize of 2048
                        // is passed as 2097152; the label reads like "title(PDF,size)".
                        chapternodes.Add("resour-" + resource.id.ToString(), resource.title.ToString() + "(" + resource.fileext.ToString().ToUpper() + "," + FormatFileSize((double)resource.filesize*1024) + ")");
                    }
                    TreeNodeCollection sectionnodes;
                   
                    // Sections are added after the chapter's own resources, so those resources are
                    // listed first.
                    foreach (dynamic section in chapter.sections)
                    {
                        sectionnodes = chapternodes.Add("section-" + section.id.ToString(), section.name.ToString()).Nodes;
                        foreach (dynamic resource in section.resources)
                        {
                            sectionnodes.Add("resour-" + resource.id.ToString(), resource.title.ToString() + "(" + resource.fileext.ToString().ToUpper() + "," + FormatFileSize((double)resource.filesize * 1024) + ")");
                        }
                        // Knowledge points follow the section's resources under the same section
                        // node.
                        foreach (dynamic knowledge in section.knowledges)
                        {
                            TreeNodeCollection knowledgenodes= sectionnodes.Add( "knowled-"+ knowledge.id.ToString(), knowledge.name.ToString()).Nodes;
                            foreach (dynamic resource in knowledge.resources)
                            {
                                knowledgenodes.Add("resour-" + resource.id.ToString(), resource.title.ToString() + "(" + resource.fileext.ToString().ToUpper() + "," + FormatFileSize((double)resource.filesize*1024) + ")");
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(12)+jsonobj.msg.ToString());
            }
            return;
        }
    }
}
