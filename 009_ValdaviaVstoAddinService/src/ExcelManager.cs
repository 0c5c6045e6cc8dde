using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Valdavia.Common.Data;
using Valdavia.VstoAddin.Data;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Excel 工作簿数据：each translatable sheet has a hidden data sheet "&lt;sheet&gt;_TRDATA", made as a
    /// copy of it when translation starts. A data-sheet cell holds the cell's source text until the
    /// cell is translated, then the cell's record (TransRecordExt) as JSON, at the same address.
    /// </summary>
    public static class ExcelManager
    {
        /// <summary>数据表后缀</summary>
        public const string TRDATA = "_TRDATA";

        /// <summary>The range lies in a data sheet.</summary>
        public static bool IsInTRDATAWorksheet(Range range, Workbook workbook)
        {
            return range.Worksheet.Name.EndsWith(TRDATA);
        }

        /// <summary>Copies each translatable sheet that has no data sheet yet as its hidden data sheet.</summary>
        public static void CopySheetsAsData(Workbook workbook)
        {
            Worksheet active = (Worksheet)workbook.ActiveSheet;
            foreach (Worksheet ws in workbook.Worksheets)
            {
                if (!AutoTransManager.ValidateWorksheetCanTrans(ws) || GetDataSheet(workbook, ws.Name) != null) continue;
                ws.Copy(After: workbook.Worksheets[workbook.Worksheets.Count]);
                Worksheet data = (Worksheet)workbook.Worksheets[workbook.Worksheets.Count];
                data.Name = ws.Name + TRDATA;
                data.Visible = XlSheetVisibility.xlSheetHidden;
            }
            active.Activate();
        }

        /// <summary>The data sheets of the workbook.</summary>
        public static List<Worksheet> GetTRDATAWorksheets(Workbook workbook)
        {
            List<Worksheet> sheets = new List<Worksheet>();
            foreach (Worksheet ws in workbook.Worksheets)
            {
                if (ws.Name.EndsWith(TRDATA)) sheets.Add(ws);
            }
            return sheets;
        }

        /// <summary>The name of the sheet a data sheet belongs to.</summary>
        public static string GetWsOriName(string dataSheetName)
        {
            return dataSheetName.EndsWith(TRDATA) ? dataSheetName.Substring(0, dataSheetName.Length - TRDATA.Length) : dataSheetName;
        }

        /// <summary>The range's address without $ (B3, A1:C4).</summary>
        public static string GetAddress(Range range)
        {
            return range.get_Address(false, false, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
        }

        public static bool NeedTrans(string text)
        {
            return Valdavia.Framework.StringHelper.NeedTrans(text);
        }

        public static string GetText(TransRecordExt cellInfo)
        {
            return cellInfo.SourceText;
        }

        public static string GetText(Range cell)
        {
            return Convert.ToString(cell.Value2);
        }

        /// <summary>The record a data-sheet cell holds; null when it holds no record.</summary>
        public static TransRecordExt GetCellInfo(Range dataCell)
        {
            string text = GetText(dataCell);
            if (!text.StartsWith("{")) return null;
            try
            {
                return JsonConvert.DeserializeObject<TransRecordExt>(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The record of a sheet's cell, read from its data sheet without writing: the stored record,
        /// or a new one of the source text there (the cell's own text when the data cell is empty).
        /// Null when the sheet has no data sheet.
        /// </summary>
        public static TransRecordExt GetCellInfoReadOnly(Range cell, Workbook workbook)
        {
            Worksheet data = GetDataSheet(workbook, cell.Worksheet.Name);
            if (data == null) return null;
            string address = GetAddress(cell);
            Range dataCell = data.get_Range(address, Type.Missing);
            TransRecordExt record = GetCellInfo(dataCell);
            if (record != null) return record;
            string text = GetText(dataCell);
            return new TransRecordExt
            {
                SheetID = cell.Worksheet.Name,
                CellAddr = address,
                SourceText = text == "" ? GetText(cell) : text,
                Clauses = null,
                IsTranslating = 1,
                Time = DateTime.Now
            };
        }

        /// <summary>
        /// The cell's record with one clause per translated sentence. A sentence left without a
        /// record of its source (no exact match) keeps its own.
        /// </summary>
        public static TransRecordExt GetCellInfo(TransRecordExt cellInfo, List<ITransRecord> records)
        {
            List<string> sentences = null;
            List<Clause> clauses = new List<Clause>();
            for (int i = 0; i < records.Count; i++)
            {
                string source = records[i].SourceText;
                if (string.IsNullOrEmpty(source))
                {
                    // the cell is split again only when a sentence needs its source back
                    sentences = sentences ?? (records.Count == 1 ? new List<string> { cellInfo.SourceText } : SentenceManager.SplitSentence(cellInfo.SourceText));
                    if (i < sentences.Count) source = sentences[i];
                }
                clauses.Add(new Clause(source, records[i].TargetText ?? "", i + 1));
            }
            TransRecordExt record = new TransRecordExt
            {
                SheetID = cellInfo.SheetID,
                CellAddr = cellInfo.CellAddr,
                SourceText = cellInfo.SourceText,
                Clauses = clauses,
                IsTranslating = cellInfo.IsTranslating,
                Time = DateTime.Now
            };
            return record;
        }

        public static string GetJson(TransRecordExt cellInfo)
        {
            return JsonConvert.SerializeObject(cellInfo);
        }

        /// <summary>Stores the record in its data-sheet cell, its target the clauses' targets joined.</summary>
        public static void WriteData(TransRecordExt cellInfo, Workbook workbook)
        {
            if (cellInfo.Clauses != null) cellInfo.TargetText = ExportManager.GetExportedCellContentByMode(WriteCellMode.PureTarget, cellInfo);
            Worksheet data = GetDataSheet(workbook, cellInfo.SheetID);
            if (data != null) WriteCellText(data.get_Range(cellInfo.CellAddr, Type.Missing), GetJson(cellInfo));
        }

        /// <summary>
        /// The cell's text by placement: the translation alone (a sentence not yet translated keeps
        /// its source), or the source and the translation.
        /// </summary>
        public static string GetCellContentByMode(WriteCellMode mode, TransRecordExt cellInfo)
        {
            if (mode == WriteCellMode.PureTarget && cellInfo.Clauses != null)
            {
                cellInfo = new TransRecordExt
                {
                    SourceText = cellInfo.SourceText,
                    Clauses = cellInfo.Clauses.ConvertAll(c => new Clause(c.ClauseSource, string.IsNullOrEmpty(c.ClauseTarget) ? c.ClauseSource : c.ClauseTarget, c.ClauseNo))
                };
            }
            return ExportManager.GetExportedCellContentByMode(mode, cellInfo);
        }

        public static void WriteCellText(Range cell, string text)
        {
            cell.Value2 = text;
        }

        private static Worksheet GetDataSheet(Workbook workbook, string sheetName)
        {
            foreach (Worksheet ws in workbook.Worksheets)
            {
                if (ws.Name == sheetName + TRDATA) return ws;
            }
            return null;
        }
    }
}
