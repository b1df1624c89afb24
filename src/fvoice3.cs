/*
 * Records speech into a wav file while streaming the same audio over a websocket to a
 * speech-recognition service. Recognized words appear in a textbox and in a separate fvoicezimu
 * subtitle window. On load, the recorder starts at once and the socket opens with a signed URL.
 * When the server replies "started", two timers begin: one sends 1280-byte chunks of the recorded
 * buffer every 40 ms, the other posts the full text and translation every 10 seconds. Socket
 * callbacks reach controls only through Invoke and the two update delegates. Closing the form sets
 * ishandclose, which keeps close handlers from reconnecting, and then tears down timers, recorder,
 * sockets and the subtitle window.
 */
namespace QuanoRix {
    using System;
    using System.Windows.Forms;
    
    
    public class fvoice3: System.Windows.Forms.Form {
        /// <summary>
        /// Path of the wav file the recorder writes, built in the load handler.
        /// </summary>
        public string savefile = "";
        /// <summary>
        /// Offset in recorder.waveBuffer of the next chunk to send. It only grows, by data_size for
        /// each chunk taken.
        /// </summary>
        public int data_seek = 0;
        public int data_size = 1280;
        /// <summary>
        /// One reusable chunk buffer, data_size bytes long, which also serves as the lock object
        /// for the send timer.
        /// </summary>
        public byte[] data_content = new byte[1280];
        /// <summary>
        /// Per-session id sent with every history post.
        /// </summary>
        public string token = "";
        /// <summary>
        /// Set when the form is closing. Both sockets' close handlers check it before reconnecting.
        /// </summary>
        public bool ishandclose = false;
        
        private System.ComponentModel.IContainer components = null;
        
        public fvoice3() {
            InitializeComponent();
            // Preselects English as the translation target. If that item were missing, IndexOf
            // would return -1 and nothing would be selected.
            comboBox_plus.SelectedIndex = comboBox_plus.Items.IndexOf("en-英语-English");
        }
        
		private void fvoice3_Load(object sender, EventArgs e) {
            this.FormClosed += new FormClosedEventHandler(Fvoice_FormClosed);

            // Hashes the ids, the current time and a 10-character random string, so each opening
            // of the form gets a different token.
            token = Helpers.Md5Helper.EncryptWithMD5("voice_" + userobj.schoolid + "_" + userobj.userid + "_" + ketangobj.courseid + "_" + System.DateTime.Now.ToString() + "_" + Helpers.RandomHelper.GetRandomString(10, true, true, true, false, ""));

            this.installfolder = config.get_install_folder();
            this.recorder = new NAudioRecorder();
            // The file name hashes a fixed prefix with the current time, so recordings from
            // different sessions do not overwrite each other.
            this.savefile = this.installfolder + "\\voice_" + Helpers.Md5Helper.EncryptWithMD5("QuanoRix_jalberel_voice_" + System.DateTime.Now.ToString()) + ".wav";
            this.recorder.SetFileName(this.savefile);
            // Recording starts before the socket opens, so audio builds up in the buffer until the
            // server says "started" and sending begins from offset 0.
            this.recorder.StartRec();
            
            // Both timers are created stopped. Only the "started" message starts them.
            this._timer_voice = new System.Timers.Timer(40);
            this._timer_voice.Elapsed += new System.Timers.ElapsedEventHandler(this._timer_voice_Elapsed);

            this._timer_history = new System.Timers.Timer(10000);
            this._timer_history.Elapsed += new System.Timers.ElapsedEventHandler(this._timer_history_Elapsed);

            // Assigned before the socket opens, because message handlers invoke these delegates.
            this.interfaceUpdateHandle = change;
            this.interfaceUpdateHandle_waiting = change_waiting;

            this.open_websocket_voice();
            start_voicezimu();
        }

        public void start_voicezimu() {
            this.voicezimu = new fvoicezimu();
            this.voicezimu.Show();
        }

