/*
 * Pairs a target-text term info string with the dropdown entries offered for that term.
 */
using System.Collections.Generic;

namespace Valdavia.VstoAddin.Data
{
    public class termListInfo
    {
        /// <summary>
        /// 译文中的术语信息
        /// </summary>
        public string TermTarInfo { get; set; }
        public List<DropdownListEntrieInfo> TermTarList { get; set; }
    }
}
