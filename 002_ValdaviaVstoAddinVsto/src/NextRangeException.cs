/*
 * Exception type that wraps an inner exception with a message, keeping it as InnerException.
 */
using System;

namespace Valdavia.VstoAddin.Vsto
{
    public class NextRangeException : Exception
    {
        public NextRangeException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
