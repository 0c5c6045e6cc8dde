using System.Collections.Generic;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 字符串列表
    /// </summary>
    public class StringList : List<string>
    {
    }
}
