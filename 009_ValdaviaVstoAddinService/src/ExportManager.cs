/*
 * Exports translation data from an Excel workbook into a separate copy, in two stages run by
 * RunExport on a BackgroundWorker. First, every cell from A1 to the last used cell of each
 * worksheet from GetTRDATAWorksheets is read into TransRecordExt records, with progress tracked
 * through the static currentRow against a total from CalcAllRows. Then the workbook is saved under
 * the target path and reopened through ExcelHelper.Instance, and each record's cell is overwritten
 * with text that GetExportedCellContentByMode builds for the chosen WriteCellMode. Addresses of
 * cells that refuse a write go back to the caller, and cancellation is checked in both stages and
 * sets e.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using System.ComponentModel;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;
using Valdavia.Framework.Utility;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Service
{
    public class ExportManager
    {
        /// <summary>
        /// Rows already read in the current export, so read progress continues across sheets
        /// instead of restarting. RunExport resets it to 0 before reading, and being static it is
        /// shared by every caller.
        /// </summary>
        private static int currentRow = 0;

        /// <summary>
        /// Sums each sheet's row count over the same A1-to-last-used-cell range that
        /// ReadDataFromWorksheet walks, giving the denominator for read progress. Example: sheets
        /// whose last cells are C10 and B5 give 10 + 5 = 15.
        /// </summary>
        private static int CalcAllRows(List<Worksheet> l)
        {
            int lAllRows = 0;
            foreach (Worksheet item in l)
            {
                object begin = item.Cells[1, 1];
                object end = item.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Type.Missing);
                Range currentRange = (Range)item.get_Range(begin, end);

                int rowCount = currentRange.Rows.Count;

                lAllRows += rowCount;
            }
            return lAllRows;
        }

        /// <summary>
        /// GetCellInfo supplies an existing record when it has one. Otherwise a non-empty cell gets
        /// a fresh record with an empty target, no clauses and IsTranslating 1, and an empty cell
        /// adds nothing. On cancellation or any exception, the records gathered so far are returned
        /// without advancing currentRow, and the exception is only logged.
        /// </summary>
        public static List<TransRecordExt> ReadDataFromWorksheet(Worksheet toWs, BackgroundWorker worker, DoWorkEventArgs e, int allRows)
        {
            LogHelper.TestEnterMethod("ReadDataFromWorksheet");
            List<TransRecordExt> cellInfos = new List<TransRecordExt>();
            try
            {
                // Get the dimensions of the range.
                object begin = toWs.Cells[1, 1];
                object last = toWs.UsedRange.Cells.SpecialCells(XlCellType.xlCellTypeLastCell, Type.Missing);
                Range currentRange = toWs.get_Range(begin, last);
                int rowCount = currentRange.Rows.Count;
                int colCount = currentRange.Columns.Count;

                string wsName = string.Empty;
                string address = string.Empty;
                string text = string.Empty;
                string trText = string.Empty;
                DateTime trTime = DateTime.MinValue;

                for (int row = 1; row <= rowCount; row++)
                {
                    if (worker != null)
                    {
                        // Passes the global row index currentRow + row against allRows, with 4 and
                        // 58 as the band arguments; the write stage reports from 59 upward.
                        // Example: after a 10-row sheet, row 3 of the next sheet passes 13.
                        worker.ReportProgress(CommonHelper.CalcProgress(currentRow + row, allRows, 4, 58));
                    }
                    for (int col = 1; col <= colCount; col++)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return cellInfos;
                        }
                        Range rgCell = (Range)currentRange.Cells[row, col];

                        TransRecordExt cellInfoExt = ExcelManager.GetCellInfo(rgCell);
                        if (cellInfoExt != null)
                        {
                            cellInfos.Add(cellInfoExt);
                        }
                        else
                        {
                            text = ExcelManager.GetText(rgCell);
                            if (!string.IsNullOrEmpty(text))
                            {
                                wsName = ExcelManager.GetWsOriName(toWs.Name);
                                address = ExcelManager.GetAddress(rgCell);
                                trTime = DateTime.Now;

                                TransRecordExt aCell = new TransRecordExt
                                {
                                    SheetID = wsName,
                                    CellAddr = address,
                                    SourceText = text,
                                    TargetText = trText,
                                    Clauses = null,
                                    IsTranslating = 1,
                                    Time = trTime
                                };
                                cellInfos.Add(aCell);
                            }
                        }
                    }
                }
                // Advanced only after a whole sheet is read, so the next sheet's progress starts
                // where this one ended.
                currentRow += rowCount;
            }
            catch (Exception ex)
            {
                LogHelper.TestMsg(ex);
            }
            LogHelper.TestExitMethod("ReadDataFromWorksheet");
            return cellInfos;
        }

        /// <summary>
        /// Saves the workbook to filePath, reopens it silently through ExcelHelper.Instance, writes
        /// each record's cell, saves, and closes it in finally. Addresses whose write throws go
        /// into monitorCellInfor and the loop continues. Other exceptions are logged and rethrown
        /// to RunExport.
        /// </summary>
        private static void ExcelExportForTRDATA(List<TransRecordExt> cellInfos, WriteCellMode aMod, Workbook workbook,
            string filePath, BackgroundWorker worker, DoWorkEventArgs e, out List<string> monitorCellInfor)
        {
            LogHelper.TestEnterMethod("ExcelExportForTRDATA");
            monitorCellInfor = new List<string>();
            try
            {
                worker.ReportProgress(59, "创建导出稿件！");
                // An empty file is created first when none exists, before SaveBookAs writes the
                // workbook to that path.
                if (!File.Exists(filePath))
                {
                    using (var sr = File.Create(filePath))
                    {
                        if (sr != null) { sr.Close(); worker.ReportProgress(62, "创建导出稿件成功！"); }
                    }
                }

                ExcelHelper.Instance.SaveBookAs(filePath, workbook);

                worker.ReportProgress(65, "正在处理导出稿件，请稍后...");
                ExcelHelper.Instance.OpenSilence(filePath);

                worker.ReportProgress(68, "写稿件数据开始！");

                string wsName = string.Empty;
                string text = string.Empty;
                int rowCount = cellInfos.Count;
                string oldWsName = "";
                Worksheet aWorkSheet = null;
                for (int i = 0; i < rowCount; i++)
                {
                    worker.ReportProgress(CommonHelper.CalcProgress(i, rowCount, 70, 90), "写入数据！");
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        ExcelHelper.Instance.Close();
                        return;
                    }

                    TransRecordExt aCellInfo = cellInfos[i];
                    wsName = aCellInfo.SheetID;
                    // Records arrive grouped by sheet because they were read sheet by sheet, so
                    // the worksheet is looked up only when SheetID changes. If GetWorkSheet yields
                    // null, that sheet's records are skipped without an entry in monitorCellInfor.
                    if (oldWsName != wsName)
                    {
                        aWorkSheet = ExcelHelper.Instance.GetWorkSheet(wsName);
                        oldWsName = wsName;
                    }
                    text = GetExportedCellContentByMode(aMod, aCellInfo);
                    if (aWorkSheet != null)
                    {
                        Range rg = (Range)aWorkSheet.get_Range(aCellInfo.CellAddr, Type.Missing);
                        // Blank text is not written, so the cell keeps the value saved with the
                        // copy. This includes the empty string GetExportedCellContentByMode
                        // returns after an internal exception.
                        if (rg != null && !IsNullOrWhiteSpace(text))
                        {
                            try
                            {
                                rg.Value2 = text;
                            }
                            catch (Exception)
                            {
                                monitorCellInfor.Add(aCellInfo.CellAddr);
                                LogHelper.TestMsg(string.Format("{0} -> {1} 无法将内容写入", aCellInfo.CellAddr, text));
                                continue;
                            }
                            LogHelper.TestMsg(string.Format("{0} -> {1}", aCellInfo.CellAddr, text));
                        }
                    }
                }
                ExcelHelper.Instance.Save();
                worker.ReportProgress(98, "保存导出稿件！");
            }
            catch (Exception ex)
            {
                LogHelper.TestMsg(ex);
                throw;
            }
            finally
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                ExcelHelper.Instance.Close();
            }
            LogHelper.TestExitMethod("ExcelExportForTRDATA");
        }

        /// <summary>
        /// Returns true once both stages finish, even when cancellation is noticed only after
        /// writing. Returns false when cancelled right after the worksheet lookup, or when an
        /// exception reaches it; in that case ExcelHelper.Instance is closed and the error is only
        /// logged.
        /// </summary>
        public static bool RunExport(BackgroundWorker worker, DoWorkEventArgs e, DocumentConfig aDocConfig,
            string fileName, WriteCellMode writeCellMode, Workbook workbook, out List<string> monitorCellInfor)
        {
            bool result = false;
            monitorCellInfor = new List<string>();
            try
            {
                worker.ReportProgress(0, "导出开始！");

                List<TransRecordExt> cellInfos = new List<TransRecordExt>();
                List<Worksheet> l = ExcelManager.GetTRDATAWorksheets(workbook);
                if (worker.CancellationPending) { e.Cancel = true; return result; }
                worker.ReportProgress(3, "正在努力导出！");
                int allRows = CalcAllRows(l);
                currentRow = 0;
                foreach (Worksheet item in l)
                {
                    cellInfos.AddRange(ReadDataFromWorksheet(item, worker, e, allRows));
                }

                ExcelExportForTRDATA(cellInfos, writeCellMode, workbook, fileName, worker, e, out monitorCellInfor);
                if (worker.CancellationPending) { e.Cancel = true; }

                worker.ReportProgress(100, "导出完成！");
                result = true;
            }
            catch (Exception ex)
            {
                if (worker.CancellationPending) { e.Cancel = true; }
                ExcelHelper.Instance.Close();
                LogHelper.TestMsg(ex);
            }
            return result;
        }

        /// <summary>
        /// Appends the required extension when it is missing, comparing case-insensitively. With
        /// "xlsx", names ending in .xls or .xlsx are kept, so "out" becomes "out.xlsx" and
        /// "out.XLS" stays as it is. With "xls", only a .xls ending counts, so "out.xlsx" becomes
        /// "out.xlsx.xls". Any other requireExt leaves the name unchanged.
        /// </summary>
        public static string SwallowSuffix(string fileName, string requireExt)
        {
            const string sxlsx = "xlsx";
            const string sxls = "xls";
            if (requireExt == sxlsx)
            {
                bool isXls = fileName.EndsWith(".xls", true, null);
                bool isXlsx = fileName.EndsWith(".xlsx", true, null) ;
                if (!isXls && !isXlsx)
                {
                    return fileName + ".xlsx";
                }
            }
            else if (requireExt == sxls)
            {
                if (!(fileName.EndsWith(".xls", true, null)))
                {
                    return fileName + ".xls";
                }
            }
            return fileName;
        }
        
        /// <summary>
        /// Checks are ordered: empty name, empty extension, pattern, leading backslash, and no
        /// directory separator at all (neither a backslash nor this platform's separator).
        /// </summary>
        public static FilePathValidateType ValidateFilePath(string fileName, string requireExt, DocumentConfig aDocConfig)
        {
            if (string.IsNullOrEmpty(fileName)) { return FilePathValidateType.EMPTY; }
            if (string.IsNullOrEmpty(requireExt)) { return FilePathValidateType.EMPTY_EXT; }

            string pattern = string.Empty;
            pattern = @"^([a-zA-Z]:)?([\\|/])?([^\\/:*?""<>|]{1,255})?([\\|/][^\\/:*?""<>|]{1,255})*(\\)?(\w)+\.xls(x)?$";
            // The pattern needs a last name of word characters ending in .xls or .xlsx, with
            // optional drive and folders free of reserved characters. requireExt is only checked
            // for emptiness, so either extension passes. Example: C:\out\report.txt fails here.
            bool isMatch = Regex.IsMatch(fileName, pattern, RegexOptions.IgnoreCase);
            if (!isMatch) { return FilePathValidateType.INVALID_FILE; }
            if (fileName.StartsWith(@"\")) { return FilePathValidateType.INVALID_FILE; }
            // Example: report.xlsx matches the pattern but is rejected here, while
            // C:\out\report.xlsx passes.
            if (fileName.LastIndexOf(@"\") == -1 && fileName.LastIndexOf(Path.DirectorySeparatorChar) == -1) { return FilePathValidateType.INVALID_FILE; }

            if (File.Exists(fileName))
            {
                //If samed file with the document
                string curDocName = aDocConfig.CurDocName.Replace("/", @"\");
                // Forward slashes become backslashes on both sides before an ordinal,
                // case-sensitive comparison. So C:/out/a.xlsx equals C:\out\a.xlsx, but
                // C:\OUT\a.xlsx does not.
                if (fileName.Replace("/", @"\").Equals(curDocName))
                {
                    return FilePathValidateType.SAMED_FILE;
                }
            }
            return FilePathValidateType.VALID;
        }

        /// <summary>
        /// Gives the current document's extension in the form SwallowSuffix expects: "Book.XLSX"
        /// yields "xlsx". Other extensions keep the dot as Path.GetExtension returns them
        /// ("Book.csv" yields ".csv"), and an empty document name yields an empty string.
        /// </summary>
        public static string GetExt(DocumentConfig docConfig)
        {
            string extInfo = string.Empty;
            string curDocName = docConfig.CurDocName;
            if (!string.IsNullOrEmpty(curDocName))
            {
                extInfo = Path.GetExtension(curDocName);
                if (extInfo.ToLower().Equals(".xlsx")) { extInfo = "xlsx"; }
                else if (extInfo.ToLower().Equals(".xls")) { extInfo = "xls"; }
            }
            return extInfo;
        }
        #region Private methods

        /// <summary>
        /// With no clauses, the cell gets SourceText. Otherwise, clause targets (blanks turned into
        /// empty strings) are joined with a space for an English-like target language and with
        /// nothing otherwise. PureTarget returns those targets, and Bilingual returns sources, a
        /// line break, then targets. Example: English-like sources "Hi.","Go." and targets "A","B"
        /// give "Hi. Go.\nA B". Other modes and blank results fall back to SourceText. An exception
        /// is logged and returns what was built so far.
        /// </summary>
        internal static string GetExportedCellContentByMode(WriteCellMode aMod, TransRecordExt aCellInfo)
        {
            LogHelper.TestEnterMethod("GetExportedCellContentByMode");
            string result = string.Empty;
            string originalSources = string.Empty;
            string translatedTargets = string.Empty;
            try
            {
                DocumentConfigBase docConfig = ConfigFactory.DocumentConfig;
                bool isSimilarEngSourceLan = docConfig.SrcLanID.IsSimilarEnglishLanguage();
                bool isSimilarEngTargetLan = docConfig.TarLanID.IsSimilarEnglishLanguage();

                if (aCellInfo.Clauses == null || aCellInfo.Clauses.Count == 0)
                {
                    result = aCellInfo.SourceText;
                }
                else
                {
                    List<string> lTargets = aCellInfo.Clauses.ConvertAll<string>(delegate(Clause c) { return (IsNullOrWhiteSpace(c.ClauseTarget)) ? "" : c.ClauseTarget; });
                    if (lTargets != null && lTargets.Count > 0)
                    {
                        if (isSimilarEngTargetLan) //English use space instead of null
                        {
                            translatedTargets = string.Join(" ", lTargets.ToArray());
                        }
                        else
                        {
                            translatedTargets = string.Join("", lTargets.ToArray());
                        }
                    }

                    if (aMod == WriteCellMode.PureTarget)
                    {
                        result = translatedTargets;
                    }
                    else if (aMod == WriteCellMode.Bilingual)
                    {
                        List<string> lSources = aCellInfo.Clauses.ConvertAll<string>(delegate(Clause c) { return (IsNullOrWhiteSpace(c.ClauseSource)) ? "" : c.ClauseSource; });
                        if (lSources != null && lSources.Count > 0)
                        {
                            if (isSimilarEngSourceLan)
                            {
                                originalSources = string.Join(" ", lSources.ToArray());
                            }
                            else
                            {
                                originalSources = string.Join("", lSources.ToArray());
                            }
                        }
                        // Not blank whenever sources exist, so the line break stays even when
                        // every target is empty.
                        result = originalSources + "\n" + translatedTargets;
                    }
                    if (IsNullOrWhiteSpace(result))
                    {
                        result = aCellInfo.SourceText;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.TestMsg(ex);
            }
            LogHelper.TestExitMethod("GetExportedCellContentByMode");
            return result;
        }

        /// <summary>
        /// Trims first, so null, empty and all-whitespace strings all count as blank.
        /// </summary>
        private static bool IsNullOrWhiteSpace(string str)
        {
            if (str == null) { return true; }
            str = str.Trim();
            if (str == string.Empty) { return true; }
            return false;
        }

        #endregion

    }
}
