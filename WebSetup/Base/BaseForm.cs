/*
 * Base page of the install wizard, with a white title band whose two labels are set through
 * stepTitle and stepContent, and a cancel button. The static p_ fields hold the settings gathered
 * across pages. Because they are static, they outlive each page object that Program.ExchangeForm
 * closes and replaces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WebSetup.Controller;

namespace WebSetup.Base
{
    /// <summary>
    /// 向导页基类: 标题栏、取消/完成按钮, 以及各页共用的安装设置。
    /// </summary>
    public class BaseForm : Form
    {
        #region 共用设置
        public static string p_ServerName;
        public static string p_Uid;
        public static string p_Pwd;
        public static string p_DatabaseName;
        /// <summary>
        /// 测试成功的数据库连接串, 由站点部署写入 web.config
        /// </summary>
        public static string p_Conn;
        /// <summary>
        /// 0 安装数据库, 1 跳过
        /// </summary>
        public static int p_ConnType;
        /// <summary>
        /// 0 执行脚本, 1 还原备份
        /// </summary>
        public static int p_FileType;
        /// <summary>
        /// 为空时使用 SqlInstall 的默认文件
        /// </summary>
        public static string p_FileName;
        /// <summary>
        /// InstallSite fills FilePath, boolCopy and NewFilePath here, and SiteInstall reads them.
        /// </summary>
        public static WebSiteConfig p_WebSite;
        #endregion

        protected System.Windows.Forms.Panel panel_top;
        protected System.Windows.Forms.Label label_Title;
        protected System.Windows.Forms.Label label_Content;
        protected System.Windows.Forms.Button button_Close;
        /// <summary>
        /// Before pages ask for confirmation on close; pages set to After, such as Finish, exit at
        /// once.
        /// </summary>
        private FormTypeList formType = FormTypeList.Before;

        public BaseForm()
        {
            InitializeComponent();
        }

        public string stepTitle
        {
            get { return label_Title.Text; }
            set { label_Title.Text = value; }
        }

        public string stepContent
        {
            get { return label_Content.Text; }
            set { label_Content.Text = value; }
        }

        public FormTypeList FormType
        {
            get { return formType; }
            set { formType = value; }
        }

        private void button_Close_Click(object sender, System.EventArgs e)
        {
            if (FormType == FormTypeList.After
                || MessageBox.Show("确定要退出安装程序吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Application.Exit closes every open form, ending the wizard whichever page is
                // showing.
                Application.Exit();
            }
        }

        private void InitializeComponent()
        {
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Content = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.panel_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.White;
            this.panel_top.Controls.Add(this.label_Title);
            this.panel_top.Controls.Add(this.label_Content);
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(492, 70);
            // 
            // label_Title
            // 
            this.label_Title.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(20, 12);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(450, 20);
            // 
            // label_Content
            // 
            this.label_Content.Location = new System.Drawing.Point(36, 38);
            this.label_Content.Name = "label_Content";
            this.label_Content.Size = new System.Drawing.Size(440, 24);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(391, 323);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 100;
            this.button_Close.Text = "取  消";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // BaseForm
            // 
            this.ClientSize = new System.Drawing.Size(492, 358);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.button_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "BaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网站安装向导";
            this.panel_top.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
