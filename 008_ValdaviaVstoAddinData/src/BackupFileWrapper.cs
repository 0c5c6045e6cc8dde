/*
 * Pairs a Word application instance with the path of a backup file.
 */
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    public class BackupFileWrapper
    {
        public  Application App;
        public string BackupFilePath;
    }
}
