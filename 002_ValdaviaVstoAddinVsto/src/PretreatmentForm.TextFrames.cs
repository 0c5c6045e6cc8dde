using System.Collections.Generic;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class PretreatmentForm
    {
        /// <summary>
        /// 文本框中的句子：the sentences of the document's text frames (the stories after the main
        /// text that are text frames).
        /// </summary>
        private List<Range> GetAllShapesRange(Document doc)
        {
            List<Range> ranges = new List<Range>();
            for (Range story = doc.Content.NextStoryRange; story != null; story = story.NextStoryRange)
            {
                if (story.StoryType != WdStoryType.wdTextFrameStory) continue;
                foreach (Range sentence in story.Sentences) ranges.Add(sentence);
            }
            return ranges;
        }
    }
}
