namespace QuanoRix
{
    /// <summary>
    /// The course's votes; add opens ftouadd, a row opens its results in ftoudetail.
    /// </summary>
    public class ftoupiao : fceyan
    {
        public ftoupiao()
        {
            this.questtype.Visible = false;
            this.questtitle.HeaderText = LanguageHelper.get_message(174);
            this.Name = "ftoupiao";
            this.Text = LanguageHelper.get_message(351);
        }

        protected override string list_action()
        {
            return "ppttoupiao";
        }

        protected override void open_add()
        {
            new ftouadd().ShowDialog();
        }

        protected override void open_detail(int questid)
        {
            new ftoudetail(questid).ShowDialog();
        }
    }
}
