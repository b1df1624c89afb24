/*
 * Checks signing in from the ribbon: the user fields it fills, which ribbon group it shows, the
 * user picture on the user menu, a remembered sign-in applied when the ribbon loads again, and an
 * empty password refused before any request.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class SignInTests
    {
        public SignInTests() { Reset(); }

        [Fact]
        public void Sign_in_fills_the_user_and_shows_the_class_group_and_the_users_picture()
        {
            SignIn("teacher2", "pass2");
            // teacher2 has a picture, 32 pixels wide on the menu; after Reset, teacher1 has none
            // and the image stays null.
            Assert.Equal(32, Ribbon.menu_onluser.Image.Width);
            Reset();
            SignIn();
            Assert.Equal("teacher1", userobj.username);
            Assert.True(Ribbon.hdke_group2.Visible);
            Assert.False(Ribbon.hdke_group1.Visible);
            Assert.NotEqual(0, ketangobj.courseid);
            Assert.Null(Ribbon.menu_onluser.Image);
        }

        [Fact]
        public void Remembered_user_is_signed_in_again_when_the_add_in_starts()
        {
            SignIn("teacher2", "pass2", remember: true);
            string key = userobj.xapikey;
            // The add-in starts again: nothing in memory, then the host raises the ribbon's Load.
            Ui(() =>
            {
                // Clears every in-memory user field and puts the ribbon back in its signed-out
                // state, so only what remember stored can sign the user in again.
                userobj.username = ""; userobj.userid = 0; userobj.xapikey = ""; userobj.truename = ""; userobj.wx_facepic_temp = ""; Ribbon.menu_onluser.Image = null;
                Ribbon.hdke_group1.Visible = true; Ribbon.hdke_group2.Visible = false;
                Ribbon.OnLoad();
            });
            try
            {
                Assert.Equal("teacher2", userobj.username);
                Assert.Equal(2, userobj.userid);
                // The key after Load equals the one from the first sign-in.
                Assert.Equal(key, userobj.xapikey);
                Assert.True(Ribbon.hdke_group2.Visible);
                Assert.False(Ribbon.hdke_group1.Visible);
                Assert.Equal("王老师\r\n", Ribbon.menu_onluser.Label);
                Assert.Equal(32, Ribbon.menu_onluser.Image.Width);
            }
            finally
            {
                // Load subscribed the PowerPoint events a second time: take the extra ones off.
                var f = BindingFlags.NonPublic | BindingFlags.Instance;
                // Delegates are bound to the same Ribbon instance and private handler methods;
                // delegate equality compares target and method, so each -= removes one of the two
                // matching subscriptions and leaves the other.
                var next = (PPT.EApplication_SlideShowNextSlideEventHandler)System.Delegate.CreateDelegate(
                    typeof(PPT.EApplication_SlideShowNextSlideEventHandler), Ribbon, typeof(Ribbon1).GetMethod("ppt_SlideShowNextSlide", f));
                var close = (PPT.EApplication_PresentationBeforeCloseEventHandler)System.Delegate.CreateDelegate(
                    typeof(PPT.EApplication_PresentationBeforeCloseEventHandler), Ribbon, typeof(Ribbon1).GetMethod("ppt_PresentationBeforeClose", f));
                Host.Application.SlideShowNextSlide -= next;
                Host.Application.PresentationBeforeClose -= close;
            }
        }

        [Fact]
        public void Empty_password_is_refused_before_any_request()
        {
            Click("button_login");
            var login = WaitFor<flogin>();
            Ui(() => Get<TextBox>(login, "textBox_username").Text = "teacher1");
            Do(() => Get<Button>(login, "button_login").PerformClick());
            // Message 284 appears, no user is set, and the login form stays open.
            Assert.Equal(LanguageHelper.get_message(284), Message());
            Assert.Equal("", userobj.username);
            Assert.True(Ui(() => login.Visible));
        }
    }
}
