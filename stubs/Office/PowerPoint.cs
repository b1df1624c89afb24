// Plain stand-in for PowerPoint's interop types (Microsoft.Office.Interop.PowerPoint), written for
// this add-in and its host: only the members they call. It is not the real library.
// PowerPoint runs as one instance: every Application sees the same static state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout { ppLayoutBlank = 12 }
    public enum PpMouseActivation { ppMouseClick = 1 }
    public enum PpActionType { ppActionHyperlink = 7 }

    public delegate void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_PresentationBeforeCloseEventHandler(Presentation Pres, ref bool Cancel);

    public class Application
    {
        static readonly Presentations presentations = new Presentations();
        static readonly DocumentWindow window = new DocumentWindow();
        static readonly SlideShowWindows showWindows = new SlideShowWindows();
        static Presentation active;
        static EApplication_SlideShowNextSlideEventHandler nextSlide;
        static EApplication_PresentationBeforeCloseEventHandler beforeClose;

        public Presentations Presentations { get { return presentations; } }
        public Presentation ActivePresentation { get { return active; } }
        public DocumentWindow ActiveWindow { get { return window; } }
        public SlideShowWindows SlideShowWindows { get { return showWindows; } }

        public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide
        {
            add { nextSlide += value; }
            remove { nextSlide -= value; }
        }
        public event EApplication_PresentationBeforeCloseEventHandler PresentationBeforeClose
        {
            add { beforeClose += value; }
            remove { beforeClose -= value; }
        }

        internal static void Activate(Presentation p)
        {
            active = p;
            window.Selection.SlideRange.SlideNumber = 1;
        }

        internal static void RaiseNextSlide(SlideShowWindow w)
        {
            var h = nextSlide;
            if (h != null) h(w);
        }

        internal static bool RaiseBeforeClose(Presentation p)
        {
            bool cancel = false;
            var h = beforeClose;
            if (h != null) h(p, ref cancel);
            return cancel;
        }

        internal static void Removed(Presentation p)
        {
            presentations.list.Remove(p);
            if (active == p) active = presentations.list.LastOrDefault();
        }
    }

    public class Presentations : IEnumerable
    {
        internal readonly List<Presentation> list = new List<Presentation>();
        int unnamed;

        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        public Presentation Add(MsoTriState WithWindow)
        {
            var p = new Presentation();
            p.Name = "Presentation" + (++unnamed);
            list.Add(p);
            Application.Activate(p);
            return p;
        }

        public Presentation Open(string FileName)
        {
            var p = new Presentation();
            PresentationFile data;
            // Open reads this stub's own JSON file of slides and shapes; PowerPoint's Open reads
            // presentation files such as .pptx or .ppt instead.
            using (var s = File.OpenRead(FileName))
                data = (PresentationFile)new DataContractJsonSerializer(typeof(PresentationFile)).ReadObject(s);
            foreach (var sd in data.slides ?? new List<SlideData>())
            {
                var slide = p.Slides.Add(p.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
                foreach (var d in sd.shapes ?? new List<ShapeData>())
                {
                    var sh = slide.Shapes.Add(d.type, d.file, d.left, d.top, d.width, d.height);
                    if (d.text != null) sh.TextFrame.TextRange.Text = d.text;
                    if (d.link != null)
                    {
                        sh.ActionSettings[PpMouseActivation.ppMouseClick].Action = PpActionType.ppActionHyperlink;
                        sh.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address = d.link;
                    }
                }
            }
            p.SetFile(FileName);
            list.Add(p);
            Application.Activate(p);
            return p;
        }
    }

    public class Presentation
    {
        string fullName;

        public Presentation()
        {
            Slides = new Slides(this);
            PageSetup = new PageSetup();
            SlideShowSettings = new SlideShowSettings(this);
        }

        public Slides Slides { get; private set; }
        public PageSetup PageSetup { get; private set; }
        public SlideShowSettings SlideShowSettings { get; private set; }
        public SlideShowWindow SlideShowWindow { get; internal set; }
        public string Name { get; internal set; }
        public string FullName { get { return fullName ?? Name; } }
        public string Path { get { return fullName == null ? "" : System.IO.Path.GetDirectoryName(fullName); } }

        internal void SetFile(string file)
        {
            fullName = System.IO.Path.GetFullPath(file);
            Name = System.IO.Path.GetFileName(fullName);
        }

        public void SaveAs(string FileName)
        {
            var data = new PresentationFile { slides = new List<SlideData>() };
            foreach (Slide s in Slides)
            {
                var sd = new SlideData { shapes = new List<ShapeData>() };
                foreach (Shape sh in s.Shapes)
                {
                    var link = sh.ActionSettings[PpMouseActivation.ppMouseClick];
                    sd.shapes.Add(new ShapeData
                    {
                        type = sh.Type, text = sh.TextFrame.TextRange.Text, file = sh.FileName,
                        link = link.Action == PpActionType.ppActionHyperlink ? link.Hyperlink.Address : null,
                        left = sh.Left, top = sh.Top, width = sh.Width, height = sh.Height
                    });
                }
                data.slides.Add(sd);
            }
            // SaveAs always writes that JSON layout, whatever the file's extension; PowerPoint
            // writes a presentation format chosen by its FileFormat argument or by default.
            using (var f = File.Create(FileName))
                new DataContractJsonSerializer(typeof(PresentationFile)).WriteObject(f, data);
            SetFile(FileName);
        }

        public void Save() { SaveAs(FullName); }

        public void Close()
        {
            if (Application.RaiseBeforeClose(this)) return;
            if (SlideShowWindow != null) SlideShowWindow.View.Exit();
            Application.Removed(this);
        }
    }

    [DataContract] class PresentationFile { [DataMember] public List<SlideData> slides; }
    [DataContract] class SlideData { [DataMember] public List<ShapeData> shapes; }
    [DataContract]
    class ShapeData
    {
        [DataMember] public string type;
        [DataMember(EmitDefaultValue = false)] public string text;
        [DataMember(EmitDefaultValue = false)] public string file;
        [DataMember(EmitDefaultValue = false)] public string link;
        [DataMember] public float left, top, width, height;
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 720f;
        public float SlideHeight { get; set; } = 540f;
    }

    public class Slides : IEnumerable
    {
        internal readonly Presentation owner;
        internal readonly List<Slide> list = new List<Slide>();
        internal Slides(Presentation p) { owner = p; }

        public int Count { get { return list.Count; } }
        /// <summary>
        /// Only a number works as an index here, because a slide name makes Convert.ToInt32 throw;
        /// PowerPoint's Slides also accepts a slide's name.
        /// </summary>
        public Slide this[object index] { get { return list[Convert.ToInt32(index) - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var s = new Slide(this);
            // Index is clamped into 1..Count+1, so an index outside that range still adds a slide;
            // PowerPoint rejects such an index with an error.
            list.Insert(Math.Max(0, Math.Min(Index - 1, list.Count)), s);
            return s;
        }
    }

    public class Slide
    {
        readonly Slides owner;
        internal Slide(Slides s) { owner = s; Shapes = new Shapes(); }

        public int SlideIndex { get { return owner.list.IndexOf(this) + 1; } }
        public Shapes Shapes { get; private set; }

        // Draws the slide (720x540 points) scaled to ScaleWidth x ScaleHeight pixels: white ground,
        // each shape's frame and its text (or its file's name for pictures and media).
        public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
        {
            var ps = owner.owner.PageSetup;
            float kx = ScaleWidth / ps.SlideWidth, ky = ScaleHeight / ps.SlideHeight;
            // FilterName is ignored and the image is always a PNG; PowerPoint writes the format
            // that the filter names, such as JPG or GIF.
            using (var bmp = new Bitmap(ScaleWidth, ScaleHeight))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    foreach (Shape sh in Shapes)
                    {
                        var r = new RectangleF(sh.Left * kx, sh.Top * ky, sh.Width * kx, sh.Height * ky);
                        string text = sh.Type == "textbox" ? sh.TextFrame.TextRange.Text : "[" + sh.Type + "] " + System.IO.Path.GetFileName(sh.FileName ?? "");
                        var f = sh.TextFrame.TextRange.Font;
                        int rgb = f.Color.RGB;
                        using (var font = new System.Drawing.Font(FontFamily.GenericSansSerif, Math.Max(1f, f.Size * ky), f.Underline == MsoTriState.msoFalse ? FontStyle.Regular : FontStyle.Underline, GraphicsUnit.Pixel))
                        using (var brush = new SolidBrush(Color.FromArgb(rgb & 0xff, (rgb >> 8) & 0xff, (rgb >> 16) & 0xff)))
                        {
                            if (sh.Type != "textbox") g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                            g.DrawString(text, font, brush, r);
                        }
                    }
                }
                // Through a managed stream, which honours MONO_IOMAP as the add-in's "\\" paths need.
                using (var s = File.Create(FileName)) bmp.Save(s, ImageFormat.Png);
            }
        }
    }

    public class Shapes : IEnumerable
    {
        readonly List<Shape> list = new List<Shape>();

        public int Count { get { return list.Count; } }
        /// <summary>
        /// Only a 1-based number works here; PowerPoint's Shapes also accepts a shape's name.
        /// </summary>
        public Shape this[int index] { get { return list[index - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        internal Shape Add(string type, string file, float left, float top, float width, float height)
        {
            var s = new Shape { Type = type, FileName = file, Left = left, Top = top, Width = width, Height = height };
            list.Add(s);
            return s;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add("textbox", null, Left, Top, Width, Height);
        }

        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            // LinkToFile and SaveWithDocument are ignored, and a Width or Height of -1 is stored
            // as it is; PowerPoint links or embeds the picture and gives it its own size for -1.
            return Add("picture", FileName, Left, Top, Width, Height);
        }

        public Shape AddMediaObject(string FileName, float Left, float Top, float Width, float Height)
        {
            return Add("media", FileName, Left, Top, Width, Height);
        }
    }

    public class Shape
    {
        public TextFrame TextFrame { get; } = new TextFrame();
        public ActionSettings ActionSettings { get; } = new ActionSettings();
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        // For the host and the tests: "textbox", "picture" or "media", and the source file.
        public string Type { get; internal set; }
        /// <summary>
        /// PowerPoint's Shape has no FileName property, and its Type is an MsoShapeType value
        /// rather than a string.
        /// </summary>
        public string FileName { get; internal set; }
    }

    public class TextFrame { public TextRange TextRange { get; } = new TextRange(); }

    public class TextRange
    {
        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
        /// <summary>
        /// This returns the whole range; PowerPoint's InsertAfter returns a range that covers only
        /// the appended text.
        /// </summary>
        public TextRange InsertAfter(string NewText) { Text += NewText; return this; }
    }

    public class Font
    {
        public string NameFarEast { get; set; }
        public float Size { get; set; } = 18f;
        public ColorFormat Color { get; } = new ColorFormat();
        public MsoTriState Underline { get; set; } = MsoTriState.msoFalse;
    }

    public class ColorFormat { public int RGB { get; set; } }

    public class ActionSettings
    {
        readonly ActionSetting click = new ActionSetting();
        /// <summary>
        /// Every activation returns the same setting; PowerPoint keeps separate settings for a
        /// mouse click and a mouse-over.
        /// </summary>
        public ActionSetting this[PpMouseActivation Index] { get { return click; } }
    }

    public class ActionSetting
    {
        public PpActionType Action { get; set; }
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public class Hyperlink { public string Address { get; set; } }

    public class DocumentWindow { public Selection Selection { get; } = new Selection(); }
    public class Selection
    {
        readonly SlideRange range = new SlideRange();
        // As in PowerPoint, the document window's selection cannot be read while a show runs.
        public SlideRange SlideRange
        {
            get
            {
                if (new Application().SlideShowWindows.Count > 0) throw new InvalidOperationException("Selection is not available during a slide show.");
                return range;
            }
        }
    }
    public class SlideRange { public int SlideNumber { get; set; } = 1; }

    public class SlideShowSettings
    {
        readonly Presentation owner;
        internal SlideShowSettings(Presentation p) { owner = p; }

        public SlideShowWindow Run()
        {
            var w = owner.SlideShowWindow;
            if (w == null)
            {
                w = new SlideShowWindow(owner);
                owner.SlideShowWindow = w;
                new Application().SlideShowWindows.list.Add(w);
            }
            w.View.index = 1;
            Application.RaiseNextSlide(w);
            return w;
        }
    }

    public class SlideShowWindows
    {
        internal readonly List<SlideShowWindow> list = new List<SlideShowWindow>();
        public int Count { get { return list.Count; } }
        public SlideShowWindow this[int index] { get { return list[index - 1]; } }
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation p) { Presentation = p; View = new SlideShowView(this); }
        public SlideShowView View { get; private set; }
        internal Presentation Presentation { get; private set; }
    }

    public class SlideShowView
    {
        readonly SlideShowWindow window;
        internal int index = 1;
        internal SlideShowView(SlideShowWindow w) { window = w; }

        public Slide Slide { get { return window.Presentation.Slides[index]; } }

        // Both raise SlideShowNextSlide when the show moves to another slide.
        public void Next() { Go(index + 1); }
        public void Previous() { Go(index - 1); }

        void Go(int i)
        {
            // Next on the last slide stays there and raises no event; PowerPoint moves past the
            // last slide to the end of the show.
            i = Math.Max(1, Math.Min(i, window.Presentation.Slides.Count));
            if (i == index) return;
            index = i;
            Application.RaiseNextSlide(window);
        }

        public void Exit()
        {
            new Application().SlideShowWindows.list.Remove(window);
            window.Presentation.SlideShowWindow = null;
        }
    }
}
