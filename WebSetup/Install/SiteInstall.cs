/*
 * Runs the site deployment from settings left in BaseForm's shared fields and reports each step
 * through PostMsg. Install optionally copies the site tree, then updates web.config in whichever
 * folder the site ends up in. Every message goes through PostBack, whose second argument is true
 * only for the closing message or an error.
 */
using System;
using System.IO;
using System.Xml;
using WebSetup.Base;
using WebSetup.Controller;

namespace WebSetup.Install
{
	/// <summary>
	/// 部署网站: 复制网站文件(若选择), 再把数据库连接串写入网站 web.config 的 appSettings "MsSql"。
	/// IIS 站点与虚拟目录不在此创建。
	/// </summary>
	public class SiteInstall
	{
		public PostMsgEventHandler PostMsg;
		private WebSiteConfig _Site;
		private string _Conn;

		/// <summary>
		/// Settings are copied from the shared wizard fields when the object is built.
		/// </summary>
		public SiteInstall()
		{
			_Site = BaseForm.p_WebSite;
			_Conn = BaseForm.p_Conn;
		}

		public void Install()
		{
			try
			{
				string sitePath = _Site.FilePath;
				if (_Site.boolCopy)
				{
					PostBack("开始复制网站文件到【" + _Site.NewFilePath + "】...", false);
					CopyDirectory(_Site.FilePath, _Site.NewFilePath);
					// From here on the copy is the site, so web.config is written there and the
					// source folder is left as it was.
					sitePath = _Site.NewFilePath;
					PostBack("网站文件复制完毕。", false);
				}
				if (string.IsNullOrEmpty(_Conn))
				{
					PostBack("没有数据库连接, 跳过 web.config 配置。", false);
				}
				else
				{
					WriteConnection(Path.Combine(sitePath, "web.config"));
					PostBack("数据库连接已写入 web.config。", false);
				}
				PostBack("网站部署完毕。", true);
			}
			catch (Exception ex)
			{
				// Any failure, including one during the copy, ends the run with the exception
				// message and the finish flag set.
				PostBack(ex.Message, true);
			}
		}

		private void WriteConnection(string file)
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(file))
				doc.Load(file);
			else
				doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration />");
			// Looks for appSettings only directly under the root. An existing add element with key
			// MsSql has its value overwritten and other keys stay; a missing file is created
			// holding just this setting.
			XmlElement settings = (XmlElement)doc.DocumentElement.SelectSingleNode("appSettings");
			if (settings == null)
				settings = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
			XmlElement add = (XmlElement)settings.SelectSingleNode("add[@key='MsSql']");
			if (add == null)
			{
				add = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
				add.SetAttribute("key", "MsSql");
			}
			add.SetAttribute("value", _Conn);
			doc.Save(file);
		}

		private static void CopyDirectory(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(from))
				CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		private void PostBack(string msg, bool boolFinish)
		{
			if (PostMsg != null)
			{
				this.PostMsg(msg, boolFinish);
			}
		}
	}
}
