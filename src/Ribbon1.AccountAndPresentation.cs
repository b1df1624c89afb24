/*
 * Handles the ribbon's sign-in, sign-out and presentation-tool buttons, all sharing session state
 * through userobj and ketangobj. Signing in goes through flogin. login_success then shows the user
 * on the ribbon, may save the session to a file under installfolder for Ribbon1_Load to restore,
 * and opens fbeike when ketangobj.ketangid is 0. Every tool button first passes check_isonline,
 * and the lesson buttons also require a course, and for starting a lesson a class as well.
 * Starting a lesson sends two requests behind a waiting bar, then starts the slide show.
 */
namespace QuanoRix
{
    using global::System;
    using global::Microsoft.Office.Tools.Ribbon;
    
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        
        /// <summary>
        /// Shows fbackgro without blocking, then flogin as a modal dialog, so this handler returns
        /// only when flogin closes. Before it is shown, flogin receives this ribbon and the same
        /// fbackgro instance through its fields.
        /// </summary>
        private void button_login_Click(object sender, RibbonControlEventArgs e)
        {
            this.backgro = new fbackgro();
            backgro.Show();
            this.login = new flogin();
            this.login.ctrlribbon = this;
            this.login.backgro = this.backgro;
            this.login.ShowDialog();
        }
        
        // Shows userobj.wx_facepic_temp on the user menu from a copy, so that the file stays unlocked.
        private void show_facepic(){
            // FromFile throws if the file is missing or is not a readable image. The Bitmap
            // constructor copies the pixels, so after img_io is disposed the menu keeps an image
            // of its own.
            System.Drawing.Image img_io = System.Drawing.Image.FromFile(userobj.wx_facepic_temp);
            System.Drawing.Image img_io2 = new System.Drawing.Bitmap(img_io);
            menu_onluser.Image = img_io2;
            img_io.Dispose();
        }

        public void login_success(){
            if(userobj.username.Length>0){
                // The picture at wx_facepic is downloaded to installfolder as wx_openid plus .png;
                // for example, an openid of abc gives abc.png. A failed download is swallowed, and
                // only a file that exists afterwards becomes wx_facepic_temp.
                if(userobj.wx_facepic.Length>0){
                    //proccess weixin user header
                    string facepic_file = System.IO.Path.Combine(installfolder, userobj.wx_openid+".png");
                    System.Net.WebClient wc = new System.Net.WebClient();
                    try{
                        wc.DownloadFile(userobj.wx_facepic, facepic_file);
                    }catch(Exception){}
                    wc.Dispose();
                    if(System.IO.File.Exists(facepic_file)){
                        userobj.wx_facepic_temp = facepic_file;
                    }    
                }
                if(userobj.wx_facepic_temp.Length>0){
                    show_facepic();
                }
                this.hdke_group1.Visible = false;
                this.hdke_group2.Visible = true;
                this.menu_onluser.Label = userobj.truename+"\r\n";
                // Ribbon1_Load reads this file back through AuthcodeHelper.Decode and expects each
                // of these property names, so renaming or dropping a field here breaks that
                // restore. The StreamWriter is opened with append false, so it overwrites any
                // earlier file.
                if(remember){  //记住密码、自动登录
                   dynamic json_user_obj = new System.Dynamic.ExpandoObject();
                   json_user_obj.schoolid = userobj.schoolid;
                   json_user_obj.userid = userobj.userid;
                   json_user_obj.roleid = userobj.roleid;
                   json_user_obj.username = userobj.username;
                   json_user_obj.truename = userobj.truename;
                   json_user_obj.wx_openid = userobj.wx_openid;
                   json_user_obj.wx_facepic = userobj.wx_facepic;
                   json_user_obj.xdomain = userobj.xdomain;
                   json_user_obj.mdomain = userobj.mdomain;
                   json_user_obj.socketip = userobj.socketip;
                   json_user_obj.socketport = userobj.socketport;
                   json_user_obj.xapikey = userobj.xapikey;
                   string str_json = Newtonsoft.Json.JsonConvert.SerializeObject(json_user_obj);
                   str_json = Helpers.AuthcodeHelper.Encode(str_json);
                   System.IO.StreamWriter sw = new System.IO.StreamWriter(installfolder+"\\"+config.cookiename,false);
                   sw.Write(str_json);
                   sw.Close();
                }
            }
            // Runs on every call, signed in or not, and before the ketangid test. That test
            // therefore sees ketangobj as check_kaike_old leaves it.
            this.check_kaike_old();
            if(ketangobj.ketangid == 0){  //刚登录后，首先默认弹出一次开课界面...
                fbeike fbeike_obj = new fbeike();
                fbeike_obj.ctrlribbon = this;
                fbeike_obj.ShowDialog();
            }
        }
        
