using System.Windows.Forms;

namespace WebSetup.Controller
{
    /// <summary>
    /// SQL服务器设置
    /// </summary>
    public struct SqlServerConfig
    {
        /// <summary>
        /// 数据源(服务器地址)
        /// </summary>
        public string DataSource;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID;
        /// <summary>
        /// 用户密码
        /// </summary>
        public string PassWord;
        /// <summary>
        /// 使用脚本
        /// </summary>
        public bool boolUseScript;
        /// <summary>
        /// 数据库脚本设置
        /// </summary>
        public SqlScriptConfig SqlScript;
        /// <summary>
        /// 添加数据库设置
        /// </summary>
        public SqlAppendConfig SqlAppend;
    }
    /// <summary>
    /// 脚本结构
    /// </summary>
    public struct SqlScriptConfig
    {
        /// <summary>
        /// 数据库脚本文件
        /// </summary>
        public string SqlScript;
        /// <summary>
        /// 数据库名
        /// </summary>
        public string DataBase;
        /// <summary>
        /// 数据文件存放路径
        /// </summary>
        public string DataBasePath;

    }
    /// <summary>
    /// Sql数据库文件结构
    /// </summary>
    public struct SqlAppendConfig
    {
        /// <summary>
        /// 数据库文件
        /// </summary>
        public string SqlMdf;
        /// <summary>
        /// 日志文件
        /// </summary>
        public string SqlLdf;
        /// <summary>
        /// 数据库名
        /// </summary>
        public string DataBase;
        /// <summary>
        /// 是否复制数据库文件
        /// </summary>
        public bool boolCopy;
        /// <summary>
        /// 新数据库文件位置
        /// </summary>
        public string NewDataBasePath;
    }
    /// <summary>
    /// WEB客户端设置结构
    /// </summary>
    public struct WebSiteConfig
    {
        /// <summary>
        /// 网站文件位置
        /// </summary>
        public string FilePath;
        /// <summary>
        /// 是否复制文件
        /// </summary>
        public bool boolCopy;
        /// <summary>
        /// 新文件位置
        /// </summary>
        public string NewFilePath;
        /// <summary>
        /// 是否建立虚拟目录
        /// </summary>
        public bool boolUseVirDir;
        /// <summary>
        /// 虚拟目录设置
        /// </summary>
        public WebVirDirConfig VirDirConfig;
        /// <summary>
        /// 新建站点设置
        /// </summary>
        public WebNewSiteConfig NewSiteConfig;
    }
    /// <summary>
    /// 虚拟目录设置
    /// </summary>
    public struct WebVirDirConfig
    {
        /// <summary>
        /// 站点编号
        /// </summary>
        public string SiteNum;
        /// <summary>
        /// 虚拟目录名
        /// </summary>
        public string VirDir;
    }
    /// <summary>
    /// 新建站点设置
    /// </summary>
    public struct WebNewSiteConfig
    {
        /// <summary>
        /// 站点名
        /// </summary>
        public string SiteName;
        /// <summary>
        /// 站点端口
        /// </summary>
        public string SitePort;
    }
    /// <summary>
    /// 用户界面设置结构
    /// </summary>
    public struct UIConfig
    {
        /// <summary>
        /// 背景图片
        /// </summary>
        public string BackGroundPic;
        /// <summary>
        /// 授权文本文件
        /// </summary>
        public string LicenseTXT;
    }
    /// <summary>
    /// 配置载入事件
    /// </summary>
    /// <param name="e"></param>
    public delegate void ConfigLoadedEventHandler(ConfigLoadedEventArgs e);
}
