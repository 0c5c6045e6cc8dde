/*
 * Compares Word ranges by start, end and text, so ranges covering the same span with the same text
 * count as duplicates in hash-based collections.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using System;

namespace Valdavia.VstoAddin.Service
{
	public class RangeComparer : IEqualityComparer<Range> 

    { 
        #region IEqualityComparer<Range> 成员 

        public bool Equals(Range x, Range y) 
        { 
            // A null argument, even when both are null, makes the pair unequal.
            if (!(x != null && y != null))
            { 
                return false; 
            }
            return x.Start == y.Start && x.End == y.End && x.Text == y.Text;
        } 

        public int GetHashCode(Range obj) 
        { 
            int hashresult = obj.Start;
            hashresult = hashresult ^ obj.End;
            hashresult = (int)hashresult ^ obj.Text.GetHashCode();
            return hashresult;
        } 
        #endregion 
    } 
}
