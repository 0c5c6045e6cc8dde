/*
 * Carries the inputs for a term check: the Word range to check, the term records to look for, and
 * an untyped Win object.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Data
{
    public class ChechTermParam
    {
        /// <summary>
        /// 检查术语在word文档中的范围
        /// </summary>
        public Range WorkRange { get; set; }
        public List<TermRecord> TermList { get; set; }
        public Object Win { get; set; }
    }
}
