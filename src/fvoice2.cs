/*
 * Records speech without pause and, every ten seconds, sends the audio gathered since the last
 * send to Baidu speech recognition. The recognized text is appended to the upper text box and
 * broadcast as a chat message into a WebSocket room. The load handler sets things up in order: the
 * install folder decides where the recorder writes, the recognition client must exist before the
 * first timer tick, and the socket must be connected before change sends on it. Timer ticks run
 * off the UI thread and pass their reply to change through Invoke. The Translate button sends the
 * text gathered so far to Baidu translation and shows the first translated segment or the error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Net;
using System.Net.Sockets;
using System.IO;
using WebSocketSharp;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace QuanoRix
{
    public partial class fvoice2 : Form
    {
        public string savefile = "";
        /// <summary>
        /// Raises Elapsed every 10 seconds while recording; stop_voice stops it and sets it to
        /// null.
        /// </summary>
        private System.Timers.Timer _timer_voice;
        public NAudioRecorder recorder;
        public string installfolder;
        public Baidu.Aip.Speech.Asr baidu_client;
        public WebSocket wsocket_barrage;

        /// <summary>
        /// Used with Invoke so change runs on the UI thread, because System.Timers.Timer raises
        /// Elapsed on a thread-pool thread.
        /// </summary>
        delegate void HandleInterfaceUpdateDelegate(string text);
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;

        public fvoice2()
        {
            InitializeComponent();
            // IndexOf needs the exact item text; if no item matches, it returns -1 and nothing is
            // selected.
            this.comboBox_plus.SelectedIndex = this.comboBox_plus.Items.IndexOf("en-英语-English");
        }

        private void fvoice2_Load(object sender, EventArgs e)
        {
            this.installfolder = get_install_folder();
            this.baidu_client = new Baidu.Aip.Speech.Asr(config.baidu_voice_APP_ID, config.baidu_voice_API_KEY, config.baidu_voice_SECRET_KEY);
            this.baidu_client.Timeout = 60000; // 修改超时时间
            recorder = new NAudioRecorder();

            // The name hashes a fixed prefix plus the current time, so each load writes a new file
            // in the install folder.
            savefile = installfolder + "\\voice_" + Helpers.Md5Helper.EncryptWithMD5("QuanoRix_jalberel_voice_" + DateTime.Now.ToString()) + ".wav";
            recorder.SetFileName(savefile);
            recorder.StartRec();

            _timer_voice = new System.Timers.Timer(10000);//设置录音时间，单位毫秒
            _timer_voice.Elapsed += new System.Timers.ElapsedEventHandler(_timer_voice_Elapsed);
            // AutoReset defaults to true, so Elapsed repeats every 10 seconds, not just once.
            _timer_voice.Start();

            this.interfaceUpdateHandle = new HandleInterfaceUpdateDelegate(change);
            start_barrage();
        }

        public void change(string words)
        {
            // words is the recognition reply as JSON; text is added only when err_no is 0 and
            // result is not empty, and only the first candidate is used.
            dynamic json = JsonConvert.DeserializeObject(words);
            if (json.err_no == 0)
            {
                if (json.result.Count > 0)
                {
                    string t = json.result[0];
                    this.textBox_result.AppendText(t);

                    // JsonConvert.ToString quotes and escapes the text, so quotes or line breaks
                    // in the speech still give valid JSON; to_client_id all sends it to every
                    // client in the room.
                    string data = "{\"type\":\"say\",\"to_client_id\":\"all\",\"to_client_name\":\"所有人\",\"content\":"+JsonConvert.ToString(t)+"}";
             
                    wsocket_barrage.Send(data);
                }
            }
        }

        void _timer_voice_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The buffer is taken and cleared in one step, so each request carries only audio
            // captured since the previous request, and audio recorded while a request is in flight
            // goes with the next one.
            byte[] voiceBuffer = this.recorder.clear_waveBuffer();

            //dev_pid 语言模型
            // 1537 表示识别普通话，使用输入法模型。根据文档填写PID，选择语言及识别模型
            var asroptions = new Dictionary<string, object>
                {
                    {"dev_pid", 1537}
                };

            // The request says the audio is PCM at 16000 Hz and blocks this timer thread until the
            // reply arrives or the 60-second timeout ends.
            var result = this.baidu_client.Recognize(voiceBuffer, "pcm", 16000, asroptions);
            // Invoke waits until change has finished on the UI thread.
            this.Invoke(interfaceUpdateHandle, result.ToString());
        }

        public void stop_voice()
        {
            // Recording stops first; then the timer is stopped, disposed and cleared.
            recorder.StopRec();
            this._timer_voice.Stop();
            this._timer_voice.Dispose();
            this._timer_voice = null;
        }

        public void start_barrage()
        {
            // The field and the local ws are the same socket, so change sends through the
            // connection opened here.
            var ws = this.wsocket_barrage = new WebSocket("ws://" + userobj.socketip + ":" + userobj.socketport);
            {

                string data = "";
                // EmitOnPing makes protocol-level pings raise OnMessage as well.
                ws.EmitOnPing = true;

                ws.OnOpen += (sender, e) =>
                {

                };

                ws.OnMessage += (sender, e) =>
                {
                    string result = e.Data;

                    dynamic json = JsonConvert.DeserializeObject(result);

                    // Application-level heartbeat: a message of type ping gets a pong reply, and
                    // all other message types are ignored.
                    if (json.type == "ping")
                    {
                        data = "{\"type\":\"pong\"}";
                        ws.Send(data);
                    }
                };

                ws.OnError += (sender, e) =>
                {

                };

                // When the connection closes, the client reconnects and sends the login again to
                // rejoin the same room.
                ws.OnClose += (sender, e) =>
                {
                    ws.Connect();
                    // The room id joins the school and course ids, e.g. school 3 and course 42
                    // give school_3_course_42.
                    data = "{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"school_" + userobj.schoolid + "_course_" + ketangobj.courseid + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + "}";
                    ws.Send(data);
                };

                //将Origin设置为主域名
                ws.Origin = config.mdomain;
                // Connect blocks until the handshake is done, so the login below is sent after it.
                ws.Connect();



                data = "{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"school_" + userobj.schoolid + "_course_" + ketangobj.courseid + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + "}";
                ws.Send(data);

                data = "{\"type\":\"pong\"}";
                ws.Send(data);
            }
        }

        private void button_fanyi_Click(object sender, EventArgs e)
        {
            // If no speech has been recognized yet, no request is sent.
            if (this.textBox_result.Text.Length == 0)
            {
                return;
            }
            string tolang = this.comboBox_plus.SelectedItem.ToString();
            if (tolang.Length == 0)
            {
                MessageBox.Show("请选择目标语言");
                return;
            }
            // Items have the form code-name, so splitting on '-' puts the service language code
            // first, e.g. de-德语-Deutsch gives de.
            string[] tolangs = tolang.Split('-');
            string target = tolangs[0];

            string from = "auto";
            string q = this.textBox_result.Text;
            string appId = config.baidu_fanyi_appId;
            Random rd = new Random();
            // Next(100000) gives a salt from 0 to 99999.
            string salt = rd.Next(100000).ToString();
            string secretKey = config.baidu_fanyi_secretKey;
            // The signature is the MD5 of appId, the raw text, the salt and the secret key in that
            // order; q is signed before encoding and is URL-encoded only in the query.
            string sign = EncryptString(appId + q + salt + secretKey);

            string url = "http://api.fanyi.baidu.com/api/trans/vip/translate?";
            url += "q=" + Helpers.HttpHelper.UrlEncode(q);
            url += "&from=" + from;
            url += "&to=" + target;
            url += "&appid=" + appId;
            url += "&salt=" + salt;
            url += "&sign=" + sign;

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "text/html;charset=UTF-8";
            httpWebRequest.UserAgent = null;
            // A 6000 ms timeout; a timeout or network error goes to the catch, which shows its
            // message in the translation box.
            httpWebRequest.Timeout = 6000;

            dynamic json;
            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                string retString = streamReader.ReadToEnd();

                streamReader.Close();
                responseStream.Close();

                json = JsonConvert.DeserializeObject(retString);
            }
            catch (Exception ex)
            {
                this.textBox_fanyi.Text = ex.Message;
                return;
            }
            // An error reply carries error_code and error_msg and no trans_result.
            if (json.error_code != null)
            {
                this.textBox_fanyi.Text = json.error_msg;
            }
            else if (json.trans_result.Count>0)
            {
                // Only the first trans_result entry is shown.
                string dst = json.trans_result[0].dst;
                this.textBox_fanyi.Text = dst;
                
            }
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte via x2,
        /// e.g. byte 10 becomes 0a.
        /// </summary>
        public static string EncryptString(string str)
        {
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptdata = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            foreach (byte val in encryptdata)
            {
                sb.Append(val.ToString("x2"));
            }
            return sb.ToString();
        }

        public string get_install_folder()
        {
            string installfolder = "";
            try
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                // OpenSubKey returns null when the key is missing, so the GetValue call below
                // throws and goes to the catch.
                Microsoft.Win32.RegistryKey regKeyPath = currentUser.OpenSubKey(config.regkeypath);

                // If the Manifest value is missing, the default "0" is returned, which selects
                // config.installfolder.
                string manifest = regKeyPath.GetValue("Manifest", "0").ToString();

                regKeyPath.Close();

                if (manifest == "0")
                {
                    installfolder = config.installfolder;
                }
                else
                {
                    installfolder = Path.GetDirectoryName(manifest.Replace("file:///", ""));
                }
            }
            catch (Exception)
            {
                // On failure the method shows this message and returns an empty string.
                MessageBox.Show("请以管理员身份运行");
            }

            return installfolder;
        }
    }
}
