using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Service
{
    public static partial class TxtObjManager
    {
        /// <summary>
        /// 下一个文本区：the first sentence (or paragraph, as the mode says) with text in the stories
        /// after the range's story (text frames, headers); null when none has text.
        /// </summary>
        public static Range GetNextStoryRange(Range range, TransMode mode)
        {
            for (Range story = range.NextStoryRange; story != null; story = story.NextStoryRange)
            {
                if (!WordHelper.NeedTrans(story.Text)) continue;
                return mode == TransMode.ByParagraph ? story.Paragraphs.First.Range : story.Sentences.First;
            }
            return null;
        }
    }
}
