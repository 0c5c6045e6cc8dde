using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Valdavia.VstoAddin.Data;

namespace Valdavia.VstoAddin.Service
{
    public partial class LeakCheckManager
    {
        /// <summary>
        /// 漏译检查：the passages of the document that need translation and lie outside every
        /// source/translation bookmark pair, paragraph by paragraph, numbered from 1.
        /// </summary>
        public static List<TextEntity> GetLeakTexts(Document doc, Selection thisSelection)
        {
            id = 0;
            List<Range> sentences = new List<Range>();
            foreach (Paragraph para in doc.Content.Paragraphs)
            {
                AddSentences(sentences, para, thisSelection);
            }
            List<TextEntity> texts = new List<TextEntity>();
            foreach (Range rng in sentences)
            {
                AddTextBox(ref texts, rng, WordObjectFrom.Paragraph);
            }
            return texts;
        }
    }
}
