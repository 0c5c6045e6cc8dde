using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 导出工作稿：the hidden working copy the export opens in a second Word, where the file is
    /// saved to, and the view settings to put back before saving.
    /// </summary>
    public class ExportForm
    {
        /// <summary>工作副本（the opened copy）</summary>
        public Document wordDocument { get; set; }

        /// <summary>工作副本的路径</summary>
        public string workFilePath { get; set; }

        /// <summary>导出文件的路径</summary>
        public string saveFilePath { get; set; }

        /// <summary>打开副本时的书签显示</summary>
        public bool ShowBookmarks { get; set; }

        /// <summary>打开副本时的隐藏文字显示</summary>
        public bool showHiddenText { get; set; }

        /// <summary>导出已关闭</summary>
        public bool isClose { get; set; }
    }
}
