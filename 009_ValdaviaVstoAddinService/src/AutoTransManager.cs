/*
 * Splits an Excel worksheet into rectangular blocks and walks them cell by cell on a
 * BackgroundWorker, filling each cell's translation from a local corpus or from machine
 * translation. GetDivisionBlocks turns a mode (used range, current selection, or Auto from a given
 * cell) into one or two ranges. AutoTrans counts the cells in those ranges for progress, checks
 * for cancellation before each cell, and hands cells that need translation to AutoTransForCell.
 * That method splits the source text into sentences according to the system config and asks
 * FillWithCorpus for one record per sentence. It then writes the merged result back to the
 * workbook and to the cell. Small helpers parse column letters and A1 addresses, and sheet
 * protection helpers and a sheet-name filter sit alongside.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valdavia.VstoAddin.Data;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;
using System.Windows.Forms;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Excel自动翻译管理类
    /// </summary>
    public class AutoTransManager
    {// Excel自动翻译管理类

        /// <summary>
        /// 获取Excel工作表选择区域，(不存在img：对象选择，不存在 XYWH可视区域选择)
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        static Microsoft.Office.Interop.Excel.Range GetSelection(Microsoft.Office.Interop.Excel.Worksheet ws)
        {
            Microsoft.Office.Interop.Excel.Range rng = null;
            try
            {
                // Selection can be a shape, chart or other non-Range object, and the as-cast then
                // yields null; any COM exception is swallowed as well, so callers get null in both
                // cases and must check for it.
                rng = ws.Application.Selection as Microsoft.Office.Interop.Excel.Range;
            }
            catch { }
            return rng;
        }

        /// <summary>
        /// Convert the selected columns to be cut into integers(translate excel column title to number).
        /// </summary>
        /// <param name="characters">列名,eg:A,B……</param>
        /// <returns>列标签序号:1,2,……</returns>
        private static int ConvertExcelColumnToOrderSequence(string characters)
        {
            int number = 0;
            // Uppercasing makes 'ab' and 'AB' give the same number. Each letter maps to its
            // alphabet position (char minus 65 plus 1, so 'A' is 1 and 'D' is 4). An empty string
            // matches neither branch and yields 0.
            characters = characters.ToUpper();
            if (characters.Length == 1)
            {
                number = characters.ToCharArray()[0] - 65 + 1;
            }
            if (characters.Length > 1)
            {
                char[] templList = characters.ToCharArray();
                // Reversing puts the rightmost letter at index 0, so it gets weight 26^0. Example
                // "AB": reversed to B,A gives 2*1 + 1*26 = 28, and "ZZ" gives 26 + 26*26 = 702.
                Array.Reverse(templList);
                for (int i = 0; i < templList.Length; i++)
                {
                    int t = templList[i] - 65 + 1;
                    number += Convert.ToInt32(t * Math.Pow(26, i));
                }
            }
            return number;
        }
        /// <summary>
        /// 获取单元格地址对，eg:$A$1:$A$2 => A,1,A,1
        /// </summary>
        /// <param name="cell">Excel.Range对象，表示具体单元格</param>
        /// <returns></returns>
        private static string[] GetAddressPair(Microsoft.Office.Interop.Excel.Range cell)
        {
            string[] listAddr = new string[2];
            string tt;
            string[] templs;
            // Requests an absolute A1 address, so the text looks like $B$3 for one cell or
            // $B$3:$D$7 for a block.
            tt = cell.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            if (tt.IndexOf(":") > 0)//考虑到范围取值因素
            {
                // For a multi-cell range only the part after the colon is kept, so the pair
                // describes the bottom-right cell: $B$3:$D$7 gives D and 7.
                string[] list = tt.Split(new char[] { ':' });
                templs = list[1].Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                // Removing empty entries drops the empty piece before the leading $, so $B$3
                // splits into B and 3.
                templs = tt.Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
            }

            // The order is swapped on output: element 0 is the row text and element 1 the
            // upper-case column letters, so $AB$12 becomes {"12","AB"}. When the split does not
            // give exactly two parts, both elements stay null.
            if (templs.Length == 2)
            {
                var str1 = templs[0].ToUpper();
                var str2 = templs[1];
                listAddr[0] = str2;
                listAddr[1] = str1;
            }

            return listAddr;
        }

        /// <summary>
        /// 获取已经被使用过的区域划分
        /// </summary>
        /// <param name="cell">单元格集合 的 选择区域（多个单元格）；
        ///  <para>如果是“已使用过的工作表单元格”或者“单个单元格”，</para>
        ///  <para>则通过方法体获取 UsedRange 或者 单元格的集合。</para></param>
        /// <param name="ws"></param>
        /// <param name="autoTransWay"></param>
        /// <returns></returns>
        public static List<Microsoft.Office.Interop.Excel.Range> GetDivisionBlocks(Microsoft.Office.Interop.Excel.Range cell, Microsoft.Office.Interop.Excel.Worksheet ws, AutoTransWay autoTransWay)
        {
            // The result holds either one block or two: a partial row starting at the anchor cell,
            // plus a full-width block below it. A null return means ChoosingRange found no cell
            // selection. Rows and columns are kept as the strings GetAddressPair returns and are
            // parsed only when compared.
            var divisionResult = new List<Microsoft.Office.Interop.Excel.Range>();
            string firstCellRow = string.Empty;
            string firstCellCol = string.Empty;
            string lastCellRow = string.Empty;
            string lastCellCol = string.Empty;
            string selectCellRow = string.Empty;
            string selectCellCol = string.Empty;
            Microsoft.Office.Interop.Excel.Range currentCellRange = null;
            Microsoft.Office.Interop.Excel.Range firstCell;
            Microsoft.Office.Interop.Excel.Range lastCell;
            Microsoft.Office.Interop.Excel.Range currentCell;
            //1) 获取单元格集合区域
            if (autoTransWay == AutoTransWay.UsedRange
                || autoTransWay == AutoTransWay.Auto)
            {
                // The bounds come from the worksheet's UsedRange: its top-left cell gives the
                // first row and column, and its bottom-right cell gives the last.
                firstCell = ws.UsedRange.Cells[1, 1] as Microsoft.Office.Interop.Excel.Range;//工作表已经使用区域的第一个单元格
                var tempval = GetAddressPair(firstCell);
                firstCellRow = tempval[0];
                firstCellCol = tempval[1];
                // Only UsedRange mode moves the anchor to the top-left cell. Auto keeps the cell
                // the caller passed in, so the division starts from there.
                if (autoTransWay == AutoTransWay.UsedRange)
                {
                    cell = firstCell;//使用该工作表的第一个单元格开展翻译工作
                }

                lastCell = ws.UsedRange.Cells[ws.UsedRange.Rows.Count, ws.UsedRange.Columns.Count] as Microsoft.Office.Interop.Excel.Range;//工作表已经使用区域的最后一个单元格
                var tempval1 = GetAddressPair(lastCell);
                lastCellRow = tempval1[0];
                lastCellCol = tempval1[1];
            }
            else if (autoTransWay == AutoTransWay.ChoosingRange)
            {
                currentCellRange = GetSelection(ws);
                if (currentCellRange == null)
                {
                    // A non-Range selection aborts the split with null rather than an empty list.
                    return null;
                }
                LogHelper.TestMsg("选择区域:" + ExcelManager.GetAddress(currentCellRange));
                
                firstCell = currentCellRange.Cells[1, 1] as Microsoft.Office.Interop.Excel.Range;//指定划分区域的第一个单元格
                // In ChoosingRange mode the passed cell is replaced by the selection's top-left
                // cell, so the anchor lies on the corner of the bounds.
                cell = firstCell;//使用该工作表的第一个单元格开展翻译工作
                LogHelper.TestMsg("选择区的激活(依据)cell: " + ExcelManager.GetAddress(cell));

                var tempval2 = GetAddressPair(firstCell);
                firstCellRow = tempval2[0];
                firstCellCol = tempval2[1];
                currentCell = currentCellRange.Cells[currentCellRange.Rows.Count, currentCellRange.Columns.Count] as Microsoft.Office.Interop.Excel.Range;//指定划分区域的最后一个单元格
                var tempval3 = GetAddressPair(currentCell);
                lastCellRow = tempval3[0];
                lastCellCol = tempval3[1];
                LogHelper.TestMsg(string.Format("选择区域边界: {0}{1} - {2}{3} ", firstCellCol, firstCellRow, lastCellCol, lastCellRow));
            }
            // This is the anchor's row and column. For a multi-cell anchor, GetAddressPair reports
            // its bottom-right cell.
            selectCellRow = GetAddressPair(cell)[0];
            selectCellCol = GetAddressPair(cell)[1];

            bool isIllegal = false;
            // The anchor is outside the bounds when its row or column lies beyond either edge.
            // Columns are compared as numbers because letter strings order wrongly ('Z' sorts
            // after 'AA'). Example: bounds A1:D5 with anchor F2 is outside, because column 6 is
            // greater than 4.
            isIllegal = (int.Parse(selectCellRow) > int.Parse(lastCellRow)) ||
                       (int.Parse(selectCellRow) < int.Parse(firstCellRow)) ||
                       (ConvertExcelColumnToOrderSequence(selectCellCol) > ConvertExcelColumnToOrderSequence(lastCellCol)) ||
                       (ConvertExcelColumnToOrderSequence(selectCellCol) < ConvertExcelColumnToOrderSequence(firstCellCol));
            //非法选择区域
            if (isIllegal)//非法选择区域
            {
                // When the anchor is outside, the whole region is returned as a single block
                // instead of being split.
                if (autoTransWay == AutoTransWay.Auto)
                {
                    divisionResult.Add(ws.UsedRange);
                }
                else if (autoTransWay == AutoTransWay.ChoosingRange)
                {
                    divisionResult.Add(currentCellRange);
                }
                else if (autoTransWay == AutoTransWay.UsedRange)
                {
                    divisionResult.Add(ws.UsedRange);
                }
            }
            else//如果选择单元格在已使用单元格中
            {
                object endCell=null;//ChoosingRange 模式下，指定Range的结束单元格
                if (autoTransWay == AutoTransWay.ChoosingRange)
                {
                    int rowRangeCount = currentCellRange.Cells.Rows.Count;
                    int colRangeCount = currentCellRange.Cells.Columns.Count;
                     // The end cell is the selection's bottom-right cell, which matches the last
                     // row and column read above.
                     endCell = currentCellRange.Cells[currentCellRange.Cells.Rows.Count, currentCellRange.Cells.Columns.Count];
                    LogHelper.TestMsg("ChoosingRange endcell:" + ExcelManager.GetAddress(endCell as Range));
                }
                else if (autoTransWay == AutoTransWay.UsedRange)
                {
                    // These indexes count from the UsedRange's own first cell, using the UsedRange
                    // row and column counts.
                    endCell = ws.UsedRange.Cells[ws.UsedRange.Cells.Rows.Count, ws.UsedRange.Cells.Columns.Count];
                }
                else if (autoTransWay == AutoTransWay.Auto)
                {
                    // Auto mode uses the same end cell as UsedRange mode, the bottom-right of the
                    // used area.
                    endCell = ws.UsedRange.Cells[ws.UsedRange.Cells.Rows.Count, ws.UsedRange.Cells.Columns.Count];
                }

                //仅作用于单行，选择多个单元格【选择区域可以是像素，也可以是单元格选择】
                if (int.Parse(selectCellRow) == int.Parse(lastCellRow))
                {
                    // When the anchor is on the last row, one block from the anchor to the end
                    // cell covers the rest. For example, bounds A1:D5 with anchor B5 gives B5:D5.
                    Microsoft.Office.Interop.Excel.Range rng = (Microsoft.Office.Interop.Excel.Range)ws.Range[cell, endCell];
                    LogHelper.TestMsg("One Row Range:" + ExcelManager.GetAddress(rng));
                    divisionResult.Add(rng);
                }
                else//划分两个矩形区域：（上区域与下区域）
                {
                    // Otherwise the remainder is split into two rectangles: the anchor's row from
                    // the anchor to the last column, and every row below it across the full width.
                    // Example: bounds A1:D5 with anchor B2 gives B2:D2 and A3:D5, so cells left of
                    // the anchor on its row, and rows above it, are left out.
                    Microsoft.Office.Interop.Excel.Range upRange = (Microsoft.Office.Interop.Excel.Range)ws.Range[selectCellCol + selectCellRow, lastCellCol + selectCellRow];
                    // The lower block is addressed by joining column letters and row text; it
                    // starts at the first column of the bounds, not at the anchor's column.
                    Microsoft.Office.Interop.Excel.Range downRange = (Microsoft.Office.Interop.Excel.Range)ws.Range[firstCellCol + Convert.ToString((int.Parse(selectCellRow) + 1)), lastCellCol + lastCellRow];
                    divisionResult.Add(upRange);
                    divisionResult.Add(downRange);
                }
            }
            return divisionResult;
        }
        #region 保护与非保护指定Worksheet
        /// <summary>
        /// 非保护指定Excel.Worksheet
        /// </summary>
        /// <param name="ws">指定工作表</param>
        public static void UnProtectSheet(Microsoft.Office.Interop.Excel.Worksheet ws)
        {
            // Acts only on a sheet whose contents are protected; Type.Missing supplies no
            // password.
            if (ws.ProtectContents)
            {
                ws.Unprotect(Type.Missing);
                ws.EnableSelection = XlEnableSelection.xlNoRestrictions;//设置了工作表保护，但允许用户选择锁定和未锁定的单元格  
            }
        }

        /// <summary>
        /// 保护指定Excel.Worksheet，并锁定
        /// </summary>
        /// <param name="ws">指定工作表</param>
        public static void ProtectAndDisableSelection(Microsoft.Office.Interop.Excel.Worksheet ws)
        {
            // Sheets that are already content-protected are skipped, so their existing settings,
            // including EnableSelection, stay as they are.
            if (!ws.ProtectContents)
            {
                // The arguments follow the order of Worksheet.Protect: no password; drawing
                // objects, contents and scenarios protected; UserInterfaceOnly true, which leaves
                // code able to change cells while the user cannot; and every Allow option false.
                ws.Protect(Type.Missing, true, true, true, true, false, false, false, false, false, false, false, false, false, false, false);
                ws.EnableSelection = XlEnableSelection.xlNoSelection;//设置了工作表保护后，不能选择锁定的， 也不能选择已解除锁定的单元格  
            }
        }
        #endregion
        /// <summary>
        /// (1)判断工作表是否该被翻译，后缀为_TRDATA的工作表或者 Sheet_Valdavia_TCAT_Info 不翻译； 
        /// </summary>
        /// <param name="worksheet"></param>
        /// <returns></returns>
        public static bool ValidateWorksheetCanTrans(Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            // Sheets whose names end in "_TRDATA", and the sheet named "Sheet_Valdavia_TCAT_Info",
            // are excluded. The name match is case-sensitive.
            if (worksheet.Name.EndsWith("_TRDATA") || worksheet.Name.Equals("Sheet_Valdavia_TCAT_Info"))
            {//则不处理
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取翻译元素总量
        /// </summary>
        /// <param name="divisionRange"></param>
        /// <returns></returns>
        private static long GetAllCount(List<Range> divisionRange)
        {
            long allCount = 0;
            for (int j = 0; j < divisionRange.Count; j++)
            {
                var usedRange = divisionRange[j];
                // CountLarge is used because Count can overflow an int on very large ranges. The
                // sum serves as the denominator for the progress reports in AutoTrans.
                long count = (long)usedRange.CountLarge;
                allCount += count;
            }
            return allCount;
        }

        /// <summary>
        /// 逐个单元格遍历进行翻译
        /// </summary>
        /// <param name="divisionRange">划分用于翻译区域</param>
        /// <param name="docConfig"></param>
        /// <param name="workbook"></param>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool AutoTrans(List<Range> divisionRange, DocumentConfig docConfig, Microsoft.Office.Interop.Excel.Workbook workbook, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            // A null or empty list skips all work and still returns true.
            if (divisionRange != null && divisionRange.Count > 0)
            {
                try
                {
                    long progressCount = 0;
                    long allCount = GetAllCount(divisionRange);
                    for (int j = 0; j < divisionRange.Count; j++)
                    {
                        //Decomposition Excel.Range and  translate each Excel.Range cell.
                        foreach (Microsoft.Office.Interop.Excel.Range range in divisionRange[j])
                        {
                            // Cancellation is checked before every cell. Setting e.Cancel and
                            // returning false marks the run as cancelled for the worker's
                            // completion handler.
                            if (worker.CancellationPending)//Abort as soon as possible.
                            {
                                e.Cancel = true;
                                return false;
                            }

                            // The counter is incremented before progress is computed, so with 200
                            // cells the first reports 1 of 200 and the last 200 of 200, passed to
                            // CalcProgress with the range 0 to 100.
                            long filish = ++progressCount;
                            int progress = CommonHelper.CalcProgress(filish, allCount, 0, 100);

                            worker.ReportProgress(progress, @"");


                            // A read-only lookup decides whether the cell needs work; only cells
                            // with info whose source text passes NeedTrans go on to
                            // AutoTransForCell.
                            TransRecordExt cellInfo = ExcelManager.GetCellInfoReadOnly(range, workbook);
                            if (cellInfo != null &&
                                ExcelManager.NeedTrans(cellInfo.SourceText))
                            {
                                AutoTransForCell(range, cellInfo, docConfig, workbook);
                            }
                            else
                            {
                                // Skipped cells are selected too, just as AutoTransForCell selects
                                // the cells it handles, so the Excel selection follows the loop
                                // over every cell.
                                range.Select();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The try wraps the whole loop, so an exception ends the pass at that cell.
                    // The method then returns true unless cancellation was requested in the
                    // meantime.
                    LogHelper.TestMsg(ex);

                    if (worker.CancellationPending)//Abort as soon as possible.
                    {
                        e.Cancel = true;
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        ///自动翻译的核心方法
        /// </summary>
        /// <param name="aCell"></param>
        /// <param name="aCellInfo"></param>
        /// <param name="aDocConfig"></param>
        /// <param name="workbook"></param>
        public static void AutoTransForCell(Microsoft.Office.Interop.Excel.Range aCell, TransRecordExt aCellInfo, DocumentConfig aDocConfig, Workbook workbook)
        {
            LogHelper.TestEnterMethod("AutoTransForCell");
            TransRecordExt workInfo = aCellInfo;
            try
            {
                // Selecting first moves the visible Excel selection to the cell being processed.
                aCell.Select();
                //源语言文本
                string text = ExcelManager.GetText(aCellInfo);
                // 获取单元格地址
                string cellAddr = aCellInfo.CellAddr;

                //Token不允许翻译，则直接跳过
                if (!ExcelManager.NeedTrans(text))
                {
                    // NeedTrans is checked again on the text from GetText, so direct callers get
                    // the same filter; non-translatable text ends the method here, after its exit
                    // is logged.
                    LogHelper.TestMsg("Cell地址：" + cellAddr + ";[" + text + "] 是非译元素跳过！ ");
                    LogHelper.TestExitMethod("AutoTransForCell");
                    return;
                }

                //----------------------------------------------------------------------------------------------------------------------------------
                string sheetID = aCellInfo.SheetID;
  
                //获取条件子句集合中时候存在Target 译文元素（为null or empty）
                bool canTrans = false;
                if (aCellInfo.Clauses != null)
                {
                    // Work is needed when there is no clause list, or when at least one clause
                    // still has an empty target. If every clause already has a target, the else
                    // branch reuses the existing translation.
                    canTrans = aCellInfo.Clauses.Exists(delegate (Clause clau)
                    {
                        return String.IsNullOrEmpty(clau.ClauseTarget);
                    });
                }
                else
                {
                    canTrans = true;//条件子句集合为空情况下，即无需分句情况下 
                }


                if (canTrans)//TransRecordExt 的关联条件子句集合中存在无译文元素
                {

                    //2.分词或不分词处理
                    //根据传入系统的配置来启用分词功能
                    List<String> splitSentences = null;
                    // TranslationMode 1 splits the text into sentences, while mode 2 sends the
                    // whole cell as one sentence; any other value leaves the list null.
                    if (ConfigFactory.SysConfig.ExcelOption.TranslationMode == 1)
                    {
                        splitSentences = SentenceManager.SplitSentence(text);//普通分词器
                    }
                    else if (ConfigFactory.SysConfig.ExcelOption.TranslationMode == 2)
                    {//非分词处理，形成一个句子集合
                        splitSentences = new List<string>();
                        splitSentences.Add(text);
                    }


                    //3.翻译
                    //把分词的句子集合 每个元素  分配 翻译记录集合
                    List<ITransRecord> rs = FillWithCorpus(aDocConfig, splitSentences);
                    if (rs != null && rs.Count > 0)
                    {
                        // A write happens only if at least one sentence got a non-empty target. If
                        // every target is empty, the cell and the stored data are left unchanged.
                        bool isNull = rs.All((r) => { return String.IsNullOrEmpty(r.TargetText); });
                        if (!isNull)
                        {
                            //Part3 进行 数据的整理并存储到Excel中
                            workInfo = ExcelManager.GetCellInfo(aCellInfo, rs);
                            //Part4 写入数据
                            ExcelManager.WriteData(workInfo, workbook);
                            // TranslationPlacement is cast to WriteCellMode to choose how the cell
                            // text is built from the record.
                            string strVal = ExcelManager.GetCellContentByMode((WriteCellMode)ConfigFactory.SysConfig.ExcelOption.TranslationPlacement, workInfo);
                            ExcelManager.WriteCellText(aCell, strVal);
                        }
                    }
                }
                else//已存在有译文不用翻译 ,直接把已经存在的译文贴到“译文单元格”中即可
                {
                    // No lookup happens here: the cell text is rebuilt from the targets already on
                    // record, using the same placement mode.
                    string strVal = ExcelManager.GetCellContentByMode((WriteCellMode)ConfigFactory.SysConfig.ExcelOption.TranslationPlacement, aCellInfo);
                    ExcelManager.WriteCellText(aCell, strVal);
                }
                //表示处理单元格的结果
                LogHelper.TestMsg("Cell 地址：" + cellAddr + System.Environment.NewLine + "原文：" + text + System.Environment.NewLine + "译文：" + aCell.Value2);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failing cell does not reach the loop in
                // AutoTrans; the exit is still logged after the catch.
                LogHelper.TestMsg(ex);
            }
            LogHelper.TestExitMethod("AutoTransForCell");
        }


        /// <summary>
        /// 依据配置从语料库匹配或机器翻译，为每个句子生成翻译记录
        /// </summary>
        /// <param name="aDocConfig"></param>
        /// <param name="splitSentences">分词集合</param>
        private static List<ITransRecord> FillWithCorpus(DocumentConfig aDocConfig, List<String> splitSentences)
        {


            //从语料库中每个分词找出最佳的译文补充到对象结构中
            List<ITransRecord> rs = splitSentences.ConvertAll(new Converter<string, ITransRecord>(delegate (string rawSent)
            {

                // ConvertAll yields one record per sentence in the same order, so the result has
                // exactly as many entries as the input list.
                TRecord r = new TRecord();

                if (aDocConfig.HowFilledWithCorpus == AutoTransFilledWithCorpus.FilledWithCorpus)
                {//查找语料库译文

                    List<MatchSent> ms = new List<MatchSent>();

                    // Only spaces and newlines are trimmed, and only on the corpus path; the
                    // machine translation path sends the sentence untrimmed.
                    rawSent = rawSent.Trim(new char[] { ' ', '\n' });




                    // 70 is the fallback threshold if reading MatchRate from the config throws.
                    int matchRate = 70;
                    try
                    {
                        matchRate = ConfigFactory.SysConfig.TranslationOption.MatchRate;
                    }
                    catch { }

                    try
                    {
                        // A failed lookup is logged and leaves ms as the empty list created above,
                        // which sends this sentence to the no-match branch.
                        ms = ModuleDataManager.Instance.GetLocalMatchSentTrans(rawSent, aDocConfig, matchRate);// 原始算法（ 分词-检索 - 拼凑-翻译）
                    }
                    catch (Exception ex)
                    {
                        LogHelper.TestMsg(ex);
                    }

                    if (ms.Count > 0)
                    {
                        //4.1) 如果存在完全匹配的结果，那么将优先使用完全匹配的译文，
                        MatchSent item = ms.Find(delegate (MatchSent msent) { return msent.MatchRate == 100; });
                        if (item != null)
                        {
                            //使用对象转换方法   
                            r.SourceText = item.Source;
                            r.TargetText = item.Target;
                            r.MatchRate = item.MatchRate;
                            r.TmType = item.Tmtype;
                            r.UseTranslateType = item.UseTranslateType;
                            r.AddUser = item.Username;
                            r.AddTime = item.Time;
                        }
                        //2）如果完全相同语料不存在,规则不统一，那么暂时不处理
                    }
                    else
                    {
                        // With no matches the trimmed source is kept and the target is left empty,
                        // which counts as untranslated in AutoTransForCell's check.
                        r.SourceText = rawSent;
                        r.TargetText = "";//不翻译
                    }

                }
                else if (aDocConfig.HowFilledWithCorpus == AutoTransFilledWithCorpus.FilledWithMachineTrans)
                {
                    r.SourceText = rawSent;
                    // Machine translation uses the document's source and target language IDs, and
                    // the record is tagged with the Google translation type.
                    r.TargetText = ModuleDataManager.Instance.TranslateSentence(aDocConfig.SrcLanID, aDocConfig.TarLanID, rawSent);//直译
                    r.UseTranslateType = TUseTranslate.Google;
                }
                // Any other HowFilledWithCorpus value returns a record with nothing set here.
                return r;
            }));

            return rs;
        }

        public static void LogUsedDivisionBlock(List<Range> listUsedDivisionBlock, string msg)
        {
            // Builds a heading followed by each block's address, each on its own line; a null list
            // leaves the builder empty.
            StringBuilder sb = new StringBuilder();
            if (listUsedDivisionBlock != null)
            {
                sb.Append("划分UsedRange的信息：");


                foreach (Range rng in listUsedDivisionBlock)
                {
                    sb.Append(ExcelManager.GetAddress(rng));
                    sb.Append(System.Environment.NewLine);
                }
            }
        }
    }

}
