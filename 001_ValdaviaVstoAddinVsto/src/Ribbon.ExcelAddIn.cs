using Microsoft.Office.Interop.Excel;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 功能区（Excel）：the Excel add-in's own button (automatic translation of a sheet); the ribbon
    /// follows each workbook.
    /// </summary>
    public partial class Ribbon : IAddinComponent<Workbook>
    {
        private void AddFlavourItems()
        {
            Add(ID_btnAutoTranslate, "自动翻译", btnAutoTranslate_Click);
        }

        void IAddinComponent<Workbook>.CheckState(AddinDocument<Workbook> obj)
        {
            CheckState(obj as AddinDocument);
        }

        void IAddinComponent<Workbook>.InitState(AddinDocument<Workbook> obj)
        {
        }

        void IAddinComponent<Workbook>.SaveState(AddinDocument<Workbook> obj)
        {
        }
    }
}
