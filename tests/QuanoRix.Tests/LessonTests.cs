/*
 * Checks the lesson lifecycle from the teacher's ribbon. This covers preparing a course, starting
 * a lesson and following students' sign-ins in the code window, the prompt for an old lesson, and
 * showing the join code. It also covers stopping on the server, stopping from the
 * presentation-close dialog, and sending feedback. Students sign in through the server's
 * /student/sign route with the lesson's vfcode, and the code window's labels and grids are polled
 * until they catch up. Tests that need fast updates lower config.gengxtimer; Dispose ends any
 * lesson and restores the 15000 value so later tests are not affected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class LessonTests : IDisposable
    {
        public LessonTests() { Reset(); }

        public void Dispose() { EndLesson(); config.gengxtimer = 15000; }

        /// <summary>
        /// Message boxes are found by the runtime type name MessageBoxForm among the visible open
        /// forms.
        /// </summary>
        static bool MessageOpen() { return Ui(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible)); }

        [Fact]
        public void Preparing_stores_the_chosen_course_class_and_chapter_and_refuses_an_empty_choice()
        {
            // With prepare: false, SignIn hands back the preparing form still open, with no course
            // stored yet.
            var beike = SignIn(prepare: false);
            // Clearing the class choice must make OK refuse with message 194 and store no course.
            Ui(() => Get<ComboBox>(beike, "comboBox_kclass").SelectedIndex = -1);
            Do(() => Get<Button>(beike, "button_yesok").PerformClick());
            Assert.Equal(LanguageHelper.get_message(194), Message());
            Assert.Equal(0, ketangobj.courseid);
            // The second course is chosen; the expected values show it is Chemistry, id 2, with
            // class 11 and chapter 207 filled in.
            Ui(() => { Get<ComboBox>(beike, "comboBox_course").SelectedIndex = 1; });
            Do(() => Get<Button>(beike, "button_yesok").PerformClick());
            WaitClosed(beike);
            // Comparing two arrays checks all six stored fields in one assert.
            Assert.Equal(new object[] { 2, "Chemistry 化学", 11, "Class 7-1", 207, "Chapter 1 Matter" },
                new object[] { ketangobj.courseid, ketangobj.coursename, ketangobj.kclassid, ketangobj.kclassname, ketangobj.treeid, ketangobj.treename });
        }

        [Fact]
        public void A_button_needing_a_course_refuses_when_none_is_prepared()
        {
            var beike = SignIn(prepare: false);
            Ui(() => beike.Close());
            WaitClosed(beike);
            // With the preparing form closed, no course is stored, so upload must refuse with
            // message 194.
            Click("button_upload");
            Assert.Equal(LanguageHelper.get_message(194), Message());
        }

        [Fact]
        public void Starting_shows_the_sign_in_code_and_follows_the_students_signing_in()
        {
            SignIn();
            // The interval is lowered so the code window's updates arrive within the waits below.
            config.gengxtimer = 300;
            Click("button_kaike");
            var f = WaitFor<fsigncode>();
            Assert.True(ketangobj.ketangid > 0);
            var notsign = Get<DataGridView>(f.notsign, "dataGridView1");
            // At first all three students of the class are listed as not signed in.
            WaitUntil(() => Ui(() => notsign.Rows.Count == 3));
            Assert.Equal("Signed in", (string)Student("/student/sign?student=stu1&code=" + ketangobj.vfcode).msg);
            WaitUntil(() => Ui(() => Get<Label>(f, "label_signed_numb").Text == "1"));
            Assert.Equal("2", Ui(() => Get<Label>(f, "label_nosign_numb").Text));
            var grid = Get<DataGridView>(f, "dataGridView1");
            // The signed column of the student who signed in shows "1".
            Assert.Equal("1", Ui(() => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["realname"].Value == "Tom Li 李涛").Cells["signed"].Value));
            WaitUntil(() => Ui(() => notsign.Rows.Count == 2));
            Assert.DoesNotContain("Tom Li 李涛", Ui(() => notsign.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["realname"].Value).ToList()));
            // Once closed, the window polls no more.
            Ui(() => f.Close());
            Student("/student/sign?student=stu2&code=" + ketangobj.vfcode);
            // 1500 ms is five periods at 300 ms, so an open window would have counted stu2 by now.
            System.Threading.Thread.Sleep(1500);
            Assert.Equal("1", Ui(() => Get<Label>(f, "label_signed_numb").Text));
        }

        [Fact]
        public void A_code_window_opened_before_the_lesson_follows_it_once_it_starts()
        {
            SignIn();
            StartLesson();
            int lesson = ketangobj.ketangid;
            config.gengxtimer = 300;
            // The window is built while ketangid is 0, as though no lesson were running. The real
            // id is then restored, and the window must start following the lesson by itself.
            ketangobj.ketangid = 0;
            var f = Ui(() => { var x = new fsigncode(); x.Show(); return x; });
            ketangobj.ketangid = lesson;
            Student("/student/sign?student=stu1&code=" + ketangobj.vfcode);
            WaitUntil(() => Ui(() => Get<Label>(f, "label_signed_numb").Text == "1"));
            Student("/student/sign?student=stu2&code=" + ketangobj.vfcode);
            WaitUntil(() => Ui(() => Get<Label>(f, "label_signed_numb").Text == "2"), 5000);
            Ui(() => f.Close());
        }

        [Fact]
        public void Signed_ratio_is_rounded_to_a_whole_percent()
        {
            SignIn();
            StartLesson();
            Student("/student/sign?student=stu1&code=" + ketangobj.vfcode);
            Student("/student/sign?student=stu2&code=" + ketangobj.vfcode);
            // Both sign-ins happen before the window opens, so its first load must already show
            // the ratio.
            Click("button_kaike");
            var f = WaitFor<fsigncode>();
            Assert.Equal("67%", Ui(() => Get<Label>(f, "label_ratio_numb").Text));   // 2 of 3 = 66.67
        }

        [Fact]
        public void Start_without_a_prepared_course_chooses_one_in_fkaike_and_goes_on_to_the_code()
        {
            var beike = SignIn(prepare: false);
            Ui(() => beike.Close());
            WaitClosed(beike);
            Click("button_kaike");
            var kaike = WaitFor<fkaike>();
            // OK is pressed without changing fkaike's choice, so the first course (id 1, Physics)
            // is used and the lesson starts.
            Do(() => Get<Button>(kaike, "button_yesok").PerformClick());
            var f = WaitFor<fsigncode>();
            Assert.True(ketangobj.ketangid > 0);
            Assert.Equal(1, ketangobj.courseid);
            Assert.Equal(LanguageHelper.get_message(19) + ": Physics", Ui(() => Get<Label>(f, "label_coursename").Text));
        }

        /// <summary>
        /// Each row gives the lesson start's offset from now in minutes and whether a prompt is
        /// expected. The prompt comes from 180 minutes away on either side, so 3h01m in the future
        /// prompts too.
        /// </summary>
        [Theory]
        [InlineData(-179, false)]        // 2h59m ago
        [InlineData(-180, true)]         // 3h00m ago
        [InlineData(-25 * 60, true)]     // 1 day 1 hour ago
        [InlineData(181, true)]          // 3h01m ahead
        public void An_old_lesson_prompts_before_the_code_is_shown(int minutes, bool prompt)
        {
            SignIn();
            StartLesson();
            // The start time is written in the same yyyy-MM-dd HH:mm:ss form the lesson object
            // keeps.
            ketangobj.kaiketime = DateTime.Now.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss");
            Click("button_kaike");
            // The prompt is message 221. Whether or not it appears, the code window must follow
            // within 5000 ms with no message box left open.
            if (prompt) Assert.Equal(LanguageHelper.get_message(221), Message(DialogResult.Cancel));
            WaitFor<fsigncode>(null, 5000);
            Assert.False(MessageOpen());
        }

        [Fact]
        public void Join_code_shows_the_lessons_code_or_asks_to_start_first()
        {
            SignIn();
            Click("button_vfcode");
            // Before a lesson starts, message 219 asks to start one.
            Assert.Equal(LanguageHelper.get_message(219), Message());
            StartLesson();
            Click("button_vfcode");
            // Once the lesson runs, the code is shown after message 168.
            Assert.Equal(LanguageHelper.get_message(168) + ": " + ketangobj.vfcode, Message());
        }

        [Fact]
        public void Stopping_closes_the_lesson_on_the_server()
        {
            SignIn();
            StartLesson();
            string code = ketangobj.vfcode;
            // While offline the stop fails: the message starts with message 12 and the lesson id
            // is kept.
            Offline();
            Click("button_stopk");
            Assert.StartsWith(LanguageHelper.get_message(12), Message());
            Assert.True(ketangobj.ketangid > 0);
            Offline(false);
            Click("button_stopk");
            // Back online the stop succeeds, clears the lesson id, and the server no longer takes
            // the old code for sign-ins.
            Assert.Equal(LanguageHelper.get_message(220), Message());
            Assert.Equal(0, ketangobj.ketangid);
            Assert.Equal("No open lesson with this code", (string)Student("/student/sign?student=stu1&code=" + code).msg);
        }

        [Fact]
        public void Closing_the_presentation_during_a_lesson_asks_first()
        {
            SignIn();
            StartLesson();
            var p = Host.Application.ActivePresentation;
            Do(() => p.Close());
            var opt = WaitFor<fcloseopt>();
            // Cancel in the close dialog keeps the lesson running.
            Do(() => Get<Button>(opt, "button_cancel").PerformClick());
            WaitClosed(opt);
            Assert.True(ketangobj.ketangid > 0);
            Do(() => p.Close());
            opt = WaitFor<fcloseopt>();
            // The stop handler is called before OK, so this close ends the lesson (message 220);
            // the presentation itself stays open.
            Call(opt, "label_stop_Click");
            Do(() => Get<Button>(opt, "button_yesok").PerformClick());
            Assert.Equal(LanguageHelper.get_message(220), Message());
            Assert.Equal(0, ketangobj.ketangid);
            Assert.Contains(p, Ui(() => Host.Application.Presentations.Cast<object>().ToList()));
            // The stop choice is not carried into the next lesson: Cancel keeps it running.
            Click("button_kaike");   // the stop cleared the course, so fkaike chooses it again
            Do(() => Get<Button>(WaitFor<fkaike>(), "button_yesok").PerformClick());
            var code = WaitFor<fsigncode>();
            Ui(() => code.Close());
            Do(() => p.Close());
            // The predicate skips the earlier dialog so the new one is awaited.
            opt = WaitFor<fcloseopt>(x => x != opt);
            Do(() => Get<Button>(opt, "button_cancel").PerformClick());
            WaitClosed(opt);
            Assert.True(ketangobj.ketangid > 0);
        }

        [Fact]
        public void Feedback_refuses_empty_text_and_stores_what_is_sent()
        {
            SignIn();
            StartLesson();
            Click("button_feedback");
            var f = WaitFor<feedback>();
            Do(() => Get<Button>(f, "button_send").PerformClick());
            Assert.Equal(LanguageHelper.get_message(301), Message());
            // A Guid makes the text unique, so Single finds this test's feedback among any stored
            // before.
            string text = "Clear lesson " + Guid.NewGuid();
            Ui(() => Get<TextBox>(f, "textBox_content").Text = text);
            Do(() => Get<Button>(f, "button_send").PerformClick());
            Assert.Equal(LanguageHelper.get_message(302), Message());
            var stored = ((Newtonsoft.Json.Linq.JArray)Student("/student/feedback").data).Single(x => (string)x["content"] == text);
            // The feedback is stored with the running lesson's id.
            Assert.Equal(ketangobj.ketangid, (int)stored["ketangid"]);
        }
    }
}
