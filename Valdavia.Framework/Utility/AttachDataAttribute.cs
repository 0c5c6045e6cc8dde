using System;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 附加数据：a value (such as a display label) attached to an enum member or other element.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class AttachDataAttribute : Attribute
    {
        public AttachDataAttribute(object data)
        {
            AttachData = data;
        }

        public object AttachData { get; private set; }
    }
}
