namespace QuanoRix
{
    /// <summary>
    /// Shows the pictures of a space item (spaceobj.swfpatharr, each entry's "filepath") one at a
    /// time.
    /// </summary>
    public class fzspicture : foffice
    {
        public fzspicture()
        {
            this.pictureBox_page.BackColor = System.Drawing.Color.Black;
            this.Name = "fzspicture";
            this.Text = spaceobj.resourcetitle;
        }

        protected override int page_count()
        {
            return spaceobj.swfpatharr.Count;
        }

        protected override string page_url(int i)
        {
            return spaceobj.swfpatharr[i - 1]["filepath"].ToString();
        }
    }
}
