/*
 * A form that fetches the user's course list from the server, fills the grid with the id and name
 * of each course, and loads the tree for the first course. Clicking a grid row then loads the tree
 * for that row's course. The tree's nodes are painted by a custom draw handler, and the search box
 * clears its prompt text when clicked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace QuanoRix {
	public partial class faddres:Form {
		public fwaiting waiting;
		private TreeView treeView1;
		private Button button_save;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn id;
		private DataGridViewTextBoxColumn name;
		private Button button_preview;
		private TextBox textBox_search;
		private Button button_search;
		private ImageList imageList_tree;
		public string temppath = Path.GetTempPath();
		public int courseid = 0;

		/// <summary>
		/// Each allow_* field holds file extensions in single quotes, joined by commas.
		/// </summary>
		public string allow_text_types = "'txt'";
		public string allow_image_types = "'jpg','gif','png','jpeg','bmp','dwg'";
		public string allow_docs_types = "'pdf','doc','docx','xls','xlsx','ppt','pptx'";
		public string allow_video_types = "'wmv','rm','rmvb','mkv','mpg','mpeg','3gp','asf','mp4','flv','f4v','avi'";
		public string allow_audio_types = "'mp3','wav','ogg','ape','acc'";
		public string allow_flash_types = "'swf'";

		public int add_link_or_file = 1;

		private System.ComponentModel.IContainer components = null;

		public faddres () {
			InitializeComponent();

			// With OwnerDrawAll the tree paints nothing itself; every node comes from the DrawNode
			// handler, so without that handler the tree stays blank.
			treeView1.DrawMode = TreeViewDrawMode.OwnerDrawAll;

			treeView1.DrawNode += new DrawTreeNodeEventHandler(treeView1_DrawNodeCustom);

			// DownloadData is synchronous, so the constructor waits on the network before the form
			// appears.
			getcourselist();
			textBox_search.Click += new System.EventHandler(textBox_search_Click);
		}

		private void treeView1_DrawNodeCustom(object sender, DrawTreeNodeEventArgs e) {
			SetTreeNodeDraw(sender, e, imageList_tree, treeView1.Width, 0, 0, 1);
		}

		private void textBox_search_Click(object sender, EventArgs e) {
			// Only the prompt text (message 11) is cleared, so text the user has typed survives a
			// click.
			if (textBox_search.Text == LanguageHelper.get_message(11)) {
				textBox_search.Clear();
			}
		}

		public void getcourselist() {
			WebClient wClient = new WebClient();

			wClient.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());

			dynamic dyn;

			try {
				byte[] result = wClient.DownloadData(userobj.xdomain + "/huaketang/addres/index?userid=" + userobj.userid + "&apikey=" + userobj.xapikey);

				string outstr = Encoding.UTF8.GetString(result);

				dyn = JsonConvert.DeserializeObject( outstr );
			} catch (Exception ex) {
				MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
				return;
			} finally {
				wClient.Dispose();
			}

			if (dyn.code != "success") {
				MessageBox.Show(LanguageHelper.get_message(12) + dyn.msg.ToString());
			} else {

				int i = 0;
				foreach (var row in dyn.data) {
					int rownum = dataGridView1.Rows.Add();
					DataGridViewCell cell_id = dataGridView1.Rows[rownum].Cells["id"];
					cell_id.Value = row.id;
					DataGridViewCell cell_name = dataGridView1.Rows[rownum].Cells["name"];
					cell_name.Value = row.name;

					i++;
					// Only the first row sets courseid. For data [{id:7},{id:9}], courseid becomes
					// 7. With no rows it keeps its previous value, 0 at first.
					if (i == 1) {
						courseid = (int)row.id;
					}
				}
				// The handler is attached only after a successful load, so after a failure clicks
				// on the grid do nothing.
				dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);

				getcoursetree(courseid);
			}
		}

		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
			// Clicks on the column header give a RowIndex of -1.
			if (e.RowIndex < 0) {
				return;
			}

			DataGridViewCell cell = dataGridView1.Rows[e.RowIndex].Cells["id"];
			courseid = Convert.ToInt32(cell.Value);

			getcoursetree(courseid);

		}
	}
}
