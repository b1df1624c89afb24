/*
 * Fetches a record from the server's checkold endpoint for the current user and school, and copies
 * it into the shared ketangobj. The request is skipped when ketangobj already holds an id. Request
 * failures and non-success replies are shown in a message box prefixed with message 12.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;

namespace QuanoRix
{
    public partial class Ribbon1
    {
        private void check_kaike_old()
        {
            // Any positive ketangid already set stops the method here, so an existing record is
            // never overwritten.
            if (ketangobj.ketangid > 0)
            {
                return;
            }
            else
            {
                WebClient webclient = new WebClient();
                webclient.Headers.Add("Cookie", config.langcookie_wx + "=" + LanguageHelper.get_language());
                dynamic jsonobj;
                // A failed request is reported like a reply that does not parse.
                try
                {
                    // The query carries schoolid, userid and xapikey from userobj, and the reply
                    // is decoded as UTF-8 JSON.
                    byte[] postData = webclient.DownloadData(config.mdomain + @"/index.php/pptkaike/checkold?schoolid=" + userobj.schoolid + "&userid=" + userobj.userid + "&apikey=" + userobj.xapikey);
                    string getString = Encoding.UTF8.GetString(postData);
                    jsonobj = JsonConvert.DeserializeObject(getString);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                    return;
                }
                finally
                {
                    // This runs even after the catch returns, so the client is disposed on every
                    // path.
                    webclient.Dispose();
                }
                // Any code other than "success" shows the server's msg and leaves ketangobj
                // unchanged.
                if (jsonobj.code != "success")
                {
                    MessageBox.Show(LanguageHelper.get_message(12) + jsonobj.msg.ToString());
                }
                else
                {
                    dynamic datadynamic = jsonobj.data;
                    if (datadynamic != null)
                    {
                        // A null data or an id of 0 or less changes nothing; otherwise every field
                        // is copied, numeric ones through Convert.ToInt32.
                        if (datadynamic.id > 0)
                        {
                            ketangobj.ketangid = Convert.ToInt32(datadynamic.id);
                            ketangobj.courseid = Convert.ToInt32(datadynamic.courseid);
                            ketangobj.coursename = datadynamic.coursename.ToString();
                            ketangobj.kclassid = Convert.ToInt32(datadynamic.kclassid);
                            ketangobj.kclassname = datadynamic.kclassname.ToString();
                            ketangobj.vfcode = datadynamic.vfcode.ToString();
                            ketangobj.vfimage = datadynamic.vfimage.ToString();
                            // signcode is filled from codepicture, not from a field of the same
                            // name.
                            ketangobj.signcode = datadynamic.codepicture.ToString();
                            ketangobj.kaiketime = datadynamic.kaiketime.ToString();
                        }

                    }

                }

            }
        }
    }
}
