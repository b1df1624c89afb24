/*
 * Shows submission and accuracy statistics for one work item, loaded from two HTTP endpoints while
 * the form is being constructed. The constructor stores the work id and then runs both loaders in
 * turn, so the form opens only after both requests finish. Each loader sends a blocking GET with
 * the same query parameters and parses the JSON reply without a target type. It checks the reply's
 * code field and then fills its own controls: the summary labels and two pie charts, or one grid
 * row per question. If parsing fails or the code is not "success", a message box is shown and that
 * section keeps its designer text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace QuanoRix
{
    public partial class ftongdetail : Form
    {
        /// <summary>
        /// Id of the work item whose statistics are shown. It stays zero until the constructor
        /// assigns it, and both loaders put it into their query strings.
        /// </summary>
        private int curworkid = 0;

        public ftongdetail(int workid)
        {
            // The controls must exist before the loaders write into them, and curworkid must be
            // set before the loaders build their URLs.
            InitializeComponent();
            curworkid = workid;
            getworkdoneratio();
            getquestratioright();
        }

        //获取作业提交情况
        private void getworkdoneratio()
        {
            WebClient wc_getworkdoneratio = new WebClient();
            // The cookie's name comes from config and its value is the current language from
            // LanguageHelper.
            wc_getworkdoneratio.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            var getworkdoneratio = wc_getworkdoneratio.DownloadData(userobj.xdomain + "/huaketang/tongji/detail?schoolid=" +
                userobj.schoolid + "&userid=" +
                userobj.userid + "&workid=" + curworkid + "&kclassid=" + ketangobj.kclassid + "&apikey=" + userobj.xapikey);

            string strgetworkdoneratio = Encoding.UTF8.GetString(getworkdoneratio);
            wc_getworkdoneratio.Dispose();

            dynamic objworkdoneratio;

            try
            {
                // Without a target type the result is a JSON token read through dynamic, so member
                // names such as code, msg and data are resolved only at run time.
                objworkdoneratio = JsonConvert.DeserializeObject(strgetworkdoneratio);
            }
            catch (Exception ae)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ae.Message);
                return;
            }

            if (objworkdoneratio.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + objworkdoneratio.msg.ToString());
            }
            else
            {
                label_title.Text = "作业名称：" + objworkdoneratio.data.title;
                label_tijiao_done.Text = LanguageHelper.get_message(67) + ": " + objworkdoneratio.data.tijiao_done;
                label_tijiao_notyet.Text = LanguageHelper.get_message(68) + ": " + objworkdoneratio.data.tijiao_notyet;
                // The server sends ratios as fractions, which are shown as percentages; for
                // example, 0.85674 becomes 85.674, which rounds to 85.67%.
                label_ratio_right.Text = LanguageHelper.get_message(56) + ": " + Math.Round(Convert.ToDouble(objworkdoneratio.data.ratio_right) * 100, 2) + "%";
                label_ratio_wrong.Text = LanguageHelper.get_message(57) + ": " + Math.Round(Convert.ToDouble(objworkdoneratio.data.ratio_wrong) * 100, 2) + "%";

                List<string> chartdata_tijiao = new List<string>() { "已提交人数", "未提交人数" };
                List<int> chartdatavalue_tijiao = new List<int>();
                chartdatavalue_tijiao.Add(Convert.ToInt32(objworkdoneratio.data.tijiao_done));
                chartdatavalue_tijiao.Add(Convert.ToInt32(objworkdoneratio.data.tijiao_notyet));
              
                // DataBindXY pairs the two labels with the two counts by position, so 30 done and
                // 10 not done give slices of 75% and 25%.
                chart_tijiao.Series[0].Points.DataBindXY(chartdata_tijiao, chartdatavalue_tijiao);

                List<string> chartdata_right = new List<string>() { LanguageHelper.get_message(56), LanguageHelper.get_message(57) };

                List<double> chartdatavalue_right = new List<double>();
                // Feeding percentages instead of the raw fractions leaves the slice proportions
                // unchanged.
                chartdatavalue_right.Add(Math.Round(Convert.ToDouble(objworkdoneratio.data.ratio_right) * 100, 2));
                chartdatavalue_right.Add(Math.Round(Convert.ToDouble(objworkdoneratio.data.ratio_wrong) * 100, 2));

                chart_right.Series[0].Points.DataBindXY(chartdata_right, chartdatavalue_right);

            }
        }

        //获取作业题目正确率
        private void getquestratioright()
        {
            WebClient wc_getquestratioright = new WebClient();
            wc_getquestratioright.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            var getquestratioright = wc_getquestratioright.DownloadData(userobj.xdomain + "/huaketang/tongji/questratio?schoolid=" +
                userobj.schoolid + "&userid=" +
                userobj.userid + "&workid=" + curworkid + "&kclassid=" + ketangobj.kclassid + "&apikey=" + userobj.xapikey);

            string strgetquestratioright = Encoding.UTF8.GetString(getquestratioright);

            wc_getquestratioright.Dispose();

            dynamic objworkquestratioright;

            try
            {
                objworkquestratioright = JsonConvert.DeserializeObject(strgetquestratioright);
            }
            catch (Exception ae)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ae.Message);
                return;
            }

            if (objworkquestratioright.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + objworkquestratioright.msg.ToString());
            }
            else
            {
                // One row is added per element of data, in the order the server sends them; cells
                // are found by the column names set in the designer, and the id goes into a hidden
                // column.
                foreach (var quest in objworkquestratioright.data)
                {

                    int rowNum = dataGridView1.Rows.Add();
                    dataGridView1.Rows[rowNum].Cells["questid"].Value = quest.id;
                    dataGridView1.Rows[rowNum].Cells["questtitle"].Value = quest.title.ToString();
                    dataGridView1.Rows[rowNum].Cells["questtype"].Value = quest.typename.ToString();
                    dataGridView1.Rows[rowNum].Cells["ratio_right"].Value = Math.Round(Convert.ToDouble(quest.ratio_right) * 100, 2) + "%";
                    dataGridView1.Rows[rowNum].Cells["ratio_wrong"].Value = Math.Round(Convert.ToDouble(quest.ratio_wrong) * 100, 2) + "%";
                }
            }
        }
    }
}
