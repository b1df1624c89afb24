/*
 * Checks the account side of the add-in through the ribbon: signing out, the sign-in prompt before
 * any action, how a server refusal is shown, the follow window's QR image, and language switching.
 * Every test starts from Reset and drives the add-in through the shared World helpers such as
 * SignIn, Click and Message. It then asserts on the static user, lesson and config state those
 * actions change. Tests that change the language set English back before they finish, so later
 * tests can compare against English texts.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection never run in parallel, which these tests need because
    /// they all change World's static state.
    /// </summary>
    [Collection("world")]
    public class AccountTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins from Reset.
        /// </summary>
        public AccountTests() { Reset(); }

        [Fact]
        public void Sign_out_clears_the_user_and_forgets_the_remembered_file()
        {
            SignIn(remember: true);
            // The remembered sign-in file sits in the install folder under config.cookiename;
            // SignIn(remember: true) must have written it.
            string file = Ribbon.installfolder + "\\" + config.cookiename;
            Assert.True(File.Exists(file));
            Ui(() => Host.FindButton("button_logout").PerformClick());
            Assert.False(File.Exists(file));
            // Signing out blanks the user's name and apikey, and the prepared course goes back to
            // 0.
            Assert.Equal("", userobj.username);
            Assert.Equal("", userobj.xapikey);
            Assert.Equal(0, ketangobj.courseid);
            // Group 1 is shown and group 2 hidden again, as before signing in.
            Assert.True(Ribbon.hdke_group1.Visible);
            Assert.False(Ribbon.hdke_group2.Visible);
        }

        [Fact]
        public void A_button_before_sign_in_asks_to_sign_in()
        {
            // No SignIn here, so the button must answer with the sign-in request (message 215)
            // instead of acting.
            Click("button_kaike");
            Assert.Equal(LanguageHelper.get_message(215), Message());
        }

        [Fact]
        public void A_call_with_a_wrong_apikey_shows_the_servers_refusal()
        {
            SignIn();
            userobj.xapikey = "wrong";
            Click("button_download");
            // The server's own error text is shown as it stands, after message 12.
            Assert.Equal(LanguageHelper.get_message(12) + "Invalid apikey, please sign in again", Message());
        }

        [Fact]
        public void Follow_shows_the_servers_qr_image()
        {
            // No sign-in is needed to follow.
            Click("button_guanzhu");
            var f = WaitFor<fguanzhu>();
            var box = Get<PictureBox>(f, "pictureBox_qrcode");
            // The picture box must load the exact qrcode URL the server gives for that route, and
            // the image width above 1 shows the picture really loaded.
            Assert.Equal((string)Student("/index.php/pptguanzhu/index").data.qrcode, Ui(() => box.ImageLocation));
            Assert.True(Ui(() => box.Image != null && box.Image.Width > 1));
        }

        [Fact]
        public void Choosing_chinese_switches_the_texts_and_is_kept_at_the_next_start()
        {
            var zh = new Language_zh_cn().messagearr;
            Click("button_language");
            var f = WaitFor<flanguage>();
            Do(() => Get<Button>(f, "button_confirm").PerformClick());   // 中文 is preselected
            Assert.Equal(zh[243], Message());
            Assert.Equal(zh[168], LanguageHelper.get_message(168));
            // The add-in starts again: config back to its first values, then a new ribbon.
            Ui(() => typeof(config).TypeInitializer.Invoke(null, null));
            Assert.Equal(zh[247], Ui(() => new Ribbon1().button_login.Label));
            // English is set back so later tests compare against English texts; the next assert
            // checks that the switch back worked.
            LanguageHelper.set_language("en");
            Assert.Equal(new Language_en().messagearr[168], LanguageHelper.get_message(168));
        }

        [Fact]
        public void An_unknown_language_gives_undefined_texts()
        {
            LanguageHelper.set_language("fr");
            string text = LanguageHelper.get_message(220);
            // English is restored before the assert, so a failure still leaves the language set to
            // en.
            LanguageHelper.set_language("en");
            Assert.Equal("undefined", text);
        }
    }
}
