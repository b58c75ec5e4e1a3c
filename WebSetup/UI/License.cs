/*
 * First wizard page: shows data\license.txt and enables Next only while the agree box is ticked.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WebSetup.UI
{
	public class License : WebSetup.Base.BaseForm
	{
		private System.Windows.Forms.Button Next;
		private System.Windows.Forms.TextBox textBox_License;
		private System.Windows.Forms.CheckBox checkBox_Agree;
		public License()
		{
			InitializeComponent();
		}

		private void License_Load(object sender, System.EventArgs e)
		{
			string file = Application.StartupPath + "\\data\\license.txt";
			// A missing file leaves the box empty. Turning CRLF into LF first, then every LF into
			// CRLF, shows both Unix and Windows line endings as line breaks without doubling the
			// CR of existing CRLF pairs.
			if (File.Exists(file))
				textBox_License.Text = File.ReadAllText(file, Encoding.UTF8).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		private void checkBox_Agree_CheckedChanged(object sender, System.EventArgs e)
		{
			Next.Enabled = checkBox_Agree.Checked;
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			Program.ExchangeForm(this, new SqlConn());
		}

		private void InitializeComponent()
		{
			this.Next = new System.Windows.Forms.Button();
			this.textBox_License = new System.Windows.Forms.TextBox();
			this.checkBox_Agree = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// Next
			// 
			this.Next.Enabled = false;
			this.Next.Location = new System.Drawing.Point(310, 323);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(75, 23);
			this.Next.TabIndex = 2;
			this.Next.Text = "下一步";
			this.Next.UseVisualStyleBackColor = true;
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// textBox_License
			// 
			this.textBox_License.Location = new System.Drawing.Point(30, 85);
			this.textBox_License.Multiline = true;
			this.textBox_License.Name = "textBox_License";
			this.textBox_License.ReadOnly = true;
			this.textBox_License.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_License.Size = new System.Drawing.Size(436, 200);
			this.textBox_License.TabStop = false;
			// 
			// checkBox_Agree
			// 
			this.checkBox_Agree.Location = new System.Drawing.Point(30, 292);
			this.checkBox_Agree.Name = "checkBox_Agree";
			this.checkBox_Agree.Size = new System.Drawing.Size(250, 24);
			this.checkBox_Agree.TabIndex = 1;
			this.checkBox_Agree.Text = "我接受许可协议中的条款";
			this.checkBox_Agree.CheckedChanged += new System.EventHandler(this.checkBox_Agree_CheckedChanged);
			// 
			// License
			// 
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.textBox_License);
			this.Controls.Add(this.checkBox_Agree);
			this.Controls.Add(this.Next);
			this.Name = "License";
			this.stepContent = "请阅读下面的许可协议, 接受后才能继续安装。";
			this.stepTitle = "许可协议";
			this.Load += new System.EventHandler(this.License_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
