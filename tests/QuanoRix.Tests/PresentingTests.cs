/*
 * Drives a real slide show from the ribbon and checks what students see of it: exported slide
 * images on the server, a page message for each slide change, and commands sent back from a
 * student's phone. Every test starts through StartPush, then reads the room's messages through
 * LastPage and polls with WaitPage until the newest page message points at the expected image. The
 * world is reset before each test, and after it the show and lesson are ended before another
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class PresentingTests : IDisposable
    {
        public PresentingTests() { Reset(); }
        public void Dispose() { EndShowAndLesson(); Reset(); }

        // The lesson is open and button_startp has exported, uploaded and started the show.
        static SlideShowView StartPush()
        {
            SignIn();
            StartLesson();
            Click("button_startp");
            WaitUntil(() => Host.Application.SlideShowWindows.Count > 0);
            // SlideShowWindows is a COM collection counted from 1, so index 1 is the first running
            // show.
            return Host.Application.SlideShowWindows[1].View;
        }

        /// <summary>
        /// The URL a page message carries for a slide: for page 2 it is picpreurl, then picprename,
        /// then "_2.png".
        /// </summary>
        static string Image(int page) { return Ribbon.picpreurl + Ribbon.picprename + "_" + page + ".png"; }

        // The content of the last page message in the course's room, as a student sees it.
        static string LastPage()
        {
            // Stays null when the room has no page message yet; null never equals an image URL, so
            // WaitPage keeps polling.
            string last = null;
            foreach (string m in Student("/student/messages?courseid=" + ketangobj.courseid).data)
            {
                dynamic j = JsonConvert.DeserializeObject(m);
                // Messages are scanned in order and each later page message overwrites the one
                // before, so the newest page wins.
                if (j.type == "page") last = j.content;
            }
            return last;
        }

        static void WaitPage(int page) { WaitUntil(() => LastPage() == Image(page)); }

        /// <summary>
        /// The query is appended after the course id, for example "type=slide&amp;content=next",
        /// and the server must answer success.
        /// </summary>
        static void Command(string query) { Assert.Equal("success", (string)Student("/student/command?courseid=" + ketangobj.courseid + "&" + query).code); }

        [Fact]
        public void Start_push_uploads_every_slide_and_sends_a_page_message_on_each_slide_change()
        {
            var view = StartPush();
            int n = Host.Application.ActivePresentation.Slides.Count;
            using (var wc = new WebClient())
                for (int i = 1; i <= n; i++)
                    Assert.Equal(new byte[] { 137, 80, 78, 71 }, wc.DownloadData(Image(i)).Take(4).ToArray());
            WaitPage(1);
            Ui(() => view.Next());
            WaitPage(2);
            // Stopping the lesson closes the slide socket for good.
            var socket = Ribbon.wsocket_slide;
            Click("button_stopk");
            Assert.Equal(LanguageHelper.get_message(220), Message());
            // The socket closes asynchronously, so its state is read only after a short pause.
            System.Threading.Thread.Sleep(500);
            Assert.Equal(WebSocketSharp.WebSocketState.Closed, socket.ReadyState);
        }

        // Ribbon1.cs: a slide index above allslides.Count is sent as the last counted page.
        [Fact]
        public void Page_message_is_clamped_to_the_slide_count()
        {
            var view = StartPush();
            Ui(() => view.Next());
            WaitPage(2);
            var fewer = new Presentation();
            fewer.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            // The show keeps its own slides but the ribbon now counts one slide, so moving to
            // slide 3 sends a page above the count, and the page sent is 1.
            Ribbon.allslides = fewer.Slides;
            Ui(() => view.Next());
            Assert.Equal(3, view.Slide.SlideIndex);
            WaitPage(1);
        }

        [Fact]
        public void Phone_commands_move_and_stop_the_show_and_open_and_close_result_screens()
        {
            var view = StartPush();
            WaitPage(1);
            Command("type=slide&content=next");
            WaitUntil(() => view.Slide.SlideIndex == 2);
            WaitPage(2);
            Command("type=slide&content=prev");
            WaitUntil(() => view.Slide.SlideIndex == 1);
            WaitPage(1);
            Command("type=slide&content=stop");
            WaitUntil(() => Host.Application.SlideShowWindows.Count == 0);

            // Each result screen replaces the one before; stoponppt closes the last.
            System.Windows.Forms.Form shown = null;
            foreach (var screen in new[] { Tuple.Create("wenda_result", typeof(faskdetail)), Tuple.Create("toupiao_result", typeof(ftoudetail)), Tuple.Create("ceyan_result", typeof(fceydetail)) })
            {
                Command("type=playonppt&playtype=" + screen.Item1 + "&playobjectid=1");
                var f = WaitFor<System.Windows.Forms.Form>(x => x.GetType() == screen.Item2);
                // The previous screen is waited on only after the new one appears, which checks
                // that opening a result screen closes the one before.
                if (shown != null) WaitClosed(shown);
                shown = f;
            }
            Command("type=stoponppt");
            WaitClosed(shown);
        }
    }
}
