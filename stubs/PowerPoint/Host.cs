// Plain stand-in for the PowerPoint program that hosts the add-in, written for this add-in's runs
// and tests (it is not PowerPoint): registers the add-in as the installer does, opens a
// presentation, creates ThisAddIn and the ribbon the way VSTO does and shows one window.
using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    public class Host
    {
        public PPT.Application Application { get; private set; }
        public RibbonBase Ribbon { get; private set; }
        public System.Windows.Forms.Form Window { get; private set; }

        public static Host Start(string presentationFile)
        {
            // The installer's registration, which config.get_install_folder reads back.
            // CodeBase, not Location: the test runner loads shadow copies from elsewhere.
            string folder = Path.GetDirectoryName(new Uri(typeof(QuanoRix.Ribbon1).Assembly.CodeBase).LocalPath).Replace('\\', '/');
            using (var key = Registry.CurrentUser.CreateSubKey(QuanoRix.config.regkeypath))
                key.SetValue("Manifest", "file:///" + folder + "/QuanoRix.vsto|vstolocal");

            var app = new PPT.Application();
            if (presentationFile != null) app.Presentations.Open(presentationFile);
            else
            {
                var p = app.Presentations.Add(MsoTriState.msoTrue);
                for (int i = 1; i <= 3; i++)
                {
                    var title = p.Slides.Add(i, PPT.PpSlideLayout.ppLayoutBlank).Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 40, 40, 640, 80);
                    title.TextFrame.TextRange.Text = "Slide " + i;
                    title.TextFrame.TextRange.Font.Size = 40f;
                }
            }

            // What VSTO does when PowerPoint loads the add-in.
            QuanoRix.Globals.Factory = new Microsoft.Office.Tools.Factory();
            var addin = new QuanoRix.ThisAddIn();
            addin.Application = app;
            QuanoRix.Globals.ThisAddIn = addin;
            addin.OnStartup();
            var ribbon = new QuanoRix.Ribbon1();
            ribbon.OnLoad();

            var host = new Host { Application = app, Ribbon = ribbon };
            host.Window = new MainWindow(host);
            return host;
        }

        public RibbonButton FindButton(string name)
        {
            return Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => Flatten(g.Items))
                .OfType<RibbonButton>().FirstOrDefault(b => b.Name == name);
        }

        static System.Collections.Generic.IEnumerable<RibbonControl> Flatten(System.Collections.Generic.IEnumerable<RibbonControl> items)
        {
            foreach (var c in items)
            {
                yield return c;
                var menu = c as RibbonMenu;
                if (menu != null) foreach (var m in Flatten(menu.Items)) yield return m;
            }
        }
    }

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var host = Host.Start(args.Length > 0 ? args[0] : null);
            System.Windows.Forms.Application.Run(host.Window);
        }
    }
}
