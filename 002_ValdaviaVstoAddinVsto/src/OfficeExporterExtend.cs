using System.ComponentModel;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 导出 Excel：a table to an .xls workbook (one sheet: the column names, then a row per row).
    /// </summary>
    public class OfficeExporterExtend
    {
        /// <summary>Writes the table; false when the worker was cancelled before the end.</summary>
        public bool DataTabletoExcel(BackgroundWorker worker, DataTable dt, string saveFileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(dt.TableName) ? "Sheet1" : dt.TableName);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                if (worker != null && worker.CancellationPending) return false;
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(dt.Rows[r][c] == null ? string.Empty : dt.Rows[r][c].ToString());
                }
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((r + 1) * 100 / dt.Rows.Count, "导出");
            }
            using (FileStream stream = new FileStream(saveFileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
            return true;
        }
    }
}
