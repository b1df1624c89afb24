/*
 * Restores a remembered sign-in when the ribbon loads, and runs the slide push that starts with a
 * lesson. Ribbon1_Load sets the install and temporary folders, hooks PowerPoint's slide-change and
 * before-close events, and rebuilds userobj from the file that login_success wrote.
 * start_slide_play opens the classroom socket, joins the course's room and starts the slide show,
 * keeping the presentation objects in fields of Ribbon1. The quiz and vote list buttons open their
 * forms under the same sign-in and lesson checks as button_startp_Click.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using WebSocketSharp;

namespace QuanoRix
{
    public partial class Ribbon1
    {
        /// <summary>
        /// backgro and login are created anew on each press of the sign-in button, and waitingbar
        /// on each start of a lesson.
        /// </summary>
        public fbackgro backgro;
        public flogin login;
        public fwaitingbar waitingbar;
        public fbarrage barrage;
        public fvoice3 voice;
        /// <summary>
        /// Both stay empty until Ribbon1_Load runs. temppath then ends with a separator, as
        /// GetTempPath returns it.
        /// </summary>
        public string temppath = "";
        public string installfolder = "";
        public bool remember = false;
        public int is_stop_ketang = 0;

        // The slide push: the socket, the presentation being shown and the names of its images.
        public WebSocket wsocket_slide = null;
        public Presentation prst;
        public Slides allslides;
        public SlideShowSettings slsseting;
        public SlideShowView slsview;
        public int page = 0;
        public string picpreurl = "";
        public string picprename = "";
        public string pptdocid = "";
        private string data = "";

        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            installfolder = config.get_install_folder();
            temppath = System.IO.Path.GetTempPath();
            Globals.ThisAddIn.Application.SlideShowNextSlide += ppt_SlideShowNextSlide;
            Globals.ThisAddIn.Application.PresentationBeforeClose += ppt_PresentationBeforeClose;
            // The user that login_success remembered is signed in again.
            if (System.IO.File.Exists(installfolder + "\\" + config.cookiename))
            {
                // An empty result from AuthcodeHelper.Decode skips the restore, and the user stays
                // signed out.
                string str_json = Helpers.AuthcodeHelper.Decode(System.IO.File.ReadAllText(installfolder + "\\" + config.cookiename));
                if (str_json.Length > 0)
                {
                    // Every property read below must be present: a missing one comes back null and
                    // ToString then throws. So these names must match the ones login_success
                    // writes. userobj.logo is not stored in the file and keeps its current value.
                    dynamic json_user_obj = JsonConvert.DeserializeObject(str_json);
                    userobj.schoolid = Convert.ToInt32(json_user_obj.schoolid);
                    userobj.userid = Convert.ToInt32(json_user_obj.userid);
                    userobj.roleid = Convert.ToInt32(json_user_obj.roleid);
                    userobj.username = json_user_obj.username.ToString();
                    userobj.truename = json_user_obj.truename.ToString();
                    userobj.wx_openid = json_user_obj.wx_openid.ToString();
                    userobj.wx_facepic = json_user_obj.wx_facepic.ToString();
                    userobj.xdomain = json_user_obj.xdomain.ToString();
                    userobj.mdomain = json_user_obj.mdomain.ToString();
                    userobj.socketip = json_user_obj.socketip.ToString();
                    userobj.socketport = Convert.ToInt32(json_user_obj.socketport);
                    userobj.xapikey = json_user_obj.xapikey.ToString();
                    // The picture that login_success downloaded is shown again.
                    string facepic_file = System.IO.Path.Combine(installfolder, userobj.wx_openid + ".png");
                    // Unlike login_success, nothing is downloaded here. The picture is shown only
                    // if the file from an earlier sign-in is still on disk.
                    if (userobj.wx_facepic.Length > 0 && System.IO.File.Exists(facepic_file))
                    {
                        userobj.wx_facepic_temp = facepic_file;
                        show_facepic();
                    }
                    this.hdke_group1.Visible = false;
                    this.hdke_group2.Visible = true;
                    this.menu_onluser.Label = userobj.truename + "\r\n";
                }
            }
        }

        /// <summary>
        /// Joins the course's room on the classroom socket and starts the slide show of the active
        /// presentation; each slide change then sends its page message.
        /// </summary>
        public void start_slide_play()
        {
            wsocket_slide = new WebSocket("ws://" + userobj.socketip + ":" + userobj.socketport + "/");
            // Messages are handled on the UI thread, which shows the result screens, and are
            // posted so that a screen left open does not hold up the next message.
            System.Threading.SynchronizationContext ui = new WindowsFormsSynchronizationContext();
            wsocket_slide.OnMessage += (s, e) => ui.Post(x => wsocket_slide_OnMessage(s, e), null);
            wsocket_slide.OnOpen += wsocket_slide_OnOpen;
            wsocket_slide.OnClose += wsocket_slide_OnClose;
            wsocket_slide.OnError += wsocket_slide_OnError;
            // Connect blocks until the handshake finishes, so when it succeeds the login message
            // below goes out on an open socket.
            wsocket_slide.Connect();
            // The names are quoted and escaped by JsonConvert.ToString, while the ids are placed
            // inside quoted strings. For example, schoolid 3 and courseid 12 give the room_id
            // school_3_course_12.
            wsocket_slide.Send("{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename)
                    + ",\"room_id\":\"school_" + userobj.schoolid + "_course_" + ketangobj.courseid
                    + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\"}");
            prst = Globals.ThisAddIn.Application.ActivePresentation;
            allslides = prst.Slides;
            slsseting = prst.SlideShowSettings;
            // Run raises SlideShowNextSlide for the first slide, which sends its page message.
            slsview = slsseting.Run().View;
            // Run returns the slide show window, and page takes the index of the first slide it
            // shows.
            page = slsview.Slide.SlideIndex;
        }

        private void button_ceyanlist_Click(object sender, RibbonControlEventArgs e)
        {
            if (!check_isonline()) return;
            // Same gate as button_startp_Click: signed in, then a course and a class, otherwise
            // message 194. The quiz and vote forms open modally without a reference to this
            // ribbon.
            if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            fceyan f = new fceyan();
            f.ShowDialog();
        }

        private void button_toupiaolist_Click(object sender, RibbonControlEventArgs e)
        {
            if (!check_isonline()) return;
            if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            ftoupiao f = new ftoupiao();
            f.ShowDialog();
        }
    }
}
