using System.IO;
using System.Windows.Forms;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class SignInTests
    {
        public SignInTests() { Reset(); }

        [Fact]
        public void Sign_in_fills_the_user_and_shows_the_class_group()
        {
            SignIn();
            Assert.Equal("teacher1", userobj.username);
            Assert.True(Ribbon.hdke_group2.Visible);
            Assert.False(Ribbon.hdke_group1.Visible);
            Assert.NotEqual(0, ketangobj.courseid);
        }
    }
}
