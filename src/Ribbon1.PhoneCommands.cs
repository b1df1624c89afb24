/*
 * Turns JSON commands from the slide websocket into PowerPoint actions and replies on the same
 * socket. A "ping" gets a "pong". A "slide" command starts, steps or exits the slide show and,
 * except on exit, reports the current page. A "playonppt" command closes other windows and opens a
 * modal result dialog, and "stoponppt" only closes them. The handler shares the fields data, page
 * and slsview with the rest of the class.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
using Helpers;
using Newtonsoft;
using Newtonsoft.Json;
using WebSocketSharp;
using System.Windows;
using Microsoft.Office.Tools.Ribbon;
using NAudio;
using NAudio.Wave;
using System.Windows.Forms.DataVisualization.Charting;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.CSharp;

namespace QuanoRix
{
    public partial class Ribbon1
    {
        private void wsocket_slide_OnMessage(object sender, MessageEventArgs e)
        {
            string receive_data = e.Data;
            // The payload is read as dynamic, so each field lookup and comparison below is
            // resolved at run time.
            dynamic receive_json = JsonConvert.DeserializeObject(receive_data);
            if (receive_json.type == "ping")
            {
                data = "{\"type\":\"pong\"}";
                wsocket_slide.Send(data);
            }
            else if (receive_json.type =="slide")
            {
                // "next" and "prev" use slsview, which must already hold a running show's view;
                // the "start" branch sets it.
                if (receive_json.content=="next")
                {
                    slsview.Next();
                    // SlideIndex counts from 1, so on slide 3 the content becomes picpreurl +
                    // picprename + "_3.png".
                    page = slsview.Slide.SlideIndex;
                    // JsonConvert.ToString quotes and escapes the name and logo, while the room,
                    // user, picture and document values are placed between literal quotes without
                    // escaping.
                    data = "{\"type\":\"page\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"" + ketangobj.courseid + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\",\"content\":\"" + picpreurl + picprename + "_" + page + ".png\",\"pptdocid\":\"" + pptdocid + "\"}";
                    wsocket_slide.Send(data);

                }
                else if (receive_json.content == "prev")
                {
                    slsview.Previous();
                    page = slsview.Slide.SlideIndex;
                    data = "{\"type\":\"page\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"" + ketangobj.courseid + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\",\"content\":\"" + picpreurl + picprename + "_" + page + ".png\",\"pptdocid\":\"" + pptdocid + "\"}";
                    wsocket_slide.Send(data);
                }
                else if (receive_json.content == "start")
                {
                    slsseting.Run();
                    // The view is read only after Run, once the show window exists, and it
                    // replaces slsview for later "next" and "prev" commands.
                    slsview = prst.SlideShowWindow.View;
                    page = slsview.Slide.SlideIndex;
                    data = "{\"type\":\"page\",\"client_name\":" + JsonConvert.ToString(userobj.truename) + ",\"room_id\":\"" + ketangobj.courseid + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\",\"content\":\"" + picpreurl + picprename + "_" + page + ".png\",\"pptdocid\":\"" + pptdocid + "\"}";
                    wsocket_slide.Send(data);
                }

                else if (receive_json.content == "stop")
                {
                    // Exiting sends no page message, unlike the other slide commands.
                    slsview.Exit();
                }
            }

            else if (receive_json.type == "playonppt")
            {
                if (receive_json.playtype == "ceyan_result")
                {
                    close_other_forms();
                    // A non-numeric object id makes the conversion throw, so no dialog opens.
                    int ceyanid = Convert.ToInt32(receive_json.playobjectid);
                    fceydetail rd = new fceydetail(ceyanid);
                    // ShowDialog blocks this handler until the window is closed; later socket
                    // messages are posted to the UI thread and handled meanwhile.
                    rd.ShowDialog();

                }
                else if (receive_json.playtype == "wenda_result")
                {
                    close_other_forms();
                    int wendaid = Convert.ToInt32(receive_json.playobjectid);
                    faskdetail rd = new faskdetail(wendaid);
                    rd.ShowDialog();

                }
                else if (receive_json.playtype == "toupiao_result")
                {
                    close_other_forms();
                    int toupiaoid = Convert.ToInt32(receive_json.playobjectid);
                    ftoudetail rd = new ftoudetail(toupiaoid);
                    rd.ShowDialog();

                }
            }
            else if (receive_json.type == "stoponppt")
            {
                // Closes the open result windows without opening a new one.
                close_other_forms();
            }
        }
    }
}
