using System;
using System.IO;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 运行环境
    /// </summary>
    public static class ConfigEnvironment
    {
        /// <summary>
        /// 工作目录：the add-in's folder (where its settings and data ship), ending in a separator.
        /// </summary>
        public static string WorkPath
        {
            get { return Path.GetDirectoryName(typeof(ConfigEnvironment).Assembly.Location) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// 当前系统用户名
        /// </summary>
        public static string GetUserName()
        {
            return Environment.UserName;
        }
    }
}
