/*
 * Ribbon button handlers that each open a modal dialog. Most first return early unless
 * check_isonline passes, then require non-zero ids in the shared ketangobj state, showing a
 * localized message and stopping when an id is 0. The vote handler also builds a query URL from
 * userobj, config and ketangobj.
 */
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using QuanoRix;

namespace QuanoRix
{
    public partial class Ribbon1 : RibbonBase
    {
		/// <summary>
		///  加入白板
		/// </summary>
		private void button_space_Click(object sender, RibbonControlEventArgs e)
		{
			if (!check_isonline()) return;
			// Both ids must be set; if either is 0, message 194 is shown and no dialog opens.
			if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
			{
				MessageBox.Show(LanguageHelper.get_message(194));
				return;
			}
			fspace space = new fspace();
			space.ShowDialog();

		}
		/// <summary>
		/// 反馈模块
		/// </summary>
		private void button_feedback_Click(object sender, RibbonControlEventArgs e)
		{
			if (!check_isonline()) return;
			if (ketangobj.ketangid == 0)
			{
				MessageBox.Show(LanguageHelper.get_message(219));
				return;
			}
			feedback f = new feedback();
			f.ShowDialog();
		}
		/// <summary>
		/// 加入投票
		/// </summary>
		private void button_toupiao_Click(object sender, RibbonControlEventArgs e)
		{
		    if (!check_isonline()) return;

		    if (ketangobj.courseid == 0 || ketangobj.kclassid == 0)
		    {
			    MessageBox.Show(LanguageHelper.get_message(194));
			    return;
		    }

		    // Query carries user id and name, hudong=toupiao, course and class ids, and the
		    // current language.
		    var url = userobj.xdomain + config.hudongurl + "?userid=" + userobj.userid + "&username=" + userobj.username +
		              "&hudong=toupiao&courseid=" + ketangobj.courseid + "&banjiid=" + ketangobj.kclassid + "&language=" +
		              LanguageHelper.get_language();
		    fhudong f = new fhudong(url) {Text = LanguageHelper.get_message(223)};
		    f.ShowDialog();
		}

		private void button_setting_Click(object sender, RibbonControlEventArgs e)
		{
			if (!check_isonline()) return;
		    // This runs before the ketangid test, so any change it makes to ketangobj is seen by
		    // that test.
		    check_kaike_old();

			if (ketangobj.ketangid == 0)
			{
				MessageBox.Show(LanguageHelper.get_message(219));
				return;
			}

			fsetting setting = new fsetting();
			setting.ShowDialog();
		}

		private void button_update_Click(object sender, RibbonControlEventArgs e)
		{
            // Unlike the other handlers, this opens without an online or id check.
            fupdate f = new fupdate();
            f.ShowDialog();
        }
	}
}
