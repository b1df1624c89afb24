/*
 * Tests faddres, the resource browser opened from the ribbon: its tree of course content,
 * previews, search, and inserting resources into slides. Tree nodes are named "resour-<id>", so
 * Select picks a resource by name, and Insert walks through button_save, faddresopt and
 * button_yesok while checking that exactly one shape lands on the selected slide. Each test starts
 * from a reset world and signs in through OpenAddres.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;
using static QuanoRix.Tests.World;

namespace QuanoRix.Tests
{
    [Collection("world")]
    public class ResourceTests
    {
        public ResourceTests() { Reset(); }

        // Signs in and opens faddres from the ribbon, as the teacher does.
        static faddres OpenAddres()
        {
            SignIn();
            Click("button_addres");
            return WaitFor<faddres>();
        }

        static void Select(faddres f, string node)
        {
            // Find searches every level of the tree; Single fails the test if the name is missing
            // or appears twice.
            Ui(() => { var t = Get<TreeView>(f, "treeView1"); t.SelectedNode = t.Nodes.Find(node, true).Single(); });
        }

        static Shape LastShape(int slide)
        {
            var shapes = Host.Application.ActivePresentation.Slides[slide].Shapes;
            // Shapes are numbered from 1, so the item at Count is the last one, the one just
            // inserted.
            return shapes[shapes.Count];
        }

        // Inserts through faddresopt; the shape lands on the selected slide (slide 2 here).
        static Shape Insert(int resourceid, bool link)
        {
            var f = OpenAddres();
            Host.Application.ActiveWindow.Selection.SlideRange.SlideNumber = 2;
            int before = Host.Application.ActivePresentation.Slides[2].Shapes.Count;
            Select(f, "resour-" + resourceid);
            Do(() => Get<Button>(f, "button_save").PerformClick());
            var opt = WaitFor<faddresopt>();
            // Fires the label's click handler directly: label_link chooses a link, label_file the
            // file itself.
            Fire(Get<Label>(opt, link ? "label_link" : "label_file"), "OnClick", EventArgs.Empty);
            Do(() => Get<Button>(opt, "button_yesok").PerformClick());
            // faddres closes itself too, but Mono ignores Close on a window a modal dialog has disabled.
            WaitClosed(opt);
            // Exactly one new shape: a double insert or none both fail here.
            Assert.Equal(before + 1, Host.Application.ActivePresentation.Slides[2].Shapes.Count);
            return LastShape(2);
        }

        [Fact]
        public void Insert_as_link_adds_a_hyperlinked_text_box_to_the_selected_slide()
        {
            var shape = Insert(2, true);
            Assert.Equal("textbox", shape.Type);
            Assert.Equal("Speed diagram 速度图", shape.TextFrame.TextRange.Text);
            var click = shape.ActionSettings[PpMouseActivation.ppMouseClick];
            Assert.Equal(PpActionType.ppActionHyperlink, click.Action);
            Assert.Equal(Server + "/files/diagram.png", click.Hyperlink.Address);
        }

        [Theory]
        [InlineData(1, "textbox", null)]
        [InlineData(2, "picture", "/diagram.png")]
        [InlineData(6, "media", "/files/experiment.mp4")]
        public void Insert_as_file_adds_text_picture_or_media_by_type(int resourceid, string type, string file)
        {
            var shape = Insert(resourceid, false);
            Assert.Equal(type, shape.Type);
            // The text resource (id 1) becomes a text box holding the file's text; the others
            // point at a file whose path is compared with forward slashes so Windows backslashes
            // match.
            if (file == null) Assert.Equal(System.IO.File.ReadAllText(DataFile("notes.txt")), shape.TextFrame.TextRange.Text);
            else Assert.EndsWith(file, shape.FileName.Replace('\\', '/'));
        }

        // The resource's details are asked for before a preview or an insert.
        [Theory]
        [InlineData("button_preview", null)]
        [InlineData("button_save", "label_link")]
        [InlineData("button_save", "label_file")]
        public void An_unreachable_server_is_reported_on_preview_or_insert(string button, string how)
        {
            var f = OpenAddres();
            Select(f, "resour-2");
            // Offline is turned on only after the tree has loaded, so just the detail request
            // fails.
            Offline();
            Do(() => Get<Button>(f, button).PerformClick());
            if (how != null)
            {
                var opt = WaitFor<faddresopt>();
                Fire(Get<Label>(opt, how), "OnClick", EventArgs.Empty);
                Do(() => Get<Button>(opt, "button_yesok").PerformClick());
            }
            Assert.StartsWith(LanguageHelper.get_message(12), Message());
            // After the failure no waiting screen may stay visible.
            WaitUntil(() => Ui(() => !System.Windows.Forms.Application.OpenForms.OfType<fwaiting>().Any(w => w.Visible)));
        }

        // The viewer follows the extension's list in config, in the order picture, sound, video,
        // office, flash; anything else (txt too) opens fothers.
        [Theory]
        [InlineData(1, typeof(fothers))]
        [InlineData(2, typeof(fpicture))]
        [InlineData(4, typeof(foffice))]
        [InlineData(6, typeof(fvideo))]
        [InlineData(7, typeof(fvideo))]
        [InlineData(8, typeof(fflash))]
        public void Preview_opens_the_viewer_of_the_resource_type(int resourceid, Type viewer)
        {
            var f = OpenAddres();
            Select(f, "resour-" + resourceid);
            Do(() => Get<Button>(f, "button_preview").PerformClick());
            // The viewer is the first form from the add-in's namespace other than faddres and the
            // host window.
            var shown = WaitFor<Form>(x => x != f && x != Host.Window && x.GetType().Namespace == "QuanoRix");
            Assert.Equal(viewer, shown.GetType());
            Assert.Equal(resourceid, spaceobj.resourceid);
            // The preview records the chosen resource in spaceobj, and its title is the tree
            // node's text up to "(".
            Assert.StartsWith(spaceobj.resourcetitle + "(", Ui(() => Get<TreeView>(f, "treeView1").Nodes.Find("resour-" + resourceid, true).Single().Text));
        }

        [Fact]
        public void Search_lists_hits_from_the_server_and_inserts_the_chosen_one()
        {
            var f = OpenAddres();
            // Slide 3 this time, so the insert must follow the selection.
            Host.Application.ActiveWindow.Selection.SlideRange.SlideNumber = 3;
            int before = Host.Application.ActivePresentation.Slides[3].Shapes.Count;
            Ui(() => Get<TextBox>(f, "textBox_search").Text = "notes");
            Do(() => Get<Button>(f, "button_search").PerformClick());
            var s = WaitFor<fressearch>();
            var grid = Get<DataGridView>(s, "dataGridView1");
            Assert.Equal(new[] { "Lesson notes 笔记" }, Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["title"].Value.ToString()).ToArray()));
            // Inserts the only row's resource and closes fressearch.
            Do(() => Get<Button>(s, "button_save").PerformClick());
            WaitClosed(s);
            Assert.Equal(before + 1, Host.Application.ActivePresentation.Slides[3].Shapes.Count);
            Assert.Equal(System.IO.File.ReadAllText(DataFile("notes.txt")), LastShape(3).TextFrame.TextRange.Text);
        }

        [Theory]
        [InlineData("  ")]
        [InlineData(null)]
        public void Search_without_a_keyword_or_with_the_hint_is_refused(string text)
        {
            var f = OpenAddres();
            // null stands for the hint text, message 11, left in the box; it and a blank keyword
            // both give message 17 and open no search window.
            Ui(() => Get<TextBox>(f, "textBox_search").Text = text ?? LanguageHelper.get_message(11));
            Do(() => Get<Button>(f, "button_search").PerformClick());
            Assert.Equal(LanguageHelper.get_message(17), Message());
            Assert.Empty(Ui(() => System.Windows.Forms.Application.OpenForms.OfType<fressearch>().ToList()));
        }

        // faddres.Tree.cs: chapters, their own files first, then sections with files and knowledge
        // points, each file named "resour-<id>" and titled "title(EXT,size)"; a course row click
        // rebuilds the tree for that course.
        [Fact]
        public void Tree_nests_chapters_sections_knowledge_points_and_files_by_their_kind()
        {
            var f = OpenAddres();
            var tree = Get<TreeView>(f, "treeView1");
            // dump starts as null so the lambda can call itself; it prints each node's name, its
            // children in brackets when it has any, and joins siblings with commas.
            Func<TreeNodeCollection, string> dump = null;
            dump = nodes => string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Name + (n.Nodes.Count > 0 ? "(" + dump(n.Nodes) + ")" : "")));
            // chapter-201 lists its own file resour-1 before its sections; chapter-206 has no
            // children and prints bare.
            Assert.Equal("chapter-201(resour-1,section-202(resour-2,resour-3,knowled-203(resour-4,resour-5)),section-204(resour-6,resour-7,knowled-205(resour-8,resour-9))),chapter-206",
                Ui(() => dump(tree.Nodes)));
            // The size is the file length in kilobytes rounded to two places and turned back into
            // bytes: 1500 bytes gives 1.46 KB, so FormatFileSize gets 1495.04.
            Assert.Equal("Lesson notes 笔记(TXT," + Helpers.Md5Helper.FormatFileSize(Math.Round(new System.IO.FileInfo(DataFile("notes.txt")).Length / 1024.0, 2) * 1024) + ")",
                Ui(() => tree.Nodes.Find("resour-1", true).Single().Text));

            var grid = Get<DataGridView>(f, "dataGridView1");
            Assert.Equal("Chemistry 化学", Ui(() => grid.Rows[1].Cells["name"].Value.ToString()));
            // Clicking row 1, the second course, rebuilds the tree with only that course's
            // content.
            Fire(grid, "OnCellClick", new DataGridViewCellEventArgs(1, 1));
            Assert.Equal("chapter-207(resour-2)", Ui(() => dump(tree.Nodes)));
        }
    }
}
