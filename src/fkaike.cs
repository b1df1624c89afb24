using System.Windows.Forms;

namespace QuanoRix
{
    /// <summary>
    /// Start a lesson: chooses course, class and chapter as fbeike does; opened by the
    /// start-lesson button (comefrom 1) it then starts the lesson and shows the sign-in code.
    /// </summary>
    public class fkaike : fbeike
    {
        public int comefrom = 0;

        public fkaike()
        {
            this.Name = "fkaike";
            this.Text = LanguageHelper.get_message(287);
        }

        protected override void choose_done()
        {
            // The sign-in window opens modally, so this dialog is out of sight first.
            this.Hide();
            if (comefrom == 1)
            {
                ctrlribbon.check_kaike_new();
                if (ketangobj.ketangid > 0)
                {
                    fsigncode fsg = new fsigncode();
                    fsg.ctrlribbon = ctrlribbon;
                    fsg.ShowDialog();
                }
            }
            this.Close();
        }
    }
}
