using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 功能区（Word）：the Word add-in's own buttons (pre-translation, clearing the sources, replacing
    /// translations) and the states of its source view and checkers; the ribbon follows each document.
    /// </summary>
    public partial class Ribbon : IAddinComponent<Document>
    {
        private void AddFlavourItems()
        {
            Add(ID_btnAutoTranslate, "预翻译", btnAutoTranslate_Click);
            Add(ID_btnClearSrc, "清除原文", btnClearSrc_Click);
            Add(ID_btnReplaceTrans, "替换译文", btnReplaceTrans_Click);
        }

        partial void CheckFlavourState(AddinDocument doc, bool translating)
        {
            this[ID_btnViewTar].Checked = translating && doc.DocConfig.IsShowAll == 1;
            this[ID_btnErrorCheck].Checked = FrmErrorChecker.Instance.Visible;
            this[ID_btnLeakCheck].Checked = FrmLostChecker.Instance.Visible;
        }

        void IAddinComponent<Document>.CheckState(AddinDocument<Document> obj)
        {
            CheckState(obj as AddinDocument);
        }

        void IAddinComponent<Document>.InitState(AddinDocument<Document> obj)
        {
        }

        void IAddinComponent<Document>.SaveState(AddinDocument<Document> obj)
        {
        }
    }
}
