/*
 * Asks the server for a new record for the current user, course and class, then copies the
 * returned id, names, codes and time into the shared ketangobj, which later calls rely on.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using Microsoft.Office.Interop.PowerPoint;
using WebSocketSharp;
using System.IO.Pipes;
using QuanoRix;
namespace QuanoRix
{
    public partial class Ribbon1
    {
        internal void check_kaike_new()
        {
            // A positive ketangid means a record was already obtained, so no request is made.
            if (ketangobj.ketangid > 0)
            {
                return;
            }
            WebClient wc = new WebClient();
            wc.Headers.Add("Cookie",            config.langcookie_wx + "=" + LanguageHelper.get_language());
            // The query string carries the school, user, course, tree and class ids plus the api
            // key.
            Byte[] wcBytes = wc.DownloadData(config.mdomain + "/index.php/pptkaike/index?schoolid=" + userobj.schoolid+"&userid="+userobj.userid+"&courseid="+ketangobj.courseid+"&treeid="+ketangobj.treeid+"&kclassid="+ketangobj.kclassid+"&apikey="+userobj.xapikey);
            string getString = Encoding.UTF8.GetString(wcBytes);
            wc.Dispose();
            dynamic api_response;
            try
            {
                api_response = JsonConvert.DeserializeObject(getString);
            }
            catch (Exception e)
            {
                // On a parse failure ketangobj is left unchanged.
                MessageBox.Show(LanguageHelper.get_message(12) + "4，" + e.Message);
                return;
            }

            // Any code other than "success" shows the server's msg and leaves ketangid unset, so a
            // later call requests again.
            if (api_response.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + "4，" + api_response.msg.ToString());
            }
            else
            {
                dynamic realdata =  api_response.data;
                ketangobj.ketangid = Convert.ToInt32(realdata.id);
                // The server's courseid and kclassid overwrite the ones sent in the request.
                ketangobj.courseid=Convert.ToInt32(realdata.courseid);
                ketangobj.coursename=realdata.coursename.ToString();
                ketangobj.kclassid =Convert.ToInt32(realdata.kclassid);
                ketangobj.kclassname = realdata.kclassname.ToString();

                ketangobj.vfcode = realdata.vfcode.ToString();
                ketangobj.vfimage = realdata.vfimage.ToString();
                ketangobj.signcode = realdata.codepicture.ToString();


                ketangobj.kaiketime = realdata.kaiketime.ToString();

            }
        }
    }
}
