/*
 * Holds one text and value pair for a dropdown entry listing target-text terms.
 */
using System;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 译文术语SourceDropdownListEntries的数据对象
    /// </summary>
    public class DropdownListEntrieInfo
    {
        public String Text { get; set; }
        public String Value { get; set; }
    }
}
