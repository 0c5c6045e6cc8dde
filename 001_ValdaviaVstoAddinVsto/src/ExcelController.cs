using System;
using System.Collections.Generic;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;
using Excel = Microsoft.Office.Interop.Excel;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// Excel 控制器：the sentence the translation window works on, in the translating workbook. A
    /// cell's text is split into sentences (the clauses of its data-sheet record); the window goes
    /// through a cell's sentences, then on to the next cell the walk reaches (DocConfig.HowToWalkInCell:
    /// along the row, down the column, or within the selected cells). A saved translation goes into
    /// the clause, the cell's data-sheet record and the cell, by the placement setting.
    /// </summary>
    public class ExcelController : ISentenceController
    {
        private readonly AddinDocument addinDoc;
        private TransRecord currentTransRecord;
        /// <summary>The cells selected when the walk began (EnterCell walks within them).</summary>
        private Excel.Range selectedArea;
        /// <summary>Set while the controller itself selects a cell, so the selection event does not start over.</summary>
        private bool moving;

        public ExcelController(AddinDocument doc)
        {
            addinDoc = doc;
        }

        public event Action<ITransRecord> SelectTextChanged;

        /// <summary>跳过已翻译的</summary>
        public bool SkipTranslated;

        /// <summary>当前单元格</summary>
        public Excel.Range CurrentCell { get; private set; }

        /// <summary>当前单元格的翻译记录：its clauses; IsTranslating numbers the current one from 1.</summary>
        public TransRecordExt CurrentCellInfo { get; private set; }

        public ITransRecord CurrentTransRecord
        {
            get { return currentTransRecord ?? (currentTransRecord = new TransRecord()); }
        }

        private Excel.Workbook Doc
        {
            get { return addinDoc.Doc; }
        }

        /// <summary>
        /// 选中单元格：the translating workbook's selected cell becomes the current one, at its first
        /// sentence (its first untranslated one when skipping); a cell with nothing to translate is passed by.
        /// </summary>
        public void SetRange(Excel.Range range)
        {
            if (moving || range == null || !addinDoc.IsTranslating) return;
            try
            {
                Excel.Range cell = (Excel.Range)range.Cells[1, 1];
                TransRecordExt info = ReadCell(cell);
                if (info == null) return;
                selectedArea = (long)range.CountLarge > 1 ? range : null;
                int no = info.Clauses.FindIndex(c => !SkipTranslated || string.IsNullOrEmpty(c.ClauseTarget)) + 1;
                Show(cell, info, no > 0 ? no : 1);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("SetRange 出错", ex);
            }
        }

        /// <summary>下一句</summary>
        public void NextSentence(bool skipTranslated)
        {
            SkipTranslated = skipTranslated;
            Step(1, "已经搜索到稿件尾，当前位置以下再也找不到需要翻译的内容了.");
        }

        /// <summary>上一句：going backward never skips translated sentences.</summary>
        public void PreviousSentence()
        {
            SkipTranslated = false;
            Step(-1, "已经搜索到文件开头了。");
        }

        private void Step(int step, string endMessage)
        {
            try
            {
                if (CurrentCell == null)
                {
                    SetRange(Doc.Application.Selection as Excel.Range);
                    return;
                }
                Excel.Range cell;
                TransRecordExt info;
                int no;
                if (!Find(step, SkipTranslated, out cell, out info, out no))
                {
                    Msg.ShowInfo(endMessage);
                    return;
                }
                if (!cell.Equals(CurrentCell))
                {
                    moving = true;
                    try { cell.Select(); }
                    finally { moving = false; }
                }
                Show(cell, info, no);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("NextSentence 出错！", ex);
            }
        }

        /// <summary>
        /// 写入译文：the translation goes into the current clause, the cell's record in its data
        /// sheet, and the cell (the translation alone or the source and the translation, by the
        /// placement setting).
        /// </summary>
        public void WriteSentence(ITransRecord record)
        {
            if (CurrentCell == null || record == null || string.IsNullOrEmpty(record.TargetText)) return;
            TransRecordExt info = CurrentCellInfo;
            info.Clauses[info.IsTranslating - 1].ClauseTarget = record.TargetText.Trim();
            info.Time = DateTime.Now;
            ExcelManager.WriteData(info, Doc);
            ExcelManager.WriteCellText(CurrentCell, ExcelManager.GetCellContentByMode((WriteCellMode)ConfigFactory.SysConfig.ExcelOption.TranslationPlacement, info));
            currentTransRecord.TargetText = record.TargetText;
        }

        /// <summary>下一个待翻译的句子：the text of the next untranslated sentence; empty when there is none.</summary>
        public string GetNextToTranslatedSentenceText()
        {
            Excel.Range cell;
            TransRecordExt info;
            int no;
            if (CurrentCell == null || !Find(1, true, out cell, out info, out no)) return string.Empty;
            return info.Clauses[no - 1].ClauseSource;
        }

        private void Show(Excel.Range cell, TransRecordExt info, int no)
        {
            CurrentCell = cell;
            CurrentCellInfo = info;
            info.IsTranslating = no;
            Clause clause = info.Clauses[no - 1];
            currentTransRecord = new TransRecord
            {
                RecordId = info.SheetID + "!" + info.CellAddr + "#" + no,
                SourceText = clause.ClauseSource,
                TargetText = clause.ClauseTarget
            };
            if (SelectTextChanged != null) SelectTextChanged(currentTransRecord);
            // 自动查询：with the ribbon's auto-search on, the sentence is looked up in the side bar.
            if (ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch) Globals.QueryInTheSideBar(clause.ClauseSource);
        }

        /// <summary>
        /// The sentence step sentences on from the current one (step 1 forward, -1 backward): first
        /// in the current cell, then in the cells the walk reaches; false at the end.
        /// </summary>
        private bool Find(int step, bool skipTranslated, out Excel.Range cell, out TransRecordExt info, out int no)
        {
            cell = CurrentCell;
            info = CurrentCellInfo;
            no = info.IsTranslating + step;
            Excel.Range area = addinDoc.DocConfig.HowToWalkInCell == WalkInCell.EnterCell && selectedArea != null ? selectedArea : cell.Worksheet.UsedRange;
            while (true)
            {
                for (; info != null && no >= 1 && no <= info.Clauses.Count; no += step)
                {
                    if (!skipTranslated || string.IsNullOrEmpty(info.Clauses[no - 1].ClauseTarget)) return true;
                }
                cell = Walk(cell, step, area);
                if (cell == null) return false;
                info = ReadCell(cell);
                no = info == null ? 0 : step > 0 ? 1 : info.Clauses.Count;
            }
        }

        /// <summary>
        /// The cell after (or before) the given one: down the column (BetweenCell), or along the row
        /// and on to the next row, within the area (the selected cells for EnterCell, else the
        /// sheet's used cells).
        /// </summary>
        private Excel.Range Walk(Excel.Range cell, int step, Excel.Range area)
        {
            int top = area.Row, left = area.Column, bottom = top + area.Rows.Count - 1, right = left + area.Columns.Count - 1;
            int row = cell.Row, column = cell.Column;
            if (addinDoc.DocConfig.HowToWalkInCell == WalkInCell.BetweenCell)
            {
                row += step;
            }
            else
            {
                column += step;
                if (column > right) { column = left; row++; }
                if (column < left) { column = right; row--; }
            }
            if (row < top || row > bottom || column < left || column > right) return null;
            return (Excel.Range)cell.Worksheet.Cells[row, column];
        }

        /// <summary>
        /// The cell's record from its data sheet, split into sentences when it has no clauses yet;
        /// null for a cell with nothing to translate.
        /// </summary>
        private TransRecordExt ReadCell(Excel.Range cell)
        {
            if (ExcelManager.IsInTRDATAWorksheet(cell, Doc)) return null;
            TransRecordExt info = ExcelManager.GetCellInfoReadOnly(cell, Doc);
            if (info == null || !ExcelManager.NeedTrans(info.SourceText)) return null;
            if (info.Clauses == null || info.Clauses.Count == 0)
            {
                List<string> sentences = ConfigFactory.SysConfig.ExcelOption.TranslationMode == 2 ? null : SentenceManager.SplitSentence(info.SourceText);
                if (sentences == null || sentences.Count == 0) sentences = new List<string> { info.SourceText };
                info.Clauses = new List<Clause>();
                for (int i = 0; i < sentences.Count; i++) info.Clauses.Add(new Clause(sentences[i], string.Empty, i + 1));
            }
            return info;
        }
    }
}
