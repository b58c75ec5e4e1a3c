/*
 * Collects where the site files are and whether to copy them elsewhere, stores that in
 * BaseForm.p_WebSite and moves on to Installing. The new-path box is enabled only while the copy
 * box is ticked.
 */
using System;
using System.Windows.Forms;
using WebSetup.Base;

namespace WebSetup.UI
{
	public class InstallSite : WebSetup.Base.BaseForm
	{
		private System.Windows.Forms.Button Next;
		private System.Windows.Forms.Button Back;
		private System.Windows.Forms.Label label_FilePath;
		private System.Windows.Forms.TextBox textBox_FilePath;
		private System.Windows.Forms.CheckBox checkBox_Copy;
		private System.Windows.Forms.Label label_NewFilePath;
		private System.Windows.Forms.TextBox textBox_NewFilePath;
		public InstallSite()
		{
			InitializeComponent();
			// Defaults to the web folder next to the setup program.
			textBox_FilePath.Text = Application.StartupPath + "\\web";
		}

		private void Back_Click(object sender, System.EventArgs e)
		{
			// Goes back to the page that led here: InstallSql when the database is being
			// installed, SqlConn when that step was skipped.
			if (BaseForm.p_ConnType == 0)
				Program.ExchangeForm(this, new InstallSql());
			else
				Program.ExchangeForm(this, new SqlConn());
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			// A new path is required only when copying.
			if (textBox_FilePath.Text.Trim() == "" || (checkBox_Copy.Checked && textBox_NewFilePath.Text.Trim() == ""))
			{
				MessageBox.Show("请填写网站文件位置。  ", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			BaseForm.p_WebSite.FilePath = textBox_FilePath.Text.Trim();
			BaseForm.p_WebSite.boolCopy = checkBox_Copy.Checked;
			BaseForm.p_WebSite.NewFilePath = textBox_NewFilePath.Text.Trim();
			Program.ExchangeForm(this, new Installing());
		}

		private void checkBox_Copy_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox_NewFilePath.Enabled = checkBox_Copy.Checked;
		}

		private void InitializeComponent()
		{
			this.Next = new System.Windows.Forms.Button();
			this.Back = new System.Windows.Forms.Button();
			this.label_FilePath = new System.Windows.Forms.Label();
			this.textBox_FilePath = new System.Windows.Forms.TextBox();
			this.checkBox_Copy = new System.Windows.Forms.CheckBox();
			this.label_NewFilePath = new System.Windows.Forms.Label();
			this.textBox_NewFilePath = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Next
			// 
			this.Next.Location = new System.Drawing.Point(310, 323);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(75, 23);
			this.Next.TabIndex = 5;
			this.Next.Text = "下一步";
			this.Next.UseVisualStyleBackColor = true;
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// Back
			// 
			this.Back.Location = new System.Drawing.Point(229, 323);
			this.Back.Name = "Back";
			this.Back.Size = new System.Drawing.Size(75, 23);
			this.Back.TabIndex = 4;
			this.Back.Text = "上一步";
			this.Back.UseVisualStyleBackColor = true;
			this.Back.Click += new System.EventHandler(this.Back_Click);
			// 
			// label_FilePath
			// 
			this.label_FilePath.Location = new System.Drawing.Point(36, 95);
			this.label_FilePath.Name = "label_FilePath";
			this.label_FilePath.Size = new System.Drawing.Size(420, 20);
			this.label_FilePath.Text = "网站文件位置：";
			// 
			// textBox_FilePath
			// 
			this.textBox_FilePath.Location = new System.Drawing.Point(36, 118);
			this.textBox_FilePath.Name = "textBox_FilePath";
			this.textBox_FilePath.Size = new System.Drawing.Size(420, 21);
			this.textBox_FilePath.TabIndex = 0;
			// 
			// checkBox_Copy
			// 
			this.checkBox_Copy.Location = new System.Drawing.Point(36, 155);
			this.checkBox_Copy.Name = "checkBox_Copy";
			this.checkBox_Copy.Size = new System.Drawing.Size(300, 24);
			this.checkBox_Copy.TabIndex = 1;
			this.checkBox_Copy.Text = "复制网站文件到新位置";
			this.checkBox_Copy.CheckedChanged += new System.EventHandler(this.checkBox_Copy_CheckedChanged);
			// 
			// label_NewFilePath
			// 
			this.label_NewFilePath.Location = new System.Drawing.Point(36, 190);
			this.label_NewFilePath.Name = "label_NewFilePath";
			this.label_NewFilePath.Size = new System.Drawing.Size(420, 20);
			this.label_NewFilePath.Text = "新文件位置：";
			// 
			// textBox_NewFilePath
			// 
			this.textBox_NewFilePath.Enabled = false;
			this.textBox_NewFilePath.Location = new System.Drawing.Point(36, 213);
			this.textBox_NewFilePath.Name = "textBox_NewFilePath";
			this.textBox_NewFilePath.Size = new System.Drawing.Size(420, 21);
			this.textBox_NewFilePath.TabIndex = 2;
			// 
			// InstallSite
			// 
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.label_FilePath);
			this.Controls.Add(this.textBox_FilePath);
			this.Controls.Add(this.checkBox_Copy);
			this.Controls.Add(this.label_NewFilePath);
			this.Controls.Add(this.textBox_NewFilePath);
			this.Controls.Add(this.Back);
			this.Controls.Add(this.Next);
			this.Name = "InstallSite";
			this.stepContent = "设置网站文件的位置; 数据库连接串将写入网站的 web.config。";
			this.stepTitle = "部署网站";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
