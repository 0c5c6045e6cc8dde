/*
 * Holds a result flag and a Library table stored as a list of rows, each row a list of untyped
 * objects, so callers must cast each cell to its expected type.
 */
using System.Collections.Generic;

namespace Valdavia.Common.Data
{
    public class TermTypeResultInfo
    {
        private bool _result;
        private List<List<object>> _library;

        public bool Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        public List<List<object>> Library
        {
            get
            {
                return _library;
            }
            set
            {
                _library = value;
            }
        }
    }
}
