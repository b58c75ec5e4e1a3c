/*
 * Installs the application database on SQL Server, either by running a whole script file as one
 * command or by restoring a backup file over the named database. The constructor copies the
 * server, login, database and file settings from static BaseForm fields, so those fields must be
 * set before an instance is created. Install picks the path from the file type, and both paths
 * report progress through PostMsg, passing true with their closing message. Install blocks until
 * the work ends, so callers run it on a worker thread.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace WebSetup.Install
{
	public class SqlInstall
	{
		/// <summary>
		/// Progress callback that may be left null, since PostBack checks for it; it is called on
		/// whatever thread runs Install.
		/// </summary>
		public PostMsgEventHandler PostMsg;
		private SqlConnection _conn;
		private string _DataBase,_DataSource,_UserID,_PassWord ;
		private string SqlScriptFile;
		private int _FileType;

		/// <summary>
		/// Rebuilt from the current fields on every read, with persist security info off.
		/// </summary>
		private string ConnString
		{
			get
			{
				// The builder quotes a value that holds ';' or '='.
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder("packet size=4096;persist security info=False");
				builder.DataSource = _DataSource;
				builder.UserID = _UserID;
				builder.Password = _PassWord;
				builder.InitialCatalog = _DataBase;

				return builder.ConnectionString;

			}
		}
		/// <summary>
		/// Created once and reused by the script path's open/close pair; the restore logs in to
		/// master instead.
		/// </summary>
		private SqlConnection Connection
		{
			get
			{
				if (_conn == null)
				{
					_conn = new SqlConnection(ConnString);
				}

				return _conn;
			}
		}

		public SqlInstall()
		{
			_DataBase=WebSetup.Base.BaseForm.p_DatabaseName ;
			_DataSource =WebSetup.Base.BaseForm.p_ServerName;
			_UserID=WebSetup.Base.BaseForm.p_Uid ;
			_PassWord =WebSetup.Base.BaseForm.p_Pwd;
			// 0 runs a SQL script, any other value restores a backup.
			_FileType =WebSetup.Base.BaseForm.p_FileType;
			SqlScriptFile =WebSetup.Base.BaseForm.p_FileName;
		}

		#region 安装数据库方式
		public void Install()
		{
			bool  isSuccess;
			//选择执行安装脚本
			if(this._FileType ==0)
			{	PostBack("开始加载SQL脚本文件进行数据库安装...",false);
				if(string.IsNullOrEmpty(SqlScriptFile))
					SqlScriptFile = Application.StartupPath + "\\data\\data.sql";
				isSuccess =ExecuteScriptFile(SqlScriptFile);
				if(isSuccess)
				{
					PostBack("SQL数据库成功安装完毕",true);
				}
				else
				{
					PostBack("SQL数据库安装失败",true);
				}
			}
			else
			{//还原数据库
				this.RestoreDataBase();
			}
		}
		/// <summary>
		/// 还原数据库
		/// </summary>
		public void RestoreDataBase()
		{
			this.PostBack("开始用数据库备份文件还原数据库。",false);
			if(string.IsNullOrEmpty(SqlScriptFile))
				SqlScriptFile = Application.StartupPath + "\\data\\vscms.bak";
			// WITH REPLACE lets the restore overwrite an existing database of that name, and STATS
			// = 10 asks the server for a progress report every ten percent.
			string sql = "use master;RESTORE DATABASE @DataBase from DISK = @ScriptFile WITH REPLACE ,STATS =10";
			// The login goes to master, since the target database need not exist yet.
			SqlConnection master = new SqlConnection(new SqlConnectionStringBuilder(ConnString) { InitialCatalog = "master" }.ConnectionString);
			SqlCommand myCommand = new SqlCommand(sql, master);
			// A null database name is sent as DBNull, because a plain null value would leave the
			// parameter unsupplied.
			myCommand.Parameters.AddWithValue("@DataBase", (object)_DataBase ?? DBNull.Value);
			myCommand.Parameters.AddWithValue("@ScriptFile", SqlScriptFile);
			try
			{
				master.Open();
				myCommand.ExecuteNonQuery ();
				this.PostBack("还原数据库结束。",true);
			}
			catch (System.Exception ex)
			{
				// Any failure, whether in opening the connection or in the restore itself, is
				// reported as the exception text with the finish flag set.
				this.PostBack(ex.Message,true);
			}
			finally
			{
				master.Close();
			}
		}
		#endregion

		private void PostBack(string msg,bool boolFinish)
		{
			if(PostMsg!=null)
			{
				this.PostMsg(msg,boolFinish);
			}
		}

		#region SQL执行操作
		/// <summary>
		/// Returns true only when the file held text and all of that text ran as one command
		/// without an exception. A missing file leaves the text empty, so the caller gets two
		/// closing messages, not found and then empty, and the method returns false.
		/// </summary>
		private bool ExecuteScriptFile(string strScriptFile)
		{
			string strSQL=string.Empty ;
			if(!File.Exists(strScriptFile))
			{
				PostBack("没有找文件【" +strScriptFile +"】",true);
			}
			else
			{
				using (StreamReader reader = File.OpenText(strScriptFile))
				{
					strSQL = reader.ReadToEnd();
					reader.Close();
				}
				PostBack("SQL脚本文件加载完毕",false);
			}
			try
			{
				if (strSQL!=string.Empty)
				{
					Connection.Open();
					SqlCommand myCommand = new SqlCommand(strSQL, Connection);
					myCommand.ExecuteNonQuery ();
					PostBack("SQL脚本文件执行完毕。",true);
				}
				else
				{
					PostBack("SQL脚本文件为空！",true);
					return false ;
				}
			}
			catch(Exception ex)
			{
				PostBack(ex.Message,true);
				return false ;
			}
			finally
			{
				// Runs whether or not Open was reached; closing a connection that never opened
				// does nothing.
				Connection.Close();
			}
			return true ;
		}

		#endregion
	}
}
