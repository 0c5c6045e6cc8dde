using System;
using Microsoft.Office.Interop.Excel;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Excel 文件操作：copies a workbook to a file, then opens that file unseen in a second Excel to
    /// write its sheets, saves and closes it.
    /// </summary>
    public class ExcelHelper
    {
        private static readonly ExcelHelper instance = new ExcelHelper();
        private Application application;
        private Workbook workbook;

        public static ExcelHelper Instance
        {
            get { return instance; }
        }

        /// <summary>Writes a copy of the workbook to the path; the workbook itself stays as it is.</summary>
        public void SaveBookAs(string path, Workbook book)
        {
            book.SaveCopyAs(path);
        }

        /// <summary>Opens the file in an Excel of its own, not shown.</summary>
        public void OpenSilence(string path)
        {
            Close();
            application = new Application { Visible = false, DisplayAlerts = false };
            workbook = application.Workbooks.Open(path);
        }

        /// <summary>The opened file's sheet of that name; null when there is none.</summary>
        public Worksheet GetWorkSheet(string name)
        {
            try
            {
                return (Worksheet)workbook.Worksheets[name];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Save()
        {
            workbook.Save();
        }

        /// <summary>Closes the opened file without saving, and its Excel; nothing to do when none is open.</summary>
        public void Close()
        {
            if (workbook != null) workbook.Close(false);
            if (application != null) application.Quit();
            workbook = null;
            application = null;
        }
    }
}
