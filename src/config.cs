/*
 * Process-wide settings kept in public static fields: service endpoints, version numbers,
 * file-type lists, fixed local paths and credentials for speech and translation services. The
 * field initializers run when the class is first used, and the fields stay writable, so any code
 * can change them at runtime. workingfolder, language and obsexe start empty. get_install_folder
 * holds the only logic here: it finds the add-in folder through the registry key at regkeypath and
 * falls back to installfolder.
 */
using System;

namespace QuanoRix
{
    class config
    {
        public static string mdomain = "http://huakt.vendor.example";
        /// <summary>
        /// Reads the "Manifest" value under regkeypath in HKEY_CURRENT_USER. If anything throws, it
        /// shows a message box and returns installfolder instead of failing.
        /// </summary>
        public static string get_install_folder() {
            string result = "";
            try
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey regKeyPath = currentUser.OpenSubKey(regkeypath);
                // A missing key counts as no stored path, which selects the default folder.
                string keyvalue = (regKeyPath?.GetValue("Manifest", "0") ?? "0").ToString();
                regKeyPath?.Close();
                if (keyvalue == "0")
                {
                    result = installfolder;
                }
                else
                {
                    result = System.IO.Path.GetDirectoryName(keyvalue.Replace("file:///", ""));
                }
            }
            catch (System.Exception) {
                System.Windows.Forms.MessageBox.Show("Please Run as Administrator");
                result = installfolder;
            }
            return result;
        }

		/// <summary>
		/// Computed once when the class is initialized, from the current year. The name therefore
		/// differs from one calendar year to the next, but stays fixed for the life of the process
		/// even if it runs past New Year.
		/// </summary>
		public static string cookiename = Helpers.Md5Helper.EncryptWithMD5("HuaKetang_beijingjiuhua_remember_user_"+System.DateTime.Now.Year.ToString());

		/// <summary>
		/// Each extension list is written as lowercase names without dots, each in single quotes
		/// and separated by commas. New entries must keep exactly this format.
		/// </summary>
		public static string lookaspicture = "'jpg','gif','png','jpeg','bmp','dwg'";
        public static string lookasflash = "'swf'";
        public static string lookasvideo = "'wmv','rm','rmvb','mkv','mpg','mpeg','3gp','asf','mp4','flv','f4v','avi','mov'";
        public static string lookassound = "'mp3','wav','ogg','ape','acc'";
        public static string lookasoffice = "'pdf','doc','docx','xls','xlsx','ppt','pptx'";
		public static int vercode = 124;
		public static string version = "3.0.20.12151";
        public static string upgrade = "http://update.vendor.example/release_x32/huaketang_en/config.json";
        public static string regkeypath = "Software\\Microsoft\\Office\\PowerPoint\\Addins\\画课堂";
        public static string VSTOInstaller = @"C:\Program Files (x86)\Common Files\microsoft shared\VSTO\10.0\VSTOInstaller.exe";
        public static string installfolder = "C:\\tools\\huaketangppt";
        public static string cmdexe = "C:\\Windows\\System32\\cmd.exe";
        public static int gengxtimer = 15000;
		public static string socketip = "wsocket.vendor.example";
        public static string socketport = "8282";
		public static string obsexe = "";
        public static string obshelp = "/obs/index";
        public static string rtmpurl = "rtmp://live.vendor.example/huaketang";
        public static string zhibourl = "http://play.vendor.example/huaketang";
        public static string hudongurl = "/classroom/autologin/index";

		public static string system32folder = "C:\\Windows\\System32";
		public static string system64folder = "C:\\Windows\\SysWOW64";
		public static string workingfolder = "";
		public static string language = "";
        public static string langcookie_pc = "3ea06cf829f15cba9365b90a6e05d3dc";
        public static string langcookie_wx = "94ba56eb59d3e981ab573f4f17960a8a";
        //百度语音转文字配置
        public static string baidu_voice_APP_ID = "YOUR_BAIDU_VOICE_APP_ID";
        public static string baidu_voice_API_KEY = "YOUR_BAIDU_VOICE_API_KEY";
        public static string baidu_voice_SECRET_KEY = "YOUR_BAIDU_VOICE_SECRET_KEY";
        public static string baidu_voice_websocket = "ws://vop.baidu.com/realtime_asr?sn=huaketang";
        //百度翻译配置
        public static string baidu_fanyi_appId = "YOUR_BAIDU_TRANSLATE_APP_ID";
        public static string baidu_fanyi_secretKey = "YOUR_BAIDU_TRANSLATE_SECRET_KEY";

        //讯飞语音转文字配置
        //应用ID
        public static string xfyun_voice_APPID = "YOUR_XFYUN_APP_ID";
        //秘钥
        public static string xfyun_voice_APIKey = "YOUR_XFYUN_API_KEY";
        /// <summary>
        /// The QUANORIX_SPEECH_WS environment variable is read once when the class is initialized
        /// and, when set, replaces the default endpoint.
        /// </summary>
        public static string xfyun_voice_websocket = System.Environment.GetEnvironmentVariable("QUANORIX_SPEECH_WS") ?? "ws://rtasr.xfyun.cn/v1/ws";


    }
}
