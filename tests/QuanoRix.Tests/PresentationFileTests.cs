/*
 * Checks presentation files from the ribbon: a new empty presentation, uploading the active one to
 * the server's list, and downloading a listed one into PowerPoint. Uploaded reads the server's
 * list for the signed-in user and prepared course. Tests compare that list before and after
 * uploads, or upload a file directly and then open it through the download window.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class PresentationFileTests
    {
        public PresentationFileTests() { Reset(); }

        static JArray Uploaded()
        {
            // The list comes from the downppt route, using the user's id and apikey and the
            // prepared course.
            return (JArray)Student("/huaketang/downppt/index?userid=" + userobj.userid + "&apikey=" + userobj.xapikey + "&courseid=" + ketangobj.courseid).data;
        }

        [Fact]
        public void New_presentation_is_added_to_powerpoint()
        {
            SignIn();
            int before = Ui(() => Host.Application.Presentations.Count);
            Ui(() => Host.FindButton("button_newppt").PerformClick());
            var p = Ui(() => Host.Application.ActivePresentation);
            Assert.Equal(before + 1, Ui(() => Host.Application.Presentations.Count));
            // A new presentation is active and starts with no slides.
            Assert.Equal(0, p.Slides.Count);
            Ui(() => p.Close());
        }

        [Fact]
        public void Upload_puts_the_presentation_on_the_servers_list_with_its_latest_changes()
        {
            SignIn();
            int before = Uploaded().Count;
            var p = Host.Application.ActivePresentation;
            // The first pass uploads the presentation unchanged and the second after a text
            // change. Each pass must add one entry whose stored file holds "Changed slide" only on
            // the second pass.
            for (int i = 1; i <= 2; i++)
            {
                Click("button_upload");
                var f = WaitFor<fupload>();
                Do(() => Get<Button>(f, "button_upload").PerformClick());
                Assert.Equal(LanguageHelper.get_message(293), Message());
                var list = Uploaded();
                Assert.Equal(before + i, list.Count);
                Assert.Equal(p.Name, (string)list.Last()["title"]);
                using (var wc = new WebClient())
                    Assert.Equal(i == 2, System.Text.Encoding.UTF8.GetString(wc.DownloadData((string)list.Last()["filepath"])).Contains("Changed slide"));
                // A change after the first upload, which the second one must hold.
                if (i == 1) Ui(() => p.Slides[1].Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 200, 40).TextFrame.TextRange.Text = "Changed slide");
            }
        }

        [Fact]
        public void Download_opens_the_chosen_presentation()
        {
            SignIn();
            // The Guid makes the name unique, so the grid row can be found with Single.
            string name = "lesson" + Guid.NewGuid().ToString("N") + ".pptx";
            string file = Path.Combine(Path.GetTempPath(), name);
            // The content is a JSON list of slides and shapes; the opened presentation must show
            // its textbox text on slide 1.
            File.WriteAllText(file, "{\"slides\":[{\"shapes\":[{\"type\":\"textbox\",\"text\":\"Downloaded slide\",\"left\":10,\"top\":10,\"width\":300,\"height\":50}]}]}");
            using (var wc = new WebClient())
                wc.UploadFile(Server + "/huaketang/uploadppt/index?userid=" + userobj.userid + "&apikey=" + userobj.xapikey + "&courseid=" + ketangobj.courseid, file);
            // The local copy is removed, so the opened presentation can only come from the server.
            File.Delete(file);
            Click("button_download");
            var f = WaitFor<fdownload>();
            var grid = Get<DataGridView>(f, "dataGridView1");
            // Making the row's title cell current is what selects the presentation to download.
            Ui(() => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["title"].Value == name).Cells["title"]);
            Do(() => Get<Button>(f, "button_download").PerformClick());
            WaitClosed(f);
            var p = Ui(() => Host.Application.ActivePresentation);
            // The opened presentation keeps the uploaded file's name.
            Assert.Equal(name, p.Name);
            Assert.Equal("Downloaded slide", p.Slides[1].Shapes[1].TextFrame.TextRange.Text);
            Ui(() => p.Close());
        }
    }
}
