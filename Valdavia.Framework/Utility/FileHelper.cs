using System.IO;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 备份：copies the file to the same name with ".bak" added, replacing an older backup.
        /// </summary>
        public static void BackUpFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Copy(fileName, fileName + ".bak", true);
            }
        }
    }
}
