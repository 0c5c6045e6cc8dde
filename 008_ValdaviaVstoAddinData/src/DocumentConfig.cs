using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Data
{
	/// <summary>
    /// 文档配置信息
    /// </summary>
	public class DocumentConfig:DocumentConfigBase
	{
        /// <summary>
        /// 是否显示隐藏文字
        /// </summary>
		public bool ShowHiddenText;
        /// <summary>
        /// 是否显示书签
        /// </summary>
		public bool ShowBookmarks;
        /// <summary>
        /// 是否隐藏另存提示
        /// </summary>
        public bool IsHiddenSaveDialog;
        /// <summary>
        /// 自动保存时间间隔
        /// </summary>
        public int SaveInterval;

        /// <summary>
        /// Starts as an empty string rather than null, so a path can be read or concatenated before
        /// one is assigned.
        /// </summary>
        public string BackupfilePath = "";
	}
}
