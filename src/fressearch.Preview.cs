/*
 * Handles the preview button on the search form. It fetches one resource's details from the server
 * as JSON and copies them into the shared spaceobj. It then opens a modal viewer chosen by the
 * file's extension. spaceobj is fully filled before any viewer is opened.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Newtonsoft.Json;
namespace QuanoRix
{
    public partial class fressearch : Form
    {
        private void button_preview_Click(object sender, EventArgs e)
        {

            // A resourceid of 0 means nothing is selected, so a message is shown and no request is
            // made.
            if (resourceid == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(13));
                return;
            }
            WebClient wc = new WebClient();
            // Sends the current UI language as a cookie named by config.langcookie_pc with the
            // request.
            wc.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            dynamic json;
            try
            {
                // The download blocks the UI thread. Any network or JSON parse error goes to the
                // catch, which shows message 12 followed by the exception text.
                byte[] getByte = wc.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid="+resourceid+"&apikey=" + userobj.xapikey);
                string spaceinfo = System.Text.Encoding.UTF8.GetString(getByte);
                json = JsonConvert.DeserializeObject(spaceinfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            finally
            {
                // Runs on both the success and failure paths, so the client is disposed even after
                // an early return.
                wc.Dispose();
            }
            // Any code other than "success" shows message 12 followed by the server's msg.
            if (json.code == "success")
            {
                
                spaceobj.resourceid = Convert.ToInt32(json.data.id);
                spaceobj.resourcetitle = json.data.title.ToString();
                // typeid is fixed at -1 here rather than taken from the response.
                spaceobj.typeid = -1;
                spaceobj.typename = LanguageHelper.get_message(16);
                spaceobj.filepath = json.data.filepath.ToString();
                spaceobj.filesize = json.data.filesize.ToString();
                spaceobj.fileexten = json.data.fileext.ToString();
                spaceobj.convert2ext = json.data.convert2ext.ToString();
                spaceobj.isconverted = Convert.ToInt32(json.data.isconverted);
                spaceobj.totalpage = Convert.ToInt32(json.data.totalpage);
                spaceobj.swfpath = json.data.swfpath.ToString();
                // Extensions are matched as quoted tokens, so "pg" is looked up as 'pg' and does
                // not match inside 'jpg'. The first matching list wins, in the order picture,
                // sound or video, office, flash.
                if (config.lookaspicture.IndexOf("'" + json.data.fileext.ToString() + "'") >= 0)
                {
                    fpicture picture = new fpicture();
                    picture.ShowDialog();
                }
                else if (config.lookassound.IndexOf("'" + json.data.fileext.ToString() + "'") >= 0 || config.lookasvideo.IndexOf("'" + json.data.fileext.ToString() + "'") >= 0)
                {
                    fvideo video = new fvideo();
                    video.ShowDialog();
                }
                else if (config.lookasoffice.IndexOf("'" + json.data.fileext.ToString() + "'") >= 0)
                {
                    foffice office = new foffice();
                    office.ShowDialog();
                }
                else if (config.lookasflash.IndexOf("'" + json.data.fileext.ToString() + "'") >= 0)
                {
                    fflash flash = new fflash();
                    flash.ShowDialog();
                }
                else
                {
                    // Extensions found in none of the lists fall back to fothers.
                    fothers other = new fothers();
                    other.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show(LanguageHelper.get_message(12) + json.msg.ToString());
            }
        }
    }
}
