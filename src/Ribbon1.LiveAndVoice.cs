/*
 * Ribbon handlers for the live-stream and voice features. The live button checks that the user is
 * online, that a course and class are set, and that the server reports no stream already running.
 * It then starts the bundled OBS Studio with an RTMP address and a stream key built from the
 * school, course and class ids, and posts the matching playback address to the server. The voice
 * buttons open a panel held in the shared voice field and later stop and close it.
 */
using System;
using System.Text;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using Helpers;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Media;
using NAudio.Wave;

using ApplicationClass = Microsoft.Office.Interop.PowerPoint.Application;
namespace QuanoRix
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public void close_other_forms()
        {
            // OpenForms is copied first because closing a form removes it from that collection,
            // and changing the live collection during the loop would throw.
            foreach (Form obj in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms))
            {
                obj.Close();
                obj.Dispose();
            }
            // Pending window messages are processed so the closed forms are torn down before the
            // caller continues.
            System.Windows.Forms.Application.DoEvents();
        }

        private void button_guanzhu_Click(object sender, RibbonControlEventArgs e)
        {
            fguanzhu nextf = new fguanzhu();
            nextf.ShowDialog();
        }

        private void button_zhibo_Click(object sender, RibbonControlEventArgs e)
        {
            if (!check_isonline())
            {
                return;
            }

            // A zero id means no lesson has been prepared, so there is nothing to stream to.
            if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }

            // This is a blocking server call. Only the JSON parsing inside it is guarded, so a
            // failed download throws out of this handler.
            if (check_old_zhibo())
            {
                MessageBox.Show(LanguageHelper.get_message(224));
                return;
            }


            Process obsprocess = new Process();
            obsprocess.StartInfo.WorkingDirectory = installfolder + @"\obs-studio\bin\64bit\";
            obsprocess.StartInfo.FileName = installfolder + @"\obs-studio\bin\64bit\obs64.exe";
            // The key joins the ids, e.g. school 3, course 12, class 5 gives "s3c12b5".
            // send_zhibo_data builds the same key into the playback address.
            obsprocess.StartInfo.Arguments = " --ppturl \"" + config.rtmpurl + "\" --pptkey s" + userobj.schoolid + "c" + ketangobj.courseid + "b" + ketangobj.kclassid;
            obsprocess.StartInfo.RedirectStandardOutput = true;
            obsprocess.StartInfo.UseShellExecute = false;
            //启动的窗口是否独立显示
            obsprocess.StartInfo.CreateNoWindow = false;
            obsprocess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            obsprocess.Start();
            // The redirected output is read and dropped, so a full pipe never blocks the tool.
            obsprocess.BeginOutputReadLine();

            // The playback address is posted right after OBS starts, without waiting for the
            // stream to go live.
            send_zhibo_data();
        }

        public void check_obs_studio()
        {
            // This returns early once a path is stored. A cancelled dialog leaves obsexe empty, so
            // the next call asks again.
            if (config.obsexe != "")
            {
                return;
            }
            var f = new OpenFileDialog();
            f.Multiselect = false;
            f.Title = "请选择直播工具OBS Studio的路径";
            f.Filter = "OBSStudio|*.exe";
            if (f.ShowDialog() == DialogResult.OK)
            {
                config.obsexe = f.FileName;
            }
        }

        public void send_zhibo_data()
        {
            // With the key above, the url ends in "/s3c12b5-L1.m3u8" under config.zhibourl.
            string post_data = "userid=" + userobj.userid  + "&courseid=" + ketangobj.courseid + "&classid=" +
                               ketangobj.kclassid + "&url=" + config.zhibourl + "/s" + userobj.schoolid + "c" +
                               ketangobj.courseid + "b" + ketangobj.kclassid + "-L1.m3u8";
            // The interface language travels as a cookie, and the server's reply is not read.
            HttpHelper.HttpPost(userobj.xdomain + "/apiv3/zhibonew/add", post_data,config.langcookie_pc + "=" + LanguageHelper.get_language() );
        
        }

        public bool check_old_zhibo()
        {

            WebClient MyWebClient = new WebClient();
            MyWebClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            Byte[] buff = MyWebClient.DownloadData(userobj.xdomain + "/apiv3/zhibocx/status?schoolid=" + userobj.schoolid + "&userid="+ userobj.userid +"&courseid=" + ketangobj.courseid + "&classid=" + ketangobj.kclassid);
            string s = System.Text.Encoding.UTF8.GetString(buff);
            MyWebClient.Dispose();
            dynamic result;

            try
            {
                result = JsonConvert.DeserializeObject(s);
            }
            catch (Exception)
            {
                // An unparseable reply counts as no running stream.
                return false;
            }

            if (Convert.ToInt32(result.code) != 200)
            {
                return false;
            }

            // Only a code of 200 together with the exact status "ONGOING" reports a running
            // stream.
            if (result.status.ToString() == "ONGOING")
            {
                return true;
            }

            return false;
        }

        private void button_language_Click(object sender, RibbonControlEventArgs e)
        {
            flanguage nextf = new flanguage();
            nextf.ShowDialog();
        }

        private void button_voice_Click(object sender, RibbonControlEventArgs e)
        {
            if (!check_isonline())
            {
                return;
            }

            if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                MessageBox.Show("您还没有备课");
                return;
            }
            // Each click makes a new panel and overwrites the field. An earlier panel is not
            // closed here.
            voice = new fvoice3();
            voice.Show();
        }

        private void button_voice_off_Click(object sender, RibbonControlEventArgs e)
        {
            // voice is assigned only in button_voice_Click: before the voice panel is opened, or
            // after it is closed, there is nothing to stop.
            if (voice == null || voice.IsDisposed)
            {
                return;
            }
            // Voice and barrage are stopped before Close, while the panel is still undisposed.
            voice.stop_voice();
            voice.stop_barrage();
            voice.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
