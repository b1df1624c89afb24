/*
 * Exercises the quiz and vote features end to end: authoring forms post new questions, students
 * answer through the test server, and detail forms count the answers. Fill writes into the forms'
 * named text boxes and Counts reads back the chart's values. Open shows an authoring form as a
 * dialog, and Sent puts a local TcpListener in as the default web proxy so the save request can be
 * captured, answered with a failure and returned. Sent restores the previous proxy, and the
 * result-screen test restores the timer period, in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class QuizVoteTests
    {
        public QuizVoteTests() { Reset(); }

        static void Fill(Form f, string title, params string[] options)
        {
            Ui(() =>
            {
                Get<TextBox>(f, "textBox1").Text = title;
                // Options go to textBox_option_a, _b and so on by index: with four options, index
                // 0 fills "a" and index 3 fills "d"; boxes beyond the options given are left
                // untouched.
                for (int i = 0; i < options.Length; i++) Get<TextBox>(f, "textBox_option_" + (char)('a' + i)).Text = options[i];
            });
        }

        static double[] Counts(Form f)
        {
            var points = Get<Chart>(f, "chart_options").Series[0].Points;
            // Reads each point's value from the points collection's member named list, so the
            // array follows options A to D, for example {2, 0, 1, 0} when A was chosen twice and C
            // once.
            return Ui(() => Get<List<KeyValuePair<string, double>>>(points, "list").Select(p => p.Value).ToArray());
        }

        [Fact]
        public void Quiz_list_adds_a_multiple_choice_question_and_shows_the_students_answers()
        {
            SignIn();
            Click("button_ceyanlist");
            var list = WaitFor<fceyan>();
            // The list already holds a seeded question before any is added.
            Assert.NotEqual(-1, RowOf(list, "questtitle", "What is the unit of speed?"));
            Do(() => Get<Button>(list, "button_add").PerformClick());
            var add = WaitFor<fceyanadd>();
            Do(() => Get<RadioButton>(add, "radioButton_typeid_2").Checked = true);
            var add2 = WaitFor<fceyanadd2>();
            Fill(add2, "Which are units of length? 长度单位", "metre 米", "second", "mile", "gram");
            Ui(() => { Get<CheckBox>(add2, "checkBox_answer_a").Checked = true; Get<CheckBox>(add2, "checkBox_answer_c").Checked = true; });
            Do(() => Get<Button>(add2, "button_save").PerformClick());
            Assert.Equal(LanguageHelper.get_message(4), Message());

            // The list reopens after the save, so the new instance is told apart from the old one.
            var list2 = WaitFor<fceyan>(f => f != list);
            int row = RowOf(list2, "questtitle", "Which are units of length? 长度单位");
            Assert.NotEqual(-1, row);
            string id = Ui(() => Convert.ToString(Get<DataGridView>(list2, "dataGridView1").Rows[row].Cells["questid"].Value));
            // stu1 answers AC, matching both checked options, and stu2 answers only A, so one of
            // two is right (50%) and the options count A 2, B 0, C 1, D 0.
            Assert.Equal("success", (string)Student("/student/ceyan?questid=" + id + "&student=stu1&answer=AC").code);
            Assert.Equal("success", (string)Student("/student/ceyan?questid=" + id + "&student=stu2&answer=A").code);
            ClickRow(list2, row);
            var detail = WaitFor<fceydetail>();
            Assert.EndsWith(": 2", Ui(() => Get<Label>(detail, "label_tijiao_done").Text));
            Assert.EndsWith(": 50%", Ui(() => Get<Label>(detail, "label_ratio_right").Text));
            Assert.Equal(new double[] { 2, 0, 1, 0 }, Counts(detail));
            Assert.Equal(LanguageHelper.get_message(55) + ": Which are units of length? 长度单位", Ui(() => Get<TextBox>(detail, "textBox_title").Text));
            Assert.Contains("A. metre 米", Ui(() => Get<TextBox>(detail, "textBox_options").Text));
        }

        [Fact]
        public void Vote_list_adds_a_vote_and_shows_the_students_votes()
        {
            SignIn();
            Click("button_toupiaolist");
            var list = WaitFor<ftoupiao>();
            Do(() => Get<Button>(list, "button_add").PerformClick());
            var add = WaitFor<ftouadd>();
            Fill(add, "Where shall we go? 去哪里", "Museum 博物馆", "Park", "Zoo", "Lab");
            Do(() => Get<Button>(add, "button_save").PerformClick());
            Assert.Equal(LanguageHelper.get_message(4), Message());

            var list2 = WaitFor<ftoupiao>(f => f != list);
            int row = RowOf(list2, "questtitle", "Where shall we go? 去哪里");
            Assert.NotEqual(-1, row);
            string id = Ui(() => Convert.ToString(Get<DataGridView>(list2, "dataGridView1").Rows[row].Cells["questid"].Value));
            foreach (var v in new[] { "stu1=B", "stu2=B", "stu3=D" })
                Assert.Equal("success", (string)Student("/student/toupiao?questid=" + id + "&student=" + v.Replace("=", "&answer=")).code);
            ClickRow(list2, row);
            var detail = WaitFor<ftoudetail>();
            Assert.Equal("3", Ui(() => Get<Label>(detail, "label_voted_numb").Text));
            Assert.Equal(new double[] { 0, 2, 0, 1 }, Counts(detail));
            Assert.Equal("Where shall we go? 去哪里", Ui(() => Get<TextBox>(detail, "textBox_title").Text));
            Assert.Contains("A. Museum 博物馆", Ui(() => Get<TextBox>(detail, "textBox_options").Text));
        }

        // Opens an authoring form as a dialog and fills it.
        static T Open<T>(Action<T> fill) where T : Form, new()
        {
            Do(() => new T().ShowDialog());
            var f = WaitFor<T>();
            Ui(() => fill(f));
            return f;
        }

        // Answers the next request sent to the listener, acting as the proxy, with 200 and the
        // given body; returns the request's head and body.
        static string[] Answer(TcpListener listener, string reply)
        {
            // One connection is accepted per call and closed on return, matching the Connection:
            // close header sent back.
            using (var c = listener.AcceptTcpClient())
            {
                var s = c.GetStream();
                var head = new StringBuilder();
                while (!head.ToString().EndsWith("\r\n\r\n")) head.Append((char)s.ReadByte());
                // A client that asked to wait before sending its body gets the 100 Continue reply,
                // exactly 25 bytes long, before the body is read.
                if (head.ToString().Contains("100-continue")) s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
                var m = Regex.Match(head.ToString(), @"Content-Length: *(\d+)", RegexOptions.IgnoreCase);
                // Without a Content-Length header the body is empty and nothing more is read.
                var body = new byte[m.Success ? int.Parse(m.Groups[1].Value) : 0];
                // Read may return fewer bytes than asked, so it loops until the whole body has
                // arrived.
                for (int n = 0; n < body.Length;) n += s.Read(body, n, body.Length - n);
                // Content-Length uses the reply's character count, which is its byte count because
                // ASCII encoding writes one byte per character.
                byte[] bytes = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n" + reply);
                s.Write(bytes, 0, bytes.Length);
                // Index 0 is the head including the request line, index 1 the body decoded as
                // UTF-8.
                return new[] { head.ToString(), Encoding.UTF8.GetString(body) };
            }
        }

        // Opens an authoring form, fills it, saves it, and returns the form body it posts (the
        // request is held here and answered with a failure, so nothing is stored).
        static string Sent<T>(Action<T> fill) where T : Form, new()
        {
            // The form is filled before the proxy is swapped, so only requests made by the save
            // reach the listener.
            var f = Open(fill);
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                Do(() => Get<Button>(f, "button_save").PerformClick());
                while (true)
                {
                    // Every request gets the same error body; requests other than /addok are
                    // skipped, and the loop ends at the first /addok request.
                    string[] request = Answer(listener, "{\"code\":\"error\",\"msg\":\"held\"} ");
                    if (!request[0].Contains("/addok")) continue;
                    // The form shows message 3 followed by the server's msg field, here "held".
                    Assert.Equal(LanguageHelper.get_message(3) + "held", Message());
                    Ui(() => f.Close());
                    return request[1];
                }
            }
            finally
            {
                // Restores the proxy and frees the port even when an assertion above fails.
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        // fceyanadd and fceyanadd3: the answer is the last letter of the chosen control's name.
        [Fact]
        public void Quiz_answer_letters_follow_the_chosen_options()
        {
            Assert.EndsWith("&answer=C", Sent<fceyanadd>(f =>
            {
                Fill(f, "One", "a", "b", "c", "d");
                Get<RadioButton>(f, "radioButton_answer_c").Checked = true;
            }));
            string truefalse = Sent<fceyanadd3>(f =>
            {
                Fill(f, "True?");
                Get<RadioButton>(f, "radioButton_answer_b").Checked = true;
            });
            // The question mark of "True?" is form-encoded as %3F, and the true/false form posts
            // only type, content and answer.
            Assert.Equal("typeid=3&content=True%3F&answer=B", truefalse);
        }

        // Saving while the server cannot be reached shows the failure and leaves the form open.
        static void SaveOffline<T>(Action<T> fill) where T : Form, new()
        {
            var f = Open(fill);
            Do(() => Get<Button>(f, "button_save").PerformClick());
            Assert.StartsWith(LanguageHelper.get_message(3), Message());
            // Still visible after the failure, so the filled-in question is kept.
            Assert.True(Ui(() => f.Visible));
            Ui(() => f.Close());
        }

        [Fact]
        public void Saving_while_the_server_cannot_be_reached_shows_the_failure()
        {
            // Offline is set once and covers all four authoring forms.
            Offline();
            SaveOffline<fceyanadd>(f => { Fill(f, "One", "a", "b", "c", "d"); Get<RadioButton>(f, "radioButton_answer_a").Checked = true; });
            SaveOffline<fceyanadd2>(f => { Fill(f, "Two", "a", "b", "c", "d"); Get<CheckBox>(f, "checkBox_answer_a").Checked = true; });
            SaveOffline<fceyanadd3>(f => { Fill(f, "True?"); Get<RadioButton>(f, "radioButton_answer_a").Checked = true; });
            SaveOffline<ftouadd>(f => Fill(f, "Topic", "a", "b", "c", "d"));
        }

        // The result screens: the first fetch gets an empty reply, and later ones (on a short
        // timer) reach the server and fill the screen in.
        [Fact]
        public void Result_screens_keep_refreshing_after_an_empty_reply()
        {
            SignIn();
            int period = config.gengxtimer;
            // A 300 period makes the refresh timer fire often enough for WaitUntil to see the
            // later fetches; the old value is restored in finally.
            config.gengxtimer = 300;
            try
            {
                foreach (Form f in new Form[] { Ui(() => new fceydetail(1)), Ui(() => new ftoudetail(1)) })
                {
                    var listener = new TcpListener(IPAddress.Loopback, 0);
                    listener.Start();
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                    Do(() => f.ShowDialog());
                    // The first fetch gets an empty body; the proxy then points at the server so
                    // that later timer fetches get real data.
                    Answer(listener, "");
                    WebRequest.DefaultWebProxy = new WebProxy(Server);
                    listener.Stop();
                    var title = Get<TextBox>(f, "textBox_title");
                    // The title ends with the seeded question only once a later fetch has filled
                    // the form, proving the timer kept running after the empty reply.
                    WaitUntil(() => Ui(() => title.Text.EndsWith(f is fceydetail ? "What is the unit of speed?" : "Which topic next?")));
                    Ui(() => f.Close());
                }
            }
            finally
            {
                config.gengxtimer = period;
            }
        }

        [Fact]
        public void Authoring_without_a_question_or_an_option_is_refused()
        {
            Do(() => new fceyanadd().ShowDialog());
            var quiz = WaitFor<fceyanadd>();
            // A title of a single space counts as empty and is refused with message 59.
            Fill(quiz, " ", "a", "b", "c", "d");
            Do(() => Get<Button>(quiz, "button_save").PerformClick());
            Assert.Equal(LanguageHelper.get_message(59), Message());

            Do(() => new ftouadd().ShowDialog());
            var vote = WaitFor<ftouadd>();
            // An empty fourth option is refused with message 173.
            Fill(vote, "Topic", "a", "b", "c", "");
            Do(() => Get<Button>(vote, "button_save").PerformClick());
            Assert.Equal(LanguageHelper.get_message(173), Message());
            // Both refused forms stay open.
            Assert.True(Ui(() => quiz.Visible && vote.Visible));
        }
    }
}
