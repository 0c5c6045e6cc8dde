using System;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 书签类型
    /// </summary>
    public enum BookmarkType
    {
        /// <summary>
        /// 未知
        /// </summary>
        UnKnow = 0,
        /// <summary>
        /// 原文TransnBookmark
        /// </summary>
        Src = 1,
        /// <summary>
        /// 译文TransnBookmark
        /// </summary>
        Tar = 2,
    }
}

namespace Valdavia.Common.Data
{
    /// <summary>
    /// 书签信息
    /// </summary>
    public class BookmarkInfo
    {
        /// <summary>
        /// 书签名称 UUID
        /// </summary>
        public string BookmarkName { get; set; }

        /// <summary>
        /// Holds the identifier of the paragraph that contains the bookmark, stored as a string.
        /// </summary>
        public string ParaID { get; set; }
        /// <summary>
        /// 书签在段落内开始位置
        /// </summary>
        public Int32 bkStartIndex { get; set; }

        /// <summary>
        /// Holds paragraph text, the text that bkStartIndex offsets into.
        /// </summary>
        public string paraContent { get; set; }

        /// <summary>
        /// Holds the bookmarked text itself.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 书签类型
        /// </summary>
        public Int32 BookmarkType { get; set; }
    }
}
