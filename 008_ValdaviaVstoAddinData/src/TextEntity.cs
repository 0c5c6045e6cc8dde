/*
 * Records one piece of Word text with an id, its Range, the text itself, and a WordObjectFrom tag
 * giving the kind of object it came from.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 非文本框实体
    /// </summary>
    public class TextEntity
    {
        private int _ID;
        private Range _range;
        private string _text;
        private WordObjectFrom _woType;

        /// <summary>
        /// Leaves ID at 0, Range and Text null, and WoType as InlineShape until the properties are
        /// set.
        /// </summary>
        public TextEntity()
        { }

        /// <summary>
        /// Assigns all four values through the public auto-properties.
        /// </summary>
        public TextEntity(int id, Range rng, string text, WordObjectFrom woType)
        {
            ID = id;
            Range = rng;
            Text = text;
            WoType = woType;
        }

        /// <summary>
        /// TextEntity自加出来的索引
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Shape范围
        /// </summary>
        public Range Range { get; set; }

        /// <summary>
        /// 在Shape中的文本
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 资源类型 见WordObjectFrom
        /// </summary>
        public WordObjectFrom WoType { get; set; }
    }
}
