// Stand-in for Excel's file formats: a workbook opens from and saves to a real .xlsx (or .xls)
// file through NPOI, keeping each sheet's name, hidden state and cell values (text, numbers,
// true/false) and the workbook's custom document properties (as text).
using System;
using System.IO;
using Microsoft.Office.Core;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    internal static class ExcelFile
    {
        public static void Load(Workbook wb, string path)
        {
            IWorkbook file;
            using (FileStream stream = File.OpenRead(path))
            {
                file = WorkbookFactory.Create(stream);
            }
            for (int i = 0; i < file.NumberOfSheets; i++)
            {
                ISheet source = file.GetSheetAt(i);
                Worksheet ws = (Worksheet)wb.Worksheets.Add(After: i == 0 ? null : wb.Worksheets[i]);
                ws.Name = source.SheetName;
                if (file.IsSheetHidden(i)) ws.Visible = XlSheetVisibility.xlSheetHidden;
                foreach (IRow row in source)
                {
                    foreach (ICell cell in row)
                    {
                        // A formula keeps only its cached result, so saving writes values where
                        // the source file had formulas.
                        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        object value = type == CellType.Numeric ? (object)cell.NumericCellValue
                            : type == CellType.Boolean ? (object)cell.BooleanCellValue
                            : type == CellType.String ? cell.StringCellValue : null;
                        if (value != null) ws.SetValue(cell.RowIndex + 1, cell.ColumnIndex + 1, value, false);
                    }
                }
            }
            if (file.NumberOfSheets == 0) wb.Worksheets.Add();
            wb.ActiveSheet = (Worksheet)wb.Worksheets[Math.Min(file.ActiveSheetIndex, file.NumberOfSheets - 1) + 1];
            DocumentProperties properties = (DocumentProperties)wb.CustomDocumentProperties;
            if (file is XSSFWorkbook)
            {
                foreach (var p in ((XSSFWorkbook)file).GetProperties().CustomProperties.GetUnderlyingProperties().GetPropertyList())
                {
                    properties.Add(p.name, false, MsoDocProperties.msoPropertyTypeString, Convert.ToString(p.Item), null);
                }
            }
            else if (((HSSFWorkbook)file).DocumentSummaryInformation != null && ((HSSFWorkbook)file).DocumentSummaryInformation.CustomProperties != null)
            {
                CustomProperties custom = ((HSSFWorkbook)file).DocumentSummaryInformation.CustomProperties;
                foreach (string name in custom.NameSet())
                {
                    properties.Add(name, false, MsoDocProperties.msoPropertyTypeString, Convert.ToString(custom[name]), null);
                }
            }
            wb.Saved = true;
        }

        /// <summary>Writes the workbook in the format the file's extension names (.xls: Excel 97-2003).</summary>
        public static void Save(Workbook wb, string path)
        {
            bool xls = path.EndsWith(".xls", StringComparison.OrdinalIgnoreCase);
            IWorkbook file = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            foreach (Worksheet ws in wb.Worksheets)
            {
                ISheet sheet = file.CreateSheet(ws.Name);
                lock (ws.Sync)
                {
                    foreach (var v in ws.Values)
                    {
                        int row = (int)(v.Key >> 16) - 1, column = (int)(v.Key & 0xFFFF) - 1;
                        ICell cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(column);
                        if (v.Value is double) cell.SetCellValue((double)v.Value);
                        else if (v.Value is bool) cell.SetCellValue((bool)v.Value);
                        else cell.SetCellValue(Convert.ToString(v.Value));
                    }
                }
                if (ws.Visible != XlSheetVisibility.xlSheetVisible) file.SetSheetHidden(ws.Index - 1, SheetState.Hidden);
            }
            file.SetActiveSheet(wb.ActiveSheet.Index - 1);
            if (xls)
            {
                HSSFWorkbook book = (HSSFWorkbook)file;
                book.CreateInformationProperties();
                CustomProperties custom = new CustomProperties();
                // Every custom property is written as text, unlike Excel, which keeps its type.
                foreach (DocumentProperty p in (DocumentProperties)wb.CustomDocumentProperties) custom.Put(p.Name, Convert.ToString(p.Value));
                book.DocumentSummaryInformation.CustomProperties = custom;
            }
            else
            {
                NPOI.CustomProperties custom = ((XSSFWorkbook)file).GetProperties().CustomProperties;
                foreach (DocumentProperty p in (DocumentProperties)wb.CustomDocumentProperties)
                {
                    if (!custom.Contains(p.Name)) custom.AddProperty(p.Name, Convert.ToString(p.Value));
                }
            }
            using (FileStream stream = File.Create(path))
            {
                file.Write(stream);
            }
        }
    }
}