        private void button_logout_Click(object sender, RibbonControlEventArgs e)
        {
            // Reverses login_success: the two ribbon groups swap back. The saved session file is
            // deleted, so the next Ribbon1_Load does not sign the user in again.
            this.hdke_group1.Visible = true;
            this.hdke_group2.Visible = false;
            if(System.IO.File.Exists(installfolder+"\\"+config.cookiename)){
                System.IO.File.Delete(installfolder+"\\"+config.cookiename);
            }
            // The picture path is built from userobj.wx_openid. This delete must run before that
            // field is cleared below, because afterwards the path would no longer name the file.
            if(System.IO.File.Exists(installfolder+"\\"+userobj.wx_openid+".png")){
                System.IO.File.Delete(installfolder+"\\"+userobj.wx_openid+".png");
            }
            //clear current session variables...
            userobj.schoolid = 0;
            userobj.userid = 0;
            userobj.roleid = 0;
            userobj.username = "";
            userobj.truename = "";
            userobj.wx_openid = "";
            userobj.wx_facepic = "";
            userobj.wx_facepic_temp = "";
            menu_onluser.Image = null;
            userobj.xdomain = "";
            userobj.mdomain = "";
            userobj.socketip = "";
            userobj.socketport = 0;
            userobj.xapikey = "";
            // The lesson fields are reset too, which leaves ketangobj.ketangid at 0. The course
            // and class checks in the buttons then fail until those fields are set again.
            ketangobj.ketangid = 0;
            ketangobj.courseid = 0;
            ketangobj.coursename = "";
            ketangobj.kclassid = 0;
            ketangobj.kclassname = "";
            ketangobj.vfcode = "";
            ketangobj.vfimage = "";
            ketangobj.signcode = "";
            ketangobj.kaiketime = "";
            close_websocket();
        }
        
        /// <summary>
        /// "Signed in" means only that userobj.username is non-empty. Otherwise message 215 is
        /// shown and false is returned, and each tool handler below returns immediately on false.
        /// </summary>
        private bool check_isonline(){  //登录后的才放行
            if(userobj.username.Length==0){ //not online...
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(215));
                return false;
            }else{
                return true;
            }
        }
        
        private void button_newppt_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
                return;
            Microsoft.Office.Interop.PowerPoint.Application pptapp  = new Microsoft.Office.Interop.PowerPoint.Application();
            pptapp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
        }
        
        private void button_addres_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
                return;
            faddres fadd = new faddres();
            fadd.ctrlribbon = this;
            fadd.temppath = this.temppath;
            fadd.ShowDialog();
        }
        
        private void button_upload_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
                return;
            // Uploading needs only a course, while button_startp_Click needs a class as well. Both
            // show message 194 when the check fails.
            if(ketangobj.courseid == 0){
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            fupload fup = new fupload();
            fup.ctrlribbon = this;
            fup.temppath = this.temppath;
            fup.ShowDialog();
        }
        
        private void button_download_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
                return;
            fdownload fdow = new fdownload();
            fdow.ctrlribbon = this;
            fdow.temppath = this.temppath;
            fdow.ShowDialog();
        }
        
        private void button_startp_Click(object sender, RibbonControlEventArgs e)
        {
            if(!check_isonline())
                return;
            if(ketangobj.courseid == 0 || ketangobj.kclassid==0){
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(194));
                return;
            }
            // pptdocid is computed from the full path and name of the active presentation, before
            // any request is sent.
            pptdocid = Helpers.Md5Helper.EncryptWithMD5(Globals.ThisAddIn.Application.ActivePresentation.FullName);
            waitingbar = new fwaitingbar();waitingbar.Show(); //显示一个加载中界面...
            // The finally block closes the waiting bar even if a request throws. The exception
            // still leaves this handler, so start_slide_play runs only after both requests
            // succeed.
            try
            {
                this.send_ketang_kejian();
                send_ketang_msg();
            }
            finally
            {
                waitingbar.Close();
            }
            start_slide_play();
        }
        
        public void send_ketang_msg(){
            // Builds a GET request to config.mdomain with the session and lesson values in the
            // query. Only the course and class names are URL-encoded; the other values are numbers
            // or are inserted as they are.
            string durl = config.mdomain+"/index.php/pptkaike/startpok?schoolid="+userobj.schoolid+"&userid="+userobj.userid+"&courseid="+ketangobj.courseid+
                "&banjiid="+ketangobj.kclassid+"&coursename="+Helpers.HttpHelper.UrlEncode(ketangobj.coursename)+"&banjiname="+Helpers.HttpHelper.UrlEncode(ketangobj.kclassname)+"&apikey="+userobj.xapikey;
            using (System.Net.WebClient wc_down = new System.Net.WebClient())
            {
            // Sends the current language as a cookie named by config.langcookie_wx. The response
            // body is discarded, and a failed request throws out of DownloadData.
            wc_down.Headers.Add("Cookie",config.langcookie_wx+"="+LanguageHelper.get_language());
            wc_down.DownloadData(durl);
            }
        }
        
    }
}
