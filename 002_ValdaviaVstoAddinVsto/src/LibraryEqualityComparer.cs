using System.Collections.Generic;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 同一库：two checked libraries are the same library when their library ids are.
    /// </summary>
    public class LibraryEqualityComparer : IEqualityComparer<CloudTermChecked>
    {
        public bool Equals(CloudTermChecked x, CloudTermChecked y)
        {
            if (x == null || y == null) return x == y;
            return x.LibraryId == y.LibraryId;
        }

        public int GetHashCode(CloudTermChecked obj)
        {
            return obj == null ? 0 : obj.LibraryId.GetHashCode();
        }
    }
}
