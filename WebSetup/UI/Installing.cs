/*
 * Wizard page that starts the database install and the site install on two worker threads as soon
 * as it loads, and shows their progress in a read-only log box. Each message from a worker is sent
 * to the UI thread with BeginInvoke, prefixed with a source tag and the time, and appended to the
 * log. Its finish flag is stored, and the Next and Close buttons are enabled only once both flags
 * are true. When the connection page chose to skip the database, the SQL flag is set to true at
 * once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WebSetup.Base;
using WebSetup.Install;
using System.Threading;
namespace WebSetup.UI
{
	public class Installing: WebSetup.Base.BaseForm
	{
		private System.Windows.Forms.Button Next;
		private System.Windows.Forms.TextBox textBox_Log;
		/// <summary>
		/// Every message from the matching worker overwrites this flag, so the flag of the latest
		/// message decides; it is also set directly when the database step is skipped.
		/// </summary>
		private bool boolFinishSql=false;
		private bool boolFinishSite=false;
		private System.ComponentModel.IContainer components = null;
		public Installing()
		{
			InitializeComponent();
		}
		private void Installing_Load(object sender, System.EventArgs e)
		{
			FormType=FormTypeList.On;
			this.Next.Enabled =false;
			this.textBox_Log.Text="";
			this.SqlInstall();
			this.SiteInstall();
		}

		private void Next_Click(object sender, System.EventArgs e)
		{
			Program.ExchangeForm(this, new Finish());
		}

		#region Sql 安装
		private void SqlInstall()
		{
			//选择安装数据库
			if(BaseForm.p_ConnType ==0)
			{
				// p_ConnType is 0 when the connection page had SQL setup chosen and 1 when that
				// step was skipped.
				WebSetup.Install.SqlInstall mySqlInstall = new WebSetup.Install.SqlInstall();
				mySqlInstall.PostMsg +=new PostMsgEventHandler(SqlInstall_PostMsg);
				Thread thrSql =new Thread( new ThreadStart(mySqlInstall.Install));
				thrSql.Start();
			}
			else
			{
				// This assigns rather than appends, and it runs before SiteInstall starts, so the
				// site messages follow this line.
				textBox_Log.Text = "Sql数据库安装已经跳过 \r\n\r\n";
				boolFinishSql =true;
			}
		}
		private void SqlInstall_PostMsg(string Msg, bool Finish)
		{
			Msg = "Sql：【" + DateTime.Now.ToString("HH:mm:ss") +"】" + Msg + "\r\n\r\n";
			PostMsgEventHandler b =new PostMsgEventHandler(SetSqlState);
			// PostMsg fires on the worker thread; BeginInvoke queues the update for the UI thread
			// without blocking the worker.
			this.BeginInvoke(b,new object [] {Msg,Finish});
		}
		private void SetSqlState(string Msg, bool State)
		{
			this.textBox_Log.Text += Msg ;
			this.boolFinishSql = State;
			this.Finish();
		}
		#endregion

		#region Site 安装
		private void SiteInstall()
		{
			WebSetup.Install.SiteInstall mySiteInstall = new WebSetup.Install.SiteInstall();
			mySiteInstall.PostMsg +=new PostMsgEventHandler(SiteInstall_PostMsg);
			Thread thrSite =new Thread( new ThreadStart(mySiteInstall.Install));
			thrSite.Start();
		}
		private void SiteInstall_PostMsg(string Msg, bool Finish)
		{
			Msg = "Site：【" + DateTime.Now.ToString("HH:mm:ss") +"】" + Msg + "\r\n";
			PostMsgEventHandler b = new PostMsgEventHandler(SetSiteState) ;
			this.BeginInvoke(b,new object [] {Msg,Finish});
		}
		private void SetSiteState(string Msg, bool State)
		{
			this.textBox_Log.Text += Msg ;
			this.boolFinishSite = State;
			this.Finish();
		}
		#endregion
		
		#region Finish()
		/// <summary>
		/// Called after every message. Until both parts report finished, it keeps Close disabled;
		/// once they do, it switches the page to its finished state and enables Next.
		/// </summary>
		private void Finish()
		{	
			if(this.boolFinishSql && this.boolFinishSite)
			{
				stepTitle = "部署完成";
				stepContent = "部署程序执行完毕，以下是具体执行结果。";
				this.FormType=FormTypeList.After;
				button_Close.Text = "完  成";
				this.Next.Enabled = true;
				this.button_Close.Enabled =true;
			}
			else
			{
				button_Close.Enabled=false;
			}
		}
		#endregion

		#region Disposing
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Next = new System.Windows.Forms.Button();
			this.textBox_Log = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Next
			// 
			this.Next.Location = new System.Drawing.Point(310, 323);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(75, 23);
			this.Next.TabIndex = 106;
			this.Next.Text = "下一步";
			this.Next.UseVisualStyleBackColor = true;
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// textBox_Log
			// 
			this.textBox_Log.AcceptsReturn = true;
			this.textBox_Log.AcceptsTab = true;
			this.textBox_Log.Location = new System.Drawing.Point(30, 105);
			this.textBox_Log.Multiline = true;
			this.textBox_Log.Name = "textBox_Log";
			this.textBox_Log.ReadOnly = true;
			this.textBox_Log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox_Log.Size = new System.Drawing.Size(436, 187);
			this.textBox_Log.TabIndex = 107;
			this.textBox_Log.WordWrap = false;
			// 
			// Installing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.textBox_Log);
			this.Controls.Add(this.Next);
			this.Name = "Installing";
			this.stepContent = "正按照您的配置部署程序，请稍候...";
			this.stepTitle = "部署程序正在执行中";
			this.Load += new System.EventHandler(this.Installing_Load);
			this.Controls.SetChildIndex(this.Next, 0);
			this.Controls.SetChildIndex(this.panel_top, 0);
			this.Controls.SetChildIndex(this.button_Close, 0);
			this.Controls.SetChildIndex(this.textBox_Log, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
