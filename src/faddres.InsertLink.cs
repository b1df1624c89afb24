/*
 * Inserts a chosen online resource into the open PowerPoint presentation as a clickable text link.
 * addres_type_done picks the link or file path. The link path reads a resource id from the
 * selected tree node, fetches that resource's JSON from the server, picks the link address, and
 * adds a styled textbox with a click hyperlink to the current slide. A waiting form stays up
 * during this work and is closed on each error it checks and after the link is added.
 */
namespace QuanoRix
{
    using System;
    using System.Drawing;
    using System.Net;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;
    using Newtonsoft.Json;

    public partial class faddres : Form
    {
        /// <summary>
        /// Any value of add_link_or_file other than 1 takes the file path.
        /// </summary>
        public void addres_type_done()
        {
            if (this.add_link_or_file == 1)
            {
                this.addres_link_done();
            }
            else
            {
                this.addres_file_done();
            }
        }

        private void addres_link_done()
        {
            dynamic jsonobj;
            dynamic resource;
            string address;
            Microsoft.Office.Interop.PowerPoint.Application application;
            Microsoft.Office.Interop.PowerPoint.Presentation presentation;
            Microsoft.Office.Interop.PowerPoint.Slides slides;
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide;
            Microsoft.Office.Interop.PowerPoint.Shape shape;
            Microsoft.Office.Interop.PowerPoint.Font font;
            // Shown before the checks below, so each early exit must close it too.
            this.waiting = new fwaiting();
            this.waiting.Show();
            this.waiting.TopMost = true;
            if (this.treeView1.SelectedNode == null)
            {
                MessageBox.Show(LanguageHelper.get_message(13));
                this.waiting.Close();
            }
            else
            {
                // Node names split on '-', so "resour-57" gives the prefix "resour" and the id
                // "57". Nodes with any other prefix are rejected.
                string[] strArray = this.treeView1.SelectedNode.Name.ToString().Split(new char[] { '-' });
                if (strArray[0] != "resour")
                {
                    MessageBox.Show(LanguageHelper.get_message(13));
                    this.waiting.Close();
                }
                else
                {
                    string resourceid = strArray[1];
                    WebClient client = new WebClient();
                    // Passes the current UI language to the server in the cookie named by
                    // config.langcookie_pc.
                    client.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
                    try
                    {
                        // This download blocks the calling thread. Network and parse errors go to
                        // the catch, which reports them and returns, while finally still disposes
                        // the client.
                        byte[] bytes = client.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid=" + resourceid + "&apikey=" + userobj.xapikey);
                        string result = Encoding.UTF8.GetString(bytes);
                        jsonobj = JsonConvert.DeserializeObject(result);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(LanguageHelper.get_message(12) + exception.Message);
                        this.waiting.Close();
                        return;
                    }
                    finally
                    {
                        client.Dispose();
                    }
                    // A reply that parsed but whose code is not "success" counts as a failure, and
                    // its msg is shown.
                    if (jsonobj.code != "success")
                    {
                        MessageBox.Show(LanguageHelper.get_message(12) + jsonobj.msg.ToString());
                        this.waiting.Close();
                        return;
                    }
                    resource = jsonobj.data;
                    address = resource.filepath;
                    // swfpath replaces filepath only when both conditions hold.
                    if (resource.mediaidudf == 4 && resource.isconverted == 1)
                    {
                        address = resource.swfpath;
                    }
                    // Reads ActivePresentation, so a presentation must already be open.
                    application = new Microsoft.Office.Interop.PowerPoint.Application();
                    presentation = application.ActivePresentation;
                    slides = presentation.Slides;
                    // Takes the slide under the editing window's selection. If that throws, it
                    // falls back to the slide shown in the first slideshow window.
                    try
                    {
                        currentSlide = slides[application.ActiveWindow.Selection.SlideRange.SlideNumber];
                    }
                    catch
                    {
                        currentSlide = application.SlideShowWindows[1].View.Slide;
                    }
                    // The textbox is placed at 20,20 and is 500 wide and 50 high, in points.
                    shape = currentSlide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 20f, 20f, 500f, 50f);
                    shape.TextFrame.TextRange.InsertAfter(resource.title.ToString());
                    shape.ActionSettings[Microsoft.Office.Interop.PowerPoint.PpMouseActivation.ppMouseClick].Action = Microsoft.Office.Interop.PowerPoint.PpActionType.ppActionHyperlink;
                    // Clicking the shape follows this address.
                    shape.ActionSettings[Microsoft.Office.Interop.PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address = address;
                    font = shape.TextFrame.TextRange.Font;
                    font.NameFarEast = "微软雅黑";
                    font.Size = 30f;
                    // RGB(0xff) gives Color(255,0,0), and its ToArgb value is assigned.
                    font.Color.RGB =  this.RGB(0xff).ToArgb();
                    font.Underline = Microsoft.Office.Core.MsoTriState.msoTrue;
                    // This form closes only after the shape exists, and the waiting form closes
                    // last.
                    base.Close();
                    this.waiting.Close();
                }
            }
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // The dialog is given this form through addres and runs modally, so this handler waits
            // until the dialog closes.
            faddresopt opt = new faddresopt();
            opt.addres = this;
            opt.ShowDialog();
        }

        /// <summary>
        /// Unpacks red from the low byte, green from the next byte and blue from the third. For
        /// example, 0x00FF8040 gives red 0x40, green 0x80 and blue 0xFF, and higher bits are
        /// ignored.
        /// </summary>
        private Color RGB(int color)
        {
            int red = color & 0xff;
            int green = color & 0xff00;
            green = green >> 8;
            int blue = color & 0xff0000;
            blue = blue >> 16;
            return Color.FromArgb(red, green, blue);
        }
    }
}
