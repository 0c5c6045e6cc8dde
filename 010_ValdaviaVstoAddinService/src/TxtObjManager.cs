/*
 * Returns the next linked story range when the given range is in a text frame story, and null for
 * any other story type.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// 文本内容相关对象管理类
    /// </summary>
    public static partial class TxtObjManager
    {
        public static Range GetNextRangeInShape(Range range)
        {            
            if (range.StoryType == WdStoryType.wdTextFrameStory)
            {
                return range.NextStoryRange;
            }
            return null;
        }
    }
}
