/*
 * Previews the resource selected in the tree by fetching its details from the server and opening a
 * viewer dialog chosen by its file extension. The node name must start with "resour" and a dash
 * followed by the id. The request sends the user id, the API key and a language cookie. The
 * returned fields are copied into spaceobj before any dialog is created.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net;
using NAudio.Wave;
using System.Media;

namespace QuanoRix
{
     public partial class faddres : Form
     {
          private void button_preview_Click(object sender, EventArgs e)
		{
			WebClient web;
			byte[] mybyte;
			string response;
			dynamic result;
			string resourceid;
			//判断是否选择节点
			if (this.treeView1.SelectedNode == null)
			{
				MessageBox.Show(LanguageHelper.get_message(13));
			}
			else
			{
				//获取编号
				string[] idarray = this.treeView1.SelectedNode.Name.ToString().Split(new char[] { '-' });
				//判断是否文件
				if (idarray[0] != "resour")
				{
					MessageBox.Show(LanguageHelper.get_message(13));
				}
				else
				{
					resourceid = idarray[1];
					//获取详情
					web = new WebClient();
		            // The cookie pairs the configured cookie name with the current language, so
		            // the server can reply in that language.
		            web.Headers.Add("Cookie", config.langcookie_pc + "=" + LanguageHelper.get_language());
			        try
			        {
			        	// Failed requests and unparseable replies show the error and stop.
			        	mybyte = web.DownloadData(userobj.xdomain + "/huaketang/addres/resource?userid=" + userobj.userid + "&resourceid=" + resourceid + "&apikey=" + userobj.xapikey);
			        	response = System.Text.Encoding.UTF8.GetString(mybyte);
			        	result = JsonConvert.DeserializeObject(response);
			        }
			        catch (Exception ex)
			        {
			        	MessageBox.Show(LanguageHelper.get_message(12) + ex.Message);
			        	return;
			        }
			        finally
			        {
			        	web.Dispose();
			        }
			        // This is reached only after a successful parse, because the catch returns.
			        // Any code other than "success" shows the server's msg.
			        if(result.code != "success")
			        {
			        	MessageBox.Show(LanguageHelper.get_message(12) + result.msg.ToString());
			        	return;
			        }
			        else
			        {
			        	dynamic data = result.data;
			        	spaceobj.resourceid = Convert.ToInt32(data.id);
			        	spaceobj.resourcetitle = data.title.ToString();
			        	// A preview has no real type, so a fixed -1 id and a stock type name are
			        	// stored.
			        	spaceobj.typeid = -1;
			        	spaceobj.typename = LanguageHelper.get_message(16);
			        	spaceobj.filepath = data.filepath.ToString();
			        	spaceobj.filesize = data.filesize.ToString();
			        	spaceobj.fileexten = data.fileext.ToString();
			        	spaceobj.convert2ext = data.convert2ext.ToString();
			        	spaceobj.isconverted = Convert.ToInt32(data.isconverted);
			        	spaceobj.totalpage = Convert.ToInt32(data.totalpage);
			        	spaceobj.swfpath = data.swfpath.ToString();
			        	//图片
			        	if(config.lookaspicture.IndexOf("'" + data.fileext.ToString() + "'") >= 0)
			        	{
			        		fpicture popform = new fpicture();
			        		popform.ShowDialog();
			        	}
			        	//音频
			        	else if(config.lookassound.IndexOf("'" + data.fileext.ToString() + "'") >= 0)
			        	{
			        		// Sound files open in the same fvideo dialog as video.
			        		fvideo popform = new fvideo();
			        		popform.ShowDialog();
			        	}
			        	//视频
			        	else if(config.lookasvideo.IndexOf("'" + data.fileext.ToString() + "'") >= 0)
			        	{
			        		fvideo popform = new fvideo();
			        		popform.ShowDialog();
			        	}
			        	//其他格式
			        	else if(config.lookasoffice.IndexOf("'" + data.fileext.ToString() + "'") >= 0)
			        	{
			        		foffice popform = new foffice();
			        		popform.ShowDialog();
			        	}
			        	else if(config.lookasflash.IndexOf("'" + data.fileext.ToString() + "'") >= 0)
			        	{
			        		fflash popform = new fflash();
			        		popform.ShowDialog();
			        	}
			        	else
			        	{
			        		// Extensions found in no list fall through to fothers.
			        		fothers popform = new fothers();
			        		popform.ShowDialog();
			        	}
			        }
				}
			}
		}
     }

}
