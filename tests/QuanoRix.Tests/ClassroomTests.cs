/*
 * Checks the classroom features a signed-in teacher opens from the ribbon. These are the barrage
 * overlay fed by students, the interaction pages, the students' space with its file and link
 * viewers, the live stream launch, and voice captions with history and translation. Students are
 * played by direct HTTP calls to the server's /student routes. The tests then wait, with WaitUntil
 * or WaitFor, for the add-in's windows to reflect the change. Every test is wrapped in Reset on
 * both sides, so windows, sockets or offline mode left by one test do not reach the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class ClassroomTests : IDisposable
    {
        public ClassroomTests() { Reset(); }
        /// <summary>
        /// xUnit calls Dispose after each test, so a test that fails midway still has its state
        /// reset.
        /// </summary>
        public void Dispose() { Reset(); }

        [Fact]
        public void Barrage_shows_a_students_line_and_turns_off()
        {
            SignIn();
            Click("button_barrage_on");
            var f = WaitFor<fbarrage>();
            // Turning the barrage on swaps which of the on/off buttons is visible.
            Assert.False(Ribbon.button_barrage_on.Visible);
            Assert.True(Ribbon.button_barrage_off.Visible);
            // Sent again until the overlay's socket has joined the room.
            WaitUntil(() =>
            {
                // The server sends this as a "say" message to everyone in the course's room. It is
                // sent again on each try, because a message sent before the overlay joined the
                // room never reaches it.
                Student("/student/barrage?courseid=" + ketangobj.courseid + "&content=Hello+class");
                // The pause gives the socket time to deliver the message before the overlay's
                // labels are checked.
                Thread.Sleep(300);
                return Ui(() => f.list.Any(l => l.Visible && l.Text == "Hello class"));
            });
            // The socket is taken before closing, so its state can still be read once the form is
            // gone.
            var socket = Get<WebSocketSharp.WebSocket>(f, "wsocket_barrage");
            Click("button_barrage_off");
            WaitClosed(f);
            Assert.True(Ribbon.button_barrage_on.Visible);
            Assert.False(Ribbon.button_barrage_off.Visible);
            // The closed overlay leaves the room: its socket is closed and not connected again.
            Assert.Equal(WebSocketSharp.WebSocketState.Closed, socket.ReadyState);
        }

        /// <summary>
        /// Each row gives the ribbon button, the hudong page it must open, and the message number
        /// of the expected window caption.
        /// </summary>
        [Theory]
        [InlineData("button_askans", "wenda", 34)]
        [InlineData("button_ceyan", "ceyan", 58)]
        [InlineData("button_toupiao", "toupiao", 223)]
        public void Interaction_buttons_open_the_courses_page(string button, string hudong, int caption)
        {
            SignIn();
            Click(button);
            var f = WaitFor<fhudong>();
            Assert.Equal(LanguageHelper.get_message(caption), Ui(() => f.Text));
            string url = Ui(() => Get<Label>(f, "label_url").Text);
            // The URL joins the user's domain with the autologin path, the userid, the username
            // teacher1, the page, the prepared course and class ids, and language=en.
            Assert.Equal(userobj.xdomain + "/classroom/autologin/index?userid=" + userobj.userid + "&username=teacher1&hudong=" + hudong
                + "&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid + "&language=en", url);
        }

        [Fact]
        public void Space_lists_a_students_post_and_opens_it_in_the_viewer_of_its_files()
        {
            SignIn();
            string file = Path.Combine(Path.GetTempPath(), "quanorix_song.mp3");
            // Only the file name matters here; the 64 zero bytes are enough for the server to
            // store a file.
            File.WriteAllBytes(file, new byte[64]);
            using (var wc = new WebClient())
            {
                // UploadFile sends the file as a multipart form field, so the server saves it
                // under space/<id>/ and adds its URL to the post. The next call sends no file,
                // which makes a text post that carries only a link.
                wc.UploadFile(Server + "/student/space?student=stu2&courseid=" + ketangobj.courseid + "&content=My+song", file);
                wc.DownloadString(Server + "/student/space?student=stu2&courseid=" + ketangobj.courseid + "&content=Notes&link=https://example.org/notes");
            }
            Click("button_space");
            var f = WaitFor<fspace>();
            var grid = Get<DataGridView>(f, "dataGridView1");
            // The post's content shows as the row's resourcetitle; Single also checks that the
            // post was listed only once.
            int row = Ui(() => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["resourcetitle"].Value == "My song").Index);
            // The author column shows stu2's real name.
            Assert.Equal("Mia Wang 王美", Ui(() => grid.Rows[row].Cells["authorname"].Value));
            Ui(() => grid.CurrentCell = grid.Rows[row].Cells["caozuo"]);
            // The cell click is raised on column 4 of that row, with the caozuo cell made current
            // first. A post with a file must open the video viewer on that file.
            Fire(grid, "OnCellContentClick", new DataGridViewCellEventArgs(4, row), false);
            var video = WaitFor<fvideo>();
            Assert.EndsWith("/quanorix_song.mp3", spaceobj.filepath);
            Ui(() => video.Close());
            row = Ui(() => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["resourcetitle"].Value == "Notes").Index);
            Ui(() => grid.CurrentCell = grid.Rows[row].Cells["caozuo"]);
            Fire(grid, "OnCellContentClick", new DataGridViewCellEventArgs(4, row), false);
            // A post with only a link opens fzsothers instead, showing the link.
            Assert.EndsWith("https://example.org/notes", Ui(() => Get<Label>(WaitFor<fzsothers>(), "label_url").Text));
        }

        [Fact]
        public void Live_stream_starts_obs_with_the_stream_key_and_refuses_a_second_start()
        {
            SignIn(kclass: 1);
            string args = Ribbon.installfolder + "/obs-studio/bin/64bit/obs-args.txt";
            // The argument file is deleted first, so the wait below can only end when this click
            // writes it.
            File.Delete(args);
            Click("button_zhibo");
            WaitUntil(() => File.Exists(args) && File.ReadAllText(args).Length > 0);
            // The stream key is "s1c" + course id + "b" + class id; course 2 with class 11 would
            // give s1c2b11.
            Assert.Equal("--ppturl " + config.rtmpurl + " --pptkey s1c" + ketangobj.courseid + "b" + ketangobj.kclassid, File.ReadAllText(args).Trim());
            Click("button_zhibo");
            // A second start while the stream runs is refused with message 224.
            Assert.Equal(LanguageHelper.get_message(224), Message());
        }

        [Fact]
        public void Voice_captions_the_microphone_saves_the_history_and_stops()
        {
            string wav = Path.Combine(Path.GetTempPath(), "quanorix_tone.wav");
            // Two seconds of tone are written before the voice feature starts.
            WriteTone(wav, 2);
            // The variable holds the tone file's path and is set before SignIn and before the
            // voice button is clicked.
            Environment.SetEnvironmentVariable("QUANORIX_MICROPHONE_WAV", wav);
            SignIn();
            // Captions off before captions on has nothing to stop.
            Ui(() => Host.FindButton("button_voice_off").PerformClick());
            Click("button_voice");
            var f = WaitFor<fvoice3>();
            var zimu = WaitFor<fvoicezimu>();
            WaitUntil(() => Ui(() => Get<Label>(zimu, "label_words").Text).Contains("with sound"));
            Assert.Contains("Heard 1 s of audio, 1 s with sound.", Ui(() => Get<TextBox>(f, "textBox_result").Text));
            // The history is saved every 10 s.
            WaitUntil(() => Student("/huaketang/voice2text/index?userid=" + userobj.userid + "&apikey=" + userobj.xapikey).data.Count > 0, 20000);
            Fire(Get<LinkLabel>(f, "linkLabel_history"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null), false);
            var list = WaitFor<fvoicelist>();
            Assert.Contains("Heard 1 s of audio", Ui(() => (string)Get<DataGridView>(list, "dataGridView1").Rows[0].Cells["content"].Value));
            Ui(() => list.Close());
            // Translating with the service unreachable shows the failure; the window stays.
            Offline();
            Do(() => Get<Button>(f, "button_fanyi").PerformClick());
            // Any text in the translation box counts as the outcome; the window must then still be
            // open.
            WaitUntil(() => Ui(() => Get<TextBox>(f, "textBox_fanyi").Text).Length > 0);
            Assert.True(Ui(() => f.Visible));
            Assert.True(Ribbon.button_voice_off.Visible);
            Click("button_voice_off");
            WaitClosed(f);
            WaitClosed(zimu);
            // Pressing voice_off again after the stop must also do nothing, like the press before
            // captions were started.
            Ui(() => Host.FindButton("button_voice_off").PerformClick());
        }

        // A 440 Hz tone, 16 kHz 16-bit mono.
        static void WriteTone(string path, int seconds)
        {
            // n is the sample count; two seconds give 32000 samples, or 64000 data bytes at 2
            // bytes each.
            int n = 16000 * seconds;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size is 36 + data bytes: 4 for "WAVE", 24 for the fmt chunk with its
                // header, and 8 for the data chunk header.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + n * 2); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // The fmt chunk holds: size 16, format 1 (PCM), 1 channel, 16000 samples/s, 32000
                // bytes/s (16000 × 2), block align 2, and 16 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(16000); w.Write(32000); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(n * 2);
                // Sample i is 8000 × sin(2π·440·i/16000), which is about a quarter of full 16-bit
                // scale.
                for (int i = 0; i < n; i++) w.Write((short)(8000 * Math.Sin(2 * Math.PI * 440 * i / 16000)));
            }
        }
    }
}
