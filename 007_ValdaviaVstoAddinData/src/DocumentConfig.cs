/*
 * Adds to the shared document settings: how to enter cells, how to fill from the corpus, and an
 * export file path.
 */
#region using

using Valdavia.Common.Data;

#endregion

namespace Valdavia.VstoAddin.Data
{
    public class DocumentConfig : DocumentConfigBase
    {
        /// <summary>
        /// With no value assigned, this is EnterCell, and HowFilledWithCorpus is FilledWithCorpus.
        /// </summary>
        public WalkInCell HowToWalkInCell;

        public AutoTransFilledWithCorpus HowFilledWithCorpus;

        #region 客户端导出文件时使用的文件路径

        /// <summary>
        /// 客户端导出文件时使用的文件路径
        /// </summary>
        public string ExportFilePath = string.Empty;

        #endregion
    }
}
