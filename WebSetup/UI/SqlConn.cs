/*
 * Wizard page that collects SQL Server connection settings, or lets the user skip the database
 * step. Test Connection first checks that no field is blank, then disables the navigation
 * controls, builds a connection string on the UI thread and opens it on a worker thread. On
 * success the worker copies the server, login, password, database and full string into static
 * BaseForm fields, which the install step reads later. The result returns through Invoke to
 * SetControlValue, which enables Next only after a successful test. Next records the choice in
 * p_ConnType and moves to the matching page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WebSetup.Base;
using System.Threading;
using System.Data.SqlClient;

namespace WebSetup.UI
{
	public class SqlConn: WebSetup.Base.BaseForm
	{	private System.Windows.Forms.Button Next;
		private System.Windows.Forms.Button Back;
		private System.Windows.Forms.Panel panel_Conn;
		private System.Windows.Forms.Button button_ConnTest;
		private System.Windows.Forms.Label label_Msg;
		private System.Windows.Forms.TextBox textBox_PassWord;
		private System.Windows.Forms.Label label_PassWord;
		private System.Windows.Forms.TextBox textBox_UserID;
		private System.Windows.Forms.Label label_UserID;
		private System.Windows.Forms.TextBox textBox_DataSource;
		private System.Windows.Forms.Label label_DataSource;
		private System.Windows.Forms.RadioButton radioButton_Skip;
		private System.Windows.Forms.RadioButton radioButton_SqlConn;
		private System.Windows.Forms.TextBox txt_DataBase;
		private System.Windows.Forms.Label label_DataBase;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Written by the test click before the worker starts and read by that worker; each test
		/// creates a new builder.
		/// </summary>
		private SqlConnectionStringBuilder connBuilder;
		public SqlConn()
		{
			InitializeComponent();
		}
		#region 控件事件（按钮）
		private void Back_Click(object sender, System.EventArgs e)
		{
			Program.ExchangeForm(this, new License());
		}
		private void Next_Click(object sender, System.EventArgs e)
		{
			// Both radio buttons sit in the same container, so only one can be checked and at most
			// one of these branches runs.
			if(radioButton_SqlConn.Checked)
			{
				BaseForm.p_ConnType =0;
				Program .ExchangeForm(this , new InstallSql());
			}

			if(radioButton_Skip .Checked)
			{
				BaseForm.p_ConnType =1;
				Program .ExchangeForm(this , new InstallSite());
		
			}
		}

		private void button_ConnTest_Click(object sender, System.EventArgs e)
		{
			if(!ConnCheck())
				return;
			// Every control that could leave the page or start a second test stays disabled until
			// SetControlValue runs.
			button_ConnTest.Enabled=false;
			Next.Enabled =false;
			Back.Enabled =false;
			button_Close.Enabled =false;
			radioButton_Skip.Enabled =false;
			// The fields are read here on the UI thread; the builder quotes a value that holds ';'
			// or '=', and the check thread reads only the builder.
			connBuilder = new SqlConnectionStringBuilder("packet size=4096;persist security info=True");
			connBuilder.DataSource = textBox_DataSource .Text.Trim();
			connBuilder.UserID = textBox_UserID .Text.Trim();
			connBuilder.Password = textBox_PassWord .Text.Trim();
			connBuilder.InitialCatalog = txt_DataBase.Text.Trim();
			Thread thr = new Thread(new ThreadStart(SqlConn_Check));
			thr.Start();
		}
		#endregion

		#region 数据库连接检查
		private delegate void CrossThreadCallHandler(string Msg,int ok);
		/// <summary>
		/// Runs on a worker thread. The BaseForm settings are stored only after Open succeeds, so a
		/// failed test leaves their earlier values as they were. Any exception, including one from
		/// a malformed connection string, is reported as a failure.
		/// </summary>
		private void SqlConn_Check()
		{
			SqlConnection myConnection =new SqlConnection();
			myConnection.ConnectionString =connBuilder.ConnectionString;

			try
			{
				myConnection.Open();
				BaseForm.p_ServerName= connBuilder.DataSource;
				BaseForm.p_Uid = connBuilder.UserID;
				BaseForm.p_Pwd =connBuilder.Password;
				BaseForm.p_DatabaseName= connBuilder.InitialCatalog;
				BaseForm.p_Conn = myConnection.ConnectionString ;
				// Invoke blocks this worker until the UI thread has updated the controls.
				label_Msg.Invoke(new CrossThreadCallHandler(SetControlValue),new object[] {"SQL连接成功",1});
				myConnection.Close();
			}
			catch
			{				
				label_Msg.Invoke(new CrossThreadCallHandler(SetControlValue),new object[] {"SQL连接失败，请\r\n检查所填写的参数。",0});
			}
			myConnection.Dispose();
		}
		/// <summary>
		/// m_Type 1 means the test passed. The same controls are re-enabled in both cases, and only
		/// Next differs.
		/// </summary>
		private void SetControlValue(string str,int m_Type)
		{
			this.label_Msg .Text = str;
			if(m_Type==1)
			{
				this.radioButton_Skip.Enabled =true;
				this.button_ConnTest .Enabled =true;
				this.Next.Enabled =true;
				this.Back .Enabled =true;
				this.button_Close .Enabled =true ;
			}
			else
			{
				this.radioButton_Skip.Enabled =true;
				this.button_ConnTest .Enabled =true;
				this.Next.Enabled =false;
				this.Back .Enabled =true;
				this.button_Close .Enabled =true ;
			}
		}
		/// <summary>
		/// Checks the database, server, login and password fields in that order, after trimming,
		/// and stops at the first blank one with a single message box; a blank password is refused
		/// too.
		/// </summary>
		private bool ConnCheck()
		{
			if(txt_DataBase .Text.Trim() =="")
			{
				MessageBox.Show ("请填写数据库名称。  ","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false ;
			}
			else if(textBox_DataSource .Text.Trim() =="")
			 {
				 MessageBox.Show ("请填写SQL服务器名称。  ","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
				 return false ;
			 }
			else if(textBox_UserID .Text.Trim() =="")
			{
				MessageBox.Show ("请填写SQL登陆用户。   ","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false ;
			}
			else if(textBox_PassWord .Text.Trim() =="")
			{
				MessageBox.Show ("请填写SQL登陆密码。   ","提示信息",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false ;
			}
			else
				return true ;

		}
		/// <summary>
		/// Choosing the connection option again requires a new successful test before Next is
		/// enabled.
		/// </summary>
		private void radioButton_SqlConn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_SqlConn.Checked)
			{
				panel_Conn.Enabled =true;
				Next.Enabled =false;
			}
		}

		/// <summary>
		/// Skipping needs no test, so Next is enabled at once and the connection fields are locked.
		/// </summary>
		private void radioButton_Skip_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButton_Skip.Checked)
			{
				panel_Conn.Enabled =false;
				Next.Enabled =true;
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
			this.Back = new System.Windows.Forms.Button();
			this.panel_Conn = new System.Windows.Forms.Panel();
			this.button_ConnTest = new System.Windows.Forms.Button();
			this.label_Msg = new System.Windows.Forms.Label();
			this.txt_DataBase = new System.Windows.Forms.TextBox();
			this.textBox_PassWord = new System.Windows.Forms.TextBox();
			this.label_DataBase = new System.Windows.Forms.Label();
			this.label_PassWord = new System.Windows.Forms.Label();
			this.textBox_UserID = new System.Windows.Forms.TextBox();
			this.label_UserID = new System.Windows.Forms.Label();
			this.textBox_DataSource = new System.Windows.Forms.TextBox();
			this.label_DataSource = new System.Windows.Forms.Label();
			this.radioButton_Skip = new System.Windows.Forms.RadioButton();
			this.radioButton_SqlConn = new System.Windows.Forms.RadioButton();
			this.panel_Conn.SuspendLayout();
			this.SuspendLayout();
			// 
			// Next
			// 
			this.Next.Enabled = false;
			this.Next.Location = new System.Drawing.Point(310, 323);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(75, 23);
			this.Next.TabIndex = 8;
			this.Next.Text = "下一步";
			this.Next.UseVisualStyleBackColor = true;
			this.Next.Click += new System.EventHandler(this.Next_Click);
			// 
			// Back
			// 
			this.Back.Location = new System.Drawing.Point(229, 323);
			this.Back.Name = "Back";
			this.Back.Size = new System.Drawing.Size(75, 23);
			this.Back.TabIndex = 7;
			this.Back.Text = "上一步";
			this.Back.UseVisualStyleBackColor = true;
			this.Back.Click += new System.EventHandler(this.Back_Click);
			// 
			// panel_Conn
			// 
			this.panel_Conn.Controls.Add(this.button_ConnTest);
			this.panel_Conn.Controls.Add(this.label_Msg);
			this.panel_Conn.Controls.Add(this.txt_DataBase);
			this.panel_Conn.Controls.Add(this.textBox_PassWord);
			this.panel_Conn.Controls.Add(this.label_DataBase);
			this.panel_Conn.Controls.Add(this.label_PassWord);
			this.panel_Conn.Controls.Add(this.textBox_UserID);
			this.panel_Conn.Controls.Add(this.label_UserID);
			this.panel_Conn.Controls.Add(this.textBox_DataSource);
			this.panel_Conn.Controls.Add(this.label_DataSource);
			this.panel_Conn.Location = new System.Drawing.Point(36, 117);
			this.panel_Conn.Name = "panel_Conn";
			this.panel_Conn.Size = new System.Drawing.Size(420, 151);
			this.panel_Conn.TabIndex = 19;
			// 
			// button_ConnTest
			// 
			this.button_ConnTest.Location = new System.Drawing.Point(301, 40);
			this.button_ConnTest.Name = "button_ConnTest";
			this.button_ConnTest.Size = new System.Drawing.Size(75, 23);
			this.button_ConnTest.TabIndex = 5;
			this.button_ConnTest.Text = "测试连接";
			this.button_ConnTest.UseVisualStyleBackColor = true;
			this.button_ConnTest.Click += new System.EventHandler(this.button_ConnTest_Click);
			// 
			// label_Msg
			// 
			this.label_Msg.AutoSize = true;
			this.label_Msg.ForeColor = System.Drawing.Color.Red;
			this.label_Msg.Location = new System.Drawing.Point(299, 79);
			this.label_Msg.Name = "label_Msg";
			this.label_Msg.Size = new System.Drawing.Size(29, 12);
			this.label_Msg.TabIndex = 7;
			this.label_Msg.Text = "提示";
			// 
			// txt_DataBase
			// 
			this.txt_DataBase.Location = new System.Drawing.Point(96, 42);
			this.txt_DataBase.Name = "txt_DataBase";
			this.txt_DataBase.Size = new System.Drawing.Size(160, 21);
			this.txt_DataBase.TabIndex = 2;
			this.txt_DataBase.Text = "vscms2010";
			// 
			// textBox_PassWord
			// 
			this.textBox_PassWord.Location = new System.Drawing.Point(96, 108);
			this.textBox_PassWord.Name = "textBox_PassWord";
			this.textBox_PassWord.PasswordChar = '*';
			this.textBox_PassWord.Size = new System.Drawing.Size(160, 21);
			this.textBox_PassWord.TabIndex = 4;
			this.textBox_PassWord.Text = "123456";
			// 
			// label_DataBase
			// 
			this.label_DataBase.Location = new System.Drawing.Point(16, 42);
			this.label_DataBase.Name = "label_DataBase";
			this.label_DataBase.Size = new System.Drawing.Size(80, 23);
			this.label_DataBase.TabIndex = 4;
			this.label_DataBase.Text = "数据库名：";
			this.label_DataBase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_PassWord
			// 
			this.label_PassWord.Location = new System.Drawing.Point(16, 108);
			this.label_PassWord.Name = "label_PassWord";
			this.label_PassWord.Size = new System.Drawing.Size(80, 23);
			this.label_PassWord.TabIndex = 4;
			this.label_PassWord.Text = "登陆密码：";
            this.label_PassWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_UserID
			// 
			this.textBox_UserID.Location = new System.Drawing.Point(96, 76);
			this.textBox_UserID.Name = "textBox_UserID";
			this.textBox_UserID.Size = new System.Drawing.Size(160, 21);
			this.textBox_UserID.TabIndex = 3;
			this.textBox_UserID.Text = "sa";
			// 
			// label_UserID
			// 
			this.label_UserID.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.label_UserID.Location = new System.Drawing.Point(16, 76);
			this.label_UserID.Name = "label_UserID";
			this.label_UserID.Size = new System.Drawing.Size(80, 23);
			this.label_UserID.TabIndex = 2;
			this.label_UserID.Text = "登陆用户：";
			this.label_UserID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBox_DataSource
			// 
			this.textBox_DataSource.Location = new System.Drawing.Point(96, 8);
			this.textBox_DataSource.Name = "textBox_DataSource";
			this.textBox_DataSource.Size = new System.Drawing.Size(280, 21);
			this.textBox_DataSource.TabIndex = 1;
			this.textBox_DataSource.Text = "(local)";
			// 
			// label_DataSource
			// 
			this.label_DataSource.Location = new System.Drawing.Point(16, 8);
			this.label_DataSource.Name = "label_DataSource";
			this.label_DataSource.Size = new System.Drawing.Size(80, 23);
			this.label_DataSource.TabIndex = 0;
			this.label_DataSource.Text = "服务器名称：";
			this.label_DataSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButton_Skip
			// 
			this.radioButton_Skip.Location = new System.Drawing.Point(36, 274);
			this.radioButton_Skip.Name = "radioButton_Skip";
			this.radioButton_Skip.Size = new System.Drawing.Size(117, 24);
			this.radioButton_Skip.TabIndex = 6;
			this.radioButton_Skip.Text = "跳过数据库安装";
			this.radioButton_Skip.CheckedChanged += new System.EventHandler(this.radioButton_Skip_CheckedChanged);
			// 
			// radioButton_SqlConn
			// 
			this.radioButton_SqlConn.Checked = true;
			this.radioButton_SqlConn.Location = new System.Drawing.Point(36, 91);
			this.radioButton_SqlConn.Name = "radioButton_SqlConn";
			this.radioButton_SqlConn.Size = new System.Drawing.Size(125, 24);
			this.radioButton_SqlConn.TabIndex = 0;
			this.radioButton_SqlConn.TabStop = true;
			this.radioButton_SqlConn.Text = "设置SQL连接参数";
			this.radioButton_SqlConn.CheckedChanged += new System.EventHandler(this.radioButton_SqlConn_CheckedChanged);
			// 
			// SqlConn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(492, 358);
			this.Controls.Add(this.panel_Conn);
			this.Controls.Add(this.radioButton_Skip);
			this.Controls.Add(this.radioButton_SqlConn);
			this.Controls.Add(this.Next);
			this.Controls.Add(this.Back);
			this.Name = "SqlConn";
			this.stepContent = "若想手动配置SQL数据库，请选择跳过数据库安装。";
			this.stepTitle = "连接到 SQL Server 数据服务器";
			this.Controls.SetChildIndex(this.panel_top, 0);
			this.Controls.SetChildIndex(this.button_Close, 0);
			this.Controls.SetChildIndex(this.Back, 0);
			this.Controls.SetChildIndex(this.Next, 0);
			this.Controls.SetChildIndex(this.radioButton_SqlConn, 0);
			this.Controls.SetChildIndex(this.radioButton_Skip, 0);
			this.Controls.SetChildIndex(this.panel_Conn, 0);
			this.panel_Conn.ResumeLayout(false);
			this.panel_Conn.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		
	}
}
