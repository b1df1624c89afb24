/*
 * Inserts a server-hosted resource, chosen in the form's tree view, into the active PowerPoint
 * presentation. addres_file_done reads the resource id from the selected node's name and fetches
 * the resource's metadata as JSON. It then branches on the file extension against the form's
 * allowed-type collections. Text becomes a textbox, an image becomes a picture, a converted
 * document becomes a run of new slides with one page image each, and video, audio or flash becomes
 * a media object. Downloaded files are written to the form's temppath, and the form closes itself
 * after a successful insertion.
 */
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
namespace QuanoRix
{
	public partial class faddres : Form
	{
		
		/// <summary>
		/// All downloads are synchronous WebClient calls, so the method returns only after the
		/// resource has been inserted or an error message has been shown.
		/// </summary>
		private void addres_file_done()
		{
			// The waiting window is kept topmost while the blocking downloads run, and each branch
			// that reports an error closes it before leaving.
			waiting=new fwaiting();
			waiting.Show();
            waiting.TopMost = true;
            if (treeView1.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(13));
                waiting.Close();
            }
            else
            {
                // Node names carry a kind and an id joined by '-', e.g. "resour-42" gives qtype
                // "resour" and resourceid "42". Only resource nodes can be inserted; any other
                // kind gets message 13.
                string[] newids = treeView1.SelectedNode.Name.ToString().Split('-');
                string qtype = newids[0];
                if (qtype != "resour")
                {
                    System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(13));
                    waiting.Close();
                }
                else
                {
                    string resourceid = newids[1];
                    WebClient webclient = new WebClient();
                    // Sends the current language as a cookie under the configured cookie name.
                    webclient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                    dynamic getdata_json;
                    try
                    {
                        // The user id, resource id and API key go in the query string. A network
                        // or JSON parsing failure lands in the catch, which shows message 12 with
                        // the exception text and returns.
                        byte[] getdata = webclient.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid=" + resourceid + "&apikey=" + userobj.xapikey);
                        String getdata_str = System.Text.Encoding.UTF8.GetString(getdata);
                        getdata_json = Newtonsoft.Json.JsonConvert.DeserializeObject(getdata_str);
                    }
                    catch (Exception ec)
                    {
                        System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + ec.Message);
                        waiting.Close();
                        return;
                    }
                    finally
                    {
                        // Runs on both success and failure, including the early return from the
                        // catch.
                        webclient.Dispose();
                    }
                    // The server reports its status in the code field; anything other than
                    // "success" shows the server's msg text instead.
                    if (getdata_json.code != "success")
                    {
                        System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + getdata_json.msg.ToString());
                        waiting.Close();
                    }
                    else
                    {
                        // The data object supplies fileext, filepath, swfpath, isconverted and
                        // totalpage, which the branches below read.
                        dynamic resource = getdata_json.data;
                        Microsoft.Office.Interop.PowerPoint.Application ppt = Globals.ThisAddIn.Application;
                        Microsoft.Office.Interop.PowerPoint.Presentation ppt_Presentation = ppt.ActivePresentation;
                        Microsoft.Office.Interop.PowerPoint.Slides ppt_Slides = ppt_Presentation.Slides;
                        Microsoft.Office.Interop.PowerPoint.Slide ppt_Slide;
                        // The target is the slide selected in the editing window. When there is no
                        // slide selection, the lookup throws and the current slide of the first
                        // slide show window is used instead.
                        try
                        {
                            ppt_Slide = ppt_Slides[ppt.ActiveWindow.Selection.SlideRange.SlideNumber];
                        }
                        catch
                        {
                            ppt_Slide = ppt.SlideShowWindows[1].View.Slide;
                        }
                        // Remembered so that document pages can be added as new slides directly
                        // after this one.
                        int ppt_index = ppt_Slide.SlideIndex;
                        // Collections are tested in the order text, image, docs, video, audio,
                        // flash, so an extension found in more than one is handled by the earliest
                        // branch.
                        if (allow_text_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            WebClient fileclient = new WebClient();
                            byte[] filedata = fileclient.DownloadData(resource.filepath.ToString());
                            String filetext = System.Text.Encoding.UTF8.GetString(filedata);
                            fileclient.Dispose();
                            // An empty download counts as a failure, and nothing is inserted.
                            if (filetext.Length == 0)
                            {
                                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12));
                                waiting.Close();
                                return;
                            }
                            else
                            {
                              var myBox = ppt_Slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 500, 300);//在指定区域添加一个文本框
                              // The whole downloaded text is appended to the new textbox's empty
                              // text range.
                              myBox.TextFrame.TextRange.InsertAfter(filetext);
                              Close();
                            }
                        }
                        else if (allow_image_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            // The local file takes the last segment of the URL as its name, so
                            // DownloadFile overwrites an earlier download of the same name in
                            // temppath.
                            string img_name = System.IO.Path.GetFileName(resource.filepath.ToString());
                            string img_file = System.IO.Path.Combine(temppath, img_name);
                            WebClient fileclient = new WebClient();
                            fileclient.DownloadFile(resource.filepath.ToString(), img_file);
                            fileclient.Dispose();
                            if (File.Exists(img_file))
                            {
                                // The image is opened only to read its pixel size and is disposed
                                // at once, which releases the file lock before PowerPoint reads
                                // the file.
                                System.Drawing.Image img = System.Drawing.Image.FromFile(img_file);
                                int width = img.Width;
                                int height = img.Height;
                                img.Dispose();
                                int pic_width = 500;
                                // Scales the height to keep the aspect ratio at 500 points wide; a
                                // 1000x750 image gives 500*750/1000 = 375. The product and
                                // quotient are computed in int before any conversion.
                                int pic_height = Convert.ToInt32(Math.Round(Convert.ToSingle(pic_width * height / width), 0));
								
                                // With linkToFile false and saveWithDocument true, the picture is
                                // embedded in the presentation rather than linked to the temp
                                // file.
                                ppt_Slide.Shapes.AddPicture(img_file, MsoTriState.msoFalse, MsoTriState.msoCTrue, 0, 0, pic_width, pic_height);
                                Close();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12));
                                waiting.Close();
                                return;
                            }
                        }
                        else if (allow_docs_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            string doc_name = System.IO.Path.GetFileName(resource.filepath.ToString());
                            string doc_file = temppath + "\\" + doc_name;
                            WebClient fileclient = new WebClient();
                            fileclient.DownloadFile(resource.filepath.ToString(), doc_file);
                            fileclient.Dispose();
                            if (File.Exists(doc_file))
                            {
                                // Documents can only be inserted after server-side conversion into
                                // page images. Any isconverted value other than 1 shows message
                                // 14, even though the original file was already downloaded.
                                if (resource.isconverted != 1)
                                {
                                    System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(14));
                                    waiting.Close();
                                    return;
                                }
                                else
                                {
                                    int totalpage = Convert.ToInt32(resource.totalpage.ToString());
                                    for (int i = 1; i <= totalpage; i++)
                                    {
                                        // swfpath names the first page image, and each page's URL
                                        // is built by replacing "1.png" with the page number, e.g.
                                        // ".../1.png" becomes ".../3.png" for i = 3.
                                        string page_path = resource.swfpath.ToString().Replace("1.png", i + ".png");
                                        string page_name = System.IO.Path.GetFileName(page_path);
                                        string page_file = System.IO.Path.Combine(temppath, page_name);
                                        WebClient pageclient = new WebClient();
                                        pageclient.DownloadFile(page_path, page_file);
                                        pageclient.Dispose();
                                        if (File.Exists(page_file))
                                        {
                                            // The index is advanced before each Add, so pages land
                                            // after the starting slide in page order. A page whose
                                            // file did not arrive is skipped without using an
                                            // index.
                                            ppt_index = ppt_index + 1;
                                            Microsoft.Office.Interop.PowerPoint.Slide page_slide = ppt_Slides.Add(ppt_index, PpSlideLayout.ppLayoutBlank);
                                           System.Drawing.Image img = System.Drawing.Image.FromFile(page_file);
                                            int width = img.Width;
                                            int height = img.Height;
                                            img.Dispose();
                                            // Pages are placed 600 points wide, with the height
                                            // scaled the same way as for single images.
                                            int pic_width = 600;
                                            int pic_height = Convert.ToInt32(Math.Round(Convert.ToSingle(pic_width * height / width), 0));
                                            page_slide.Shapes.AddPicture(page_file, MsoTriState.msoFalse, MsoTriState.msoCTrue, 0, 0, pic_width, pic_height);
                                        }
                                    }
                                    Close();
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12));
                                waiting.Close();
                                return;
                            }
                        }
                        else if (allow_video_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            string mediapath;
                            // A converted video uses swfpath, otherwise the original filepath. The
                            // path goes straight to AddMediaObject at 500 by 300 points without a
                            // local download, as in the audio and flash branches.
                            if (resource.isconverted == 1)
                            {
                                mediapath = resource.swfpath.ToString();
                            }
                            else
                            {
                                mediapath = resource.filepath.ToString();
                            }
                            ppt_Slide.Shapes.AddMediaObject(mediapath, 0, 0, 500, 300);
                            Close();
                        }
                        else if (allow_audio_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            string mediapath = resource.filepath.ToString();
                            ppt_Slide.Shapes.AddMediaObject(mediapath, 0, 0, 500, 300);
                            Close();
                        }
                        else if (allow_flash_types.IndexOf(resource.fileext.ToString()) >= 0)
                        {
                            string mediapath = resource.filepath.ToString();
                            ppt_Slide.Shapes.AddMediaObject(mediapath, 0, 0, 500, 300);
                            Close();
                        }
                        else
                        {
                            // An extension found in none of the collections shows message 15.
                            System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(15));
                            waiting.Close();
                            return;
                        }
                        // Reached only from a successful branch, after the form has already been
                        // closed.
                        waiting.Close();
                    }
                }
            }
		}
	}
}
