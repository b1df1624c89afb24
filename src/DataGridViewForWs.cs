/*
 * A grid that swallows paint failures: a failed paint asks for another repaint instead of
 * throwing.
 */
using System.Windows.Forms;

namespace QuanoRix
{
    public class DataGridViewForWs : DataGridView
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch
            {
                Invalidate();
            }
        }

    }
}
