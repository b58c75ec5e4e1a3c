/*
 * Chooses between running an SQL script and restoring a backup, takes an optional file, and saves
 * both to BaseForm before moving to InstallSite.
 */
using System;
using System.Windows.Forms;
using WebSetup.Base;

namespace WebSetup.UI
{
	public class InstallSql : WebSetup.Base.BaseForm
	{
		private System.Windows.Forms.Button Next;
		private System.Windows.Forms.Button Back;
		private System.Windows.Forms.RadioButton radioButton_Script;
		private System.Windows.Forms.RadioButton radioButton_Restore;
		private System.Windows.Forms.Label label_File;
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.Button button_Browse;
		public InstallSql()
		{
			InitializeComponent();
		}

		private void Back_Click(object sender, System.EventArgs e)
		{
			Program.ExchangeForm(this, new SqlConn());
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			BaseForm.p_FileType = radioButton_Script.Checked ? 0 : 1;
			BaseForm.p_FileName = textBox_File.Text.Trim();
			Program.ExchangeForm(this, new InstallSite());
		}

		private void button_Browse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// The filter follows the option selected when Browse is clicked; switching options
			// afterwards does not clear the chosen file.
			dialog.Filter = radioButton_Script.Checked ? "SQL脚本 (*.sql)|*.sql|所有文件 (*.*)|*.*" : "数据库备份 (*.bak)|*.bak|所有文件 (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
				textBox_File.Text = dialog.FileName;
		}

		private void InitializeComponent()
		{
			this.Next = new System.Windows.Forms.Button();
			this.Back = new System.Windows.Forms.Button();
			this.radioButton_Script = new System.Windows.Forms.RadioButton();
			this.radioButton_Restore = new System.Windows.Forms.RadioButton();
			this.label_File = new System.Windows.Forms.Label();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.button_Browse = new System.Windows.Forms.Button();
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
			// radioButton_Script
			// 
			this.radioButton_Script.Checked = true;
			this.radioButton_Script.Location = new System.Drawing.Point(36, 95);
			this.radioButton_Script.Name = "radioButton_Script";
			this.radioButton_Script.Size = new System.Drawing.Size(300, 24);
			this.radioButton_Script.TabIndex = 0;
			this.radioButton_Script.TabStop = true;
			this.radioButton_Script.Text = "执行SQL脚本创建数据库";
			// 
			// radioButton_Restore
			// 
			this.radioButton_Restore.Location = new System.Drawing.Point(36, 125);
			this.radioButton_Restore.Name = "radioButton_Restore";
			this.radioButton_Restore.Size = new System.Drawing.Size(300, 24);
			this.radioButton_Restore.TabIndex = 1;
			this.radioButton_Restore.Text = "从数据库备份文件还原";
			// 
			// label_File
			// 
			this.label_File.Location = new System.Drawing.Point(36, 170);
			this.label_File.Name = "label_File";
			this.label_File.Size = new System.Drawing.Size(420, 20);
			this.label_File.Text = "文件 (留空则使用安装程序自带的文件)：";
			// 
			// textBox_File
			// 
			this.textBox_File.Location = new System.Drawing.Point(36, 195);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.Size = new System.Drawing.Size(340, 21);
			this.textBox_File.TabIndex = 2;
			// 
			// button_Browse
			// 
			this.button_Browse.Location = new System.Drawing.Point(382, 194);
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.Size = new System.Drawing.Size(75, 23);
			this.button_Browse.TabIndex = 3;
			this.button_Browse.Text = "浏览...";
			this.button_Browse.UseVisualStyleBackColor = true;
			this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
			// 
			// InstallSql
			// 
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.radioButton_Script);
			this.Controls.Add(this.radioButton_Restore);
			this.Controls.Add(this.label_File);
			this.Controls.Add(this.textBox_File);
			this.Controls.Add(this.button_Browse);
			this.Controls.Add(this.Back);
			this.Controls.Add(this.Next);
			this.Name = "InstallSql";
			this.stepContent = "选择用SQL脚本创建数据库, 或从备份文件还原数据库。";
			this.stepTitle = "安装数据库";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
