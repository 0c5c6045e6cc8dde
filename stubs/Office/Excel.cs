// Stand-in for the few members of Excel's object model that the Word build's shared files name
// (005/TermConfigManager.cs reads a workbook's name and custom properties). No Excel runs here.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly Microsoft.Office.Core.DocumentProperties properties = new Microsoft.Office.Core.DocumentProperties();

        public Workbook(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public object CustomDocumentProperties { get { return properties; } }
        public void Activate() { }
    }
}