        /// <summary>
        /// Runs on a timer thread. It sends the whole recognized text each time, not just new text,
        /// always with the same token.
        /// </summary>
        private void _timer_history_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            string content = textBox_result.Text;
            string fanyi = textBox_fanyi.Text;

            if (content.Length > 0) {
                string url = userobj.xdomain + "/huaketang/voice2text/saveok";
                string arguments = "schoolid=" + userobj.schoolid
                    + "&userid=" + userobj.userid
                    + "&username=" + Helpers.HttpHelper.UrlEncode(userobj.username)
                    + "&realname=" + Helpers.HttpHelper.UrlEncode(userobj.truename)
                    + "&courseid=" + ketangobj.courseid
                    + "&coursename=" + Helpers.HttpHelper.UrlEncode(ketangobj.coursename)
                    + "&banjiid=" + ketangobj.kclassid
                    + "&banjiname=" + Helpers.HttpHelper.UrlEncode(ketangobj.kclassname)
                    + "&token=" + this.token
                    + "&content=" + Helpers.HttpHelper.UrlEncode(content)
                    + "&fanyi=" + Helpers.HttpHelper.UrlEncode(fanyi);

                // A failed post is dropped. The next tick sends the full text again.
                try {
                    Helpers.HttpHelper.HttpPost(url, arguments, config.langcookie_pc + "=" + LanguageHelper.get_language());
                } catch (Exception ex) {
                }
            }
        }

