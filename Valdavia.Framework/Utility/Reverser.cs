using System;
using System.Collections.Generic;
using System.Reflection;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 排序方向
    /// </summary>
    public struct ReverserInfo
    {
        public enum Direction
        {
            Asc = 0,
            /// <summary>
            /// Aliases share values: Front equals Asc (0), and Desc, Descending, FromBigToSmall and
            /// Back all equal 1.
            /// </summary>
            Front = 0,
            Desc = 1,
            Descending = 1,
            FromBigToSmall = 1,
            Back = 1
        }
    }

    /// <summary>
    /// 按属性排序：compares two objects by the named property's value, in the given direction.
    /// </summary>
    public class Reverser<T> : IComparer<T>
    {
        private readonly PropertyInfo property;
        private readonly ReverserInfo.Direction direction;

        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            // Only public properties are found; a wrong name fails here, not at the first
            // comparison.
            property = type.GetProperty(name);
            if (property == null) throw new ArgumentException("No property " + name + " on " + type.Name);
            this.direction = direction;
        }

        public int Compare(T x, T y)
        {
            object a = x == null ? null : property.GetValue(x, null);
            object b = y == null ? null : property.GetValue(y, null);
            // Null sorts before any value; values that do not implement IComparable throw.
            int result = Comparer<object>.Default.Compare(a, b);
            // Any direction other than 0 sorts descending.
            return direction == ReverserInfo.Direction.Asc ? result : -result;
        }
    }
}
