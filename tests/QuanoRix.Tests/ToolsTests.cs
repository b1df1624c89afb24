/*
 * Checks the ribbon's tool windows against the test server: homework statistics, the running
 * lesson's score weights, and the update check. Teacher sends server calls with the signed-in
 * user's id and key, and Weights builds the four score weights into a query. Tests that change
 * server state put it back in finally blocks, so later tests see the seeded data again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class ToolsTests
    {
        public ToolsTests() { Reset(); }

        static dynamic Teacher(string pathAndQuery)
        {
            // pathAndQuery must already hold a query string, because the id and key are added with
            // "&".
            return Student(pathAndQuery + "&userid=" + userobj.userid + "&apikey=" + userobj.xapikey);
        }

        static string Weights(string sign, string wenda, string test, string space)
        {
            return "&score_sign=" + sign + "&score_wenda=" + wenda + "&score_test=" + test + "&score_space=" + space;
        }

        static string[] Shown(fsetting f)
        {
            // Reads the boxes in the order sign, wenda, test, space; a box with nothing selected
            // gives null.
            return Ui(() => new[] { "sign", "wenda", "test", "space" }.Select(x => (string)Get<ComboBox>(f, "comboBox_" + x).SelectedItem).ToArray());
        }

        [Fact]
        public void Statistics_count_the_handed_in_homework_and_rate_each_question()
        {
            SignIn();
            // stu3 hands in the last missing homework, so 3 are done and none are outstanding.
            Assert.Equal("success", (string)Student("/student/homework?workid=1&student=stu3&answers=B,AC,A").code);
            Click("button_tongji");
            var list = WaitFor<ftongji>();
            int row = RowOf(list, "worktitle", "Homework 1: Motion");
            var cells = Ui(() => Get<DataGridView>(list, "dataGridView1").Rows[row].Cells);
            Assert.Equal("3", Ui(() => cells["tijiao_done"].Value));
            Assert.Equal("0", Ui(() => cells["tijiao_notyet"].Value));
            ClickRow(list, row);
            var detail = WaitFor<ftongdetail>();
            Assert.EndsWith(": 3", Ui(() => Get<Label>(detail, "label_tijiao_done").Text));
            var grid = Get<DataGridView>(detail, "dataGridView1");
            // Each ratio is right answers over the 3 handed in: 2 of 3 is 66.67%, 3 of 3 is 100%,
            // 1 of 3 is 33.33%.
            Assert.Equal(new[] { "66.67%", "100%", "33.33%" }, Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ratio_right"].Value).ToArray()));
        }

        // fsetting shows only weights from its 0,10,...,100 lists: another one is left blank.
        [Fact]
        public void Score_settings_load_and_save_the_weights_of_the_running_lesson()
        {
            SignIn();
            // Starting a lesson yields the vfcode that finally needs to stop it again.
            string vfcode = (string)Teacher("/index.php/pptkaike/index?courseid=" + ketangobj.courseid + "&kclassid=" + ketangobj.kclassid).data.vfcode;
            try
            {
                Teacher("/index.php/pptconscore/basicok?courseid=1" + Weights("35", "20", "30", "20"));
                Click("button_setting");
                var f = WaitFor<fsetting>();
                Assert.Equal(new[] { null, "20", "30", "20" }, Shown(f));
                // Saved with a box left blank, the server refuses it.
                Do(() => Get<Button>(f, "button_save").PerformClick());
                Assert.StartsWith(LanguageHelper.get_message(136) + ", ", Message());
                // Choosing 10 and 40 fills every box, making the weights 10, 20, 30 and 40.
                Ui(() => { Get<ComboBox>(f, "comboBox_sign").SelectedItem = "10"; Get<ComboBox>(f, "comboBox_space").SelectedItem = "40"; });
                Do(() => Get<Button>(f, "button_save").PerformClick());
                Assert.Equal(LanguageHelper.get_message(137), Message());
                WaitClosed(f);
                Click("button_setting");
                // A new fsetting instance loads the saved weights back from the server.
                Assert.Equal(new[] { "10", "20", "30", "40" }, Shown(WaitFor<fsetting>(x => x != f)));
            }
            finally
            {
                // Puts back the seeded weights 30, 20, 30, 20 and stops the lesson even when an
                // assertion failed.
                Teacher("/index.php/pptconscore/basicok?courseid=1" + Weights("30", "20", "30", "20"));
                Teacher("/index.php/pptkaike/stoppok?vfcode=" + vfcode);
            }
        }

        [Fact]
        public void Score_settings_without_a_running_lesson_say_so()
        {
            SignIn();
            Click("button_setting");
            Assert.Equal(LanguageHelper.get_message(219), Message());
        }

        [Fact]
        public void Update_says_current_then_downloads_and_unpacks_a_newer_version()
        {
            string folder = config.get_install_folder(), readme = Path.Combine(folder, "update-readme.txt");
            Click("button_update");
            var f = WaitFor<fupdate>();
            Do(() => Get<Button>(f, "button_upgrade").PerformClick());
            Assert.Equal(LanguageHelper.get_message(182), Message());
            try
            {
                // Publishing a vercode one above the add-in's makes an update available; the
                // confirm message must name V9.9.9 and is answered with OK.
                Student("/student/publish_update?vercode=" + (config.vercode + 1) + "&version=9.9.9");
                Do(() => Get<Button>(f, "button_upgrade").PerformClick());
                Assert.Contains("V9.9.9", Message(DialogResult.OK));
                Assert.Equal(LanguageHelper.get_message(306), Message());
                // The unpacked package leaves update-readme.txt in the install folder.
                Assert.True(File.Exists(readme));
            }
            finally
            {
                // Publishes the add-in's own version again and removes the readme and downloaded
                // package, so the next run starts at "current".
                Student("/student/publish_update?vercode=" + config.vercode + "&version=" + config.version);
                File.Delete(readme);
                foreach (var zip in Directory.GetFiles(folder, "*_v9.9.9.zip")) File.Delete(zip);
            }
        }
    }
}
