using System;

namespace WebSetup.Controller
{
    /// <summary>
    /// 配置载入事件参数
    /// </summary>
    public class ConfigLoadedEventArgs : EventArgs
    {
    }
}
