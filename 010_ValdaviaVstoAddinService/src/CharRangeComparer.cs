/*
 * Compares Word ranges by value: two ranges are equal when start, end and text all match, and the
 * hash XORs the same three values, so equal ranges hash alike.
 */
namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections.Generic;

    public class CharRangeComparer : IEqualityComparer<Microsoft.Office.Interop.Word.Range>
    {
        public bool Equals(Microsoft.Office.Interop.Word.Range x, Microsoft.Office.Interop.Word.Range y)
        {
            if (((x.Start == y.Start) && (x.End == y.End)) && (x.Text == y.Text))
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(Microsoft.Office.Interop.Word.Range obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return (((obj.Start.GetHashCode() ^ obj.End.GetHashCode()) ^ ((obj.Text == null) ? 0 : obj.Text.GetHashCode())));
        }
    }
}
