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
		
		private void addres_file_done()
		{
			// The waiting window stays on top while the downloads block the dialog. Every exit
			// path closes it.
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
                // Node names have the form "type-id". Only "resour" nodes are resources, and their
                // id is the second part.
                string[] newids = treeView1.SelectedNode.Name.ToString().Split('-');
                string qtype = newids[0];
                if (qtype != "resour")
                {
                    System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(13));
                    waiting.Close();
                }
                else
                {
                    string f_type = newids[1];
                    WebClient webclient_1 = new WebClient();
                    // The language cookie lets the server return its messages in the user's
                    // language.
                    webclient_1.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                    dynamic getdata_json_1;
                    try
                    {
                        byte[] getdata_1 = webclient_1.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid=" + f_type + "&apikey=" + userobj.xapikey);
                        String getdata_str_1 = System.Text.Encoding.UTF8.GetString(getdata_1);
                        getdata_json_1 = Newtonsoft.Json.JsonConvert.DeserializeObject(getdata_str_1);
                    }
                    catch (Exception ec)
                    {
                        System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + ec.Message);
                        waiting.Close();
                        return;
                    }
                    finally
                    {
                        webclient_1.Dispose();
                    }
                    // Any code other than "success" is a failure, and the server's msg text is
                    // shown after message 12.
                    if (getdata_json_1.code != "success")
                    {
                        System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12) + getdata_json_1.msg.ToString());
                        waiting.Close();
                    }
                    else
                    {
                        dynamic x_data = getdata_json_1.data;
                        Microsoft.Office.Interop.PowerPoint.Application ppt = Globals.ThisAddIn.Application;
                        Microsoft.Office.Interop.PowerPoint.Presentation ppt_Presentation = ppt.ActivePresentation;
                        Microsoft.Office.Interop.PowerPoint.Slides ppt_Slides = ppt_Presentation.Slides;
                        Microsoft.Office.Interop.PowerPoint.Slide ppt_Slide;
                        try
                        {
                            // The selection has no slide range while a slide show runs, so the
                            // current slide of the first show window is used instead.
                            ppt_Slide = ppt_Slides[ppt.ActiveWindow.Selection.SlideRange.SlideNumber];
                        }
                        catch
                        {
                            ppt_Slide = ppt.SlideShowWindows[1].View.Slide;
                        }
                        int ppt_index = ppt_Slide.SlideIndex;
                        // The first list holding the extension decides the branch, so an extension
                        // in two lists is handled by the earlier one.
                        if (allow_text_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            WebClient webclient_2 = new WebClient();
                            byte[] getdata_2 = webclient_2.DownloadData(x_data.filepath.ToString());
                            String getdata_str_2 = System.Text.Encoding.UTF8.GetString(getdata_2);
                            webclient_2.Dispose();
                            if (getdata_str_2.Length == 0)
                            {
                                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12));
                                waiting.Close();
                                return;
                            }
                            else
                            {
                              var myBox = ppt_Slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 500, 300);//在指定区域添加一个文本框
                              myBox.TextFrame.TextRange.InsertAfter(getdata_str_2);
                              Close();
                            }
                        }
                        else if (allow_image_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            string img_name = System.IO.Path.GetFileName(x_data.filepath.ToString());
                            // The temp file takes its name from the last segment of the URL, so a
                            // later download with the same name overwrites it.
                            string img_file = System.IO.Path.Combine(temppath, img_name);
                            WebClient webclient_2 = new WebClient();
                            webclient_2.DownloadFile(x_data.filepath.ToString(), img_file);
                            webclient_2.Dispose();
                            if (File.Exists(img_file))
                            {
                                System.Drawing.Image img = System.Drawing.Image.FromFile(img_file);
                                int width = img.Width;
                                int height = img.Height;
                                img.Dispose();
                                int width_2 = 500;
                                // Width is fixed at 500 points and height keeps the aspect ratio,
                                // so a 1000x600 image becomes 500x300.
                                int height_2 = Convert.ToInt32(Math.Round(Convert.ToSingle(width_2 * height / width), 0));
								
                                // The picture is embedded in the presentation rather than linked
                                // to the temp file.
                                ppt_Slide.Shapes.AddPicture(img_file, (MsoTriState)MsoTriState.msoFalse, (MsoTriState)MsoTriState.msoCTrue, 0, 0, width_2, height_2);
                                Close();
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(12));
                                waiting.Close();
                                return;
                            }
                        }
                        else if (allow_docs_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            string pdf_name = System.IO.Path.GetFileName(x_data.filepath.ToString());
                            string pdf_file = temppath + "\\" + pdf_name;
                            WebClient webclient_2 = new WebClient();
                            webclient_2.DownloadFile(x_data.filepath.ToString(), pdf_file);
                            webclient_2.Dispose();
                            if (File.Exists(pdf_file))
                            {
                                // Only the server-converted page images are inserted. A document
                                // that is not yet converted is refused with message 14, even
                                // though its file was downloaded.
                                if (x_data.isconverted != 1)
                                {
                                    System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(14));
                                    waiting.Close();
                                    return;
                                }
                                else
                                {
                                    int totalpage = Convert.ToInt32(x_data.totalpage.ToString());
                                    for (int i = 1; i <= totalpage; i++)
                                    {
                                        // Page images are numbered by page, and swfpath names page
                                        // 1, so page i is found by replacing "1.png" with "i.png".
                                        // For example, ".../1.png" becomes ".../3.png" for page 3.
                                        string pdf_p_path = x_data.swfpath.ToString().Replace("1.png", i + ".png");
                                        string pdf_p_name = System.IO.Path.GetFileName(pdf_p_path);
                                        string pdf_p_file = System.IO.Path.Combine(temppath, pdf_p_name);
                                        WebClient webclient_3 = new WebClient();
                                        webclient_3.DownloadFile(pdf_p_path, pdf_p_file);
                                        webclient_3.Dispose();
                                        // A page whose download left no file is skipped silently,
                                        // and no slide is added for it.
                                        if (File.Exists(pdf_p_file))
                                        {
                                            // Each page goes on a new blank slide right after the
                                            // previous one, so pages keep their order after the
                                            // current slide. With the current slide at 5, three
                                            // pages land on slides 6, 7 and 8.
                                            ppt_index = ppt_index + 1;
                                            Microsoft.Office.Interop.PowerPoint.Slide ppt_Slide_1 = ppt_Slides.Add(ppt_index, PpSlideLayout.ppLayoutBlank);
                                           System.Drawing.Image img = System.Drawing.Image.FromFile(pdf_p_file);
                                            int width = img.Width;
                                            int height = img.Height;
                                            img.Dispose();
                                            int width_2 = 600;
                                            // Pages use a 600-point width, so a 1200x1600 page
                                            // image becomes 600x800.
                                            int height_2 = Convert.ToInt32(Math.Round(Convert.ToSingle(width_2 * height / width), 0));
                                            ppt_Slide_1.Shapes.AddPicture(pdf_p_file, (MsoTriState)MsoTriState.msoFalse, (MsoTriState)MsoTriState.msoCTrue, 0, 0, width_2, height_2);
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
                        else if (allow_video_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            string swf_code;
                            // A converted video is inserted from its converted path, and otherwise
                            // from the original file path.
                            if (x_data.isconverted == 1)
                            {
                                swf_code = x_data.swfpath.ToString();
                            }
                            else
                            {
                                swf_code = x_data.filepath.ToString();
                            }
                            // Media objects are added straight from the server path and are not
                            // downloaded first.
                            ppt_Slide.Shapes.AddMediaObject(swf_code, 0, 0, 500, 300);
                            Close();
                        }
                        else if (allow_audio_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            string swf_code = x_data.filepath.ToString();
                            ppt_Slide.Shapes.AddMediaObject(swf_code, 0, 0, 500, 300);
                            Close();
                        }
                        else if (allow_flash_types.IndexOf(x_data.fileext.ToString()) >= 0)
                        {
                            string swf_code = x_data.filepath.ToString();
                            ppt_Slide.Shapes.AddMediaObject(swf_code, 0, 0, 500, 300);
                            Close();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(LanguageHelper.get_message(15));
                            waiting.Close();
                            return;
                        }
                        // This line is reached only after a successful insert, since the error
                        // branches close the waiting window and return earlier.
                        waiting.Close();
                    }
                }
            }
		}
	}
}
