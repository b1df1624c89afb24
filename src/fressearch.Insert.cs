/*
 * Handles the save button of a resource search form by asking the server for the chosen resource
 * and placing it into the open PowerPoint presentation. The handler checks that a resource was
 * picked, shows a waiting window, reads the resource details as JSON, then picks a branch by
 * matching the file extension against the allow_* type lists. Text goes into a new text box, an
 * image becomes a picture, a converted document becomes one new blank slide per page image, and
 * video, audio and flash become media objects. Downloads are written into temppath. Error exits
 * close the waiting window, and successful branches close the form.
 */
using QuanoRix;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using Path = System.IO.Path;

namespace QuanoRix
{
    public partial class fressearch : Form
    {


        /// <summary>
        /// A resourceid of 0 means nothing is selected, so the handler stops before any network
        /// call.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            if (this.resourceid == 0)
            {
                MessageBox.Show(LanguageHelper.get_message(13)); //没有选择资源，请先搜索并选择资源
                return;
            }
            else
            {
                waiting = new fwaiting();
                waiting.Show();
            }
            WebClient MyWebClient = new WebClient();
            // The cookie named by config.langcookie_pc carries the current language with the
            // request.
            MyWebClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
            byte[] pageData;

            dynamic addres = null;
            try
            {
                // User id, resource id and API key travel as query parameters on userobj.xdomain.
                pageData = MyWebClient.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid=" + this.resourceid + "&apikey=" + userobj.xapikey);
                // The reply is read as UTF-8.
                string addressJson = Encoding.UTF8.GetString(pageData);
                // The result is dynamic, and later steps read code, msg and the data fields
                // filepath, fileext, isconverted, totalpage and swfpath from it.
                addres = Newtonsoft.Json.JsonConvert.DeserializeObject(addressJson);

            }
            catch (Exception ex)
            {
                MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
                waiting.Close();
                return;
            }
            finally
            {
                // The finally block disposes the client both after success and after the early
                // return in the catch block.
                MyWebClient.Dispose();
            }
            // Any code other than "success" shows the server's msg and ends the handler with the
            // waiting window closed.
            if (addres.code != "success")
            {
                MessageBox.Show(LanguageHelper.get_message(12) + addres.msg.ToString());
                waiting.Close();
            }
            else
            {
                string filepath = addres.data.filepath;

                Microsoft.Office.Interop.PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;

                Microsoft.Office.Interop.PowerPoint.Presentation presentation;
                Slides allslides;
                Slide currentSlide; //定义一个slide对象
                presentation = pptApplication.ActivePresentation;
                allslides = presentation.Slides;
                try
                {
                    // The slide selected in the normal view is used first; if reading the
                    // selection throws, the slide shown in the first slide show window is used
                    // instead.
                    currentSlide = allslides[pptApplication.ActiveWindow.Selection.SlideRange.SlideNumber];
                }
                catch
                {
                    currentSlide = pptApplication.SlideShowWindows[1].View.Slide;
                }

                // New document slides are inserted after this index.
                var slide_index = currentSlide.SlideIndex;

                // A non-negative IndexOf means the extension is in that list, and the first list
                // that matches decides the branch.
                if (allow_text_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    WebClient MyWebClient1 = new WebClient();
                    pageData = MyWebClient1.DownloadData(filepath);
                    // The text resource is decoded as UTF-8 too. An empty reply is shown as an
                    // error.
                    string resultStr = Encoding.UTF8.GetString(pageData);
                    MyWebClient1.Dispose();
                    if (resultStr.Length == 0)
                    {
                        MessageBox.Show(LanguageHelper.get_message(12));
                        waiting.Close();
                        return;
                    }
                    // The text box sits at the top-left corner of the slide and is 500 by 300
                    // points.
                    Shape newshape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 500, 300);
                    newshape.TextFrame.TextRange.InsertAfter(resultStr);
                    this.Close();
                }
                else if (allow_image_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    WebClient MyWebClient1 = new WebClient();
                    // The local file takes the last segment of the URL as its name, so a later
                    // download with the same name overwrites it.
                    string localfilepath = Path.Combine(temppath, Path.GetFileName(filepath));
                    MyWebClient1.DownloadFile(filepath, localfilepath);
                    MyWebClient1.Dispose();

                    if (!File.Exists(localfilepath))
                    {
                        MessageBox.Show(LanguageHelper.get_message(12));
                        waiting.Close();
                        return;
                    }
                    int w = 500; //先设定图片宽度
                    // The image is opened only to read its size, and it is disposed before
                    // AddPicture uses the same file.
                    Image img = Image.FromFile(localfilepath);
                    int imgWidth = img.Width;
                    int imgHeight = img.Height;
                    img.Dispose();
                    // The height keeps the aspect ratio in integer arithmetic: an 800 by 600 image
                    // gives 500 * 600 / 800 = 375.
                    int h = Convert.ToInt32(Math.Round((decimal)(w * imgHeight / imgWidth), 0)); //计算缩略图高度

                    // The picture is embedded rather than linked, because LinkToFile is false and
                    // SaveWithDocument is true.
                    currentSlide.Shapes.AddPicture(localfilepath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 0, 0, w, h);
                    this.Close();
                }
                else if (allow_docs_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    WebClient MyWebClient1 = new WebClient();
                    // Only the existence of the original file is checked here, and the inserted
                    // pages come from swfpath.
                    string localfilepath = temppath + "\\" + Path.GetFileName(filepath);
                    MyWebClient1.DownloadFile(filepath, localfilepath);
                    MyWebClient1.Dispose();
                    if (!File.Exists(localfilepath))
                    {
                        MessageBox.Show(LanguageHelper.get_message(12));
                        waiting.Close();
                        return;
                    }
                    // The page images exist only when isconverted equals 1.
                    if (addres.data.isconverted != 1)
                    {
                        MessageBox.Show(LanguageHelper.get_message(14)); //文件转换失败，请稍后再试
                        waiting.Close();
                        return;
                    }

                    int maxpage = Convert.ToInt32(addres.data.totalpage.ToString());
                    for (int i = 1; i <= maxpage; i++)
                    {
                        // Page URLs are built from the first page's URL: a swfpath ending in
                        // "1.png" becomes "3.png" for page 3. Every "1.png" in the string is
                        // replaced.
                        string pagepath = addres.data.swfpath.ToString().Replace("1.png", i + ".png");

                        string localfilename = Path.GetFileName(pagepath);
                        string pagefilepath = Path.Combine(temppath, localfilename);
                        WebClient PageWebClient = new WebClient();
                        PageWebClient.DownloadFile(pagepath, pagefilepath);
                        PageWebClient.Dispose();
                        // A page whose file did not arrive gets no slide, and slide_index moves
                        // forward only when a slide is added, so the pages stay next to each
                        // other.
                        if (File.Exists(pagefilepath))
                        {
                            slide_index++;
                            // With the current slide at 4 and three pages, the new blank slides
                            // become 5, 6 and 7.
                            Slide slide = allslides.Add(slide_index, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                            int w = 600; //先设定图片宽度600
                            Image img = Image.FromFile(pagefilepath);
                            int imgWidth = img.Width;
                            int imgHeight = img.Height;
                            img.Dispose();
                            // At a width of 600, a 1200 by 1600 page image gets a height of 600 *
                            // 1600 / 1200 = 800.
                            int h = Convert.ToInt32(Math.Round((decimal)(w * imgHeight / imgWidth), 0)); //计算缩略图高度

                            slide.Shapes.AddPicture(pagefilepath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 0, 0, w, h);
                        }
                    }
                    this.Close();
                }
                else if (allow_video_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    string mediapath;
                    // A converted video is inserted from swfpath, otherwise from the original
                    // filepath. Media paths are passed straight to AddMediaObject without a local
                    // download.
                    if (addres.data.isconverted == 1)
                    {
                        mediapath = addres.data.swfpath.ToString();
                    }
                    else
                    {
                        mediapath = addres.data.filepath.ToString();
                    }
                    currentSlide.Shapes.AddMediaObject(mediapath, 0, 0, 500, 300);
                    this.Close();

                }
                else if (allow_audio_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    string mediapath = addres.data.filepath.ToString();

                    currentSlide.Shapes.AddMediaObject(mediapath, 0, 0, 500, 300);
                    this.Close();

                }
                else if (allow_flash_types.IndexOf(addres.data.fileext.ToString()) >= 0)
                {
                    string flashpath = addres.data.filepath.ToString();

                    currentSlide.Shapes.AddMediaObject(flashpath, 0, 0, 500, 300);
                    this.Close();
                }
                else
                {
                    // An extension found in none of the lists ends the handler here.
                    MessageBox.Show(LanguageHelper.get_message(15)); //不支持的资源类型，请选择其它资源
                    waiting.Close();
                    return;
                }
                // Branches that did not return earlier reach this line, where the waiting window
                // is closed after the form.
                waiting.Close();
            }
        }
    }
}
