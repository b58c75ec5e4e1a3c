/*
 * Last wizard page; it is marked After, so its relabelled 完成 button exits without the confirmation
 * prompt.
 */
using System;
using System.Windows.Forms;
using WebSetup.Base;

namespace WebSetup.UI
{
	public class Finish : WebSetup.Base.BaseForm
	{
		private System.Windows.Forms.Label label_Msg;
		public Finish()
		{
			InitializeComponent();
			FormType = FormTypeList.After;
		}

		private void InitializeComponent()
		{
			this.label_Msg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label_Msg
			// 
			this.label_Msg.Location = new System.Drawing.Point(36, 110);
			this.label_Msg.Name = "label_Msg";
			this.label_Msg.Size = new System.Drawing.Size(420, 60);
			this.label_Msg.Text = "网站已部署完毕, 点击“完 成”退出安装向导。";
			// 
			// Finish
			// 
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.label_Msg);
			this.button_Close.Text = "完  成";
			this.Name = "Finish";
			this.stepContent = "感谢您的使用。";
			this.stepTitle = "安装完成";
			this.ResumeLayout(false);
		}
	}
}
