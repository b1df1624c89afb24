// Plain stand-in for PowerPoint's window, written for this add-in's runs and tests (it is not
// PowerPoint): the ribbon tab, the slides with their shapes, a slide show and closing the
// presentation. A timer re-reads the ribbon, the presentation and the slide show every 300 ms.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    // PowerPoint's own windows are not the add-in's forms: a Close or Dispose that the add-in's
    // code asks for (it closes every open form now and then) is refused.
    public class HostForm : Form
    {
        /// <summary>
        /// The innermost caller outside HostForm decides: a frame from the add-in's assembly
        /// refuses the close, a frame from this host's assembly allows it, and frames of WinForms
        /// or other libraries in between are skipped on the way out.
        /// </summary>
        static bool asked_by_addin()
        {
            var addin = typeof(QuanoRix.Ribbon1).Assembly;
            foreach (var f in new StackTrace().GetFrames())
            {
                var t = f.GetMethod() == null ? null : f.GetMethod().DeclaringType;
                if (t == null || t == typeof(HostForm)) continue;
                if (t.Assembly == addin) return true;
                if (t.Assembly == typeof(HostForm).Assembly) return false;
            }
            return false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (asked_by_addin()) { e.Cancel = true; return; }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // A refused Dispose leaves the window and its controls alive, unlike a plain Form,
            // which is torn down when Dispose is called.
            if (disposing && asked_by_addin()) return;
            base.Dispose(disposing);
        }

        internal static Image render(PPT.Slide slide)
        {
            string file = Path.Combine(Path.GetTempPath(), "pphost_" + Guid.NewGuid().ToString("N") + ".png");
            // Every picture is a fixed 960 by 720 export of the slide, not PowerPoint's own
            // drawing of the slide at the size of its window.
            slide.Export(file, "png", 960, 720);
            var bytes = File.ReadAllBytes(file);
            File.Delete(file);
            return Image.FromStream(new MemoryStream(bytes));
        }
    }

    public class MainWindow : HostForm
    {
        class Bound { public Control control; public RibbonComponent item; public bool? visible; public string label; public Image image; }

        readonly Host host;
        readonly List<Bound> bound = new List<Bound>();
        Panel ribbon_strip;
        ListBox slide_list;
        PictureBox slide_view;
        Panel panel_bottom;
        Button button_show;
        Button button_close;
        Timer timer_refresh;
        ShowWindow show;
        string shown_state;
        bool filling;

        public MainWindow(Host host)
        {
            this.host = host;
            InitializeComponent();
            foreach (var tab in host.Ribbon.Tabs)
                foreach (var group in tab.Groups)
                    add_group(group);
            refresh();
        }

        private void InitializeComponent()
        {
            this.ribbon_strip = new Panel();
            this.slide_list = new ListBox();
            this.slide_view = new PictureBox();
            this.panel_bottom = new Panel();
            this.button_show = new Button();
            this.button_close = new Button();
            this.timer_refresh = new Timer();
            this.ribbon_strip.Dock = DockStyle.Top;
            this.ribbon_strip.Height = 118;
            this.ribbon_strip.AutoScroll = true;
            this.ribbon_strip.BackColor = Color.WhiteSmoke;
            this.slide_list.Dock = DockStyle.Left;
            this.slide_list.Width = 180;
            this.slide_list.IntegralHeight = false;
            this.slide_list.SelectedIndexChanged += new EventHandler(this.slide_list_SelectedIndexChanged);
            this.slide_view.Dock = DockStyle.Fill;
            this.slide_view.SizeMode = PictureBoxSizeMode.Zoom;
            this.slide_view.BackColor = Color.Gray;
            this.panel_bottom.Dock = DockStyle.Bottom;
            this.panel_bottom.Height = 36;
            this.button_show.Text = "Slide Show";
            this.button_show.SetBounds(6, 5, 120, 26);
            this.button_show.Click += new EventHandler(this.button_show_Click);
            this.button_close.Text = "Close presentation";
            this.button_close.SetBounds(132, 5, 150, 26);
            this.button_close.Click += new EventHandler(this.button_close_Click);
            this.panel_bottom.Controls.Add(this.button_show);
            this.panel_bottom.Controls.Add(this.button_close);
            this.timer_refresh.Interval = 300;
            this.timer_refresh.Tick += new EventHandler(this.timer_refresh_Tick);
            this.timer_refresh.Enabled = true;
            this.ClientSize = new Size(1000, 700);
            this.Text = "PowerPoint";
            this.Controls.Add(this.slide_view);
            this.Controls.Add(this.slide_list);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.ribbon_strip);
        }

        void add_group(RibbonGroup group)
        {
            var box = new GroupBox();
            foreach (var item in group.Items)
            {
                var button = new Button { FlatStyle = FlatStyle.Flat };
                button.FlatAppearance.BorderSize = 0;
                bool large = (item is RibbonButton ? ((RibbonButton)item).ControlSize : ((RibbonMenu)item).ControlSize) == RibbonControlSize.RibbonControlSizeLarge;
                button.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                if (!large) button.TextAlign = button.ImageAlign = ContentAlignment.MiddleLeft;
                button.Tag = large ? 32 : 16;
                var ribbon_button = item as RibbonButton;
                if (ribbon_button != null) button.Click += (s, e) => click(ribbon_button);
                else button.Click += (s, e) => menu_for(((RibbonMenu)item).Items).Show(button, 0, button.Height);
                box.Controls.Add(button);
                bound.Add(new Bound { control = button, item = item });
            }
            this.ribbon_strip.Controls.Add(box);
            bound.Add(new Bound { control = box, item = group });
        }

        bool shown(Control c) { return bound.First(b => b.control == c).visible == true; }

        // Lays the groups out left to right; in a group, a large button takes a column of its
        // own and regular ones stack three to a column, as on a ribbon.
        void layout_ribbon()
        {
            int x = 2;
            foreach (GroupBox box in ribbon_strip.Controls)
            {
                if (!shown(box)) continue;
                int cx = 4, cy = 16, width = 0;
                foreach (Button b in box.Controls)
                {
                    if (!shown(b)) continue;
                    bool large = (int)b.Tag == 32;
                    // Sized from the text: Mono's GetPreferredSize answers with the current size.
                    int text = TextRenderer.MeasureText(b.Text ?? "", b.Font).Width + 12;
                    var size = large ? new Size(Math.Max(56, text), 84) : new Size(text + (b.Image == null ? 0 : 20), 28);
                    if (cy > 16 && (large || cy + size.Height > 16 + 84)) { cx += width + 2; cy = 16; width = 0; }
                    b.SetBounds(cx, cy, size.Width, size.Height);
                    width = Math.Max(width, size.Width);
                    cy += size.Height;
                }
                box.SetBounds(x - ribbon_strip.HorizontalScroll.Value, 2, Math.Max(cx + width + 4, TextRenderer.MeasureText(box.Text ?? "", box.Font).Width + 16), 106);
                x += box.Width + 4;
            }
        }

        // As in PowerPoint, a ribbon callback that throws fails alone and the window stays up.
        static void click(RibbonButton button)
        {
            try { button.PerformClick(); }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
        }

        ContextMenuStrip menu_for(IList<RibbonControl> items)
        {
            var menu = new ContextMenuStrip();
            fill_menu(menu.Items, items);
            return menu;
        }

        void fill_menu(ToolStripItemCollection target, IList<RibbonControl> items)
        {
            foreach (var item in items.Where(i => i.Visible))
            {
                var entry = new ToolStripMenuItem(item.Label);
                var b = item as RibbonButton;
                var m = item as RibbonMenu;
                if (b != null) { entry.Image = b.Image; entry.Click += (s, e) => click(b); }
                if (m != null) { entry.Image = m.Image; fill_menu(entry.DropDownItems, m.Items); }
                target.Add(entry);
            }
        }

        void refresh()
        {
            bool changed = false;
            foreach (var b in bound)
            {
                if (b.visible != b.item.Visible) { b.visible = b.item.Visible; b.control.Visible = b.item.Visible; changed = true; }
                if (b.label != b.item.Label) { b.control.Text = b.label = b.item.Label; changed = true; }
                var button = b.control as Button;
                var image = b.item is RibbonButton ? ((RibbonButton)b.item).Image : b.item is RibbonMenu ? ((RibbonMenu)b.item).Image : null;
                if (button != null && image != b.image)
                {
                    b.image = image;
                    button.Image = image == null ? null : new Bitmap(image, (int)button.Tag, (int)button.Tag);
                    changed = true;
                }
            }
            if (changed) layout_ribbon();

            var app = host.Application;
            var p = app.ActivePresentation;
            Text = p == null ? "PowerPoint" : p.Name + " - PowerPoint";
            var shows = app.SlideShowWindows;
            // Only the first slide show window is followed; PowerPoint can run several shows at
            // once, but here any further one gets no window of its own.
            if (shows.Count > 0 && (show == null || show.IsDisposed || show.window != shows[1]))
            {
                if (show != null && !show.IsDisposed) show.Close();
                show = new ShowWindow(shows[1]);
                show.Show();
            }
            if (shows.Count == 0 && show != null)
            {
                if (!show.IsDisposed) show.Close();
                show = null;
            }
            if (show != null) { show.update(); return; }

            // The slide list and the selected slide, redrawn when something in them changed.
            int selected;
            try { selected = p == null ? 0 : app.ActiveWindow.Selection.SlideRange.SlideNumber; }
            catch (InvalidOperationException) { return; }
            string state = p == null ? "" : p.Name + "|" + selected + "|" + string.Join(",", p.Slides.Cast<PPT.Slide>()
                .Select(s => string.Join(";", s.Shapes.Cast<PPT.Shape>().Select(sh => sh.Type + sh.TextFrame.TextRange.Text + sh.FileName + sh.Left + sh.Top))));
            if (state == shown_state) return;
            shown_state = state;
            filling = true;
            slide_list.Items.Clear();
            if (p != null)
                foreach (PPT.Slide s in p.Slides)
                {
                    // Each slide is listed by its number and the text or file name of its first
                    // shape, where PowerPoint shows a thumbnail of the slide.
                    var first = s.Shapes.Cast<PPT.Shape>().Select(sh => sh.Type == "textbox" ? sh.TextFrame.TextRange.Text : Path.GetFileName(sh.FileName)).FirstOrDefault();
                    slide_list.Items.Add(s.SlideIndex + "  " + first);
                }
            if (selected >= 1 && selected <= slide_list.Items.Count) slide_list.SelectedIndex = selected - 1;
            filling = false;
            var old = slide_view.Image;
            slide_view.Image = selected >= 1 && selected <= p.Slides.Count ? render(p.Slides[selected]) : null;
            if (old != null) old.Dispose();
        }

        private void timer_refresh_Tick(object sender, EventArgs e)
        {
            refresh();
        }

        private void slide_list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling || slide_list.SelectedIndex < 0 || host.Application.SlideShowWindows.Count > 0) return;
            host.Application.ActiveWindow.Selection.SlideRange.SlideNumber = slide_list.SelectedIndex + 1;
            refresh();
        }

        private void button_show_Click(object sender, EventArgs e)
        {
            if (host.Application.ActivePresentation == null) return;
            host.Application.ActivePresentation.SlideShowSettings.Run();
            refresh();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            if (host.Application.ActivePresentation == null) return;
            host.Application.ActivePresentation.Close();
            refresh();
        }
    }

    // The running slide show, full screen: click, Right, Down, Space or PageDown moves on;
    // right click, Left, Up or PageUp moves back; Escape ends the show.
    public class ShowWindow : HostForm
    {
        internal readonly PPT.SlideShowWindow window;
        PictureBox picture;
        int shown;

        public ShowWindow(PPT.SlideShowWindow window)
        {
            this.window = window;
            this.picture = new PictureBox();
            this.picture.Dock = DockStyle.Fill;
            this.picture.SizeMode = PictureBoxSizeMode.Zoom;
            this.picture.BackColor = Color.Black;
            this.picture.MouseClick += new MouseEventHandler(this.picture_MouseClick);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            // The show always fills the primary screen, with no choice of monitor as PowerPoint's
            // slide show set-up offers.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.ShowWindow_KeyDown);
            this.Controls.Add(this.picture);
        }

        internal void update()
        {
            var slide = window.View.Slide;
            if (slide.SlideIndex == shown) return;
            shown = slide.SlideIndex;
            var old = picture.Image;
            picture.Image = render(slide);
            if (old != null) old.Dispose();
        }

        private void picture_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) window.View.Previous();
            else window.View.Next();
            update();
        }

        private void ShowWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Space || e.KeyCode == Keys.PageDown) window.View.Next();
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp) window.View.Previous();
            else if (e.KeyCode == Keys.Escape) { window.View.Exit(); Close(); return; }
            update();
        }
    }
}
