using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WebSetup.Base;
using WebSetup.Install;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The wizard's installs without a screen, and its pages through their own controls (under
    /// Xvfb: DISPLAY must be set).
    /// </summary>
    [Collection("db")]
    public class WebSetupTests
    {
        private readonly Database db;

        public WebSetupTests(Database db)
        {
            this.db = db;
            string[] server = new SqlConnectionStringBuilder(db.ConnectionString).DataSource.Split(',');
            // Keeps only host and port, so "host,14330,x" becomes "host,14330".
            BaseForm.p_ServerName = server[0] + "," + server[1];
            BaseForm.p_Uid = Database.User;
            BaseForm.p_Pwd = Database.Password;
            BaseForm.p_FileName = "";
            // Cleared so a connection string that an earlier test's connection check stored is not
            // carried into the next test.
            BaseForm.p_Conn = null;
        }

        /// <summary>
        /// SqlInstall's default file lies beside the running exe, which here is the test host.
        /// </summary>
        private static readonly string Script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "data.sql");

        private static List<string> Run(Action<PostMsgEventHandler> attach, Action install)
        {
            List<string> messages = new List<string>();
            // The finish flag is ignored and messages are kept in arrival order; reading the list
            // right after install() relies on the install posting all of them before it returns.
            attach((msg, finish) => messages.Add(msg));
            install();
            return messages;
        }

        private static List<string> InstallDatabase()
        {
            SqlInstall install = new SqlInstall();
            // The subscription is passed as a lambda because an event cannot be handed to Run as a
            // value.
            return Run(h => install.PostMsg += h, install.Install);
        }

        [Fact]
        public void ScriptInstallCreatesTheDatabaseFromDataSql()
        {
            BaseForm.p_DatabaseName = "scripted";
            // FileType 0 selects running a script file and 1 selects restoring a backup, as the
            // two install tests use them.
            BaseForm.p_FileType = 0;
            BaseForm.p_FileName = Script;
            Assert.Equal("SQL数据库成功安装完毕", InstallDatabase().Last());
            Assert.Equal(1, (int)Scalar(db.Connection("scripted"), "select count(*) from Site_Cms"));

            // The same installer with a file that does not exist must end on its failure message.
            BaseForm.p_FileName = Path.Combine(db.Folder, "missing.sql");
            Assert.Equal("SQL数据库安装失败", InstallDatabase().Last());
        }

        [Fact]
        public void RestoreReplacesTheDatabaseWithTheBackup()
        {
            string backup = Path.Combine(db.Folder, "site.bak");
            File.Copy(Path.Combine(db.Folder, "site.db"), backup, true);
            BaseForm.p_DatabaseName = "restored";
            BaseForm.p_FileType = 1;
            BaseForm.p_FileName = backup;
            Assert.Equal("还原数据库结束。", InstallDatabase().Last());
            Assert.Equal(1, (int)Scalar(db.Connection("restored"), "select count(*) from Site_SystemInfo"));

            BaseForm.p_FileName = Path.Combine(db.Folder, "missing.bak");
            // On a missing backup the last message names the file.
            Assert.Contains("missing.bak", InstallDatabase().Last());
        }

        [Fact]
        public void SiteInstallCopiesTheFilesAndWritesTheConnection()
        {
            // CreateDirectory returns the bin folder, and its Parent, web-src, is the site root
            // handed to the installer.
            string from = Directory.CreateDirectory(Path.Combine(db.Folder, "web-src", "bin")).Parent.FullName;
            File.WriteAllText(Path.Combine(from, "bin", "a.dll"), "x");
            // The unrelated Other key lets the test check that the install keeps existing settings
            // while it adds MsSql.
            File.WriteAllText(Path.Combine(from, "web.config"), "<configuration><appSettings><add key=\"Other\" value=\"1\" /></appSettings></configuration>");
            string to = Path.Combine(db.Folder, "web-new");
            BaseForm.p_WebSite.FilePath = from;
            BaseForm.p_WebSite.boolCopy = true;
            BaseForm.p_WebSite.NewFilePath = to;
            BaseForm.p_Conn = db.ConnectionString;
            SiteInstall install = new SiteInstall();
            Assert.Equal("网站部署完毕。", Run(h => install.PostMsg += h, install.Install).Last());

            Assert.True(File.Exists(Path.Combine(to, "bin", "a.dll")));
            System.Xml.XmlDocument config = new System.Xml.XmlDocument();
            config.Load(Path.Combine(to, "web.config"));
            Assert.Equal("1", config.SelectSingleNode("/configuration/appSettings/add[@key='Other']/@value").Value);
            Assert.Equal(db.ConnectionString, config.SelectSingleNode("/configuration/appSettings/add[@key='MsSql']/@value").Value);

            BaseForm.p_WebSite.FilePath = Path.Combine(db.Folder, "no-such-site");
            // A fresh SiteInstall is used so the handler list and state from the successful run
            // are not reused.
            install = new SiteInstall();
            Assert.Contains("no-such-site", Run(h => install.PostMsg += h, install.Install).Last());
        }

        [Fact]
        public void ConnectionTestReportsSuccessFailureAndEmptyFields()
        {
            WebSetup.UI.SqlConn page = new WebSetup.UI.SqlConn();
            // Show creates the window handles that PerformClick and the worker threads' callbacks
            // need.
            page.Show();
            Fill(page, "vscms-conn");
            Field<Button>(page, "button_ConnTest").PerformClick();
            // The check runs on a worker thread, so the test waits until the label has left its
            // initial text and the button is enabled again.
            Pump(() => Field<Label>(page, "label_Msg").Text != "提示" && Field<Button>(page, "button_ConnTest").Enabled);
            Assert.Equal("SQL连接成功", Field<Label>(page, "label_Msg").Text);
            Assert.True(Field<Button>(page, "Next").Enabled);
            // A successful check stores the connection built from the fields in BaseForm.p_Conn.
            Assert.Contains("Password=" + Database.Password, BaseForm.p_Conn);

            Field<TextBox>(page, "textBox_PassWord").Text = "wrong";
            Field<Button>(page, "button_ConnTest").PerformClick();
            // This waits for the label to move off the previous success text, because the old text
            // would otherwise satisfy the wait at once.
            Pump(() => Field<Label>(page, "label_Msg").Text != "SQL连接成功" && Field<Button>(page, "button_ConnTest").Enabled);
            Assert.StartsWith("SQL连接失败", Field<Label>(page, "label_Msg").Text);
            Assert.False(Field<Button>(page, "Next").Enabled);

            // An empty field is refused with a message box before any connection is tried.
            Field<TextBox>(page, "textBox_UserID").Text = "";
            string shown = null;
            // The message box blocks PerformClick until it closes, and this WinForms timer ticks
            // inside the box's own message loop. Each tick looks for the box, reads its private
            // string fields and closes it, which lets the click return.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // The box is taken to be the one open form that does not derive from BaseForm;
                // until it appears, the tick does nothing and waits for the next one.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is BaseForm));
                if (box == null) return;
                shown = string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(box) as string));
                closer.Stop();
                box.Close();
            };
            closer.Start();
            Field<Button>(page, "button_ConnTest").PerformClick();
            // The refusal text is expected among the box's private string fields.
            Assert.Contains("请填写SQL登陆用户。", shown);
            Assert.True(Field<Button>(page, "button_ConnTest").Enabled);
            page.Close();
        }

        [Fact]
        public void WizardGoesFromLicenceThroughBothInstallsToFinish()
        {
            string site = Directory.CreateDirectory(Path.Combine(db.Folder, "wizard-site")).FullName;
            WebSetup.UI.License license = new WebSetup.UI.License();
            license.Show();
            // Next stays disabled until the licence is accepted.
            Assert.False(Field<Button>(license, "Next").Enabled);
            Field<CheckBox>(license, "checkBox_Agree").Checked = true;
            Field<Button>(license, "Next").PerformClick();

            BaseForm page = Current<WebSetup.UI.SqlConn>();
            Fill(page, "vscms-wizard");
            Field<Button>(page, "button_ConnTest").PerformClick();
            Pump(() => Field<Button>(page, "Next").Enabled);
            Field<Button>(page, "Next").PerformClick();

            page = Current<WebSetup.UI.InstallSql>();
            Field<TextBox>(page, "textBox_File").Text = Script;
            Field<Button>(page, "Next").PerformClick();

            page = Current<WebSetup.UI.InstallSite>();
            Field<TextBox>(page, "textBox_FilePath").Text = site;
            Field<Button>(page, "Next").PerformClick();

            page = Current<WebSetup.UI.Installing>();
            // The Installing page runs the database install and then the site install, and it
            // switches FormType to After once both have finished.
            Pump(() => page.FormType == FormTypeList.After);
            string log = Field<TextBox>(page, "textBox_Log").Text;
            Assert.Contains("SQL数据库成功安装完毕", log);
            Assert.Contains("网站部署完毕。", log);
            Assert.Equal("部署完成", page.stepTitle);
            // The written connection carries the catalog typed on the connection page.
            Assert.Contains("Initial Catalog=vscms-wizard", File.ReadAllText(Path.Combine(site, "web.config")));
            Assert.Equal(1, (int)Scalar(db.Connection("vscms-wizard"), "select count(*) from Site_SystemInfo"));
            Field<Button>(page, "Next").PerformClick();

            page = Current<WebSetup.UI.Finish>();
            Assert.Equal(FormTypeList.After, page.FormType);
            page.Close();
        }

        private void Fill(Form page, string database)
        {
            Field<TextBox>(page, "textBox_DataSource").Text = BaseForm.p_ServerName;
            Field<TextBox>(page, "textBox_UserID").Text = Database.User;
            Field<TextBox>(page, "textBox_PassWord").Text = Database.Password;
            Field<TextBox>(page, "txt_DataBase").Text = database;
        }

        /// <summary>
        /// DoEvents lets the page opened by the last click appear first; Single throws if no form
        /// of that type is open or if more than one is.
        /// </summary>
        private static T Current<T>() where T : Form
        {
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single();
        }

        private static T Field<T>(object form, string name)
        {
            // Walks up the base types, because GetField on a derived type never returns private
            // fields declared in a base class, such as controls BaseForm may declare.
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(form);
            }
            // Names the form type and the field so a renamed control shows up plainly in the
            // failure.
            throw new MissingFieldException(form.GetType().Name, name);
        }

        /// <summary>
        /// Runs the UI thread's messages until the page's worker threads have reported back.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            // The wait is capped at 1200 passes of 25 ms each, about 30 seconds; on timeout it
            // returns and the assertions that follow fail.
            for (int i = 0; i < 1200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            // One more pass runs handlers queued just as the condition became true.
            Application.DoEvents();
        }

        /// <summary>
        /// Like Database.Scalar, but it takes any connection string, so catalogs created by the
        /// installs can be read.
        /// </summary>
        private static object Scalar(string connection, string sql)
        {
            using (SqlConnection c = new SqlConnection(connection))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }
    }
}
