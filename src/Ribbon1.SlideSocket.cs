using Microsoft.Office.Tools.Ribbon;
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
using WebSocketSharp;
using WebSocketSharp.Net;
using Newtonsoft.Json;


namespace QuanoRix
{
    public partial class Ribbon1
    {
        void wsocket_slide_OnClose(object sender, CloseEventArgs e)
        {
            // A socket that close_websocket closed, or an older one, is not connected again.
            if (sender != wsocket_slide)
            {
                return;
            }
            wsocket_slide.Connect();
            string data = "{\"type\":\"login\",\"client_name\":" + JsonConvert.ToString(userobj.truename)
                    + ",\"room_id\":\"school_" + userobj.schoolid + "_course_" + ketangobj.courseid
                    + "\",\"client_logo\":" + JsonConvert.ToString(userobj.logo) + ",\"user_id\":\"" + userobj.userid + "\"}";
            wsocket_slide.Send(data);

        }

        private void wsocket_slide_OnOpen(object sender, EventArgs e)
        {

        }

        private void wsocket_slide_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {

        }
    }

    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory)
            : base(factory)
        {
        }

        internal Ribbon1 Ribbon1
        {
            get { return this.GetRibbon<Ribbon1>(); }
        }
    }
}