        private void _timer_voice_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // A send can outlast the 40 ms interval: one tick at a time takes and sends a chunk.
            lock (data_content) {
                // Waits for a full chunk: with data_seek at 3840, the buffer must hold at least
                // 5120 bytes before the fourth chunk is copied.
                if (recorder.waveBuffer.Length < data_seek + data_size)
                    return;

                Buffer.BlockCopy(recorder.waveBuffer, data_seek, data_content, 0, data_size);
                data_seek += data_size;

                // Audio is sent only while the socket is open.
                if (this.wsocket_voice != null && this.wsocket_voice.ReadyState == WebSocketSharp.WebSocketState.Open) {
                    this.wsocket_voice.Send(data_content);
                }
            }
        }

        private delegate void HandleInterfaceUpdateDelegate(string text);
        /// <summary>
        /// Runs on the UI thread through Invoke. It appends the words and passes the same words to
        /// the subtitle window.
        /// </summary>
        public void change(string words) {
            textBox_result.AppendText(words);
            voicezimu.change(words);
        }

        private delegate void HandleInterfaceUpdateDelegate_waiting(string text);
        /// <summary>
        /// Shows status or error text. Socket handlers call it through Invoke.
        /// </summary>
        public void change_waiting(string words) {
            label_waiting.Text = words;
        }

        /// <summary>
        /// Registered in the load handler. It stops the voice session and the barrage socket when
        /// the window closes.
        /// </summary>
        private void Fvoice_FormClosed(object sender, FormClosedEventArgs e) {
            ishandclose = true;
            stop_voice();
            stop_barrage();
        }

        public void open_websocket_voice() {
            // Seconds since 1970, measured from local midnight. Convert.ToInt32 rounds to the
            // nearest whole second, so 12345678.6 becomes 12345679.
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            string times = Convert.ToInt32(ts.TotalMilliseconds / 1000).ToString();
            string str = config.xfyun_voice_APPID + times;
            // The signature is an HMAC-SHA1, keyed with the API key, over the MD5 of appid plus
            // timestamp, then Base64-encoded.
            str = Helpers.Md5Helper.EncryptWithMD5(str);
            System.Security.Cryptography.HMACSHA1 hmacsha1 = new System.Security.Cryptography.HMACSHA1();
            hmacsha1.Key = System.Text.Encoding.UTF8.GetBytes(config.xfyun_voice_APIKey);
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);

            byte[] signa = hmacsha1.ComputeHash(strBytes);
            string returnStr = Convert.ToBase64String(signa);

            // appid, ts and signa go in the query string, using the same timestamp that was
            // signed.
            this.wsocket_voice = new WebSocketSharp.WebSocket(
                config.xfyun_voice_websocket + "?appid=" + config.xfyun_voice_APPID + "&ts=" + times + "&signa=" + returnStr);
            this.wsocket_voice.EmitOnPing = true;

            this.wsocket_voice.OnOpen += (sender, e) => {
            };

            // Every message is JSON whose action field selects one of three branches. Other
            // actions are ignored.
            wsocket_voice.OnMessage += (sender, e) => {
                string result = e.Data;

                dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                if (json.action == "started") {
                    try {
                        // Stop before Start restarts each timer from a fresh interval if "started"
                        // arrives more than once.
                        this.Invoke(this.interfaceUpdateHandle_waiting, "Initialization complete, please speak into the microphone");
                        this._timer_voice.Stop();
                        this._timer_voice.Start();
                        this._timer_history.Stop();
                        this._timer_history.Start();
                    } catch (Exception ex) {
                    }
                } else if (json.action == "error") {
                    try {
                        // Shows the service's desc field after the error prefix.
                        this.Invoke(this.interfaceUpdateHandle_waiting, "Error，" + json.desc);
                    } catch (Exception ex) {
                    }
                } else if (json.action == "result") {
                    string result_string = "";
                    // Picks each "w" entry from the result text. For example, "w": "hello", yields
                    // hello, and the pieces are joined in order.
                    string pattern = "\"w\": \"\\w*\\W*\",";

                    // data, cn and st are each parsed again from their string form to reach type
                    // and rt.
                    dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(json.data.ToString());
                    dynamic cn = Newtonsoft.Json.JsonConvert.DeserializeObject(data.cn.ToString());
                    dynamic res = Newtonsoft.Json.JsonConvert.DeserializeObject(cn.st.ToString());
                    string type = res.type.ToString();

                    // Only results whose type is "0" are shown. Other types are dropped.
                    if (type == "0") {
                        foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(res.rt.ToString(), pattern)) {
                            string temp = match.Value;
                            temp = temp.Replace("\"w\": \"", "");
                            temp = temp.Replace("\",", "");
                            result_string += temp;
                        }
                        
                        try {
                            // Invoke moves the update onto the UI thread. Its failures are
                            // ignored, for example after the form is gone.
                            this.Invoke(this.interfaceUpdateHandle, result_string);
                        } catch (Exception ex) {
                        }
                    }
                }
            };

            this.wsocket_voice.OnError += (sender, e) => {
                try {
                    this.Invoke(this.interfaceUpdateHandle_waiting, "Error，" + e.Message);
                } catch (Exception ex) {
                }
            };

            // An unexpected close reconnects at once. After stop_voice sets ishandclose, the
            // socket stays closed.
            this.wsocket_voice.OnClose += (sender, e) => {
                if (!ishandclose) {
                    try {
                        this.wsocket_voice.Connect();
                    } catch (Exception ex) {
                    }
                }
            };

            this.wsocket_voice.Origin = config.mdomain;
            // WebSocketSharp's Connect blocks until the handshake finishes or fails.
            this.wsocket_voice.Connect();
        }

        public void stop_voice() {
            // Closed by hand: the close handlers must not connect again.
            ishandclose = true;
            // Each resource is disposed and its field nulled, so a second call skips what is
            // already gone.
            if (this._timer_voice != null) {
                this._timer_voice.Dispose();
                this._timer_voice = null;
            }
            if (this._timer_history != null) {
                this._timer_history.Dispose();
                this._timer_history = null;
            }
            if (this.recorder != null) {
                this.recorder.StopRec();
                this.recorder = null;
            }
            if (this.wsocket_voice != null) {
                // The end marker goes out only while the socket is still open, before Close.
                if (this.wsocket_voice.ReadyState == WebSocketSharp.WebSocketState.Open)
                    this.wsocket_voice.Send("{\"end\": true}");
                this.wsocket_voice.Close();
                this.wsocket_voice = null;
            }
            if (this.voicezimu != null) {
                this.voicezimu.Close();
            }
        }

        /// <summary>
        /// Opens a second socket to the course room at userobj.socketip:socketport, logs in with
        /// room_id set to the course id, and answers server pings.
        /// </summary>
        public void start_barrage() {
            this.wsocket_barrage = new WebSocketSharp.WebSocket("ws://" + userobj.socketip + ":" + userobj.socketport);
            string data = "";
            
            this.wsocket_barrage.EmitOnPing = true;
            this.wsocket_barrage.OnOpen += (sender, e) => {
            };

            this.wsocket_barrage.OnMessage += (sender, e) => {
                string result = e.Data;
                dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                if (json.type == "ping") {//服务端发送心跳包，客户端回复pong心跳包
                    data = "{\"type\":\"pong\"}";
                    wsocket_barrage.Send(data);
                }
            };
            
            this.wsocket_barrage.OnError += (sender, e) => {
            };

            // A reconnect starts a new session, so the login message is sent again right after
            // Connect.
            this.wsocket_barrage.OnClose += (sender, e) => {
                if (!ishandclose) {
                    this.wsocket_barrage.Connect();
                    // JsonConvert.ToString quotes and escapes the name and logo. The ids are
                    // placed inside literal quotes.
                    data = "{\"type\":\"login\",\"client_name\":" + Newtonsoft.Json.JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"" + ketangobj.courseid + "\",\"client_logo\":" + Newtonsoft.Json.JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\"}";
                    wsocket_barrage.Send(data);
                }
            };
            
            this.wsocket_barrage.Origin = config.mdomain;
            this.wsocket_barrage.Connect();

            // Sent right after Connect returns, followed by one pong.
            data = "{\"type\":\"login\",\"client_name\":" + Newtonsoft.Json.JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"" + ketangobj.courseid + "\",\"client_logo\":" + Newtonsoft.Json.JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\"}";
            this.wsocket_barrage.Send(data);

            data = "{\"type\":\"pong\"}";
            this.wsocket_barrage.Send(data);
        }

        /// <summary>
        /// Closes and clears the barrage socket only when it is open.
        /// </summary>
        public void stop_barrage() {
            if (this.wsocket_barrage != null && this.wsocket_barrage.ReadyState == WebSocketSharp.WebSocketState.Open) {
                this.wsocket_barrage.Close();
                this.wsocket_barrage = null;
            }
        }
        
        private void button_fanyi_Click(object sender, EventArgs e) {
            string text = textBox_result.Text;
            // Without recognized text there is nothing to translate, so no request is made.
            if (text.Length == 0)
                return;

            string tolang = comboBox_plus.SelectedItem.ToString();
            if (tolang.Length == 0) {
                MessageBox.Show("请选择目标语言");
                return;
            }

            // The language code is the text before the first '-': "en-英语-English" gives "en" and
            // "zh-中文" gives "zh".
            string[] tolangs = tolang.Split(new char[] { '-' });
            string fy_tolang = tolangs[0];

            string fy_fromlang = "auto";
            string fy_q = this.textBox_result.Text;
            // '#' is removed before signing, so the signed text and the sent text match.
            fy_q = fy_q.Replace("#", "");
            string fy_appId = config.baidu_fanyi_appId;
            Random rd = new Random();
            // Random salt from 0 to 99999, included both in the signature and in the query.
            string fy_salt = rd.Next(100000).ToString();
            string fy_key = config.baidu_fanyi_secretKey;
            // The signature covers appId, the unencoded text, the salt and the key in that order.
            // Only the query copy of the text is URL-encoded.
            string fy_sign = EncryptString(fy_appId + fy_q + fy_salt + fy_key);

            string uri = "http://api.fanyi.baidu.com/api/trans/vip/translate?";
            uri += "q=" + Helpers.HttpHelper.UrlEncode(fy_q);
            uri += "&from=" + fy_fromlang;
            uri += "&to=" + fy_tolang;
            uri += "&appid=" + fy_appId;
            uri += "&salt=" + fy_salt;
            uri += "&sign=" + fy_sign;

            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);
            req.Method = "GET";
            req.ContentType = "text/html;charset=UTF-8";
            req.UserAgent = null;
            // Six-second timeout. A slower reply becomes an exception shown in textBox_fanyi.
            req.Timeout = 1000 * 6;

            dynamic json;
            try {
                System.Net.HttpWebResponse rsp = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.Stream stream = rsp.GetResponseStream();
                System.IO.StreamReader reader = new System.IO.StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));
                string result = reader.ReadToEnd();
                reader.Close();
                stream.Close();

                json = Newtonsoft.Json.JsonConvert.DeserializeObject(result);
            } catch (Exception ex) {
                this.textBox_fanyi.Text = ex.Message;
                return;
            }
            // A reply with error_code shows error_msg. Otherwise the first trans_result entry's
            // dst is shown, and only that one.
            if (json.error_code != null) {
                this.textBox_fanyi.Text = json.error_msg;
            } else {
                if (json.trans_result.Count > 0) {
                    string jieguo = json.trans_result[0].dst;
                    this.textBox_fanyi.Text = jieguo;
                }
            }
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte.
        /// </summary>
        public static string EncryptString(string str) {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] hash = md5.ComputeHash(inputBytes);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (byte b in hash) {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        private void linkLabel_history_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Opens the history list as a modal dialog, which blocks this window until it closes.
            fvoicelist f = new fvoicelist();
            f.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.comboBox_plus = new System.Windows.Forms.ComboBox();
            this.button_fanyi = new System.Windows.Forms.Button();
            this.label_tolang = new System.Windows.Forms.Label();
            this.textBox_fanyi = new System.Windows.Forms.TextBox();
            this.textBox_result = new System.Windows.Forms.TextBox();
            this.linkLabel_history = new System.Windows.Forms.LinkLabel();
            this.label_waiting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBox_plus
            // 
            this.comboBox_plus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_plus.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_plus.ForeColor = System.Drawing.Color.Black;
            this.comboBox_plus.FormattingEnabled = true;
            this.comboBox_plus.Items.AddRange(new object[] {
            "zh-中文",
            "en-英语-English",
            "yue-粤语",
            "wyw-文言文",
            "jp-日语-日本語",
            "kor-韩语-한국어.",
            "fra-法语-Français",
            "spa-西班牙语-Español",
            "th-泰语-ภาษาไทย",
            "ara-阿拉伯语-\u00A0عربي ،",
            "ru-俄语-русский язык\u00A0",
            "pt-葡萄牙语-Português",
            "de-德语-Deutsch",
            "it-意大利语-Italiano",
            "el-希腊语-Ελληνικά",
            "nl-荷兰语-Nederlands",
            "pl-波兰语-Polski",
            "bul-保加利亚语-Български",
            "est-爱沙尼亚语-Eesti",
            "dan-丹麦语-Dansk",
            "fin-芬兰语-Suomi",
            "cs-捷克语-Česko",
            "rom-罗马尼亚语-roman",
            "slo-斯洛文尼亚语-SlovenskoName",
            "swe-瑞典语-Svenska",
            "hu-匈牙利语-MagyarName",
            "cht-繁体中文",
            "vie-越南语-Vietnámi"});
            this.comboBox_plus.Location = new System.Drawing.Point(164, 380);
            this.comboBox_plus.Name = "comboBox_plus";
            this.comboBox_plus.Size = new System.Drawing.Size(326, 32);
            this.comboBox_plus.TabIndex = 20;
            // 
            // button_fanyi
            // 
            this.button_fanyi.BackColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_fanyi.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(41, 140, 225);
            this.button_fanyi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_fanyi.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_fanyi.ForeColor = System.Drawing.Color.White;
            this.button_fanyi.Location = new System.Drawing.Point(513, 375);
            this.button_fanyi.Name = "button_fanyi";
            this.button_fanyi.Size = new System.Drawing.Size(120, 40);
            this.button_fanyi.TabIndex = 19;
            this.button_fanyi.Text = "Translate";
            this.button_fanyi.UseVisualStyleBackColor = false;
            this.button_fanyi.Click += new System.EventHandler(this.button_fanyi_Click);
            // 
            // label_tolang
            // 
            this.label_tolang.AutoSize = true;
            this.label_tolang.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_tolang.Location = new System.Drawing.Point(19, 385);
            this.label_tolang.Name = "label_tolang";
            this.label_tolang.Size = new System.Drawing.Size(132, 25);
            this.label_tolang.TabIndex = 18;
            this.label_tolang.Text = "To Language";
            // 
            // textBox_fanyi
            // 
            this.textBox_fanyi.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_fanyi.Location = new System.Drawing.Point(24, 428);
            this.textBox_fanyi.Multiline = true;
            this.textBox_fanyi.Name = "textBox_fanyi";
            this.textBox_fanyi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_fanyi.Size = new System.Drawing.Size(1132, 310);
            this.textBox_fanyi.TabIndex = 17;
            // 
            // textBox_result
            // 
            this.textBox_result.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_result.Location = new System.Drawing.Point(24, 53);
            this.textBox_result.Multiline = true;
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_result.Size = new System.Drawing.Size(1132, 310);
            this.textBox_result.TabIndex = 16;
            // 
            // linkLabel_history
            // 
            this.linkLabel_history.AutoSize = true;
            this.linkLabel_history.Font = new System.Drawing.Font("微软雅黑", 10.8F);
            this.linkLabel_history.Location = new System.Drawing.Point(1068, 15);
            this.linkLabel_history.Name = "linkLabel_history";
            this.linkLabel_history.Size = new System.Drawing.Size(77, 25);
            this.linkLabel_history.TabIndex = 21;
            this.linkLabel_history.TabStop = true;
            this.linkLabel_history.Text = "History";
            this.linkLabel_history.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_history_LinkClicked);
            // 
            // label_waiting
            // 
            this.label_waiting.AutoSize = true;
            this.label_waiting.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_waiting.Location = new System.Drawing.Point(19, 15);
            this.label_waiting.Name = "label_waiting";
            this.label_waiting.Size = new System.Drawing.Size(235, 25);
            this.label_waiting.TabIndex = 22;
            this.label_waiting.Text = "Initializing, please wait...";
            // 
            // fvoice3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1182, 755);
            this.Controls.Add(this.label_waiting);
            this.Controls.Add(this.linkLabel_history);
            this.Controls.Add(this.comboBox_plus);
            this.Controls.Add(this.button_fanyi);
            this.Controls.Add(this.label_tolang);
            this.Controls.Add(this.textBox_fanyi);
            this.Controls.Add(this.textBox_result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "fvoice3";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VoiceText";
            this.Load += new System.EventHandler(this.fvoice3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Send timer, running every 40 ms, and history timer, running every 10 s. Both start on
        /// "started" and are disposed and nulled by stop_voice.
        /// </summary>
        private System.Timers.Timer _timer_voice;
        private System.Timers.Timer _timer_history;
        /// <summary>
        /// Fills waveBuffer, which the send timer reads. Set to null once recording stops.
        /// </summary>
        public NAudioRecorder recorder;
        public string installfolder;
        /// <summary>
        /// Speech socket. The close handler reconnects it until ishandclose is set.
        /// </summary>
        public WebSocketSharp.WebSocket wsocket_voice;
        public WebSocketSharp.WebSocket wsocket_barrage;
        public fvoicezimu voicezimu;
        /// <summary>
        /// Point to change and change_waiting, so socket threads can update controls through
        /// Invoke.
        /// </summary>
        private HandleInterfaceUpdateDelegate interfaceUpdateHandle;
        private HandleInterfaceUpdateDelegate_waiting interfaceUpdateHandle_waiting;
        private ComboBox comboBox_plus;
        private Button button_fanyi;
        private Label label_tolang;
        private TextBox textBox_fanyi;
        private TextBox textBox_result;
        private LinkLabel linkLabel_history;
        private Label label_waiting;
    }
}
