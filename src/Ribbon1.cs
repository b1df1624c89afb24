/*
 * Drives a classroom session from PowerPoint. Each slide of the active presentation is exported to
 * PNG and uploaded with the session ids. When the slideshow advances, that slide's image URL is
 * pushed over a websocket. Other handlers start, stop or query the session on the server. State is
 * shared through ketangobj, userobj, picprename, picpreurl, pptdocid and wsocket_slide.
 * send_ketang_kejian has to run before slides are pushed, because ppt_SlideShowNextSlide builds
 * its URLs from the picprename and picpreurl it sets. Every button handler first calls
 * check_isonline and returns if it fails.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using WebSocketSharp;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuanoRix
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Uploads the slides one at a time and moves waitingbar forward after each. picpreurl ends
        /// up holding the value from the last reply that parsed with code "success".
        /// </summary>
        public void send_ketang_kejian()
        {
            // Works on whichever presentation is active in the running application.
            Microsoft.Office.Interop.PowerPoint.Application apptp = Globals.ThisAddIn.Application;
            Presentation presentation = apptp.ActivePresentation;
            Slides preSlides = presentation.Slides;
            int n = preSlides.Count;
            // The bar's range is 0 to n, and goahead receives 1 through n as the slides finish.
            waitingbar.max_step = n;
            waitingbar.min_step = 0;

            string y = DateTime.Now.Year.ToString();
            string mo = DateTime.Now.Month.ToString();
            string d = DateTime.Now.Day.ToString();
            string h = DateTime.Now.Hour.ToString();
            // Month, day and hour are padded to two digits so the timestamp has a fixed width;
            // month 3 becomes "03" and hour 9 becomes "09".
            if (mo.Length < 2)
            {
              mo = "0" + mo;
            }
            if (d.Length < 2)
            {
              d = "0" + d;
            }
            if (h.Length < 2)
            {
              h = "0" + h;
            }
            string result = "";
            dynamic obj;
            string ran = Helpers.RandomHelper.GetRandomString(10, true, true, false, false, "");
            // Joins the timestamp, a 10-character random string, and the school, user and session
            // ids; only the MD5 of this string is kept.
            string prename = "quanorix_" + y + mo + d + h + ran + "_" + userobj.schoolid + "_" + userobj.userid + "_" + ketangobj.ketangid;
            int i = 0;
            // ppt_SlideShowNextSlide rebuilds each file name as picprename + "_" + page + ".png".
            // The naming here and there must stay the same, or the pushed URLs will not match the
            // uploaded files.
            picprename = Helpers.Md5Helper.EncryptWithMD5(prename);

            foreach (Slide preSlide in preSlides)
            {
                string pic_year = y + mo  + "/" + d;
                // SlideIndex starts at 1, so the files are named <hash>_1.png through
                // <hash>_n.png.
                string pic_path = picprename + "_" + preSlide.SlideIndex;
                // The slide's page size, converted to int, is used as the export width and height.
                int v_w = Convert.ToInt32(presentation.PageSetup.SlideWidth);
                int v_h = Convert.ToInt32(presentation.PageSetup.SlideHeight);
            	preSlide.Export(temppath + "\\"+ pic_path + ".png", "png", v_w, v_h);
            	
                // allpages and curpage tell the server where this image sits in the deck; the
                // language cookie goes along as a request header.
                result = Helpers.HttpHelper.UploadFile(userobj.xdomain + "/huaketang/uploadslide/image?userid=" + userobj.userid +
                                                    "&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid + "&allpages=" + n +
                                                    "&curpage=" + preSlide.SlideIndex + "&pptdocid=" + pptdocid + "&apikey=" + userobj.xapikey,
                                                    temppath + "\\" + pic_path + ".png", config.langcookie_pc + "=" + LanguageHelper.get_language());
                                                
                // If the reply does not parse or its code is not "success", picpreurl stays as it
                // was and the loop goes on to the next slide.
                try
                {
                    obj = JsonConvert.DeserializeObject(result);
                    if(obj.code == "success")
                    picpreurl = obj.picpreurl.ToString();
                }
                catch(Exception)
                {
                }
                i++;
                waitingbar.goahead(i);

            }
        }

        /// <summary>
        /// check_kaike_old runs first so that ketangobj is current; if ketangid is still 0, message
        /// 219 is shown instead of the code.
        /// </summary>
        private void button_vfcode_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            check_kaike_old();
            if(ketangobj.ketangid == 0)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(219));
                return;
            }
            System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(168) + ": " + ketangobj.vfcode) ;
        }

        /// <summary>
        /// Runs on every slide advance. It does nothing while no websocket is open, which includes
        /// after close_websocket.
        /// </summary>
        private void ppt_SlideShowNextSlide(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn)
        {
            if(wsocket_slide == null)
            {
                return;
            }
            slsview = Wn.View;
            page = slsview.Slide.SlideIndex;
            // Caps the page at the size of allslides; for example, page 12 with 10 items is sent
            // as 10.
            if(page > allslides.Count)
            {
                page = allslides.Count;
            }

            // The JSON is assembled by hand. JsonConvert.ToString quotes and escapes truename and
            // logo, while the other values are inserted as they are. content repeats the upload
            // naming, and room_id has the form school_<schoolid>_course_<courseid>.
            string jsonstring = "{\"type\":\"page\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + "," +
                                   "\"room_id\":\"school_" + userobj.schoolid + "_course_" + ketangobj.courseid +"\"," +
                                   "\"client_logo\":" + JsonConvert.ToString(userobj.logo) + "," +
                                   "\"user_id\":\"" + userobj.userid + "\"," +
                                   "\"content\":\"" + picpreurl + picprename + "_" + page + ".png\"," +
                                   "\"pptdocid\":\""+pptdocid + "\"}";

            wsocket_slide.Send(jsonstring);
        }
        /// <summary>
        /// While a session is active (ketangid &gt; 0), the close is cancelled and fcloseopt is
        /// shown with this ribbon as its controller.
        /// </summary>
        private void ppt_PresentationBeforeClose(Microsoft.Office.Interop.PowerPoint.Presentation Pres, ref bool Cancel)
        {
            if(ketangobj.ketangid > 0)
            {
                Cancel = true;
                fcloseopt fopt = new fcloseopt();
                fopt.ctrlribbon = this;
                fopt.ShowDialog();
            }

        }
        public void stop_ketang_verify()
        {
            // The stop request is sent only when is_stop_ketang is 1; any other value leaves the
            // session running.
            if(is_stop_ketang == 1)
            {
                stop_ketang_done();
            }
        }
        public void stop_ketang_done()
        {
            // The stop request goes to mdomain and identifies the session by course, class and
            // vfcode.
            string select_url = config.mdomain + "/index.php/pptkaike/stoppok?schoolid="+ userobj.schoolid + "&userid=" + userobj.userid 
                                + "&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid + "&vfcode=" + ketangobj.vfcode 
                                + "&apikey="+ userobj.xapikey;

            WebClient web_client = new WebClient();
            web_client.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
            dynamic obj;

            // A failed request or a reply that is not JSON is reported with message 12, and the
            // lesson state is kept.
            try
            {
                byte[] responseBytes = web_client.DownloadData(select_url);
                string responseJson = Encoding.UTF8.GetString(responseBytes);
                obj = JsonConvert.DeserializeObject(responseJson);
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                return;
            }
            finally
            {
                web_client.Dispose();
            }
            // When the server refuses, its msg is shown and ketangobj is left unchanged, so the
            // session stays active.
            if(obj.code != "success")
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + obj.msg.ToString());
            }
            else
            {
                //清零
                ketangobj.ketangid = 0;
                // Resets every session field, so the ketangid == 0 checks elsewhere treat the
                // lesson as ended.
                ketangobj.courseid = 0;
                ketangobj.coursename = "";
                ketangobj.kclassid = 0;
                ketangobj.kclassname = "";
                ketangobj.vfcode = "";
                ketangobj.vfimage = "";
                ketangobj.signcode = "";
                ketangobj.kaiketime = "";
                is_stop_ketang = 0;
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(220));
                // Runs only after a successful stop, and closes the slide channel after the user
                // has seen message 220.
                close_websocket();
            }
        }

        private void button_kaike_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            // With a course and class already chosen, the code makes sure a session exists and
            // then checks how old it is; without them, it opens the fkaike dialog.
            if(ketangobj.courseid > 0 && ketangobj.kclassid > 0)
            {
                if(ketangobj.ketangid == 0)
                {
                    check_kaike_new();
                }
                DateTime kaikeTime = Convert.ToDateTime(ketangobj.kaiketime);
                DateTime nowTime = DateTime.Now;
                // ts3 is the absolute gap between kaiketime and now. Days > 0 or Hours >= 3 means
                // three hours or more: a 26-hour gap has Days 1 and asks the question, while 2h59m
                // does not.
                TimeSpan ts1 = new TimeSpan(kaikeTime.Ticks);
                TimeSpan ts2 = new TimeSpan(nowTime.Ticks);
                TimeSpan ts3 = ts1.Subtract(ts2).Duration();
                if(ts3.Days > 0 || ts3.Hours >= 3)
                {
                    //是否已经停课
                    DialogResult result= System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(221),
                                                     LanguageHelper.get_message(222),
                                                     MessageBoxButtons.OKCancel,
                                                     MessageBoxIcon.Question);
                    // OK stops the session and skips the sign-code dialog; Cancel falls through to
                    // fsigncode.
                    if (result == DialogResult.OK)
                    {
                      stop_ketang_done();
                      return ;
                    }
                }
                fsigncode fsg = new fsigncode();
                fsg.ctrlribbon = this;
                fsg.ShowDialog();
            }else{
                fkaike fo = new fkaike();
                fo.ctrlribbon = this;
                fo.comefrom = 1; //按了上边开课按钮进入
                fo.ShowDialog() ;
            }
        }
        private void button_stopk_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            stop_ketang_done();
        }
        private void button_askans_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            // Both a course and a class are required; if either id is 0, message 194 is shown.
            if(ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            // Builds the page for the "wenda" interaction and opens it in a modal fhudong window.
            string select_url = userobj.xdomain + config.hudongurl + "?userid=" + userobj.userid 
                                + "&username=" + userobj.username + "&hudong=wenda" 
                                + "&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid
                                +"&language=" + LanguageHelper.get_language();
            fhudong fd = new fhudong(select_url);
            fd.Text = LanguageHelper.get_message(34); //问答
            fd.ShowDialog();
        }
        public void close_websocket()
        {
            if(wsocket_slide != null)
            {
                // Keeps a local copy so the socket can still be closed after the field has been
                // cleared.
                WebSocket closing = wsocket_slide;
                // Setting the field to null makes a second call do nothing and stops slide pushes.
                // It is cleared before Close, so the close handler does not connect again.
                wsocket_slide = null;
                closing.Close(CloseStatusCode.Normal);
            }        
        }
        public void start_barrage()
        {
            // The isbarrage flag is set, and a new fbarrage window is shown without blocking the
            // ribbon.
            ketangobj.isbarrage = 1;
            barrage = new fbarrage();
            barrage.Show();
        }
        public void stop_barrage()
        {
            ketangobj.isbarrage = 0;
            // Closes and disposes the window that start_barrage created, so it has to follow a
            // start_barrage call.
            barrage.Close();
            barrage.Dispose();
        }
        private void button_barrage_on_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            if(ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            start_barrage();
            // The two buttons swap visibility so only the action that applies can be pressed.
            button_barrage_on.Visible = false;
            button_barrage_off.Visible = true;
        }

        private void button_barrage_off_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            stop_barrage();
            button_barrage_on.Visible = true;
            button_barrage_off.Visible = false;
        }

        private void button_tongji_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            if(ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            // Opens ftongji as a modal window once the course and class checks pass.
            ftongji fd = new ftongji();
            fd.ShowDialog();
        }

        private void button_ceyan_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
            {
                return;
            }
            if(ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            // Builds the same URL as the question handler, except that hudong is "ceyan".
            string select_url = userobj.xdomain + config.hudongurl + "?userid=" + userobj.userid 
                                + "&username=" + userobj.username + "&hudong=ceyan" 
                                + "&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid
                                +"&language=" + LanguageHelper.get_language();
            fhudong fd = new fhudong(select_url);
            fd.Text = LanguageHelper.get_message(58); //测验
            fd.ShowDialog();
        }
    }
}
